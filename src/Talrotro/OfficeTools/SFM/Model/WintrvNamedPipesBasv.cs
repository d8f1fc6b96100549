/*
 * Runs file downloads and uploads through a local transfer process (the terminal) reached over two
 * named pipes, and reports their progress and outcome through events. Download and Upload first
 * ask the SFM service, over a BAS connector, for the data needed to build a transfer URL. They
 * then write a fixed-layout request followed by that URL to the request pipe, opening a fresh
 * connection for each request. The first transfer connects the long-lived response pipe and starts
 * a background listener that reads status and progress records and matches them to transfers by
 * the id echoed in each header. Cancel reuses a stored record to send a cancel request for the
 * same id, and Dispose ends the listener loop and releases the connector and response pipe.
 */
using System;
using NLog;
using Talrotro.OfficeTools;
using SFMSVC;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Talrotro.OfficeTools.DataModel.Basv;
using Talrotro.Util;

namespace Talrotro.OfficeTools.SFM.Model
{
    public class WintrvNamedPipesBasv : IWintrvNamedPipes, IDisposable
    {
        /// <summary>
        /// Byte sizes of the marshalled wire structs. readResponseData and the request builders use
        /// them to size buffers and to place the header and the URL that follows a request.
        /// </summary>
        private static readonly int REQUEST_SIZE = Marshal.SizeOf(typeof(RequestData));
        private static readonly int RESPONSE_SIZE = Marshal.SizeOf(typeof(ResponseData));
        private static readonly int HEADER_SIZE = Marshal.SizeOf(typeof(Header));

        /// <summary>
        /// Pipe names on the local machine. Requests go out on the first pipe, over a new
        /// connection each time; status and progress come back on the second, which stays open for
        /// the object's life.
        /// </summary>
        private const string FILETRANSFER_REQUEST_PIPENAME = "filetransfer_request";
        private const string FILETRANSFER_RESPONSE_PIPENAME = "filetransfer_response";
        /// <summary>
        /// Registry subkey and value name that GetUserUUID reads to get the user id placed in every
        /// SFM request.
        /// </summary>
        private const string USER_INFO = "User Info";
        private const string UUID = "USERUUID";

        #region Fields

        /// <summary>
        /// Channel for the SFM lookups that supply upload contexts and download aliases; released
        /// in Dispose.
        /// </summary>
        private readonly BasvProxyConnector<SFMSVC.Request, SFMSVC.Response> _sfmBasConnector;
        /// <summary>
        /// Input-only client for the response pipe. InitResponsePipe connects it on first use, and
        /// only the listener thread reads from it.
        /// </summary>
        private readonly NamedPipeClientStream _pipeResponseclient;
        // Written on the caller's thread and read on the listener thread.
        private readonly ConcurrentDictionary<int, FileTransferData> _fileTransferData;
        private readonly string _appId;
        /// <summary>
        /// 0 while live and 1 after Dispose. It is an int so Interlocked can flip it exactly once;
        /// the listener loop checks it before each read.
        /// </summary>
        private int _isDisposed;
        /// <summary>
        /// When true, the listener stops after reporting a terminal status, and Dispose skips Close
        /// on the response pipe.
        /// </summary>
        private bool _isSendingUnderSmartClientHost;
        private Thread _eventsListenerThread;

        #endregion

        #region Events

        /// <summary>
        /// Raised on the listener thread for each progress record (opcode 2), so handlers run off
        /// the caller's thread.
        /// </summary>
        public event NamedPipeProgressHandler OnNamedPipeProgressEvent;
        /// <summary>
        /// Raised on the listener thread for status records of known transfers. It is also raised
        /// on the caller's thread when Upload cannot build its URL.
        /// </summary>
        public event NamedPipeStatusHandler OnNamedPipeStatusEvent;

        #endregion

        #region Init

        public WintrvNamedPipesBasv(string appId)
            : this(appId, false)
        { 
        }

