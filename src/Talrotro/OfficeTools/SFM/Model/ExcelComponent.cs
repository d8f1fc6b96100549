/*
 * Wraps a running Excel instance for the file manager. Each public member calls RentExcelApp first
 * and then works on the active workbook through _excelApp, mostly by way of ExcelUtilVba macro
 * helpers. The Check methods report a problem by returning false and leaving a message in
 * LastError, and CheckBeforeSaving also records unsaved changes in IsDirty. Open and the
 * custom-property methods log their failures and swallow them. SaveLocally uses _excelApp without
 * renting it, and Dispose releases whatever instance is held.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using Talrotro.Util;
using Microsoft.Office.Interop.Excel;
using Talrotro.OfficeTools.SFM.Controller;
using exl = Microsoft.Office.Interop.Excel;

namespace Talrotro.OfficeTools.SFM.Model
{
	public partial class ExcelComponent : IOfficeComponent, IDisposable
	{       
        Microsoft.Office.Interop.Excel.Application _excelApp;
        private string       _excelCookie;
        /// <summary>
        /// Written by the Check methods only when they fail; a successful check leaves the old text
        /// in place, so read it right after a false return.
        /// </summary>
        private string       _lastError;
		private bool         _isDirty = false;
        
        public ExcelComponent(string excelCookie)
		{
            _excelCookie = excelCookie;
		}

        /// <summary>
        /// Looks the instance up in the running table by cookie. If that throws a COMException, it
        /// falls back to the active instance registered under the Excel.Application ProgID. Errors
        /// from the fallback reach the caller.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application RentExcelApplication(string cookie)
        {
            try
            {
                return (exl.Application)RunningTableUtil.GetObject(cookie);
            }
            catch (COMException)
            {
                 return (exl.Application)(System.Runtime.InteropServices.Marshal.GetActiveObject("Excel.Application"));
            }
        }

        /// <summary>
        /// Returns the full name only when ExcelUtilVba.Path reports a non-empty folder, and an
        /// empty string otherwise. CheckBeforeSaving treats the empty result as a workbook that has
        /// never been saved.
        /// </summary>
        string GetCurrentFileName()
        {
            
            string retVal = "";
            if (ExcelUtilVba.Path(_excelApp) != "")
                retVal = ExcelUtilVba.FullName(_excelApp);
            return retVal;
        }

        /// <summary>
        /// Raises OnComponentOpen with the opened workbook's name; nothing happens when no handler
        /// is attached.
        /// </summary>
        void _excelApp_WorkbookOpen(Workbook Wb)
        {
            if(OnComponentOpen != null)
                OnComponentOpen(this, new OnComponentOpenEventArgs(Wb.Name));
        }

        /// <summary>
        /// Results are gathered in locals and copied to the out parameters only when the callback
        /// ran to its end and set rt, so a false return leaves both outputs as empty strings.
        /// </summary>
        public static bool TryGetPathAndDocument(string applicationMoniker, out string path, out string doc)
        {
            bool rt = false; 
            path = string.Empty;
            doc = string.Empty;
            string tmpPath = string.Empty;
            string tmpDoc = string.Empty;

            RunningTableUtil.RentExcelInstance(applicationMoniker, (a) =>
            {
                tmpDoc = a.ActiveWorkbook.Name;
                tmpPath = ExcelUtilVba.Path(a);
                // A path that ends in a drive colon gets a separator first. Path.Combine("C:",
                // "Book1.xlsx") gives the drive-relative "C:Book1.xlsx", while "C:\" gives
                // "C:\Book1.xlsx".
                if (tmpPath.Length > 0 && tmpPath[tmpPath.Length - 1] == ':')
                    tmpPath += System.IO.Path.DirectorySeparatorChar;

                tmpPath = System.IO.Path.Combine(tmpPath, tmpDoc);  
                rt = true;
            });

            if (rt)
            {
                path = tmpPath;
                doc = tmpDoc;
            }

            return rt;
        }
		#region INotifyMessage Members

		/// <summary>
		/// Return a string error message describing why the last operation failed.
		/// </summary>
		public string LastError
		{
		  get { return _lastError; }
		}

        public bool IsDirty
        {
            get { return _isDirty; }
        }

		#endregion

		#region IOfficeComponent Members

		/// <summary>
		/// Any failure is logged with the path and swallowed, so the caller cannot tell whether the
		/// workbook opened.
		/// </summary>
		public void Open(string filePath)
		{
            try
            {
                RentExcelApp();
				ExcelUtilVba.OpenWorkbook(_excelApp, filePath);
            }
            catch (COMException ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to open the Workbook {0}", filePath), ex);
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to open the Workbook {0}", filePath), ex);
            }
		}

        /// <summary>
        /// Returns false with LastError set when the workbook has no saved location or has unsaved
        /// changes; only the unsaved-changes path sets IsDirty, and a passing check clears it.
        /// </summary>
        public bool CheckBeforeSaving()
        {
            try
            {
                RentExcelApp();
                // The never-saved case is tested before the Saved flag, so a new workbook gets
                // this message even if it has changes.
                if (GetCurrentFileName() == string.Empty)
                {
                    _lastError = "Your workbook is not saved. Please save it before continuing.";
                    return false;
                }
                if (!_excelApp.ActiveWorkbook.Saved)
                {
                    _lastError = string.Format("Do you want to save the changes you made to {0}", _excelApp.ActiveWorkbook.Name);
                    // Inside this branch Saved is false, so this stores true.
                    _isDirty =  !_excelApp.ActiveWorkbook.Saved;
                    return false;
                }
                _isDirty = false;
                return true;
            }
            catch (Exception ex)
            {
                _lastError = "Failed to save the active workbook";
                FileManagerDialog.LOGGER.ErrorException(_lastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Compares only the active workbook's name with fileName, ignoring case and outer spaces,
        /// so " Report.XLSX" matches "report.xlsx". Other open workbooks are not checked. A null
        /// fileName with a workbook active throws inside the try and comes back as false with the
        /// validation message.
        /// </summary>
        public bool CheckBeforeOpening(string fileName)
        {
            try
            {
                RentExcelApp();
                if(_excelApp.ActiveWorkbook != null && _excelApp.ActiveWorkbook.Name.ToLower().Trim() == fileName.ToLower().Trim())
                {
                    _lastError = string.Format("A document with the name '{0}' is already open. You cannot open two documents with the same name, even if the documents are in different folders. To open the selected document, you should close the document that's currently open.", fileName);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _lastError = "Failed to validate workbook before open";
                FileManagerDialog.LOGGER.ErrorException(_lastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Runs without renting and without a try block, so an earlier call must have set
        /// _excelApp, and COM errors reach the caller.
        /// </summary>
        public void SaveLocally()
        {
            _excelApp.ActiveWorkbook.Saved = false; // It can be saved by the previous Save dialog
            _excelApp.ActiveWorkbook.Save();
        }

        /// <summary>
        /// Empty string when no instance is held or no workbook is active.
        /// </summary>
        public string ActiveComponentName
        {
            get
            {
                RentExcelApp();
                if (_excelApp != null)
                {
                    if (_excelApp.ActiveWorkbook == null)
                        return string.Empty;
                    return _excelApp.ActiveWorkbook.Name;
                }
                else
                    return string.Empty;
            }
        }

        public string ActiveComponentPath
        {
            get
            {
                RentExcelApp();
                if (_excelApp != null)
                {
                    if (_excelApp.ActiveWorkbook == null)
                        return string.Empty;
                    string path = ExcelUtilVba.Path(_excelApp);
                    // Same drive-colon handling as TryGetPathAndDocument, so "C:" plus
                    // "Book1.xlsx" becomes "C:\Book1.xlsx".
                    if (path.Length > 0 && path[path.Length - 1] == ':')
                        path += System.IO.Path.DirectorySeparatorChar;
                    return System.IO.Path.Combine(path, _excelApp.ActiveWorkbook.Name);
                }
                    
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// A null or empty name returns before Excel is touched; other failures are logged and
        /// swallowed.
        /// </summary>
        public void DeleteCustomProperty(string propertyName)
        {
            try
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    return;
                }
                RentExcelApp();
                if (_excelApp != null)
                {
                    ExcelUtilVba.DeleteCustomProperty(_excelApp, propertyName);
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to delete custom property {0}", propertyName), ex);
            }
        }

        /// <summary>
        /// Does nothing unless both name and value are non-empty, so an empty value never clears a
        /// property; DeleteCustomProperty does that.
        /// </summary>
        public void SetCustomProperty(string propertyName, string propertyValue)
        {
            try
            {
                if (string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(propertyValue))
                {
                    return;
                }
                RentExcelApp();
                if (_excelApp != null)
                {
                    ExcelUtilVba.SetCustomProperty(_excelApp, propertyName, propertyValue);
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to set custom property {0} and the value {1}", propertyName, propertyValue), ex);
            }
        }

        /// <summary>
        /// Returns an empty string for an empty name, when no instance is held, or after a logged
        /// failure, so callers cannot tell a missing property from an error.
        /// </summary>
        public string GetCustomPropertyValue(string propertyName)
        {
            try
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    return string.Empty;
                }
                RentExcelApp();
                if (_excelApp != null)
                {
                    return ExcelUtilVba.GetCustomPropertyValue(_excelApp, propertyName);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to get the value of the custom property {0}", propertyName), ex);
                return string.Empty;
            }
        }

        public ApplicationType AppType
        {
            get
            {
                return ApplicationType.Excel;
            }
        }

        public event OnComponentOpenHandler OnComponentOpen;

        /// <summary>
        /// Releases the held COM instance, passing the field by reference; a component that never
        /// rented Excel has nothing to release.
        /// </summary>
        public void Dispose()
        {
            if (_excelApp != null)
            {
                Talrotro.Util.Excel.ExcelUtil.Release(ref _excelApp);
            }
        }

        /// <summary>
        /// Adds a blank workbook only when none is open, leaving existing workbooks as they are.
        /// </summary>
        public void ActivateNewComponent()
        {
            RentExcelApp();
            if (_excelApp.Workbooks.Count < 1)
                _excelApp.Workbooks.Add();
        }

        /// <summary>
        /// The active Workbook COM object, typed as object; it is null when no workbook is active.
        /// </summary>
        public object ActiveComponent
        {
            get 
            {
                RentExcelApp();
                return _excelApp.ActiveWorkbook; 
            }
        }

        #endregion
    }
}
