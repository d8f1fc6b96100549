// Stand-in for Office's Word (a host program): the interfaces with the members the plug-in calls,
// declared as COM interfaces like the real ones, so that their ref arguments may be passed without
// ref, and a plain in-memory application.
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E21")]
    public interface Application
    {
        Document ActiveDocument { get; }
        Documents Documents { get; }
        object Run(string MacroName, [Optional] ref object varg1, [Optional] ref object varg2, [Optional] ref object varg3, [Optional] ref object varg4, [Optional] ref object varg5, [Optional] ref object varg6, [Optional] ref object varg7, [Optional] ref object varg8, [Optional] ref object varg9, [Optional] ref object varg10, [Optional] ref object varg11, [Optional] ref object varg12, [Optional] ref object varg13, [Optional] ref object varg14, [Optional] ref object varg15, [Optional] ref object varg16, [Optional] ref object varg17, [Optional] ref object varg18, [Optional] ref object varg19, [Optional] ref object varg20, [Optional] ref object varg21, [Optional] ref object varg22, [Optional] ref object varg23, [Optional] ref object varg24, [Optional] ref object varg25, [Optional] ref object varg26, [Optional] ref object varg27, [Optional] ref object varg28, [Optional] ref object varg29, [Optional] ref object varg30);
    }

    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E22")]
    public interface Documents
    {
        int Count { get; }
        Document Open(ref object FileName, [Optional] ref object ConfirmConversions, [Optional] ref object ReadOnly, [Optional] ref object AddToRecentFiles, [Optional] ref object PasswordDocument, [Optional] ref object PasswordTemplate, [Optional] ref object Revert, [Optional] ref object WritePasswordDocument, [Optional] ref object WritePasswordTemplate, [Optional] ref object Format, [Optional] ref object Encoding, [Optional] ref object Visible, [Optional] ref object OpenAndRepair, [Optional] ref object DocumentDirection, [Optional] ref object NoEncodingDialog);
        Document Add([Optional] ref object Template, [Optional] ref object NewTemplate, [Optional] ref object DocumentType, [Optional] ref object Visible);
    }

    [ComImport, Guid("6E0B3B62-2A5C-4C0E-9E55-6D1C8E0A0E23")]
    public interface Document
    {
        string Name { get; }
        string Path { get; }
        string FullName { get; }
        bool Saved { get; set; }
        void Save();
    }

    public class WordApplication : OfficeApplication, Application, Documents
    {
        public WordApplication() : base("Document") { }

        public Document ActiveDocument { get { return Active; } }
        public Documents Documents { get { return this; } }

        /// <summary>Missing arguments are left out; a single array argument holds the arguments.</summary>
        public object Run(string MacroName, ref object varg1, ref object varg2, ref object varg3, ref object varg4, ref object varg5, ref object varg6, ref object varg7, ref object varg8, ref object varg9, ref object varg10, ref object varg11, ref object varg12, ref object varg13, ref object varg14, ref object varg15, ref object varg16, ref object varg17, ref object varg18, ref object varg19, ref object varg20, ref object varg21, ref object varg22, ref object varg23, ref object varg24, ref object varg25, ref object varg26, ref object varg27, ref object varg28, ref object varg29, ref object varg30)
        {
            object[] args = new[] { varg1, varg2, varg3, varg4, varg5, varg6, varg7, varg8, varg9, varg10, varg11, varg12, varg13, varg14, varg15, varg16, varg17, varg18, varg19, varg20, varg21, varg22, varg23, varg24, varg25, varg26, varg27, varg28, varg29, varg30 }.Where(a => !(a is System.Reflection.Missing)).ToArray();
            // Word hands a lone array to the macro as one argument; this stub spreads it into
            // separate arguments, after dropping the Missing ones.
            if (args.Length == 1 && args[0] is object[])
            {
                args = (object[])args[0];
            }
            return RunMacro(MacroName, args);
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog)
        {
            // Only FileName is used and the file is never read, so a missing file still gives a
            // saved document where Word throws; ReadOnly, Visible and the rest do nothing.
            return OpenDocument((string)FileName);
        }

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            // Template and the other arguments are ignored; Word would base the document on the
            // template, while this stub adds a blank unsaved one.
            return AddDocument();
        }
    }
}