        /// <summary>
        /// Stores the settings and builds the response pipe client and the SFM connector. The
        /// response pipe is not connected here; that waits for the first Download or Upload.
        /// </summary>
        public WintrvNamedPipesBasv(string appId, bool isSendingUnderSmartClientHost)
        {
            _appId = appId;
            _isSendingUnderSmartClientHost = isSendingUnderSmartClientHost;
            _pipeResponseclient = new NamedPipeClientStream(".", FILETRANSFER_RESPONSE_PIPENAME, PipeDirection.In);
            IServiceInformation serviceInfo = new ServiceInformation(FileManagerDialog.SFMConfiguration.BasRouter,
                                                                     FileManagerDialog.SFMConfiguration.ServiceName,
                                                                     FileManagerDialog.SFMConfiguration.MajorVersion,
                                                                     FileManagerDialog.SFMConfiguration.MinorVersion);
            _sfmBasConnector = new BasvProxyConnector<Request, Response>(serviceInfo);
            _fileTransferData = new ConcurrentDictionary<int, FileTransferData>();
        }

        #endregion

        #region Private

        /// <summary>
        /// A new id is the current record count plus one. No record is removed in this class, so
        /// after three transfers have started, the next one gets 4.
        /// </summary>
        private int GetFileTransferId()
        {
            return _fileTransferData.Count + 1;
        }

        /// <summary>
        /// Asks SFM to attach the file directly, with no parent folder, and turns the
        /// rsAttachDirect reply into an ApplicationContext. Owner and viewer are both the registry
        /// user id. A send exception is logged; it, a null reply or any other reply type all give
        /// null.
        /// </summary>
        private ApplicationContext GetDirectApplicationContext(string fileName)
        {
            Response response = null;
            int owner = GetUserUUID();
            rqAttachDirect attachDirect = new rqAttachDirect();

            attachDirect.name = DRQSSwitchForFileName.EscapeFileName(fileName);

            Request request = new Request();
            rqSfm rqSFM = new rqSfm();
            request.Item = rqSFM;

            rqSFM.userContext = new UserContext();
            rqSFM.pathUnderUser = true;
            rqSFM.userContext.owner = new Uuid();
            rqSFM.userContext.owner.value = owner;
            rqSFM.userContext.viewer = new Uuid();
            rqSFM.userContext.viewer.value = owner;
            rqSFM.userContext.applicationId = _appId;
            rqSFM.rqSfmChoice = new rqSfmChoice();
            rqSFM.rqSfmChoice.Item = attachDirect;
            try
            {
                response = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut, false);
            }
            catch (Exception exception)
            {
                FileManagerDialog.LOGGER.ErrorException(String.Format("Failed to get the application context for the requested file {0}", fileName), exception);
            }

            if (response == null)
            {
                return null;
            }
            rsAttachDirect res = response.Item as rsAttachDirect;
            if (res != null)
            {
                return new ApplicationContext { ApplicationId = res.appId, AppContext = res.appContext, ApplicationMachineNumber = res.appMachineNum };
            }
            return null;
        }

