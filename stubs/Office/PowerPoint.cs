// Stand-in for Office's PowerPoint (a host program): the interfaces with the members the plug-in
// calls, declared as COM interfaces like the real ones, and a plain in-memory application.
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E11")]
    public interface Application
    {
        Presentation ActivePresentation { get; }
        Presentations Presentations { get; }
        object Run(string MacroName, params object[] safeArrayOfParams);
    }

    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E12")]
    public interface Presentations
    {
        int Count { get; }
        Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue);
    }

    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E13")]
    public interface _Presentation
    {
        string Name { get; }
        MsoTriState Saved { get; set; }
        void Save();
    }

    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E14")]
    public interface Presentation : _Presentation
    {
    }

    public class PowerPointApplication : OfficeApplication, Application, Presentations
    {
        public PowerPointApplication() : base("Presentation") { }

        public Presentation ActivePresentation { get { return Active; } }
        public Presentations Presentations { get { return this; } }
        public object Run(string MacroName, params object[] safeArrayOfParams) { return RunMacro(MacroName, safeArrayOfParams); }
        /// <summary>
        /// WithWindow is ignored; in PowerPoint msoFalse creates the presentation without a visible
        /// window, while this stub only adds an unsaved Presentation plus a number.
        /// </summary>
        public Presentation Add(MsoTriState WithWindow) { return AddDocument(); }
    }
}
