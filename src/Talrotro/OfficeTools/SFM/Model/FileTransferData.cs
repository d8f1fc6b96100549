
/*
 * Mutable record of one file transfer: its ID, operation, completion flags and status, the file's
 * path and name, and a UI entry ID.
 */
namespace Talrotro.OfficeTools.SFM.Model
{
    public class FileTransferData
    {
        public int ID
        {
            get;
            set;
        }

        public FileTransferOperation Operation
        {
            get;
            set;
        }

        public bool IsOperationCompleted
        {
            get;
            set;
        }

        /// <summary>
        /// Set separately from IsOperationCompleted; nothing here keeps the two flags consistent.
        /// </summary>
        public bool IsCompletedSuccessfully
        {
            get;
            set;
        }

        public Status CompletionStatus
        {
            get;
            set;
        }

        public string FilePath
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string UiEntryId
        {
            get;
            set;
        }
    }
}
