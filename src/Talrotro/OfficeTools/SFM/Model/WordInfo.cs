/*
 * Represents a Word file as a tree node tagged with the Word node type.
 */
using Talrotro.Util.Excel;

namespace Talrotro.OfficeTools.SFM.Model {
    public class WordInfo : NodeInfo {
        public WordInfo(string name) {
            this.Name = name;
            this.NodeType = NodeInfoType.Word;
        }
    }
}
