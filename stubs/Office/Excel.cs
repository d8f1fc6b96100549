// Stand-in for Office's Excel (a host program): the interfaces with the members the plug-in calls,
// declared as COM interfaces like the real ones, and a plain in-memory application.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E01")]
    public interface Application
    {
        Application Application { get; }
        string Name { get; }
        Workbook ActiveWorkbook { get; }
        Workbooks Workbooks { get; }
        object Run(object Macro, params object[] args);
    }

    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E02")]
    public interface Workbooks
    {
        int Count { get; }
        Workbook Add([Optional] object Template);
    }

    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E03")]
    public interface _Workbook
    {
        string Name { get; }
        bool Saved { get; set; }
        void Save();
    }

    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E04")]
    public interface Workbook : _Workbook
    {
    }

    public class ExcelApplication : OfficeApplication, Application, Workbooks
    {
        public ExcelApplication() : base("Book") { }

        Application Application.Application { get { return this; } }
        public string Name { get { return "Microsoft Excel"; } }
        public Workbook ActiveWorkbook { get { return Active; } }
        public Workbooks Workbooks { get { return this; } }
        public object Run(object Macro, params object[] args) { return RunMacro((string)Macro, args); }
        /// <summary>
        /// Template is ignored: this stub adds a blank unsaved workbook named Book plus a number,
        /// where Excel would base it on the given template.
        /// </summary>
        public Workbook Add(object Template) { return AddDocument(); }
    }
}
