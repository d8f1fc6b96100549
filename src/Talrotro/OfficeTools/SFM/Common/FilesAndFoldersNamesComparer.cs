using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.Common
{
    /// <summary>
    /// Sibling order: folders before files in either direction, then by name ignoring case.
    /// </summary>
    public class FilesAndFoldersNamesComparer : IComparer<NodeInfo>, IComparer
    {
        private readonly ListSortDirection _direction;

        public FilesAndFoldersNamesComparer(ListSortDirection direction)
        {
            _direction = direction;
        }

        public int Compare(NodeInfo x, NodeInfo y)
        {
            int folders = FoldersFirst(x, y);
            if (folders != 0)
                return folders;
            int result = string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            return _direction == ListSortDirection.Descending ? -result : result;
        }

        public int Compare(object x, object y)
        {
            return Compare(x as NodeInfo, y as NodeInfo);
        }

        /// <summary>Negative when only x is a folder, positive when only y is.</summary>
        internal static int FoldersFirst(NodeInfo x, NodeInfo y)
        {
            return (y is FolderInfo ? 1 : 0) - (x is FolderInfo ? 1 : 0);
        }
    }
}
