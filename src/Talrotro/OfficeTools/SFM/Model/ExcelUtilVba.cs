/*
 * Calls macros by name through Excel's Application.Run and passes the arguments straight through.
 * Where a value is expected, the returned object is cast to string, which throws if the macro
 * returns a value of another type. A macro that cannot be found makes the COM call fail rather
 * than return null.
 */
using Microsoft.Office.Interop.Excel;

namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// Thin wrappers that call macros by name through Application.Run, so each macro must be
    /// present in the Excel session.
    /// </summary>
    public static class ExcelUtilVba
    {
        public static string FullName(Application app)
        {
            return (string)app.Run("BBFullName");
        }

        public static string Path(Application app)
        {
            return (string)app.Run("BBPath");
        }

        public static void OpenWorkbook(Application app, string path)
        {
            app.Run("BBOpenWorkbook", path);
        }

        public static void SetCustomProperty(Application app, string propertyName, string propertyValue)
        {
            app.Run("SetCustomProperty", propertyName, propertyValue);
        }

        public static void DeleteCustomProperty(Application app, string propertyName)
        {
            app.Run("DeleteCustomProperty", propertyName);
        }

        public static string GetCustomPropertyValue(Application app, string propertyName)
        {
            return (string)app.Run("GetCustomPropertyValue", propertyName);
        }
    }
}
