/// <summary>
/// Model: TrashFolderInfo cs class
/// 
/// This is used to intercept 'special' properties of the admin folder nodes
/// that are needed for evaluation within the custom RadTreeView, FolderInfoTreeView
/// </summary>

namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// Its type is fixed to Trash; as an AdminFolderInfo, its children are expanded from the folder
    /// tree.
    /// </summary>
    public class TrashFolderInfo : AdminFolderInfo
    {
        public TrashFolderInfo(string name)
            : base(name, NodeInfo.NodeInfoType.Trash)
        {
        }
    }
}
