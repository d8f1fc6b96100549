using System;


using Talrotro.OfficeTools.SFM.Model;
namespace Talrotro.OfficeTools.SFM.ViewModel
{
    /// <summary>
    /// Event data raised when a transfer ends; the view model opens the file named by FileName once
    /// a download has completed successfully.
    /// </summary>
    public class FileTransferredEventArgs : EventArgs
    {
        public string FileName { get; set; }
        public FileTransferData FileTransferData { get; set; }
        public string SourceNodeFullPath { get; set; }
    }
}
