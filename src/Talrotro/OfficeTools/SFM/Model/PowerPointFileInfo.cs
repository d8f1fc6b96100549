/// <summary>
/// Model: PowerPointFileInfo cs class
/// Saves information on one power point file
/// </summary>
namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// This is a leaf file node: the hierarchy builder creates it for PowerPoint, and it has no
    /// children.
    /// </summary>
    public class PowerPointFileInfo : NodeInfo
    {
        /// <summary>
        /// Constructor
        /// Initializes node for power point file.
        /// </summary>
        /// <param name="name"></param>
        public PowerPointFileInfo(string name)
        {
            Name = name;
            NodeType = NodeInfo.NodeInfoType.PowerPoint;
        }
    }
}
