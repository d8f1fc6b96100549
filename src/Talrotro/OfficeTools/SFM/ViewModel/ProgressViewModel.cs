/*
 * Drives a progress window for uploads and downloads over a named-pipe client. Save and Open,
 * reached through the bound commands, set the mode and reset the displayed state, then start a
 * BackgroundWorker that calls Upload or Download; the returned transfer id is kept for Cancel.
 * Progress and status events from the pipe client then update the bound size, remaining and
 * progress values. A success status finishes either an upload or a download. Download completion
 * and closing the window both raise OnFileTransferred so a listener can act on the file.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Input;
using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    public class ProgressViewModel : INotifyPropertyChanged, IDisposable
    {
        #region Event section
        public delegate void OnFileTransferredHandler(object sender, FileTransferredEventArgs e);
        public event OnFileTransferredHandler OnFileTransferred;
        #endregion

        #region Section to handle BackgroundWorker
        private readonly BackgroundWorker _workerThread;

        /// <summary>
        /// Runs on the worker thread with the UI entry passed to RunWorkerAsync. The call made
        /// depends on the mode that Save or Open set just before starting the worker. The returned
        /// id replaces any earlier one, and Cancel uses the id last stored here.
        /// </summary>
        private void _workerThread_DoWork(object sender, DoWorkEventArgs e) {
            _uiEntryId = e.Argument.ToString();

            if(_fileManagerMode == FileManagerMode.Save || _fileManagerMode == FileManagerMode.Send) {
                _fileTransferId = _wintrvNamedPipes.Upload(FilePath, FileName, e.Argument.ToString());
            }
            if(_fileManagerMode == FileManagerMode.Open) {
                _fileTransferId = _wintrvNamedPipes.Download(FileName, e.Argument.ToString());
            }
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Created in the constructor with the given application id and released in Dispose.
        /// </summary>
        private readonly IWintrvNamedPipes _wintrvNamedPipes;

        private ICommand _saveCommand;
        private ICommand _cancelCommand;
        private ICommand _downloadCommand;
        private ICommand _closeCommand;
        private string _fileName;
        private string _filePath;
        private string _fileSizeMsg;
        private string _remainingMsg;
        private string _operation;
        private Int32 _minimumValue;
        private Int32 _maximumValue;
        private Int32 _progressValue;
        /// <summary>
        /// Written by DoWork on the worker thread and read by Cancel.
        /// </summary>
        private Int32 _fileTransferId;
        private string _uiEntryId;

        private bool _isShown;
        private bool _oKButtonVisibility;
        private bool _progressBarVisibility;
        private FileManagerMode _fileManagerMode;
        #endregion

        #region Constructor

        public ProgressViewModel(string appId)
        {
            _fileManagerMode = FileManagerMode.Open;

            // Both pipe events are hooked once per instance; they feed every progress and
            // completion update below.
            _wintrvNamedPipes = new WintrvNamedPipesBasv(appId);
            _wintrvNamedPipes.OnNamedPipeProgressEvent += _wintrvNamedPipes_OnNamedPipeProgressEvent;
            _wintrvNamedPipes.OnNamedPipeStatusEvent += _wintrvNamedPipes_OnNamedPipeStatusEvent;

            MinimumValue = 0;
            OKButtonVisibility = false;

            // There is one worker per instance. While it is busy, a new Save or Open request only
            // resets the displayed state and does not start another transfer.
            _workerThread = new BackgroundWorker();
            _workerThread.DoWork += _workerThread_DoWork;
        }

        #endregion

        #region named Pipes event handlers

        void _wintrvNamedPipes_OnNamedPipeStatusEvent(object sender, NamedPipeStatusEventArgs e)
        {
            // Failure, cancel, HTTP failure and not-available all end the same way: the progress
            // bar is hidden and the OK button is shown. For an upload the message reads "File
            // Upload has Failed."
            switch(e.FileTransferData.CompletionStatus)
            {
                case Status.FileTransfer_Fail:
                case Status.FileTransfer_Cancel:
                case Status.FileTransfer_HttpFail:
                case Status.FileTransfer_NotAvailable:
                    FileSizeMsg = string.Empty;
                    RemainingMsg = string.Format("File {0} has Failed.", _operation);
                    ProgressBarVisibility = false;
                    OKButtonVisibility = true;
                    break;

                // Shows the window again only in Open mode; in Save mode a start status changes
                // nothing.
                case Status.FileTransfer_Start:
                    if(_fileManagerMode == FileManagerMode.Open) {
                        IsShown = true;
                    }
                        break;

                case Status.FileTransfer_Success:
                    // The transfer's own operation decides, since a later request may have
                    // switched the mode while this transfer ran.
                    if(e.FileTransferData.Operation == FileTransferOperation.Upload) {
                        FinishUpload();
                    }
                    if(e.FileTransferData.Operation == FileTransferOperation.Download) {
                        FinishDownload(e.FileTransferData);
                    }
                    break;
                default:
                    break;
            }
        }

        void _wintrvNamedPipes_OnNamedPipeProgressEvent(object sender, NamedPipeProgressEventArgs e)
        {
            // A zero maximum means no size is known yet, so the first progress event supplies it.
            // Open sets the maximum from the listed file size, so this branch then does not run;
            // Save resets it to zero.
            if(MaximumValue == 0)
            {
                ProgressValue = 0;     // To reinitialize progress Bar
                MaximumValue = e.FileSize;
            }

            FileSizeMsg = string.Format("Size {0} Bytes", e.FileSize);
            RemainingMsg = string.Format("{0} left to receive in {1} sec.", e.RemainingSize, e.RemainingSec);
            // Progress counts bytes already transferred. With FileSize 1000 and RemainingSize 250,
            // the bar value becomes 750, measured against the maximum set above or by Open.
            ProgressValue = e.FileSize - e.RemainingSize;
        }
        #endregion

        #region Public proerties for binding

        public FileManagerMode FileManagerMode {
            get {
                return _fileManagerMode;
            }
        }

        /// <summary>
        /// These setters raise PropertyChanged on every assignment, even when the value is
        /// unchanged, unlike the tree view models.
        /// </summary>
        public bool ProgressBarVisibility
        {
            set
            {
                _progressBarVisibility = value;
                NotifyPropertyChanges("ProgressBarVisibility");
            }

            get { return _progressBarVisibility; }
        }

        public bool OKButtonVisibility
        {
            set
            {
                _oKButtonVisibility = value;
                NotifyPropertyChanges("OKButtonVisibility");
            }

            get { return _oKButtonVisibility; }
        }

        public string Operation
        {
            set
            {
                _operation = value;
                NotifyPropertyChanges("Operation");
            }

            get { return _operation; }
        }

        public string FileName
        {
            set
            {
                _fileName = value;
                NotifyPropertyChanges("FileName");
            }

            get { return _fileName; }
        }

        public string FilePath
        {
            set
            {
                _filePath = value;
                NotifyPropertyChanges("FilePath");
            }

            get { return _filePath; }
        }

        public string RemainingMsg
        {
            set
            {
                _remainingMsg = value;
                NotifyPropertyChanges("RemainingMsg");
            }

            get { return _remainingMsg; }
        }

        public string FileSizeMsg
        {
            set
            {
                _fileSizeMsg = value;
                NotifyPropertyChanges("FileSizeMsg");
            }

            get { return _fileSizeMsg; }
        }

        public Int32 MinimumValue
        {
            set
            {
                _minimumValue = value;
                NotifyPropertyChanges("MinimumValue");
            }

            get { return _minimumValue; }
        }

        public Int32 MaximumValue
        {
            set
            {
                _maximumValue = value;
                NotifyPropertyChanges("MaximumValue");
            }

            get { return _maximumValue; }
        }

        public Int32 ProgressValue
        {
            set
            {
                _progressValue = value;
                NotifyPropertyChanges("ProgressValue");
            }

            get { return _progressValue; }
        }

        public bool IsShown
        {
            get
            {
                return _isShown;
            }

            set
            {
                _isShown = value;
                NotifyPropertyChanges("IsShown");
            }
        }
        #endregion

        #region ICommand DP Section

        public ICommand SaveCommand
        {
            get {
                if (_saveCommand == null)
                {
                    // A null parameter gives null for every value.
                    _saveCommand = new RelayCommand(param
                                                    => Save((param == null) ? null : ((FileTransferParameters)param).FilePath
                                                             , (param == null) ? null : ((FileTransferParameters)param).FileName, (param == null) ? null : ((FileTransferParameters)param).ParentUiEntry)
                                                    , param => true);
                }
                return _saveCommand;
            }
        }

        public ICommand CancelCommand
        {
            get {
                if (_cancelCommand == null) {
                    _cancelCommand = new RelayCommand(param => Cancel(), param => true);
                }
                return _cancelCommand;
            }
        }

        public ICommand DownloadCommand
        {
            get
            {
                if (_downloadCommand == null) {
                    // Expects a FileTransferParameters argument carrying the UI entry, file name
                    // and file size passed to Open.
                    Action<object> execInvoke = param =>
                                                Open(((FileTransferParameters)param).UiEntry, ((FileTransferParameters)param).FileName, ((FileTransferParameters)param).FileSize);
                                     
                    _downloadCommand = new RelayCommand(execInvoke, param => true);
                }
                return _downloadCommand;
            }
        }

        public ICommand CloseCommand
        {
            get {
                if (_closeCommand == null) {
                    _closeCommand = new RelayCommand(param => Close(), param => true);
                }
                return _closeCommand;
            }
        }
        #endregion

        #region Utility functions

        /// <summary>
        /// Leaves the window open with the OK button shown, so the user dismisses an upload result.
        /// </summary>
        private void FinishUpload()
        {
            FileSizeMsg = string.Format("File {0} has finished Successfully", _operation);
            RemainingMsg = string.Empty;
            ProgressBarVisibility = false;
            OKButtonVisibility = true;
        }
        /// <summary>
        /// Fills the bar and reports success, then blocks the thread that raised the status event
        /// for 1.5 seconds. After that it hides the window and raises OnFileTransferred with the
        /// transfer data and its file name.
        /// </summary>
        private void FinishDownload(FileTransferData fileTransferData)
        {
            ProgressValue = MaximumValue;
            FileSizeMsg = string.Format("File {0} has finished Successfully", _operation);
            RemainingMsg = string.Empty;
            ProgressBarVisibility = false;

            Thread.Sleep(1500);
            IsShown = false;

            if(OnFileTransferred != null) {
                OnFileTransferred.Invoke(this, new FileTransferredEventArgs(fileTransferData, fileTransferData.FileName));
            }
        }
        /// <summary>
        /// Sets the mode before starting the worker because DoWork reads it to choose Upload.
        /// FilePath and FileName are stored here because DoWork reads them on the worker thread.
        /// </summary>
        private void Save(string filePath, string fileName, string parentUiEntry)
        {
            _fileManagerMode = FileManagerMode.Save;
            Operation = "Upload";
            FileSizeMsg = "Initializing Upload...";
            FilePath = filePath;
            FileName = fileName;
            OKButtonVisibility = false;
            ProgressBarVisibility = true;
            MaximumValue = 0;
            ProgressValue = 0;
            IsShown = true;

            if(!_workerThread.IsBusy) {
                _workerThread.RunWorkerAsync(parentUiEntry);
            }
        }

        /// <summary>
        /// Hides the window first, then asks the pipe client to cancel the transfer whose id DoWork
        /// stored last.
        /// </summary>
        private void Cancel()
        {
            IsShown = false;
            if (_wintrvNamedPipes != null) {
                _wintrvNamedPipes.Cancel(_fileTransferId);
            }
        }

        /// <summary>
        /// Unlike Save, this takes the maximum from the listed file size, so the bar has its scale
        /// before the first progress event arrives.
        /// </summary>
        private void Open(string uiEntry, string fileName, int fileSize)
        {
            _fileManagerMode = FileManagerMode.Open;
            Operation = "Download";
            FileSizeMsg = "Initializing Download...";
            FileName = fileName;
            OKButtonVisibility = false;
            ProgressBarVisibility = true;
            MaximumValue = fileSize;
            MinimumValue = 0;
            ProgressValue = 0;
            IsShown = true;

            if(!_workerThread.IsBusy) {
                _workerThread.RunWorkerAsync(uiEntry);
            }
        }

        private void NotifyPropertyChanges(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises OnFileTransferred with null transfer data and the current file name. This lets a
        /// listener tell a closed window apart from a finished download.
        /// </summary>
        private void Close() {
            IsShown = false;
            if (OnFileTransferred != null) {
                OnFileTransferred.Invoke(this, new FileTransferredEventArgs(null, _fileName));
            }
        }

        #endregion

        #region INotifyPropertyChanged  DP Section

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Releases the pipe client and the worker together; both were created in the constructor.
        /// </summary>
        public void Dispose() {
            if (_wintrvNamedPipes != null) {
                _wintrvNamedPipes.Dispose();
            }

            if (_workerThread != null) {
                _workerThread.Dispose();
            }
        }
    }

    /// <summary>
    /// Carries the result to OnFileTransferred listeners. FileTransferData is null when the window
    /// was closed rather than a download finishing.
    /// </summary>
    public class FileTransferredEventArgs : EventArgs{
        private readonly String _fileName;
        private readonly FileTransferData _fileTransferData;

        public FileTransferredEventArgs(FileTransferData fileTransferData, String fileName) {
            _fileName = fileName;
            _fileTransferData = fileTransferData;
        }

        public String FileName {
            get {
                return _fileName;
            }
        }

        public FileTransferData FileTransferData {
            get {
                return _fileTransferData;
            }
        }
    }
}
