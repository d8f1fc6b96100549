/*
 * File-tree node for an Excel file; it sets Name and the Excel node type and leaves the other
 * defaults to NodeInfo.
 */
using Talrotro.OfficeTools.DataModel;

namespace Talrotro.OfficeTools.SFM.Model
{
    public class ExcelFileInfo : NodeInfo
    {
        public ExcelFileInfo(string name)
        {
            Name = name;
            NodeType = NodeInfoType.Excel;
        }
    }
}
