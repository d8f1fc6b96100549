/*
 * Wraps a running Word instance for the file manager and works on its active document. Most public
 * members call RentWordApp before they touch _wordApp. The two check methods put a message meant
 * for the user into LastError, and CheckBeforeSaving also sets IsDirty when there are unsaved
 * changes. Custom properties are read and written by calling Word macros by name through
 * Application.Run, with Missing in each unused argument slot. Dispose hands the held Application
 * reference to ExcelUtil.Release.
 */
using System;
using Talrotro.Util;
using Talrotro.Util.Excel;

using Microsoft.Office.Interop.Word;
using Application = Microsoft.Office.Interop.Word.Application;


namespace Talrotro.OfficeTools.SFM.Model {
    public partial class WordComponent : IOfficeComponent, IDisposable {
        /// <summary>
        /// This string is stored by the constructor. The static rent helpers take a string of the
        /// same kind as the key for RunningTableUtil.GetObject.
        /// </summary>
        private string _wordCookie;
        public WordComponent(string wordCookie) {
            _wordCookie = wordCookie;
        }

        private string _lastError;
        /// <summary>
        /// Only CheckBeforeSaving changes this flag. Other paths leave it as it was.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// This is the COM Application reference that the instance members use. Dispose releases it
        /// only when it is non-null.
        /// </summary>
        private Application _wordApp;

        public event OnComponentOpenHandler OnComponentOpen;


        /// <summary>
        /// The out values stay empty unless the action inside the rent helper finishes without
        /// throwing. Callers can therefore test the returned bool before they read path or doc.
        /// </summary>
        public static bool TryGetPathAndDocument(string applicationMoniker, out string path, out string doc) {

            bool rt = false;

            // Initialize these early
            path = string.Empty;
            doc = string.Empty;

            // Inner copies of external data
            string tmpPath = string.Empty;
            string tmpDoc = string.Empty;

            // C# lambdas cannot capture out parameters, so the lambda fills local copies instead.
            // The returned bool then replaces whatever the lambda set rt to.
            rt = WordComponent.RentWordApplicationSafe(applicationMoniker, a => {
                tmpDoc = a.ActiveDocument.Name;

                // Word's Path is empty for a document that was never saved. In that case
                // Path.Combine("", "Document1") yields just "Document1".
                tmpPath = System.IO.Path.Combine(a.ActiveDocument.Path, tmpDoc);
                rt = true;
            });

            // If Successful here, commit the inner values to the outgoing values
            if (rt) {
                path = tmpPath;
                doc = tmpDoc;
            }

            return rt;
        }

        /// <summary>
        /// The first lookup goes through the running object table with the cookie. Only a
        /// COMException there falls back to the active "Word.Application" instance. An exception
        /// from that fallback is outside any try, so it reaches the caller. An exception thrown
        /// inside the action is swallowed and turned into false.
        /// </summary>
        private static bool RentWordApplicationSafe(string cookie, System.Action<Application> action) {
            Application wordApp;

            try {
                wordApp = (Application)RunningTableUtil.GetObject(cookie);
            } catch (System.Runtime.InteropServices.COMException) {
                wordApp = (Application)System.Runtime.InteropServices.Marshal.GetActiveObject("Word.Application");
            }

            try {
                action.Invoke(wordApp);
                return true;
            } catch {
                return false;
            }

        }


        /// <summary>
        /// Uses the same two-step lookup as RentWordApplicationSafe but returns the instance and
        /// runs nothing. Exceptions from the fallback reach the caller.
        /// </summary>
        private static Application RentWordApplication(string cookie)
        {
            try {
                return (Application)RunningTableUtil.GetObject(cookie);
            } catch (System.Runtime.InteropServices.COMException) {
                return (Application)System.Runtime.InteropServices.Marshal.GetActiveObject("Word.Application");
            }
        }

        /// <summary>
        /// Raises OnComponentOpen with the opened document's name, and only when a handler is
        /// attached.
        /// </summary>
        private void _wordApp_DocumentOpen(Document Doc) {
            if (OnComponentOpen != null) {
                OnComponentOpen(this, new OnComponentOpenEventArgs(Doc.Name));
            }
        }

        /// <summary>
        /// Returns FullName only when the active document has a folder path, that is, when it has
        /// been saved at least once. The empty string is how CheckBeforeSaving detects a document
        /// that was never saved.
        /// </summary>
        private string GetCurrentFileName() {
            string fileName = "";
            if (_wordApp.ActiveDocument != null && _wordApp.ActiveDocument.Path != "") {
                fileName = _wordApp.ActiveDocument.FullName;
            }
            return fileName;
        }

