/*
 * Builds the comparer that orders the file grid by a clicked column. GetComparer maps a header
 * constant to a comparison of one NodeInfo property, and returns the name comparer for any other
 * header. Compare ranks folders before files in both directions. It then applies the key
 * comparison, flipped for Descending, and passes ties to the name comparer, which applies the same
 * direction itself.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.Common
{
    /// <summary>
    /// Orders the grid by the column whose header was clicked. Folders stay before files; equal
    /// values fall back to the name.
    /// </summary>
    public class ColumnComparer : IComparer
    {
        private readonly Comparison<NodeInfo> _comparison;
        private readonly ListSortDirection _direction;

        private ColumnComparer(Comparison<NodeInfo> comparison, ListSortDirection direction)
        {
            _comparison = comparison;
            _direction = direction;
        }

        /// <summary>Name, or any header not known here, sorts by name.</summary>
        public static IComparer GetComparer(string header, ListSortDirection direction)
        {
            switch (header)
            {
                case SettingsModel.SIZE:
                    return new ColumnComparer((x, y) => x.FileSize.CompareTo(y.FileSize), direction);
                case SettingsModel.LAST_MODIFIED:
                    return new ColumnComparer((x, y) => x.LastModified.CompareTo(y.LastModified), direction);
                case SettingsModel.CREATION_DATE:
                    return new ColumnComparer((x, y) => x.CreationDate.CompareTo(y.CreationDate), direction);
                case SettingsModel.ACCESS_DATE:
                    return new ColumnComparer((x, y) => x.AccessDate.CompareTo(y.AccessDate), direction);
                default:
                    return new FilesAndFoldersNamesComparer(direction);
            }
        }

        public int Compare(object x, object y)
        {
            NodeInfo first = (NodeInfo)x;
            NodeInfo second = (NodeInfo)y;
            // This is checked before direction is applied, so folders lead even in Descending. A
            // folder against a file gives 0 - 1 = -1.
            int folders = FilesAndFoldersNamesComparer.FoldersFirst(first, second);
            if (folders != 0)
                return folders;
            int result = _comparison(first, second);
            // The result is not negated here, because the name comparer was built with the same
            // direction and flips its own result.
            if (result == 0)
                return new FilesAndFoldersNamesComparer(_direction).Compare(first, second);
            return _direction == ListSortDirection.Descending ? -result : result;
        }
    }
}
