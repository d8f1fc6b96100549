namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// Base of the service's own folders (Trash, Shared with Me): a folder whose type is given by
    /// the subclass instead of Folder.
    /// </summary>
    public class AdminFolderInfo : FolderInfo
    {
        public AdminFolderInfo(string name, NodeInfo.NodeInfoType type)
            : base(name)
        {
            NodeType = type;
        }
    }
}
