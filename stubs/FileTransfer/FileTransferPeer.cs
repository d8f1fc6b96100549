// Stand-in for the terminal's file-transfer side (a host program): a plain peer on the two named
// pipes. It reads each request from filetransfer_request (header, upload flag, file name, URL) and
// answers on filetransfer_response with Start, one progress message and Success or Fail, echoing
// the header's reflect; a cancel (opcode 2) is answered with Cancel. Bytes move between the SFM
// stand-in's store and the local data folder.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Talrotro.OfficeTools.DataModel.Basv;

namespace Talrotro.Terminal.FileTransfer
{
    public class FileTransferPeer
    {
        private const int REQUEST_SIZE = 279;
        private const int FNAME_OFFSET = 19;
        private const int NURL_OFFSET = 275;
        // Status numbers as the plug-in's Status enum declares them.
        private const int SUCCESS = 0, START = 1, FAIL = 2, CANCEL = 3;

        private readonly string _dataFolder;
        private NamedPipeServerStream _response;
        private Task _responseConnected;

        public FileTransferPeer(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        /// <summary>Serves the pipes on a background thread for the life of the process.</summary>
        public void Start()
        {
            Directory.CreateDirectory(_dataFolder);
            _response = new NamedPipeServerStream("filetransfer_response", PipeDirection.Out, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            _responseConnected = _response.WaitForConnectionAsync();
            new Thread(Serve) { IsBackground = true, Name = "FileTransferPeer" }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                byte[] request;
                using (NamedPipeServerStream pipe = new NamedPipeServerStream("filetransfer_request", PipeDirection.In))
                using (MemoryStream received = new MemoryStream())
                {
                    pipe.WaitForConnection();
                    pipe.CopyTo(received);
                    request = received.ToArray();
                }
                if (request.Length >= REQUEST_SIZE)
                {
                    Answer(request);
                }
            }
        }

        private void Answer(byte[] request)
        {
            uint opcode = BitConverter.ToUInt32(request, 0);
            ushort reflect = BitConverter.ToUInt16(request, 8);
            if (opcode == 2)
            {
                SendStatus(reflect, CANCEL);
                return;
            }
            bool upload = BitConverter.ToInt32(request, 10) != 0;
            string fileName = Encoding.UTF8.GetString(request, FNAME_OFFSET, 256).TrimEnd('\0');
            int urlLength = Math.Min((int)BitConverter.ToUInt32(request, NURL_OFFSET), request.Length - REQUEST_SIZE);
            string url = Encoding.ASCII.GetString(request, REQUEST_SIZE, urlLength).TrimEnd('\0');

            SendStatus(reflect, START);
            int size = -1;
            try
            {
                size = upload ? Upload(fileName, url) : Download(fileName, url);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine("File transfer failed: " + exception.Message);
            }
            if (size >= 0)
            {
                Send(2, reflect, (uint)size, 0u, 0u);
            }
            SendStatus(reflect, size >= 0 ? SUCCESS : FAIL);
        }

        /// <summary>Writes the stored file that the URL's fileAlias names into the data folder.</summary>
        private int Download(string fileName, string url)
        {
            byte[] content = SfmService.Current.ReadFile(QueryValue(url, "fileAlias=", "&"));
            if (content == null) return -1;
            File.WriteAllBytes(Path.Combine(_dataFolder, fileName), content);
            return content.Length;
        }

        /// <summary>Stores the local file where the URL's appContext, its last part, says.</summary>
        private int Upload(string filePath, string url)
        {
            byte[] content = File.ReadAllBytes(filePath);
            string appContext = Uri.UnescapeDataString(QueryValue(url, "&appContext=", null));
            return SfmService.Current.CompleteUpload(appContext, content) ? content.Length : -1;
        }

        private static string QueryValue(string url, string key, string end)
        {
            int start = url.LastIndexOf(key, StringComparison.Ordinal);
            if (start < 0) return string.Empty;
            start += key.Length;
            int stop = end == null ? -1 : url.IndexOf(end, start, StringComparison.Ordinal);
            return stop < 0 ? url.Substring(start) : url.Substring(start, stop - start);
        }

        private void SendStatus(ushort reflect, int status)
        {
            Send(1, reflect, (uint)status);
        }

        /// <summary>Header (opcode, version, reflect) and body; a client that went away is waited for again.</summary>
        private void Send(uint opcode, ushort reflect, params uint[] body)
        {
            MemoryStream message = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(message);
            writer.Write(opcode);
            writer.Write(0u);
            writer.Write(reflect);
            foreach (uint value in body) writer.Write(value);
            byte[] bytes = message.ToArray();
            for (int attempt = 0; attempt < 2; attempt++)
            {
                try
                {
                    _responseConnected.Wait();
                    _response.Write(bytes, 0, bytes.Length);
                    _response.Flush();
                    return;
                }
                catch (IOException)
                {
                    _response.Disconnect();
                    _responseConnected = _response.WaitForConnectionAsync();
                }
            }
        }
    }
}
