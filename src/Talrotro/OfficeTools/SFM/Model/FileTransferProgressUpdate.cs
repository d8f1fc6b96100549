using System;

namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// File transfer progress update structure
    /// </summary>
    public struct FileTransferProgressUpdate
    {
        /// <summary>
        /// Carries the same three counters as TransferProgressUpdate, preceded by the common
        /// header.
        /// </summary>
        public Header hdr;
        public UInt32 fileSize;
        public UInt32 remainingSize;
        public UInt32 remainingSec;
    }
}