        /// <summary>
        /// Works like GetDirectApplicationContext but sends rqUploadFile, naming the parent UI
        /// entry and the user as the target entity. An rsStatus reply has its description logged
        /// before null is returned.
        /// </summary>
        private ApplicationContext GetApplicationContext(string fileName, string parentUiEntryId)
        {
            Response response = null;
            int owner = GetUserUUID();
            rqUploadFile uploadFile = new rqUploadFile();

            uploadFile.name = DRQSSwitchForFileName.EscapeFileName(fileName);

            uploadFile.parent = new UiEntryId();
            uploadFile.parent.stringValue = parentUiEntryId;
            // Setting the Specified flag to true makes the false choice go out with the request
            // instead of being left out.
            uploadFile.enableDestinationChoiceSpecified = true;
            uploadFile.enableDestinationChoice = false;
            uploadFile.toEntity = new Entity();
            Uuid uuid = new Uuid();
            uuid.value = owner;
            uploadFile.toEntity.Item = uuid;
            Request request = new Request();
            rqSfm rqSFM = new rqSfm();
            request.Item = rqSFM;
            rqSFM.userContext = new UserContext();
            rqSFM.pathUnderUser = true;
            rqSFM.userContext.owner = new Uuid();
            rqSFM.userContext.owner.value = owner;
            rqSFM.userContext.viewer = new Uuid();
            rqSFM.userContext.viewer.value = owner;
            rqSFM.userContext.applicationId = _appId;
            rqSFM.rqSfmChoice = new rqSfmChoice();
            rqSFM.rqSfmChoice.Item = uploadFile;
            try
            {
                response = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut, false);
            }
            catch (Exception exception)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to get the application context for the requested file {0}", fileName), exception);
            }
            if (response == null)
            {
                return null;
            }
            rsUploadFile res = response.Item as rsUploadFile;
            if (res != null)
            {
                return new ApplicationContext { ApplicationId = res.appId, AppContext = res.appContext, ApplicationMachineNumber = res.appMachineNum };
            }
            else
            {
                var statusResponse = response.Item as rsStatus;
                if (statusResponse != null)
                {
                    FileManagerDialog.LOGGER.Error(String.Format("An error was returned from rqUploadFile: {0}", statusResponse.description));
                }
                return null;
            }
        }

        /// <summary>
        /// Asks SFM for the download details of a UI entry on behalf of the registry user. A null
        /// reply throws on .Item inside the try, so it is logged like a send failure and gives
        /// null. A reply of another type also gives null.
        /// </summary>
        private rsDownloadFile GetDownloadFileInfo(string uiEntryId)
        {
            rsDownloadFile rsDownloadFileInfo = null;
            int owner = GetUserUUID();
            rqDownloadFile rqDownloadFile = new rqDownloadFile();
            rqDownloadFile.uiEntryId = new UiEntryId();
            rqDownloadFile.uiEntryId.stringValue = uiEntryId;

            rqDownloadFile.entity = new Entity();
            Uuid uuid = new Uuid();
            uuid.value = owner;
            rqDownloadFile.entity.Item = uuid;
            Request request = new Request();
            rqSfm rqSFM = new rqSfm();
            request.Item = rqSFM;
            rqSFM.userContext = new UserContext();
            rqSFM.pathUnderUser = true;
            rqSFM.userContext.owner = new Uuid();
            rqSFM.userContext.owner.value = owner;
            rqSFM.userContext.viewer = new Uuid();
            rqSFM.userContext.viewer.value = owner;
            rqSFM.userContext.applicationId = _appId;
            rqSFM.rqSfmChoice = new rqSfmChoice();
            rqSFM.rqSfmChoice.Item = rqDownloadFile;
            try
            {
                var response = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut, false);
                rsDownloadFileInfo = response.Item as rsDownloadFile;
            }
            catch (System.Exception exception)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to get the file alias for the requested ui entry id {0}", uiEntryId), exception);
            }
            return rsDownloadFileInfo;
        }

        /// <summary>
        /// Reads the user id from the registry. A missing value gives -1, which is then sent as
        /// both owner and viewer.
        /// </summary>
        private int GetUserUUID()
        {
            int result;
            object objectResult = null;
            using (IRegistryKey key = BaseRegistryKey.GetJaltetraRegistryRoot())
            using (IRegistryKey userInfoKey = key.OpenKey(USER_INFO, false))
            {
                objectResult = userInfoKey.GetValue(UUID);
            }

            if (objectResult == null)
            {
                result = -1;
            }
            else
            {
                // A value that Convert.ToInt32 cannot convert throws here, outside any catch.
                // Download or Upload then catch it and return -1.
                result = System.Convert.ToInt32(objectResult);
            }

            return result;
        }

        /// <summary>
        /// Builds the quoted download URL. If the lookup fails, it falls back to the configured
        /// DownloadURL with an empty alias, app id and machine. Otherwise the base URL gets the app
        /// instance id appended, and the reply's alias and machine fill the query.
        /// </summary>
        private string GetDownloadURL(string fileName, string uiEntry)
        {
            rsDownloadFile rsDownloadFileInfo = GetDownloadFileInfo(uiEntry);
            string downloadUrl = FileManagerDialog.SFMConfiguration.DownloadURL;
            string fileAlias = string.Empty;
            string appId = string.Empty;
            string machine = string.Empty;
            if (rsDownloadFileInfo != null)
            {
                appId = rsDownloadFileInfo.appInstanceId.ToString();
                downloadUrl = FileManagerDialog.SFMConfiguration.DownloadURLBase + appId;
                fileAlias = rsDownloadFileInfo.fileAlias;
                machine = rsDownloadFileInfo.machine.ToString();
            }

            // The result starts with a double quote. Download skips that first character when it
            // copies the URL into the request buffer.
            return string.Format("\"{0}?action=streamFromFile&fileAlias={1}&appId={2}&appContext=#node=57&header=com.talrotro.bas-routeOverride:machine={3}",
                                downloadUrl, fileAlias, appId, machine);
        }

        /// <summary>
        /// A null or empty parent means a direct attach; any other value means an upload under that
        /// parent. A null context from either lookup gives a null URL, which Upload reports as a
        /// failure.
        /// </summary>
        private string GetUploadURL(string fileName, string parentUIEntry)
        {
            ApplicationContext appContext;
            if (string.IsNullOrEmpty(parentUIEntry))
            {
                appContext = GetDirectApplicationContext(fileName);
            }
            else
            {
                appContext = GetApplicationContext(fileName, parentUIEntry);
            }

            if (appContext == null)
            {
                return null;
            }
            // Only the app context is escaped before it goes into the query. The app id and
            // machine number are inserted as they are.
            string escapedAppContext = DRQSSwitchForFileName.EscapeAppContext(appContext.AppContext);
            return string.Format("{0}?appId={1}&header=com.talrotro.bas-routeOverride:machine={2}&appContext={3}", 
                FileManagerDialog.SFMConfiguration.UploadURL, appContext.ApplicationId, appContext.ApplicationMachineNumber, escapedAppContext);
        }

        /// <summary>
        /// Connect has no timeout, so the first Download or Upload blocks until the terminal's
        /// response pipe exists. The listener runs as a background thread so it does not keep the
        /// process alive.
        /// </summary>
        private void InitResponsePipe()
        {
            _pipeResponseclient.Connect();
            _eventsListenerThread = new Thread(StartEventsListener);
            _eventsListenerThread.IsBackground = true;
            _eventsListenerThread.Start();
        }

        private void StartEventsListener()
        {
            // Takes PostStatusEvent's result, so the loop ends after the record that triggered it.
            bool shouldTerminated = false;
            // Runs on a background thread until Dispose sets _isDisposed, a status handler asks
            // to stop or the terminal closes its end of the pipe. Each pass blocks in
            // readResponseData until the terminal writes to the response pipe.
            while (_isDisposed == 0 && !shouldTerminated && _pipeResponseclient.IsConnected)
            {
                // A null result comes from an unknown opcode or a read error. It is skipped, and
                // the loop reads again while the pipe stays connected.
                ResponseData? response = readResponseData(_pipeResponseclient);
                
                if (response != null && response.HasValue)
                {
                    // Opcode 1 is a status message. hdr.reflect echoes the transfer id that
                    // Download or Upload put into the request header, so it names the
                    // FileTransferData entry to update; a status for an unknown id is dropped.
                    if (response.Value.hdr.opcode == 1 && _fileTransferData.ContainsKey(response.Value.hdr.reflect))
                    {
                        // Start clears both completion flags, Success sets both, and the four
                        // failure statuses mark the record completed but not successful. Each of
                        // these cases also copies the status into CompletionStatus.
                        switch (response.Value.status.status)
                        {
                            case Status.FileTransfer_Success:
                                FileManagerDialog.LOGGER.Error(string.Format("File transfer has finished {0}", response.Value.status.status));
                                _fileTransferData[response.Value.hdr.reflect].CompletionStatus = response.Value.status.status;
                                _fileTransferData[response.Value.hdr.reflect].IsCompletedSuccessfully = true;
                                _fileTransferData[response.Value.hdr.reflect].IsOperationCompleted = true;
                                break;
                            case Status.FileTransfer_Fail:
                            case Status.FileTransfer_Cancel:
                            case Status.FileTransfer_HttpFail:
                            case Status.FileTransfer_NotAvailable:
                                FileManagerDialog.LOGGER.Error(string.Format("File transfer has failed with error status {0}", response.Value.status.status));
                                _fileTransferData[response.Value.hdr.reflect].CompletionStatus = response.Value.status.status;
                                _fileTransferData[response.Value.hdr.reflect].IsCompletedSuccessfully = false;
                                _fileTransferData[response.Value.hdr.reflect].IsOperationCompleted = true;
                                break;
                            case Status.FileTransfer_Start:
                                FileManagerDialog.LOGGER.Error(string.Format("File transfer has started {0}", response.Value.status.status));
                                _fileTransferData[response.Value.hdr.reflect].CompletionStatus = response.Value.status.status;
                                _fileTransferData[response.Value.hdr.reflect].IsCompletedSuccessfully = false;
                                _fileTransferData[response.Value.hdr.reflect].IsOperationCompleted = false;
                                break;
                        }
                        // Any status not listed in the switch is still reported, with the entry's
                        // fields left as they were.
                        if (_fileTransferData.ContainsKey(response.Value.hdr.reflect))
                        {
                            // PostStatusEvent returns true only under the smart client host and
                            // only for a terminal status. In that mode the listener ends after the
                            // first finished transfer and reads no later records.
                            shouldTerminated = PostStatusEvent(_fileTransferData[response.Value.hdr.reflect]);
                        }
                    }
                    else if (response.Value.hdr.opcode == 2)
                    {
                        if (response.Value.status.status == Status.FileTransfer_Cancel && _fileTransferData != null)
                        {
                            FileTransferData fileTransferData = null;
                            if (_fileTransferData.TryGetValue(response.Value.hdr.reflect, out fileTransferData))
                            {
                                Console.WriteLine(string.Format("File transfer has canceled - file Name: {0} , UiEntry: {1}",
                                                                fileTransferData.FileName, fileTransferData.UiEntryId));
                            }
                            else
                            {
                                Console.WriteLine("File transfer has canceled");
                            }
                        }
                        // Progress is posted for every opcode 2 record, whether or not it reports
                        // a cancel.
                        PostProgressEvent(response.Value.progressUpdate.fileSize, response.Value.progressUpdate.remainingSize,
                                          response.Value.progressUpdate.remainingSec);
                    }
                }
            }
        }

        /// <summary>
        /// Reads one record in two steps. The header comes first, so its opcode can decide how many
        /// payload bytes follow; the payload then goes into the same buffer just after the header.
        /// The buffer is pinned so the whole ResponseData can be marshalled from it, and bytes past
        /// what was read stay zero as allocated.
        /// </summary>
        private ResponseData? readResponseData(NamedPipeClientStream pipeResponseclient)
        {
            byte[] buffer = new byte[RESPONSE_SIZE];
            GCHandle pin = new GCHandle();
            try
            {
                pipeResponseclient.Read(buffer, 0, HEADER_SIZE);
                pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                // This first marshal is only for reading hdr.opcode, since only the header bytes
                // are filled so far.
                ResponseData responseData = (ResponseData)Marshal.PtrToStructure(pin.AddrOfPinnedObject(), typeof(ResponseData));
                int toRead;
                switch (responseData.hdr.opcode)
                {
                    case 1:
                        toRead = Marshal.SizeOf(typeof(StatusResponse));
                        break;
                    case 2:
                        toRead = Marshal.SizeOf(typeof(TransferProgressUpdate));
                        break;
                    // An unknown opcode returns null without reading any payload.
                    default:
                        return null;
                }
                pipeResponseclient.Read(buffer, HEADER_SIZE, toRead);
                return (ResponseData)Marshal.PtrToStructure(pin.AddrOfPinnedObject(), typeof(ResponseData));
            }
            catch (Exception exception)
            {
                // Any read or marshal exception is logged and gives null. The pin is freed in
                // finally on every path.
                FileManagerDialog.LOGGER.ErrorException("Failed to read response from wintrv named pipe", exception);
                return null;
            }
            finally
            {
                if (pin.IsAllocated)
                {
                    pin.Free();
                }
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Starts a download with opcode 1 and returns the new transfer id, or -1 if anything
        /// throws.
        /// </summary>
        public int Download(string fileName, string uiEntry)
        {
            return Download(fileName, uiEntry, 1, -1);
        }

        /// <summary>
        /// Shared by the public Download and by Cancel. Opcode 1 registers a new record and takes
        /// its id; any other opcode, such as 2 from Cancel, reuses the id it is given. The request
        /// goes out as a RequestData followed by the URL bytes, over a fresh request-pipe
        /// connection that finally closes.
        /// </summary>
        private int Download(string fileName, string uiEntry, uint opcode, int fileTransferId)
        {
            NamedPipeClientStream clientStream = null;
            GCHandle pin = new GCHandle();
            try
            {
                // The response pipe and listener are set up before the request is sent, so a
                // reader is in place for the first status of this id.
                if (!_pipeResponseclient.IsConnected)
                {
                    InitResponsePipe();
                }
                if (opcode == 1)
                {
                    fileTransferId = GetFileTransferId();
                    _fileTransferData.TryAdd(fileTransferId, new FileTransferData
                        {
                            ID = fileTransferId,
                            Operation = FileTransferOperation.Download,
                            FileName = fileName,
                            UiEntryId = uiEntry
                        });
                }
                var downloadUrl = GetDownloadURL(fileName, uiEntry);

                clientStream = new NamedPipeClientStream(".", FILETRANSFER_REQUEST_PIPENAME, PipeDirection.Out);
                clientStream.Connect();

                RequestData requestData = new RequestData();
                requestData.hdr.opcode = opcode;
                requestData.hdr.version = 0;
                // The id travels as a 16-bit reflect value, and the listener looks up the record
                // by the value echoed back. An id of 65537, for example, is sent as 1.
                requestData.hdr.reflect = (ushort)fileTransferId;
                requestData.upload = false;
                requestData.flag = 0x1010;
                requestData.action = 1;
                // The name field is a fixed 256 bytes. A name whose UTF-8 form is longer makes
                // GetBytes throw, and the catch turns that into -1.
                requestData.fname = new byte[256];
                System.Text.Encoding.UTF8.GetBytes(fileName, 0, fileName.Length, requestData.fname, 0);
                requestData.n_url = (uint)downloadUrl.Length;
                // The one byte beyond the URL stays zero.
                byte[] buffer = new byte[REQUEST_SIZE + downloadUrl.Length + 1];

                pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                Marshal.StructureToPtr(requestData, pin.AddrOfPinnedObject(), false);
                // Copying starts at index 1 to leave out the leading quote that GetDownloadURL
                // adds.
                System.Text.Encoding.ASCII.GetBytes(downloadUrl, 1, downloadUrl.Length - 1, buffer, REQUEST_SIZE);
                clientStream.Write(buffer, 0, buffer.Length);

                // For a cancel this is the id that was passed in, not a new one.
                return fileTransferId;
            }
            catch (Exception exception)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to DOWNLOAD the file {0}", fileName), exception);
                return -1;
            }
            finally
            {
                if (clientStream != null)
                {
                    clientStream.Close();
                    clientStream.Dispose();
                }
                if (pin.IsAllocated)
                {
                    pin.Free();
                }
            }
        }

        /// <summary>
        /// Starts an upload of filePath under parentUiEntry, or as a direct attach when
        /// parentUiEntry is empty. Returns the new id, or -1 on failure.
        /// </summary>
        public int Upload(string filePath,string fileName,string parentUiEntry)
        {
            return Upload(filePath, fileName, parentUiEntry, 1, -1);
        }

        /// <summary>
        /// Mirrors the private Download, but with upload set to true and the local path placed in
        /// the name field.
        /// </summary>
        private int Upload(string filePath, string fileName, string parentUiEntry, uint opcode, int fileTransferId)
        {
            NamedPipeClientStream clientStream = null;
            GCHandle pin = new GCHandle();
            try
            {
                if (!_pipeResponseclient.IsConnected)
                {
                    InitResponsePipe();
                }
                if (opcode == 1)
                {
                    fileTransferId = GetFileTransferId();
                    _fileTransferData.TryAdd(fileTransferId, new FileTransferData
                    {
                        ID = fileTransferId,
                        Operation = FileTransferOperation.Upload,
                        FilePath = filePath,
                        FileName = fileName,
                        UiEntryId= parentUiEntry
                    });
                }
                string uploadUrl = GetUploadURL(fileName, parentUiEntry);
                if (uploadUrl == null)
                {
                    // The failure status goes out on a new record that has no id or file name. The
                    // record registered above stays in the dictionary with its completion flags
                    // unset.
                    FileTransferData fileTransferData = new FileTransferData();
                    fileTransferData.CompletionStatus = Status.FileTransfer_Fail;
                    PostStatusEvent(fileTransferData);
                    return -1;
                }
                clientStream = new NamedPipeClientStream(".", FILETRANSFER_REQUEST_PIPENAME, PipeDirection.Out);
                clientStream.Connect();

                RequestData requestData = new RequestData();
                requestData.hdr.opcode = opcode;
                requestData.hdr.version = 0;
                requestData.hdr.reflect = (ushort) fileTransferId;
                requestData.upload = true;
                requestData.flag = 0x1010;
                requestData.action = 1;
                requestData.fname = new byte[256];
                // Here the name field carries the full local path, not the display name, and the
                // same 256-byte limit applies.
                System.Text.Encoding.UTF8.GetBytes(filePath, 0, filePath.Length, requestData.fname, 0);
                requestData.n_url = (uint)uploadUrl.Length;
                byte[] buffer = new byte[REQUEST_SIZE + uploadUrl.Length + 1];

                pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                Marshal.StructureToPtr(requestData, pin.AddrOfPinnedObject(), false);
                // Unlike Download, the whole URL is copied, since GetUploadURL adds no leading
                // quote.
                System.Text.Encoding.ASCII.GetBytes(uploadUrl, 0, uploadUrl.Length, buffer, REQUEST_SIZE);
                clientStream.Write(buffer, 0, buffer.Length);

                return fileTransferId;
            }
            catch (Exception exception)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to UPLOAD the file {0}", filePath), exception);
                return -1;
            }
            finally
            {
                if(clientStream != null)
                {
                    clientStream.Close();
                    clientStream.Dispose();
                }
                if (pin.IsAllocated)
                {
                    pin.Free();
                }
            }
        }

        /// <summary>
        /// Looks up the record and resends its request with opcode 2 and the same id in the header.
        /// An unknown id does nothing. The outcome arrives later through the listener, not as a
        /// return value.
        /// </summary>
        public void Cancel(int fileTransferId)
        {
            FileTransferData fileTransferData = null;
            if (_fileTransferData != null && _fileTransferData.TryGetValue(fileTransferId, out fileTransferData))
            {
                if (fileTransferData.Operation == FileTransferOperation.Download)
                {
                    Download(fileTransferData.FileName, fileTransferData.UiEntryId, 2, fileTransferId);
                }
                if (fileTransferData.Operation == FileTransferOperation.Upload)
                {
                    Upload(fileTransferData.FilePath, fileTransferData.FileName, fileTransferData.UiEntryId, 2, fileTransferId);
                }
            }
        }

        #endregion

        #region Private
        
        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        private void PostProgressEvent(uint fileSize, uint remainingSize, uint remainingSec)
        {
            if (OnNamedPipeProgressEvent != null)
            {
                OnNamedPipeProgressEvent(this, new NamedPipeProgressEventArgs((int)fileSize,(int)remainingSize,(int)remainingSec));
            }
        }

        /// <summary>
        /// Raises the status event and tells the listener whether to stop. With no subscribers it
        /// returns false. Under the smart client host, Success, Fail, Cancel, HttpFail and
        /// NotAvailable return true, while Start and any other status return false.
        /// </summary>
        private bool PostStatusEvent(FileTransferData fileTransferData)
        {
            bool shouldTerminate = false;
            if (OnNamedPipeStatusEvent != null)
            {
                OnNamedPipeStatusEvent(this, new NamedPipeStatusEventArgs(fileTransferData));
                if (_isSendingUnderSmartClientHost)
                {
                    var completionStatus = fileTransferData.CompletionStatus;
                    if (completionStatus == Status.FileTransfer_Success ||
                        completionStatus == Status.FileTransfer_Fail ||
                        completionStatus == Status.FileTransfer_Cancel ||
                        completionStatus == Status.FileTransfer_HttpFail ||
                        completionStatus == Status.FileTransfer_NotAvailable)
                    {
                        shouldTerminate = true;
                    }
                }
            }
            return shouldTerminate;
        }

        #endregion

        #region IDispose

        public void Dispose()
        {
            // CompareExchange lets only the first call go on; later or concurrent calls return at
            // once. The flag ends the listener loop at its next check, but a thread already
            // blocked in Read keeps waiting until data arrives or the pipe closes.
            if (Interlocked.CompareExchange(ref _isDisposed, 1, 0) != 0)
            {
                return;
            }
            if (_sfmBasConnector != null)
            {
                _sfmBasConnector.Dispose();
            }
            if (_pipeResponseclient != null)
            {
                // Under the smart client host, Close is skipped and only Dispose runs on the
                // response pipe.
                if (!_isSendingUnderSmartClientHost)
                {
                    _pipeResponseclient.Close();
                }
                _pipeResponseclient.Dispose();
            }
        }

        #endregion
    }
}
