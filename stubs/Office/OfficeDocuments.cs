// Stand-in for Office (a host program): the plain in-memory documents and macros that the three
// application stand-ins share. A document has a name, a folder, a saved flag and custom
// properties; Run answers the macros the plug-in calls.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}

namespace Microsoft.Office.Interop
{
    public class OfficeDocument : Excel.Workbook, Word.Document, PowerPoint.Presentation
    {
        public readonly Dictionary<string, string> CustomProperties = new Dictionary<string, string>();

        public string Name { get; set; }
        /// <summary>The folder; empty for a document never saved.</summary>
        public string Path { get; set; }
        public bool Saved { get; set; }

        public string FullName
        {
            get { return string.IsNullOrEmpty(Path) ? Name : System.IO.Path.Combine(Path, Name); }
        }

        public void Save()
        {
            Saved = true;
        }

        Core.MsoTriState PowerPoint._Presentation.Saved
        {
            get { return Saved ? Core.MsoTriState.msoTrue : Core.MsoTriState.msoFalse; }
            set { Saved = value == Core.MsoTriState.msoTrue; }
        }
    }

    /// <summary>The open documents of one application; the last opened or added is active.</summary>
    public abstract class OfficeApplication
    {
        private readonly List<OfficeDocument> _documents = new List<OfficeDocument>();
        private readonly string _newName;

        protected OfficeApplication(string newName)
        {
            _newName = newName;
        }

        public OfficeDocument Active
        {
            get { return _documents.Count == 0 ? null : _documents[_documents.Count - 1]; }
        }

        public int Count
        {
            get { return _documents.Count; }
        }

        public OfficeDocument OpenDocument(string filePath)
        {
            OfficeDocument document = new OfficeDocument { Name = System.IO.Path.GetFileName(filePath), Path = System.IO.Path.GetDirectoryName(filePath), Saved = true };
            _documents.Add(document);
            return document;
        }

        public OfficeDocument AddDocument()
        {
            OfficeDocument document = new OfficeDocument { Name = _newName + (_documents.Count + 1), Path = string.Empty, Saved = false };
            _documents.Add(document);
            return document;
        }

        /// <summary>The macros the plug-in runs, on the active document.</summary>
        public object RunMacro(string macro, object[] args)
        {
            switch (macro)
            {
                case "BBPath":
                    return Active.Path;
                case "BBFullName":
                    return Active.FullName;
                case "BBOpenWorkbook":
                case "BBOpenPresentation":
                    return OpenDocument((string)args[0]).Name;
                case "SetCustomProperty":
                    Active.CustomProperties[(string)args[0]] = (string)args[1];
                    return null;
                case "DeleteCustomProperty":
                    Active.CustomProperties.Remove((string)args[0]);
                    return null;
                case "GetCustomPropertyValue":
                    string value;
                    return Active.CustomProperties.TryGetValue((string)args[0], out value) ? value : string.Empty;
                default:
                    throw new System.Runtime.InteropServices.COMException("The macro '" + macro + "' cannot be found.");
            }
        }
    }
}