        /// <summary>
        /// Despite its name, this handler takes a Word Document and raises the same event as
        /// _wordApp_DocumentOpen.
        /// </summary>
        private void _powerPointApp_PresentationOpen(Document Doc) {
            if (OnComponentOpen != null) {
                OnComponentOpen(this, new OnComponentOpenEventArgs(Doc.Name));
            }
        }

        #region IOfficeComponent Members

        public void Dispose() {
            if (_wordApp != null) {
                ExcelUtil.Release(ref _wordApp);
            }
        }

        public string LastError {
            get { return _lastError; }
        }

        public bool IsDirty {
            get { return _isDirty; }
        }

        /// <summary>
        /// Open errors are logged and swallowed, and LastError is left unchanged. A caller cannot
        /// tell from this method whether the document opened.
        /// </summary>
        public void Open(string filePath) {
            try {
                RentWordApp();
                var docs = _wordApp.Documents;
                // Documents.Open takes every argument as ref object, so each value must sit in a
                // local variable. Missing.Value lets Word use its default for every option except
                // the path.
                object objPath = filePath;
                object objConfirmConversions = System.Reflection.Missing.Value;
                object objReadOnly = System.Reflection.Missing.Value;
                object objAddToRecentFiles = System.Reflection.Missing.Value;
                object objPasswordDocument = System.Reflection.Missing.Value;
                object objPasswordTemplate = System.Reflection.Missing.Value;
                object objRevert = System.Reflection.Missing.Value;
                object objWritePasswordDocument = System.Reflection.Missing.Value;
                object objWritePasswordTemplate = System.Reflection.Missing.Value;
                object objFormat = System.Reflection.Missing.Value;
                object objEncoding = System.Reflection.Missing.Value;
                object objVisible = System.Reflection.Missing.Value;
                object objOpenAndRepair = System.Reflection.Missing.Value;
                object objDocumentDirection = System.Reflection.Missing.Value;
                object objNoEncodingDialog = System.Reflection.Missing.Value;
                docs.Open(ref objPath, ref objConfirmConversions, ref objReadOnly, ref objAddToRecentFiles,
                                ref objPasswordDocument, ref objPasswordTemplate, ref objRevert, ref objWritePasswordDocument,
                                ref objWritePasswordTemplate, ref objFormat, ref objEncoding, ref objVisible, ref objOpenAndRepair,
                                ref objDocumentDirection, ref objNoEncodingDialog);
            } catch (System.Runtime.InteropServices.COMException ex) {
                FileManagerDialog.LOGGER.ErrorException(String.Format("Failed to open the Word Document {0}", filePath), ex);
            } catch (Exception ex) {
                FileManagerDialog.LOGGER.ErrorException(String.Format("Failed to open the Word Document {0}", filePath), ex);
            }
        }

