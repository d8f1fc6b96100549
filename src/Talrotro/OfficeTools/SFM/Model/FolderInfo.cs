/*
 * File-tree node for a folder; it sets Name and the Folder node type and leaves the other defaults
 * to NodeInfo.
 */
using Talrotro.OfficeTools.DataModel;
using System.Windows;

namespace Talrotro.OfficeTools.SFM.Model
{
    public class FolderInfo : NodeInfo
    {
        public FolderInfo(string name)
        {
            Name = name;
            NodeType = NodeInfoType.Folder;
        }
    }
}
