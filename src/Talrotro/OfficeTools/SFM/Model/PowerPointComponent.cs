/*
 * Wraps a running PowerPoint instance. Public members call RentPowerPointApp and then act on the
 * active presentation through _powerPointApp, mostly by way of PowerPointUtilVba macro calls. The
 * Check methods return false and leave a message in LastError, and CheckBeforeSaving also tracks
 * unsaved changes in IsDirty. Open and the custom-property methods log their failures and swallow
 * them. The static TryGetPathAndDocument needs no component instance; it rents the application
 * through RentPowerPointApplicationSafe.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.InteropServices;
using Talrotro.Util;
using Microsoft.Office.Core;
using System.IO;
using Talrotro.OfficeTools.SFM.Controller;
using Talrotro.OfficeTools.SFM.Util;



namespace Talrotro.OfficeTools.SFM.Model
{
    public partial class PowerPointComponent: IOfficeComponent, IDisposable
    {
        Application           _powerPointApp;
        private string        _powerPointCookie;
        /// <summary>
        /// Set by the Check methods only on failure; successful checks leave the old text in place.
        /// </summary>
        private string        _lastError;
        private bool          _isDirty = false;

        public PowerPointComponent(string powerPointCookie)
        {
            _powerPointCookie = powerPointCookie;
        }

        public static bool TryGetPathAndDocument(string applicationMoniker, out string path, out string doc)
        {
            bool rt = false;
            path = string.Empty;
            doc = string.Empty;
            string tmpPath = string.Empty;
            string tmpDoc = string.Empty;

            // The left operand runs the callback first, which may set the captured rt, and only
            // then is rt read. With no active presentation the result is true && false, which is
            // false. An exception inside the callback makes the left side false.
            rt = RentPowerPointApplicationSafe(applicationMoniker, (a) =>
            {
                if (a.ActivePresentation == null)
                    return;

                tmpDoc = a.ActivePresentation.Name;
                tmpPath = Path.Combine(PowerPointUtilVba.Path(a), tmpDoc);
                rt = true;
            }) && rt;

            if (rt)
            {
                path = tmpPath;
                doc = tmpDoc;
            }

            return rt;
        }

        /// <summary>
        /// Looks the instance up by cookie and, on a COMException, falls back to the active
        /// PowerPoint.Application instance. Errors from that fallback lie outside the second try
        /// and propagate. Exceptions from the action are caught and turned into false, so true
        /// means only that the action finished.
        /// </summary>
        private static bool RentPowerPointApplicationSafe(string cookie, Action<Application> action)
        {
            Application application;
            try
            {
                application = (Application)RunningTableUtil.GetObject(cookie);
            }
            catch (COMException)
            {
                application = (Application)(System.Runtime.InteropServices.Marshal.GetActiveObject("PowerPoint.Application"));
            }
            try
            {
                action(application);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same lookup and fallback as RentPowerPointApplicationSafe, but it returns the instance,
        /// and any error other than a COMException from the lookup reaches the caller.
        /// </summary>
        private Application RentPowerPointApplication(string cookie)
        {
            try
            {
                return (Application)RunningTableUtil.GetObject(cookie);
            }
            catch (COMException)
            {
                 return (Application)(System.Runtime.InteropServices.Marshal.GetActiveObject("PowerPoint.Application"));
            }
        }

        /// <summary>
        /// Non-empty only when PowerPointUtilVba.Path reports a folder; CheckBeforeSaving treats
        /// the empty result as a never-saved presentation.
        /// </summary>
        string GetCurrentFileName()
        {
            string retVal = "";
            if (PowerPointUtilVba.Path(_powerPointApp) != "")
                retVal = PowerPointUtilVba.FullName(_powerPointApp);
            return retVal;
        }

        /// <summary>
        /// Raises OnComponentOpen with the presentation's name when a handler is attached.
        /// </summary>
        void _powerPointApp_PresentationOpen(Presentation Pr)
        {
            if(OnComponentOpen != null)
                OnComponentOpen(this, new OnComponentOpenEventArgs(Pr.Name));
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
        /// Logs and swallows any failure, so callers cannot tell whether the presentation opened.
        /// </summary>
        public void Open(string filePath)
        {
            try
            {
                RentPowerPointApp();
                PowerPointUtilVba.OpenPresentation(_powerPointApp, filePath);
            }
            catch(COMException ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to open the Presentation {0}", filePath), ex);
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to open the Presentation {0}", filePath), ex);
            }
        }

        public bool CheckBeforeSaving()
        {
            try
            {
                RentPowerPointApp();
                // Tested before the Saved flag, so a never-saved presentation gets this message
                // and IsDirty keeps its previous value.
                if (GetCurrentFileName() == string.Empty)
                {
                    _lastError = "Your workbook is not saved. Please save it before continuing.";
                    return false;
                }
                // Saved is a tri-state value; anything other than msoTrue counts as unsaved
                // changes.
                if (_powerPointApp.ActivePresentation.Saved != MsoTriState.msoTrue)
                {
                    _lastError = string.Format("Do you want to save the changes you made to {0}", _powerPointApp.ActivePresentation.Name);
                    // IsDirty is set here and cleared by a later successful check.
                    _isDirty = true;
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
        /// Only the active presentation's name is compared, ignoring case and outer spaces, so
        /// "Deck.PPTX " matches "deck.pptx". A null fileName with a presentation active throws
        /// inside the try and yields false.
        /// </summary>
        public bool CheckBeforeOpening(string fileName)
        {
            try
            {
                RentPowerPointApp();
                if(_powerPointApp.ActivePresentation != null && _powerPointApp.ActivePresentation.Name.ToLower().Trim() == fileName.ToLower().Trim())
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
        /// Marking the presentation unsaved makes Save write it even when it is already flagged as
        /// saved. There is no rent and no try, so an earlier call must have set _powerPointApp, and
        /// COM errors propagate.
        /// </summary>
        public void SaveLocally()
        {
            _powerPointApp.ActivePresentation.Saved = MsoTriState.msoFalse;
            _powerPointApp.ActivePresentation.Save();
        }

        /// <summary>
        /// Empty string when no instance is held or no presentation is active.
        /// </summary>
        public string ActiveComponentName
        {
            get
            {
                RentPowerPointApp();
                if (_powerPointApp != null)
                {
                    if (_powerPointApp.ActivePresentation == null)
                        return string.Empty;
                    return _powerPointApp.ActivePresentation.Name;
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Like ActiveComponentName, this gives an empty string when no presentation is active.
        /// </summary>
        public string ActiveComponentPath
        {
            get
            {
                RentPowerPointApp();
                if (_powerPointApp != null && _powerPointApp.ActivePresentation != null)
                    return System.IO.Path.Combine(PowerPointUtilVba.Path(_powerPointApp), _powerPointApp.ActivePresentation.Name);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Empty names return before PowerPoint is touched; failures are logged and swallowed.
        /// </summary>
        public void DeleteCustomProperty(string propertyName)
        {
            try
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    return;
                }
                RentPowerPointApp();
                if (_powerPointApp != null)
                {
                    PowerPointUtilVba.DeleteCustomProperty(_powerPointApp, propertyName);
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to delete custom property {0}", propertyName), ex);
            }
        }

        /// <summary>
        /// Both name and value must be non-empty, so an empty value leaves the property as it was
        /// instead of clearing it.
        /// </summary>
        public void SetCustomProperty(string propertyName, string propertyValue)
        {
            try
            {
                if (string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(propertyValue))
                {
                    return;
                }
                RentPowerPointApp();
                if (_powerPointApp != null)
                {
                    PowerPointUtilVba.SetCustomProperty(_powerPointApp, propertyName, propertyValue);
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to set custom property {0} and the value {1}", propertyName,propertyValue), ex);
            }
        }

        /// <summary>
        /// An empty result may mean an empty name, no instance or a logged failure, and callers
        /// cannot tell these from a missing property.
        /// </summary>
        public string GetCustomPropertyValue(string propertyName)
        {
            try
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    return string.Empty;
                }
                RentPowerPointApp();
                if (_powerPointApp != null)
                {
                    return PowerPointUtilVba.GetCustomPropertyValue(_powerPointApp, propertyName);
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
                return ApplicationType.PowerPoint;
            }
        }

        public event OnComponentOpenHandler OnComponentOpen;

        /// <summary>
        /// Releases the held instance by reference through ExcelUtil.Release; nothing happens
        /// before a rent.
        /// </summary>
        public void Dispose()
        {
            if (_powerPointApp != null)
            {
                Talrotro.Util.Excel.ExcelUtil.Release(ref _powerPointApp);
            }
        }

        /// <summary>
        /// Adds a presentation only when none is open; msoTrue as the argument opens it in a
        /// window.
        /// </summary>
        public void ActivateNewComponent()
        {
            RentPowerPointApp();
            if(_powerPointApp.Presentations.Count < 1)
                _powerPointApp.Presentations.Add(MsoTriState.msoTrue);
        }

		/// <summary>
		/// The active Presentation, typed as object, or null when none is active.
		/// </summary>
		public object ActiveComponent
		{
			get 
			{
                RentPowerPointApp();
				return _powerPointApp.ActivePresentation; 
			}
		}

		#endregion
    }
}
