/*
 * Drives an "Attaching" progress popup that uploads the current Office document over a named-pipe
 * channel. The constructor takes the path and document from the host's "path" and "doc"
 * initialization parameters, or else from the running Excel, Word or PowerPoint instance. It then
 * starts SendFile off the UI thread. SendFile attaches progress and status handlers before it
 * calls Upload. Progress events update the bound properties, and a terminal status runs a disposer
 * that closes the popup on the UI thread and releases the pipe and host adapter. Events arrive on
 * other threads, so error boxes and property-change notifications are marshalled to the
 * dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;
using System.ComponentModel;

using Talrotro.OfficeTools.SFM.Util;
using Talrotro.OfficeTools.SFM.Model;

using Talrotro.Util;
using Talrotro.Util.ServiceAdapters;
using System.Windows;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    internal sealed class FileManagerSendViewModel : INotifyPropertyChanged, IUserInterfaceHostEventSink
    {
        /// <summary>
        /// Null when the parameterless constructor was used, which turns Dispose into a no-op.
        /// </summary>
        private readonly SmartClientHostAdapter _smartClientHostAdapter;

        #region Not UI
        public event PropertyChangedEventHandler PropertyChanged;
        // The popup starts opened and remains stable.
        private bool _popupIsOpen = true;
        // Don't show bar until true value known.
        private int _maximumValue = Int32.MaxValue;
        // Always keeping track of the current progress.
        private int _progressValue;
        // This is set after the message has been marshalled.
        private string _remainingMsg = string.Empty;
        private string _fileSizeMsg = string.Empty;
        // This is set directly from the traffic cop thread.
        private string _fileName = string.Empty;
        private string _filePath = string.Empty;
        private ICommand _cancelCommand;
        private IWintrvNamedPipes _wintrvNamedPipes;
        private int _fileTransferId;
        /// <summary>
        /// The dispatcher of the thread that ran the constructor; MarshalMessage shows its message
        /// boxes through it.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        #endregion

        /// <summary>
        /// Leaves _dispatcher and the adapter null, so MarshalMessage and Dispose do nothing on
        /// such an instance.
        /// </summary>
        public FileManagerSendViewModel()
        {
            // For UI with JIT debugger just for instantiation purposes.
        }

        #region Constructor
        public FileManagerSendViewModel(object smartClientCookie)
        {
            // Defined first so properties that naturally default properly can safely fire events while smartClientHostAdapter is initializing.
            _popupIsOpen = true;
            _maximumValue = Int32.MaxValue;
            _remainingMsg = string.Empty;
            _fileSizeMsg = string.Empty;
            _fileName = string.Empty;
            _filePath = string.Empty;

            // Captured before anything below can call MarshalMessage, which returns silently while
            // _dispatcher is null.
            _dispatcher = Dispatcher.CurrentDispatcher;
            _smartClientHostAdapter = new SmartClientHostAdapter(smartClientCookie, SynchronizationContext.Current, this);

            string path, doc;
            FileManagerDialog.SFMConfiguration = new SFMConfiguration();

            // External Request for attaching file
            bool externalAttachRequest = false;
            // Both keys must be present. With only one of them, the request is treated as local
            // and the document is read from the running application.
            if ( (_smartClientHostAdapter.InitializationParameters != null) && _smartClientHostAdapter.InitializationParameters.ContainsKey("path") && _smartClientHostAdapter.InitializationParameters.ContainsKey("doc"))
            {
                externalAttachRequest = true;
                path = _smartClientHostAdapter.InitializationParameters["path"];
                doc = _smartClientHostAdapter.InitializationParameters["doc"];
               
            }

            // Local Request for attaching file
            else if (!TryGetPathAndDocument(_smartClientHostAdapter.OfficeApplicationType, _smartClientHostAdapter.OfficeApplicationMoniker, out path, out doc))
            {
                string message = "Unable to obtain document location from: " + Enum.GetName(typeof(OfficeApplicationType), _smartClientHostAdapter.OfficeApplicationType);
                FileManagerDialog.LOGGER.Error("FileManagerViewModel::ctor - Unable to obtain path and document names.");
                MarshalMessage(message);
                Dispose();
                return;
            }

            FilePath = path;
            FileName = doc;

            // The disposer passed here runs only after a terminal status event. For an external
            // request it first sends a one-way "Message"="SendComplete" reply and closes the
            // adapter; Dispose then closes it again through DisposeImpl.
            Func<bool> sendFile = () => SendFile(_smartClientHostAdapter.OfficeApplicationType, path, doc, delegate()
            {
                // Send back the success for external request
                if (externalAttachRequest)
                {
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    data.Add("Message", "SendComplete");
                    _smartClientHostAdapter.SendOnewayMessage(data);
                    _smartClientHostAdapter.Close(false);
                }
                Dispose();
            });

            // Runs SendFile on a thread-pool thread so the constructor returns without waiting for
            // the upload to start. A false result means no status event will come to close the
            // popup, so it is closed here.
            IAsyncResult ar = sendFile.BeginInvoke(delegate(IAsyncResult result)
            {
                if (!sendFile.EndInvoke(result))
                {
                    Dispose();
                }
            }, null);
            // If the asynchronous call reports that it completed synchronously, the popup is
            // closed here as well.
            if (ar.CompletedSynchronously)
            {
                Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Can be called from any thread, because the close work is queued to the UI thread through
        /// the adapter. It can run more than once, for example from the status handler's disposer
        /// and again from the BeginInvoke callback.
        /// </summary>
        private void Dispose()
        {
            if (_smartClientHostAdapter == null)
                return;

            _smartClientHostAdapter.MarshallCallToUIThread((object o) =>
            {
                PopupIsOpen = false;
                Keyboard.ClearFocus();
                DisposeImpl();
            }, this, false);
        }

        /// <summary>
        /// Disposes the pipe before closing the host adapter.
        /// </summary>
        private void DisposeImpl()
        {
            if (_wintrvNamedPipes != null) { _wintrvNamedPipes.Dispose(); }
            if (_smartClientHostAdapter != null) { _smartClientHostAdapter.Close(false); }
        }

        #region UI Operations
        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(param => this.Cancel(), param => true);
                }
                return _cancelCommand;
            }
        }

        private void Cancel()
        {
            if (_wintrvNamedPipes != null)
            {
                // Only asks the pipe to cancel; the popup closes later when the FileTransfer_Cancel
                // status arrives.
                _wintrvNamedPipes.Cancel(_fileTransferId);
            }
        }

        /// <summary>
        /// These constant values configure the shared progress view for this use: the bar is shown,
        /// the OK button is hidden and the label is "Attaching:".
        /// </summary>
        public bool ProgressBarVisibility
        {
            get { return true; }
        }

        public bool OKButtonVisibility
        {
            get { return false; }
        }

        public string Operation
        {
            get { return "Attaching:"; }
        }

        /// <summary>
        /// This setter and the ones below raise PropertyChanged only when the value actually
        /// changes.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (_fileName != value)
                {
                    _fileName = value;
                    NotifyPropertyChanged("FileName");
                }
            }
        }

        public string FilePath
        {
            get { return _filePath; }
            set
            {
                if (_filePath != value)
                {
                    _filePath = value;
                    NotifyPropertyChanged("FilePath");
                }
            }
        }

        // Replaced by Sec Remaining.
        public string RemainingMsg
        {
            get { return _remainingMsg; }
            set
            {
                if (_remainingMsg != value)
                {
                    _remainingMsg = value;
                    NotifyPropertyChanged("RemainingMsg");
                }
            }
        }

        public string FileSizeMsg
        {
            get { return _fileSizeMsg; }
            set
            {
                if (_fileSizeMsg != value)
                {
                    _fileSizeMsg = value;
                    NotifyPropertyChanged("FileSizeMsg");
                }
            }
        }

        public bool IsShown
        {
            get { return true; }
        }

        public int MinimumValue
        {
            get { return 0; }
        }

        /// <summary>
        /// Starts at Int32.MaxValue as a sentinel. The first progress event replaces it with the
        /// real file size, and the progress handler tests for this sentinel to do that only once.
        /// </summary>
        public int MaximumValue
        {
            get { return _maximumValue; }
            set
            {
                if (_maximumValue != value)
                {
                    _maximumValue = value;
                    NotifyPropertyChanged("MaximumValue");
                }
            }
        }

        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                if (_progressValue != value)
                {
                    _progressValue = value;
                    NotifyPropertyChanged("ProgressValue");
                }
            }
        }

        public bool PopupIsOpen
        {
            get { return _popupIsOpen; }
            set
            {
                if (_popupIsOpen != value)
                {
                    _popupIsOpen = value;
                    NotifyPropertyChanged("PopupIsOpen");
                }
            }
        }
        #endregion

        #region File Operation Helpers
        /// <summary>
        /// Any other application type falls back to Excel.
        /// </summary>
        private static ApplicationType MapLegacyAppType(OfficeApplicationType appType)
        {
            switch (appType)
            {
                case OfficeApplicationType.Excel: return ApplicationType.Excel;
                case OfficeApplicationType.Word: return ApplicationType.Word;
                case OfficeApplicationType.PowerPoint: return ApplicationType.PowerPoint;
                default: return ApplicationType.Excel;
            }
        }

        /// <summary>
        /// Integer division plus one always rounds up, even on exact multiples. For example, 2048
        /// gives "3 KBytes", 1 gives "1 KBytes", and 0 or a negative value gives "0 KBytes".
        /// </summary>
        private static string RoundFileSizeMessage(int inputSize)
        {
            if (inputSize <= 0)
            {
                return "0 KBytes";
            }
            else
            {
                return string.Format("{0} KBytes", (inputSize / 1024) + 1);
            }
        }
        #endregion

        /// <summary>
        /// Returns true once Upload has been called without throwing, which only means the transfer
        /// started. Completion is reported later through the status event.
        /// </summary>
        public bool SendFile(OfficeApplicationType appType, string path, string doc, Action disposer)
        {
            bool success = true;
            try
            {
                _wintrvNamedPipes = new WintrvNamedPipesBasv(AppUtil.GetApplicationId(MapLegacyAppType(appType)), true);

                // Use a lambda here so C# creates a work shop class to carry the hydrated state around.  In other words a closure.
                _wintrvNamedPipes.OnNamedPipeProgressEvent += delegate(object s, NamedPipeProgressEventArgs e)
                {
                    // Only the first event sets the maximum and the size text. ProgressValue
                    // counts bytes sent: with FileSize 10240 and RemainingSize 4096 it becomes
                    // 6144, and the text reads "5 KBytes left to attach in N sec.".
                    if (MaximumValue == Int32.MaxValue)
                    {
                        MaximumValue = e.FileSize;
                        FileSizeMsg = RoundFileSizeMessage(e.FileSize);
                    }

                    ProgressValue = (e.FileSize - e.RemainingSize);
                    RemainingMsg = string.Format("{0} left to attach in {1} sec.", RoundFileSizeMessage(e.RemainingSize), e.RemainingSec);
                };

                _wintrvNamedPipes.OnNamedPipeStatusEvent += delegate(object s, NamedPipeStatusEventArgs e)
                {
                    // The four failure statuses are logged, and an error box is shown when the
                    // data also reports the transfer as not completed successfully. Each then runs
                    // the disposer. Statuses not listed are ignored, so the popup stays open.
                    switch (e.FileTransferData.CompletionStatus)
                    {
                        case Status.FileTransfer_Fail:
                        case Status.FileTransfer_Cancel:
                        case Status.FileTransfer_HttpFail:
                        case Status.FileTransfer_NotAvailable:
                            {
                                FileManagerDialog.LOGGER.Error(
                                "FileManagerViewModel::SendFile - Invalid File transfer doc: {0} path: {1} CompletionStatus: {2}",
                                doc,
                                path,
                                e.FileTransferData.CompletionStatus);
                                if (e.FileTransferData.IsCompletedSuccessfully == false)
                                {
                                    MarshalMessage("The following error occurred during file attachment: " + e.FileTransferData.CompletionStatus.ToString());
                                }
                                // BeginInvoke runs the disposer on a pool thread, so the status
                                // handler returns without waiting for teardown.
                                disposer.BeginInvoke(null, null);
                                break;
                            }

                        case Status.FileTransfer_Success:
                            {
                                // On success, the host interop is called with an empty command and
                                // 1, and the send is recorded through metering before the disposer
                                // runs.
                                BofaddinImports.SendTerminalCommandInterop("", 1);
                                ApiV3DataAdaptor.Metering.ToolMetering.SendSendTail();
                                disposer.BeginInvoke(null, null);
                                break;
                            }

                        default:
                            {
                                break;
                            }
                    }
                };

                // The returned id is stored so that Cancel can target this transfer.
                _fileTransferId = _wintrvNamedPipes.Upload(path, doc, null);
            }
            catch (Exception e)
            {
                // On failure no status event will come; the constructor tears the popup down on
                // the false result.
                success = false;
                FileManagerDialog.LOGGER.ErrorException("FileManagerViewModel::SendFile - Exception encountered while uploading file: ", e);
                MarshalMessage("An error occurred while attaching the File:" + e.Message);
            }

            return success;
        }

        /// <summary>
        /// Both outputs start empty. An application type with no case returns false, and an
        /// exception from a component lookup is logged and also yields false.
        /// </summary>
        private bool TryGetPathAndDocument(OfficeApplicationType appType, string appMoniker, out string path, out string doc)
        {
            bool isValid = false;
            path = string.Empty;
            doc = string.Empty;

            try
            {
                switch (appType)
                {
                    case OfficeApplicationType.Excel:
                        {
                            isValid = ExcelComponent.TryGetPathAndDocument(appMoniker, out path, out doc);
                            break;
                        }
                    case OfficeApplicationType.Word:
                        {
                            isValid = WordComponent.TryGetPathAndDocument(appMoniker, out path, out doc);
                            break;
                        }
                    case OfficeApplicationType.PowerPoint:
                        {
                            isValid = PowerPointComponent.TryGetPathAndDocument(appMoniker, out path, out doc);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException("FileManagerViewModel::TryGetPathAndDocument - Com Interop Exception: ", ex);
            }

            return isValid;
        }

        /// <summary>
        /// Off the dispatcher thread, the message box is posted asynchronously at DataBind
        /// priority. On that thread it is shown directly and blocks until OK is pressed. Any
        /// exception while showing it is swallowed.
        /// </summary>
        private void MarshalMessage(string message)
        {
            if (_dispatcher == null)
            {
                return;
            }

            Action<string> messageCallback = delegate(string s)
            {
                MessageBox.Show(s, "Talrotro File Manager", MessageBoxButton.OK);
            };

            try
            {
                if (!_dispatcher.CheckAccess())
                {
                    _dispatcher.BeginInvoke(messageCallback, System.Windows.Threading.DispatcherPriority.DataBind, message);
                }
                else
                {
                    messageCallback(message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each subscriber is called separately. One whose target is a DispatcherObject without
        /// thread access is invoked synchronously on its own dispatcher, so the caller blocks until
        /// that handler finishes. All others run on the calling thread.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                foreach (PropertyChangedEventHandler handlerPart in handler.GetInvocationList())
                {
                    DispatcherObject dispatchableObject = handlerPart.Target as DispatcherObject;
                    if (dispatchableObject != null && !dispatchableObject.CheckAccess())
                    {
                        dispatchableObject.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.DataBind, handlerPart, this, new PropertyChangedEventArgs(propertyName));
                    }
                    else
                    {
                        handlerPart(this, new PropertyChangedEventArgs(propertyName));
                    }
                }
            }
        }

        #region IUserInterfaceHost
        /// <summary>
        /// Host callbacks: application close is always allowed, help opens File_Manager.htm, and
        /// the other callbacks do nothing.
        /// </summary>
        public bool OnApplicationCloseRequested(object requestCorrelator, IDictionary<string, string> args)
        {
            return true;
        }
        public void OnRemoteCloseRequested(object requestCorrelator, IDictionary<string, string> args)
        {
        }
        public void OnActivateRequested(object requestCorrelator, IDictionary<string, string> args)
        {
        }
        public void OnDeactivateRequested(IDictionary<string, string> args)
        {
        }
        public void OnDisplayHelp(IDictionary<string, string> args)
        {
            BofaddinImports.OFCUI_ShowHelp(@"File_Manager.htm");
        }       
        public void OnInitialize(IDictionary<string, string> args)
        {
        }
        public void OnFinalize(IDictionary<string, string> args)
        {
        }
        #endregion

    }
}