        /// <summary>
        /// Two distinct failures: never saved sets only LastError, while unsaved changes also set
        /// IsDirty so the caller can offer to save. A passing check clears IsDirty.
        /// </summary>
        public bool CheckBeforeSaving() {
            try {
                RentWordApp();
                if (GetCurrentFileName() == string.Empty) {
                    _lastError = "Your Word Document is not saved. Please save it before continuing.";
                    return false;
                }
                if (!_wordApp.ActiveDocument.Saved) {
                    _lastError = String.Format("Do you want to save the changes you made to {0}", _wordApp.ActiveDocument.Name);
                    _isDirty = true;
                    return false;
                }
                _isDirty = false;
                return true;
            } catch (Exception ex) {
                // On this path and on the never-saved path, IsDirty keeps its previous value. Only
                // the dirty and clean outcomes set it.
                _lastError = "Failed to save the active Word Document";
                FileManagerDialog.LOGGER.ErrorException(_lastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Only the active document's name is compared, not every open document. A null fileName
        /// throws inside the try and ends up as false with the generic message.
        /// </summary>
        public bool CheckBeforeOpening(string fileName) {
            try {
                RentWordApp();
                // With no document open there is no name to clash with.
                if (_wordApp.ActiveDocument != null && _wordApp.ActiveDocument.Name.ToLower().Trim() == fileName.ToLower().Trim()) {
                    _lastError =
                        String.Format(
                            "A document with the name '{0}' is already open. You cannot open two documents with the same name, even if the documents are in different folders. To open the selected document, you should close the document that's currently open.",
                            fileName);
                    return false;
                }
                return true;
            } catch (Exception ex) {
                _lastError = "Failed to validate Word Document before open";
                FileManagerDialog.LOGGER.ErrorException(_lastError, ex);
                return false;
            }

        }

        /// <summary>
        /// Saved is cleared first so that Word treats the document as changed when Save runs.
        /// Nothing here calls RentWordApp or catches exceptions, so _wordApp must already be set
        /// and a document must be active.
        /// </summary>
        public void SaveLocally() {
            _wordApp.ActiveDocument.Saved = false;
            _wordApp.ActiveDocument.Save();
        }

        /// <summary>
        /// Returns the empty string when no Word instance is held or no document is active.
        /// </summary>
        public string ActiveComponentName {
            get {
                RentWordApp();
                if (_wordApp != null) {
                    if (_wordApp.ActiveDocument == null) {
                        return string.Empty;
                    }
                    return _wordApp.ActiveDocument.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds folder plus name. For a document that was never saved, the folder is empty and
        /// only the name comes back.
        /// </summary>
        public string ActiveComponentPath {
            get {
                RentWordApp();
                if (_wordApp != null) {
                    string path = "";
                    if (_wordApp.ActiveDocument != null) {
                        path = _wordApp.ActiveDocument.Path;
                    }
                    // With no open document there is no path.
                    return _wordApp.ActiveDocument == null ? string.Empty : System.IO.Path.Combine(path, _wordApp.ActiveDocument.Name);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// An empty or null name is a silent no-op. Macro failures are logged, not thrown.
        /// </summary>
        public void DeleteCustomProperty(string propertyName) {
            try {
                if (string.IsNullOrEmpty(propertyName)) return;
                RentWordApp();
                if (_wordApp != null) DeleteCustomProperty(_wordApp, propertyName);
            } catch (Exception exc) {
                FileManagerDialog.LOGGER.ErrorException(String.Format("Failed to delete custom property {0}", propertyName), exc);
            }
        }

        /// <summary>
        /// A null value is ignored, but an empty string value is passed on to the macro.
        /// </summary>
        public void SetCustomProperty(string propertyName, string propertyValue) {
            try {
                if (string.IsNullOrEmpty(propertyName) || propertyValue == null) return;
                RentWordApp();
                if (_wordApp != null) SetCustomProperty(_wordApp, propertyName, propertyValue);
            } catch (Exception exc) {
                FileManagerDialog.LOGGER.ErrorException(String.Format("Failed to set custom property {0} and the value {1}", propertyName, propertyValue), exc);
            }
        }

        /// <summary>
        /// Returns the empty string for an empty name, for a missing Word instance and for any
        /// failure. Callers cannot tell an absent property from an error.
        /// </summary>
        public string GetCustomPropertyValue(string propertyName) {
            try {
                if (string.IsNullOrEmpty(propertyName)) return string.Empty;
                RentWordApp();
                if (_wordApp != null) return GetCustomPropertyValue(_wordApp, propertyName);
                return string.Empty;
            } catch (Exception exc) {
                FileManagerDialog.LOGGER.ErrorException(String.Format("Failed to get the value of the custom property {0}", propertyName), exc);
                return string.Empty;
            }
        }

        public ApplicationType AppType {
            get { return ApplicationType.Word; }
        }

        /// <summary>
        /// Adds a blank document only when none is open. The four Type.Missing arguments leave
        /// template and document type at Word's defaults.
        /// </summary>
        public void ActivateNewComponent() {
            RentWordApp();
            if (_wordApp.Documents.Count < 1) {
                _wordApp.Documents.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
        }

        /// <summary>
        /// Exposes the active Word Document as a plain object, so callers need the interop types to
        /// use it.
        /// </summary>
        public object ActiveComponent {
            get {
                RentWordApp();
                return _wordApp.ActiveDocument;
            }
        }

        #endregion

        /// <summary>
        /// Application.Run takes the macro name followed by a fixed list of optional arguments.
        /// Only the first two slots carry data, and every remaining slot gets Missing.Value so Word
        /// treats it as not passed.
        /// </summary>
        public static void SetCustomProperty(Application app, string propertyName, string propertyValue) {
            app.Run("SetCustomProperty", propertyName, propertyValue, System.Reflection.Missing.Value,System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }
        /// <summary>
        /// Same calling pattern with one real argument, the property name. The macro runs inside
        /// Word.
        /// </summary>
        public static void DeleteCustomProperty(Application app, string propertyName) {
            app.Run("DeleteCustomProperty", propertyName, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                             System.Reflection.Missing.Value,  System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }
        /// <summary>
        /// The macro's result is cast straight to string. A non-string result throws
        /// InvalidCastException, which the instance wrapper logs and turns into an empty string.
        /// </summary>
        public static string GetCustomPropertyValue(Application app, string propertyName) {
            return (string)app.Run("GetCustomPropertyValue", propertyName, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                           System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                            System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }
    }
}
