/// <summary>
/// Model: SharedFolderInfo cs class
/// 
/// This is used to intercept 'special' properties of the admin folder nodes
/// that are needed for evaluation within the custom RadTreeView, FolderInfoTreeView
/// </summary>

namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// Its type is fixed to SharedWithMe, and it is an AdminFolderInfo, which the hierarchy walk
    /// checks for.
    /// </summary>
    public class SharedFolderInfo : AdminFolderInfo
    {
        public SharedFolderInfo(string name)
            : base(name, NodeInfo.NodeInfoType.SharedWithMe)
        {
        }
    }
}
