/*
 * Two immutable event-argument types for named-pipe transfers. One reports progress as file size,
 * remaining size and remaining seconds. The other carries a FileTransferData record.
 */
using System;
using Talrotro.OfficeTools.SFM.Controller;

namespace Talrotro.OfficeTools.SFM.Model
{
    public class NamedPipeProgressEventArgs : EventArgs
    {
        private readonly int _fileSize;
		private readonly int _remainingSize;
        private readonly int _remainingSec;

        public NamedPipeProgressEventArgs(int fileSize, int remainingSize, int remainingSec)
        {
            _fileSize      = fileSize;
			_remainingSize = remainingSize;
            _remainingSec  = remainingSec;
        }

        public int FileSize
        {
            get { return _fileSize; }
        }

		public int RemainingSize
		{
			get { return _remainingSize; }
		}

        public int RemainingSec
        {
            get { return _remainingSec; }
        }
    }

    public class NamedPipeStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the instance that was passed in rather than a copy, so later changes to that
        /// record show through FileTransferData.
        /// </summary>
        private readonly FileTransferData _fileTransferData;

        public NamedPipeStatusEventArgs(FileTransferData fileTransferData)
        {
            _fileTransferData = fileTransferData;
        }

       public FileTransferData FileTransferData
        {
            get { return _fileTransferData; }
        }
    }
    }
