using System;
using System.Runtime.InteropServices;

namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// Named pipe request data strucutre
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct RequestData
    {
        /// <summary>
        /// Packed with no padding: header 10 + BOOL 4 + flag 4 + action 1 + fname 256 + n_url 4 =
        /// 279 bytes.
        /// </summary>
        public Header hdr;
        /// <summary>
        /// UnmanagedType.Bool marshals as a 4-byte Win32 BOOL, not a single byte.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
	    public bool upload;
	    public UInt32 flag;
	    public byte action;
	    /* 1 - only relevant to uploading, only upload the file if its size has changed */
	    #pragma warning disable 649
	    [MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
        public byte[] fname;
	    #pragma warning restore 649
	    public UInt32 n_url;
    };

    /// <summary>
    /// Class for the different statuses in named pipes status response
    /// message
    /// </summary>
    public enum Status
    {
        FileTransfer_Success,
        FileTransfer_Start,
        FileTransfer_Fail,
        FileTransfer_Cancel,
        FileTransfer_HttpFail,
        FileTransfer_NotAvailable
    }

    /// <summary>
    /// Status response structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct StatusResponse 
    {
	    /// <summary>
	    /// Sent as a 4-byte integer; the peer must use the same numbering, 0 to 5 in declaration
	    /// order.
	    /// </summary>
	    [MarshalAs(UnmanagedType.I4)]
        public Status status;
    }

    /// <summary>
    /// Transfer progress update structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct TransferProgressUpdate 
    {
	    public UInt32 fileSize;
	    public UInt32 remainingSize;
	    public UInt32 remainingSec;
    } 
    /// <summary>
    /// Response data for named pipes communication
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack=1)]
    public struct ResponseData 
    {
        #pragma warning disable 169, 649
	    [FieldOffset(0)]
        public Header hdr;
	    /// <summary>
	    /// Status and progress overlap at offset 10, right after the 10-byte header; only one of
	    /// them is meaningful in a given message.
	    /// </summary>
	    [FieldOffset(10)]
	    public StatusResponse status;
	    [FieldOffset(10)]
	    public TransferProgressUpdate progressUpdate;
	    #pragma warning restore 169, 649
    };

    public delegate void NamedPipeProgressHandler(object sender, NamedPipeProgressEventArgs e);
    public delegate void NamedPipeStatusHandler(object sender, NamedPipeStatusEventArgs e);

    /// <summary>
    /// interface for the WintrvNamedPipes
    /// </summary>
    public interface IWintrvNamedPipes:IDisposable
    {
        /// <summary>
        /// Cancel takes an int transfer id, the same type that Download and Upload return.
        /// </summary>
        int Download(string fileName, string fileId);
        int Upload(string filePath, string fileName, string parentUiEntry);
        void Cancel(int fileTransferId);
        event NamedPipeProgressHandler OnNamedPipeProgressEvent;
        event NamedPipeStatusHandler OnNamedPipeStatusEvent;
    }
}
