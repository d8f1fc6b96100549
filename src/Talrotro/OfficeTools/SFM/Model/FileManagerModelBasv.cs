/*
 * Talks to the SFM service through one BasvProxyConnector to list, rename, move, delete, purge,
 * email and create entries in a user's remote file store, and turns listings into a NodeInfo tree
 * for the file dialog. Every request carries an rqSfm envelope whose owner and viewer are both the
 * user uuid read from the registry by GetUserUUID, plus the application id fixed at construction.
 * Listing runs from LoadFilesAndFolders through ChoiceGetUiEntryList to either an initial or a
 * shared-folder request, both sent by GetUiEntryList. NavigateFolderTree then picks a subtree, and
 * PopulateFilesAndFoldersHierarchy recursively builds folder nodes and keeps files by the Office
 * application's extension list and by parent. Request methods catch connector exceptions, log them
 * and report failure as false or null instead of throwing, and Dispose releases the shared
 * connector they all use.
 */
using Talrotro.OfficeTools.DataModel.Basv;
using Talrotro.OfficeTools.SFM.Util;
using Talrotro.Util;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

namespace Talrotro.OfficeTools.SFM.Model
{
    /// <summary>
    /// FileManagerModelBasv class
    /// </summary>
    public class FileManagerModelBasv : IFileManager, IDisposable
    {
        #region member variables

        /// <summary>
        /// Created once in the constructor and reused by every request method, each of which sends
        /// through its SendRequest with the configured timeout; Dispose releases it.
        /// </summary>
        private BasvProxyConnector<SFMSVC.Request, SFMSVC.Response> _sfmBasConnector = null;
        /// <summary>
        /// Decides which configured extension list PopulateFilesAndFoldersHierarchy filters files
        /// with and which NodeInfo subclass it builds for them.
        /// </summary>
        private readonly ApplicationType _appType;
        /// <summary>
        /// Sent as userContext.applicationId in every request and exposed through the ApplicationId
        /// property.
        /// </summary>
        private readonly string _appId;
        /// <summary>
        /// Subkey opened under the registry root by GetUserUUID.
        /// </summary>
        private const string USER_INFO = "User Info";
        /// <summary>
        /// Value name inside that subkey holding the numeric user id.
        /// </summary>
        private const string UUID = "USERUUID";
        /// <summary>
        /// LoadFilesAndFolders looks for the top-level tree with this id; its pathName becomes the
        /// root node's Name and FullPath when no folder id is given.
        /// </summary>
        private const string ROOT_UI_ENTRY = "0000000000000001";
        /// <summary>
        /// A folder tree with this id is skipped in the folder pass of
        /// PopulateFilesAndFoldersHierarchy, so neither it nor anything below it becomes a folder
        /// node.
        /// </summary>
        private const string PURGED_UI_ENTRY = "0000000000000004";

        #endregion

        #region constructor
        /// <summary>
        /// set up the appId and the service connector
        /// </summary>
        public FileManagerModelBasv(ApplicationType appType)
        {
            _appType = appType;
            // Resolved once here; every request built later reuses this value rather than asking
            // AppUtil again.
            _appId = AppUtil.GetApplicationId(appType);

            //Service information for SFM
            IServiceInformation svcInfo = new ServiceInformation(FileManagerDialog.SFMConfiguration.BasRouter, 
                FileManagerDialog.SFMConfiguration.ServiceName,
                FileManagerDialog.SFMConfiguration.MajorVersion, 
                FileManagerDialog.SFMConfiguration.MinorVersion);

            //BasConnector for SFM
            _sfmBasConnector = new BasvProxyConnector<SFMSVC.Request, SFMSVC.Response>(svcInfo);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Returns the user uuid from registry
        /// </summary>
        /// <returns>uuid</returns>
        private int GetUserUUID()
        {
            // Returns -1 when the value is absent, and none of the callers checks for it, so -1 is
            // then sent as owner and viewer. Convert.ToInt32 accepts a stored integer or numeric
            // string; a non-numeric string throws a FormatException out of this method, since
            // nothing here catches it.
            object uuidValue = null;
            using(IRegistryKey rootKey = BaseRegistryKey.GetJaltetraRegistryRoot())
            using(IRegistryKey userInfoKey = rootKey.OpenKey(USER_INFO))
            {
                uuidValue = userInfoKey.GetValue(UUID);
                if (uuidValue != null)
                {
                    // Returning inside the using blocks still disposes both registry keys before
                    // the value reaches the caller.
                    return Convert.ToInt32(uuidValue);
                }
            }
            
            return -1;
        }

        /// <summary>
        /// The folderTree object returned by the SFM BAS server has UiEntry children objects within UiEntries, but does not
        /// specify which Folder belongs to which UiEntry.
        /// This function navigates each UiEntry and its corresponding Folders to arrive at the FolderTree object with the
        /// given uiEntryId, which is returned.
        /// </summary>
        /// <param name="currentPath"></param>
        /// <returns></returns>
        private SFMSVC.FolderTree[] NavigateFolderTree(SFMSVC.FolderTree[] folderTree, string uiEntryId)
        {
            // Depth-first, pre-order search: a folder is tested before its children, and its
            // children before its later siblings, so the first match in that order wins. For roots
            // A (children B, C) and D, searching for C checks A, B, C and never reaches D.
            foreach (SFMSVC.FolderTree currentFolder in folderTree)
            {
                if (currentFolder.uiEntry.uiEntryId.stringValue == uiEntryId)
                {
                    // The match is wrapped in a one-element array so it can go straight into
                    // PopulateFilesAndFoldersHierarchy, which takes an array of trees.
                    return new SFMSVC.FolderTree[] { currentFolder };
                }
                else if (currentFolder.childFolders != null)
                {
                    foreach (SFMSVC.FolderTree childFolders in currentFolder.childFolders)
                    {
                        // Each child is searched as its own one-element array, so a hit deep in
                        // the tree is passed back up unchanged through every recursive level.
                        SFMSVC.FolderTree[] ft = NavigateFolderTree(new SFMSVC.FolderTree[] { childFolders }, uiEntryId);
                        if (ft.Length > 0) return ft;
                    }
                }
            }

            // An empty array, never null, means no match; PopulateFilesAndFoldersHierarchy returns
            // its list untouched for an empty array, so an unknown id yields an empty listing.
            return new SFMSVC.FolderTree[0];
        }

        /// <summary>
        /// Populate the files and folders heirarchy via SFMSVC.UiEntry properties
        /// </summary>
        /// <param name="nodePath"></param>
        /// <param name="currentPath"></param>
        /// <param name="uiEntry"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        private List<NodeInfo> PopulateFilesAndFoldersHierarchy(string rootName, List<NodeInfo> nodePath, SFMSVC.FolderTree[] folderTree, 
            SFMSVC.UiEntry[] uiEntry, NodeInfo parent)
        {
            // Each call makes two passes: first it adds the files whose parent is the given node,
            // then one node per child folder, recursing into each with that folder's Children list
            // as the new nodePath. Files are rescanned from the full uiEntry array at every level,
            // so the work grows with folders times entries. An exception is logged and turns this
            // level's result into null; a nested call's null is ignored by its caller, so nodes
            // already added stay and the outer loop continues.
            try
            {
                // Returns the list as passed, without adding files either, for a null or empty
                // tree array or a null first element. By precedence the last test reads (Length !=
                // 0 && first is null), and it is the only null element checked.
                if(folderTree == null || folderTree.Length < 1 || folderTree.Length != 0 && folderTree[0] == null) return nodePath;
                
                // File Extension list
                string[] fileExtensionList = null;
                // Only Excel, PowerPoint and Word set a list here; when the node is built below,
                // any type other than Excel or PowerPoint becomes a WordInfo.
                switch (_appType)
                {
                    case ApplicationType.Excel: fileExtensionList = FileManagerDialog.SFMConfiguration.ExcelExtension; break;
                    case ApplicationType.PowerPoint: fileExtensionList = FileManagerDialog.SFMConfiguration.PowerPointExtension; break;
                    case ApplicationType.Word: fileExtensionList = FileManagerDialog.SFMConfiguration.WordExtension; break;
                }

                // Both values are reused across iterations and overwritten before each use.
                bool isChildFile = false;
                string extension = string.Empty;
                // Every entry the server returned is scanned, not only those under this folder.
                // Purged paths and non-files are skipped first. The extension is the lowercased
                // text after the last dot: "Q1.Report.XLSX" gives "xlsx", and a name with no dot
                // gives the whole lowercased name, because LastIndexOf returns -1 and Substring
                // then starts at 0. A registry flag chooses path-suffix or parent-id matching, and
                // a file becomes a node only when its extension is listed and it matches.
                for (int subindex = 0; subindex < uiEntry.Length; subindex++)
                {
                    //filter all nodes in the 'Purge' folder (this is sent with the BasRouter path name)
                    if (uiEntry[subindex].pathName.StartsWith("Purged")) continue;

                    // only care about files
                    if (uiEntry[subindex].uiEntryType != SFMSVC.EntryType.ENTRY_TYPE_FILE) continue;
                    
                    // Get file extension
                    extension = uiEntry[subindex].name.Substring(uiEntry[subindex].name.LastIndexOf(".") + 1).ToLower();

                    // the root name does not current work here due to the way the uiEntry.pathName is returned
                    // Talrotro.Util.ApiRegistrySettings.IsDisabledSFMParentIdFix is a temporary condition to turn off the newer logic
                    if(Talrotro.Util.ApiRegistrySettings.IsDisabledSFMParentIdFix)
                        isChildFile = uiEntry[subindex].pathName.EndsWith(rootName + "/" + uiEntry[subindex].name);
                    else
                        isChildFile = uiEntry[subindex].parent.stringValue == parent.UiEntryId;

                    // File type filtering
                    if (fileExtensionList.Contains(extension) && isChildFile)
                    {
                        // The node class follows the application type, matching the extension list
                        // chosen above.
                        NodeInfo child;
                        if (_appType == ApplicationType.Excel)
                        {
                            child = new ExcelFileInfo(uiEntry[subindex].name);
                        }
                        else if (_appType == ApplicationType.PowerPoint)
                        {
                            child = new PowerPointFileInfo(uiEntry[subindex].name);
                        }
                        else
                        {
                            child = new WordInfo(uiEntry[subindex].name);
                        }

                        // Initialize the node's public objects
                        child.LastModified = GetDateTime(uiEntry[subindex].modified);
                        // Files link back to the node being filled, so Parent mirrors the tree the
                        // recursion builds.
                        child.Parent = parent;
                        // FileId holds the server's centeraAccessor, not the uiEntryId, which is
                        // stored separately just below.
                        child.FileId = uiEntry[subindex].centeraAccessor;
                        child.FullPath = uiEntry[subindex].pathName;
                        child.UiEntryId = uiEntry[subindex].uiEntryId.stringValue;
                        child.FileSize = uiEntry[subindex].fileSize;
                        // Files refuse drops; folder nodes set AllowDrop to true further down, so
                        // only folders accept dragged items.
                        child.AllowDrop = false;
                        child.AccessDate = GetDateTime(uiEntry[subindex].accessed);
                        child.CreationDate = GetDateTime(uiEntry[subindex].created);
                        // Copied from the parent, so each file under a trash or shared node
                        // carries that node's root type.
                        child.RootParentNodeType = parent.RootParentNodeType;

                        // Save node for later
                        nodePath.Add(child);
                    }
                }

                // Second pass: for each tree in the array, decide which trees become folder nodes
                // at this level.
                foreach (SFMSVC.FolderTree folder in folderTree)
                {
                    // file filtering
                    if (folder.uiEntry.uiEntryId.stringValue == PURGED_UI_ENTRY) continue;

                    // handle child paths if navigating to the shared (0000000000000003) or trash (0000000000000002)
                    // only root folders need to use the childFolders
                    SFMSVC.FolderTree[] targetFolder = null;
                    // Trace: at top level the parent is an ordinary node, so a tree with either of
                    // these ids is itself the target and becomes a TrashFolderInfo or
                    // SharedFolderInfo below. That node is then the parent of the recursive call,
                    // whose single tree is the same folder again; now the parent is an
                    // AdminFolderInfo, which both classes derive from, so the folder's
                    // childFolders are used and the admin node is not created a second time.
                    if (folder.uiEntry.uiEntryId.stringValue == "0000000000000002" ||
                        folder.uiEntry.uiEntryId.stringValue == "0000000000000003")
                    {
                        // below an AdminFolderInfo parent the childFolders are used
                        if(!(parent is AdminFolderInfo))
                        { targetFolder = new SFMSVC.FolderTree[] { folder }; }
                        else
                        { targetFolder = folder.childFolders; }
                    }
                    else
                    {
                        // For any other tree the tree itself adds no node here, only its
                        // childFolders do; at top level this puts the root's children directly
                        // under the parent, and in a recursive call it lists the children of the
                        // folder just created.
                        targetFolder = folder.childFolders;
                    }
                    
                    // A folder without children leaves targetFolder null and adds nothing at this
                    // level.
                    if (targetFolder != null)
                    {
                        foreach (SFMSVC.FolderTree currentFolder in targetFolder)
                        {
                            NodeInfo parentNode;

                            // Make the display name the pathname if the node has no display name
                            string folderName = string.IsNullOrEmpty(currentFolder.uiEntry.name) ?
                                currentFolder.uiEntry.pathName : currentFolder.uiEntry.name;

                            // The id picks the node class and root type: only the trash and shared
                            // ids start a new root type, and every other folder copies its
                            // parent's.
                            string uUID = currentFolder.uiEntry.uiEntryId.stringValue;
                            switch (uUID)
                            {
                                case "0000000000000002": //trash folder
                                    parentNode = new TrashFolderInfo(folderName);
                                    parentNode.RootParentNodeType = NodeInfo.NodeInfoType.Trash;
                                    break;
                                case "0000000000000003": //shared folder root
                                    parentNode = new SharedFolderInfo(folderName);
                                    parentNode.RootParentNodeType = NodeInfo.NodeInfoType.SharedWithMe;
                                    break;
                                default:
                                    parentNode = new FolderInfo(folderName);
                                    parentNode.RootParentNodeType = parent.RootParentNodeType;
                                    break;
                            }
                            // Parent and ids are set before the node is added, and it is added
                            // before the recursion below.
                            parentNode.Parent = parent;
                            parentNode.FullPath = currentFolder.uiEntry.pathName;
                            parentNode.UiEntryId = currentFolder.uiEntry.uiEntryId.stringValue;
                            // After this Add, nodePath[nodePath.Count - 1] is parentNode, because
                            // the recursive calls add only to child lists, never to nodePath
                            // itself; the recursive call reads that element to fill this node's
                            // Children.
                            nodePath.Add(parentNode);

                            // Initialize public object attributes
                            parentNode.LastModified = GetDateTime(currentFolder.uiEntry.modified);
                            parentNode.AccessDate = GetDateTime(currentFolder.uiEntry.accessed);
                            parentNode.CreationDate = GetDateTime(currentFolder.uiEntry.created);
                            parentNode.FileSize = currentFolder.uiEntry.fileSize;
                            // The server's flag is copied first and may be overridden by the
                            // registry switch just below.
                            parentNode.IsShared = currentFolder.uiEntry.isShared;
                            
                            // unshared folders do not have a User Context defined (thus alerting them that sharing is disabled)
                            if (!Talrotro.Util.ApiRegistrySettings.IsEnabledForSFMSharedFolder)
                            {
                                // With shared folders disabled, no folder reports itself as
                                // shared, whatever the server sent.
                                parentNode.IsShared = false;
                            }

                            // default to allowing drop to the regular folder nodes
                            parentNode.AllowDrop = true;

                            // process the children of the current folder
                            PopulateFilesAndFoldersHierarchy(folderName, nodePath[nodePath.Count - 1].Children, new SFMSVC.FolderTree[] { currentFolder },
                                uiEntry, nodePath[nodePath.Count - 1]);
                        }
                    }
                }

                // The same list instance that was passed in is returned.
                return nodePath;
            }
            catch (Exception exception)
            {
                // At top level, LoadFilesAndFolders hands this null straight to its caller instead
                // of a partial list.
                FileManagerDialog.LOGGER.ErrorException("Failed to populate files and folders hierarchy", exception);
                return null;
            }
        }

        /// <summary>
        /// Convert local epoch time to user's time
        /// </summary>
        /// <param name="seconds">Epoch time</param>
        private DateTime GetDateTime(int seconds)
        {
            //MINLONG is showing up as -2006227456 for the BocTest examples, so checking
            //for the numeric value here
            if (seconds == -2006227456)// it's -9223372036854775808 in epoch
            {
                // MinValue lets callers recognise an unset time instead of showing a date derived
                // from the marker value.
                return DateTime.MinValue;
            }

            // Seconds count from the Unix epoch in UTC: 0 maps to the epoch itself and 86400 to
            // exactly one day later, and negative values fall before it.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(seconds);

            // ToLocalTime uses the current machine's time zone, so the same server value shows
            // differently on machines in different zones.
            return dateTime.ToLocalTime();
        }

        /// <summary>
        /// Choice from the root folder or a shared folder
        /// </summary>
        /// <returns></returns>
        private SFMSVC.rsUiEntryList ChoiceGetUiEntryList(string name)
        {
            // A null or empty name asks for the user's full initial listing; any other value is
            // sent as a folder id for a shared-folder listing.
            if (string.IsNullOrEmpty(name))
            {
                return GetStaticUiEntryList();
            }
            else
            {
                return GetSharedFolderUiEntryList(name);
            }
        }

        /// <summary>
        /// Get a static tree hierarchy from root
        /// </summary>
        /// <returns></returns>
        private SFMSVC.rsUiEntryList GetStaticUiEntryList()
        {
            // Request Initial Listing
            SFMSVC.rqInitialListing rqInitialListing = new SFMSVC.rqInitialListing();
            // Both folders and entries are requested; each Specified flag is set next to its
            // boolean, which XML serialization needs before it writes an optional value.
            rqInitialListing.rqFolders = true;
            rqInitialListing.rqFoldersSpecified = true;
            rqInitialListing.rqEntries = true;
            rqInitialListing.rqEntriesSpecified = true;
            // The uuid is read from the registry on every call, so a change there takes effect
            // with the next request.
            int uuid = GetUserUUID();
            rqInitialListing.entity = GetUuidEntity(uuid);

            // The same uuid goes into the entity here and, inside GetUiEntryList, into owner and
            // viewer.
            return GetUiEntryList(uuid, rqInitialListing);
        }

        /// <summary>
        /// Using the SFM request 'rqSharedFolderListing',  create an SFMSVC.rsUiEntryList from it
        /// </summary>
        /// <param name="folderName"></param>
        /// <returns></returns>
        private SFMSVC.rsUiEntryList GetSharedFolderUiEntryList(string folderName)
        {
            // Request Specific Node's Listing

            //define the request
            SFMSVC.rqSharedFolderListing rqSharedFolderListing = new SFMSVC.rqSharedFolderListing();
            rqSharedFolderListing.folderId = new SFMSVC.UiEntryId();
            // The argument is placed in a UiEntryId, so it is sent as an id value.
            rqSharedFolderListing.folderId.stringValue = folderName;
            rqSharedFolderListing.rqEntries = true;
            rqSharedFolderListing.rqEntriesSpecified = true;
            int uuid = GetUserUUID();
            rqSharedFolderListing.entity = GetUuidEntity(uuid);

            //perform the request
            return GetUiEntryList(uuid, rqSharedFolderListing);
        }

        /// <summary>
        /// Create an entity object
        /// </summary>
        /// <returns></returns>
        private SFMSVC.Entity GetUuidEntity(int uuid)
        {
            // The entity's Item is a Uuid holding the numeric user id.
            SFMSVC.Entity entity = new SFMSVC.Entity();
            SFMSVC.Uuid uuidObj = new SFMSVC.Uuid();
            uuidObj.value = uuid;
            entity.Item = uuidObj;
            return entity;
        }

        /// <summary>
        /// Generate the Request.Item based on the requestChoice type
        /// </summary>
        /// <returns></returns>
        private SFMSVC.rsUiEntryList GetUiEntryList(int uuid, object requestChoice)
        {
            SFMSVC.Response response = null;

            // Wraps any listing request in the common rqSfm envelope: pathUnderUser set, owner and
            // viewer both the given uuid, plus the application id. requestChoice goes into the
            // choice Item without a type check, so any request object can be sent this way.
            SFMSVC.Request request = new SFMSVC.Request();
            SFMSVC.rqSfm rqSfm = new SFMSVC.rqSfm();
            request.Item = rqSfm;
            rqSfm.pathUnderUser = true;

            rqSfm.userContext = new SFMSVC.UserContext();
            rqSfm.userContext.owner = new SFMSVC.Uuid();
            rqSfm.userContext.owner.value = uuid;
            rqSfm.userContext.viewer = new SFMSVC.Uuid();
            rqSfm.userContext.viewer.value = uuid;
            

            rqSfm.userContext.applicationId = _appId;
            rqSfm.rqSfmChoice = new SFMSVC.rqSfmChoice();
            rqSfm.rqSfmChoice.Item = requestChoice;

            try
            {
                // Connector exceptions are logged together with their inner exception and turned
                // into null, so listing callers only test for null.
                response = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut);
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException("Failed to get the UiEntryList", ex);

                // catch inner exceptions (helps discovering deserialization issues within SFMSVC.dll)
                if (ex.InnerException != null) FileManagerDialog.LOGGER.ErrorException("Failed to get the UiEntryList (inner exception)", ex.InnerException);
                return null;
            }

            if (response == null)
            {
                FileManagerDialog.LOGGER.Warn("Null response returned from GetUiEntryList() request.");
                return null;
            }

            // Unless the registry switch disables it, an initial listing whose Item is null is
            // logged with the whole serialized response; shared-folder listings are not checked.
            // The check only logs, and the method still returns null below.
            if(!Talrotro.Util.ApiRegistrySettings.IsDisabledForSFMEmptyResponseCheck)
            {
                // check to see if a EMPTY response has been returned (this should probably never happen, but it's good to double check)
                if (response.Item == null && requestChoice is SFMSVC.rqInitialListing)
                {
                    // The whole response is turned back into XML text so the log holds what was
                    // received.
                    string requestResponse = this.GetDeserializedRequestResponseString(response);
                    FileManagerDialog.LOGGER.Error("An EMPTY response was returned from rqInitialListing request:\n" + requestResponse);
                }
            }

            // 'as' gives null rather than throwing when the Item is missing or of another response
            // type.
            return response.Item as SFMSVC.rsUiEntryList;
        }

        /// <summary>
        /// Serializes with XmlSerializer for the compile-time type T, then decodes the stream's
        /// bytes as UTF-8 text.
        /// </summary>
        private string GetDeserializedRequestResponseString<T>(T obj)
        {
            // convert the response object back to a string (decoded response xml that triggered the crash);
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, obj);
            return new System.Text.UTF8Encoding().GetString(stream.ToArray());
        }

        #endregion

        #region public methods

        /// <summary>
        /// Get file's unique id from 'rq_initial_listing'
        /// Note: Centera's path is logically the same as the local path but without the 'Home'
        /// </summary>
        /// <param name="filePath">File's full path</param>
        /// <returns></returns>
        public string GetUiEntryIdByPath(string filePath)
        {
            // Always uses the full initial listing and compares against every returned entry.
            SFMSVC.rsUiEntryList rsUiEntryList = GetStaticUiEntryList();

            if (rsUiEntryList != null)
            {
                for (int i = 0; i < rsUiEntryList.uiEntries.Length; i++)
                {
                    // Case and surrounding whitespace are ignored on both sides, so "
                    // Docs/Report.docx " matches "docs/report.docx"; the first match in server
                    // order wins.
                    if (rsUiEntryList.uiEntries[i].pathName.ToLower().Trim() == filePath.ToLower().Trim())
                    {
                        return rsUiEntryList.uiEntries[i].uiEntryId.stringValue;
                    }
                }
            }

            // An empty string covers both a failed request and no matching path.
            return string.Empty;
        }

        /// <summary>
        /// Get file's unique id from its parent uiEntryId
        /// Note: Centera's path is logically the same as the local path but without the 'Home'
        /// </summary>
        /// <param name="filePath">File's full path</param>
        /// <returns></returns>
        public string GetUiEntryIdByParentEntryId(string uiEntryId, string fileName)
        {
            // Same listing as GetUiEntryIdByPath, but matched by parent id plus name.
            SFMSVC.rsUiEntryList rsUiEntryList = GetStaticUiEntryList();

            if (rsUiEntryList != null)
            {
                for (int i = 0; i < rsUiEntryList.uiEntries.Length; i++)
                {
                    // Entries without a parent are skipped before the id is compared; the parent
                    // id must match exactly, while only the name ignores case and whitespace.
                    if (rsUiEntryList.uiEntries[i].parent != null &&
                        rsUiEntryList.uiEntries[i].parent.stringValue == uiEntryId &&
                        rsUiEntryList.uiEntries[i].name.ToLower().Trim() == fileName.ToLower().Trim())
                    {
                        return rsUiEntryList.uiEntries[i].uiEntryId.stringValue;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Load files and folders for the specific node under a directory
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="folderId"></param>
        /// <returns></returns>
        public List<NodeInfo> LoadFilesAndFolders(NodeInfo currentNode, string folderId)
        {
            //Get sfm request and response
            SFMSVC.rsUiEntryList rsUILst = this.ChoiceGetUiEntryList(folderId);

            // Null comes back both when the request failed and when the listing holds no entries,
            // so callers cannot tell these cases apart.
            if (rsUILst != null)
            {
                List<NodeInfo> nodeInfoLst = new List<NodeInfo>();

                if (rsUILst.uiEntries != null && rsUILst.uiEntries.Length > 0)
                {
                    //Present all folder tree and file on the root folder
                    SFMSVC.FolderTree rootFolder = null;
                    // Only top-level trees are searched for the root id; nested trees are not.
                    foreach (SFMSVC.FolderTree tmpFolderTree in rsUILst.folderTree)
                    {
                        if (tmpFolderTree.uiEntry.uiEntryId.stringValue == ROOT_UI_ENTRY)
                        {
                            rootFolder = tmpFolderTree;
                            break;
                        }
                    }

                    // For the initial listing the caller's node is relabelled as the root: Name
                    // and FullPath both become the root's pathName, and its root type is reset to
                    // Standard.
                    if (string.IsNullOrEmpty(folderId))
                    {
                        currentNode.FullPath = rootFolder.uiEntry.pathName;
                        currentNode.Name = rootFolder.uiEntry.pathName;
                        currentNode.UiEntryId = ROOT_UI_ENTRY;
                        currentNode.RootParentNodeType = NodeInfo.NodeInfoType.Standard;
                    }

                    // The empty default is replaced only when shared-folder support is on, and
                    // only that branch uses it.
                    SFMSVC.FolderTree[] ft = new SFMSVC.FolderTree[] { };
                    if (Talrotro.Util.ApiRegistrySettings.IsEnabledForSFMSharedFolder)
                    {
                        // Finds the current node's subtree; an unknown id gives an empty array and
                        // so an empty listing.
                        ft = NavigateFolderTree(rsUILst.folderTree, currentNode.UiEntryId);
                    }

                    if (!Talrotro.Util.ApiRegistrySettings.IsEnabledForSFMSharedFolder)
                    {
                        // Without shared-folder support, all top-level trees are passed, and the
                        // root folder's pathName is the name used for path-suffix matching of
                        // files.
                        return this.PopulateFilesAndFoldersHierarchy(rootFolder.uiEntry.pathName, nodeInfoLst, rsUILst.folderTree, rsUILst.uiEntries, currentNode);
                    }
                    else
                    {
                        // With support on, only the located subtree is passed, and the current
                        // node's FullPath is used as that name instead.
                        return this.PopulateFilesAndFoldersHierarchy(currentNode.FullPath, nodeInfoLst, ft, rsUILst.uiEntries, currentNode);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Download a file
        /// </summary>
        /// <param name="fileName">File's Name</param>
        /// <param name="fileId">File's Id</param>
        /// <param name="uiEntryId">UiEntry</param>
        /// <returns></returns>
        public bool Download(string fileName, string fileId, string uiEntryId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Upload file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns></returns>
        public bool Upload(string filePath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Rename file
        /// </summary>
        /// <param name="uiEntryId"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public SFMSVC.UiEntry RenameFile(string uiEntryId, string newName)
        {
            //Request
            SFMSVC.rqRenameUiEntry rqRenameUiEntry = new SFMSVC.rqRenameUiEntry();
            // Builds the same envelope as GetUiEntryList inline, with owner and viewer set to the
            // registry uuid; the entry to rename is named by its uiEntryId and the acting user by
            // fromEntity.
            int uuid = GetUserUUID();
            rqRenameUiEntry.fromEntity = new SFMSVC.Entity();
            SFMSVC.Uuid fromEntityUuid = new SFMSVC.Uuid();
            fromEntityUuid.value = uuid;
            rqRenameUiEntry.fromEntity.Item = fromEntityUuid;
            rqRenameUiEntry.newName = newName;
            rqRenameUiEntry.uiEntryId = new SFMSVC.UiEntryId();
            rqRenameUiEntry.uiEntryId.stringValue = uiEntryId;

            SFMSVC.Request request = new SFMSVC.Request();
            SFMSVC.rqSfm rqSfm = new SFMSVC.rqSfm();
            request.Item = rqSfm;
            rqSfm.userContext = new SFMSVC.UserContext();
            rqSfm.pathUnderUser = true;
            rqSfm.userContext.owner = new SFMSVC.Uuid();
            rqSfm.userContext.owner.value = uuid;
            rqSfm.userContext.viewer = new SFMSVC.Uuid();
            rqSfm.userContext.viewer.value = uuid;
            rqSfm.userContext.applicationId = _appId;
            rqSfm.rqSfmChoice = new SFMSVC.rqSfmChoice();
            rqSfm.rqSfmChoice.Item = rqRenameUiEntry;

            try
            {
                //Response
                SFMSVC.rsRename rs = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut).Item as SFMSVC.rsRename;

                // A null response makes the .Item access above throw, which the catch below also
                // turns into null; a response of any other type gives null here.
                if (rs != null)
                {
                    // The entry as returned by the server after renaming.
                    return rs.uiEntry;
                }
                else
                {
                    // this situation seems to occur when a file in the router is locked, but still reports
                    // to have a lock-state of 'none'
                    return null;
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to rename the file -  with UiEntry {0} to {1}", uiEntryId, newName), ex);
                return null;
            }
        }

        /// <summary>
        /// Move file from the source directory to the destination directory within the same view
        /// </summary>
        /// <param name="sourceUiEntryIds">Nodes to be moved (seperated by '/')</param>
        /// <param name="destUiEntryIds">Node destination directory</param>
        /// <returns></returns>
        public bool MoveFile(string sourceUiEntryIds, string destUiEntryIds)
        {
            //Response
            SFMSVC.Response res = null;

            //Request
            SFMSVC.rqMoveUiEntries rqMoveUiEntries = new SFMSVC.rqMoveUiEntries();
            // One Uuid object serves as both fromEntity and toEntity, so source and destination
            // belong to the same user.
            int uuid = GetUserUUID();
            rqMoveUiEntries.fromEntity = new SFMSVC.Entity();
            rqMoveUiEntries.toEntity = new SFMSVC.Entity();
            SFMSVC.Uuid uuidObj = new SFMSVC.Uuid();
            uuidObj.value = uuid;
            rqMoveUiEntries.fromEntity.Item = uuidObj;
            rqMoveUiEntries.toEntity.Item = uuidObj;
            // Only one id slot is created, and the whole source string is sent as that single id
            // without being split.
            rqMoveUiEntries.uiEntryIds = new SFMSVC.UiEntryId[1];
            rqMoveUiEntries.uiEntryIds[0] = new SFMSVC.UiEntryId();
            rqMoveUiEntries.uiEntryIds[0].stringValue = sourceUiEntryIds;
            rqMoveUiEntries.newParent = new SFMSVC.UiEntryId();
            rqMoveUiEntries.newParent.stringValue = destUiEntryIds;

            SFMSVC.Request request = new SFMSVC.Request();
            SFMSVC.rqSfm rqSfm = new SFMSVC.rqSfm();
            request.Item = rqSfm;
            rqSfm.userContext = new SFMSVC.UserContext();
            rqSfm.pathUnderUser = true;
            rqSfm.userContext.owner = new SFMSVC.Uuid();
            rqSfm.userContext.owner.value = uuid;
            rqSfm.userContext.viewer = new SFMSVC.Uuid();
            rqSfm.userContext.viewer.value = uuid;
            rqSfm.userContext.applicationId = _appId;
            rqSfm.rqSfmChoice = new SFMSVC.rqSfmChoice();
            rqSfm.rqSfmChoice.Item = rqMoveUiEntries;

            try
            {
                res = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut);

                if (res == null)
                {
                    return false;
                }
                else
                {
                    SFMSVC.rsUiEntryList rs = res.Item as SFMSVC.rsUiEntryList;
                    if (rs != null)
                    {
                        // Success needs an entry list with at least one entry; an empty list or
                        // another response type counts as failure, and a null entries array throws
                        // inside Count and ends in the catch, also returning false.
                        if (rs.uiEntries.Count() > 0)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to move file -  UiEntry {0} to {1}", sourceUiEntryIds, destUiEntryIds), ex);
                return false;
            }
        }

        /// <summary>
        /// Delete file
        /// </summary>
        /// <param name="uiEntryId"></param>
        /// <returns></returns>
        public bool Delete(string uiEntryId)
        {
            //Response
            SFMSVC.Response res = null;

            //Request
            SFMSVC.rqDeleteUiEntries rqDeleteUiEntries = new SFMSVC.rqDeleteUiEntries();
            // As in MoveFile, one Uuid instance serves both entities and a single id is sent.
            int uuid = GetUserUUID();
            rqDeleteUiEntries.fromEntity = new SFMSVC.Entity();
            rqDeleteUiEntries.toEntity = new SFMSVC.Entity();
            SFMSVC.Uuid uuidObj = new SFMSVC.Uuid();
            uuidObj.value = uuid;
            rqDeleteUiEntries.fromEntity.Item = uuidObj;
            rqDeleteUiEntries.toEntity.Item = uuidObj;
            rqDeleteUiEntries.uiEntryIds = new SFMSVC.UiEntryId[1];
            rqDeleteUiEntries.uiEntryIds[0] = new SFMSVC.UiEntryId();
            rqDeleteUiEntries.uiEntryIds[0].stringValue = uiEntryId;

            SFMSVC.Request request = new SFMSVC.Request();
            SFMSVC.rqSfm rqSfm = new SFMSVC.rqSfm();
            request.Item = rqSfm;
            rqSfm.userContext = new SFMSVC.UserContext();
            rqSfm.pathUnderUser = true;
            rqSfm.userContext.owner = new SFMSVC.Uuid();
            rqSfm.userContext.owner.value = uuid;
            rqSfm.userContext.viewer = new SFMSVC.Uuid();
            rqSfm.userContext.viewer.value = uuid;
            rqSfm.userContext.applicationId = _appId;
            rqSfm.rqSfmChoice = new SFMSVC.rqSfmChoice();
            rqSfm.rqSfmChoice.Item = rqDeleteUiEntries;

            try
            {
                //Response Item type is rsOtherViews.
                res = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut);
                // A null response reaches ProcessRsOtherViews and throws on .Item, which the catch
                // below logs and reports as false.
                return ProcessRsOtherViews(res, "Delete", uiEntryId);
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to delete UiEntry {0}", uiEntryId), ex);
                return false;
            }
        }

        /// <summary>
        /// Email File
        /// </summary>
        /// <param name="uiEntryId"></param>
        /// <returns></returns>
        public bool EmailFile(string uiEntryId)
        {
            //Request
            SFMSVC.rqAttachToMSG rqAttachToMSG = new SFMSVC.rqAttachToMSG();
            int uuid = GetUserUUID();
            rqAttachToMSG.fromEntity = new SFMSVC.Entity();
            SFMSVC.Uuid uuidObj = new SFMSVC.Uuid();
            uuidObj.value = uuid;
            rqAttachToMSG.fromEntity.Item = uuidObj;
            rqAttachToMSG.entriesToAttach = new SFMSVC.UiEntryId[1];
            rqAttachToMSG.entriesToAttach[0] = new SFMSVC.UiEntryId();
            rqAttachToMSG.entriesToAttach[0].stringValue = uiEntryId;

            SFMSVC.Request request = new SFMSVC.Request();
            SFMSVC.rqSfm rqSfm = new SFMSVC.rqSfm();
            request.Item = rqSfm;
            rqSfm.userContext = new SFMSVC.UserContext();
            rqSfm.pathUnderUser = true;
            rqSfm.userContext.owner = new SFMSVC.Uuid();
            rqSfm.userContext.owner.value = uuid;
            rqSfm.userContext.viewer = new SFMSVC.Uuid();
            rqSfm.userContext.viewer.value = uuid;
            rqSfm.userContext.applicationId = _appId;
            rqSfm.rqSfmChoice = new SFMSVC.rqSfmChoice();
            rqSfm.rqSfmChoice.Item = rqAttachToMSG;

            try
            {
                // Success here only means SendRequest did not throw; the response is not
                // inspected.
                _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut);
                return true;
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to email UiEntry {0}", uiEntryId), ex);
                return false;
            }
        }

        /// <summary>
        /// Create folder
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="parentUiEntryId"></param>
        /// <param name="uiEntryId"></param>
        /// <returns></returns>
        public bool CreateFolder(string folderName, string parentUiEntryId, out string uiEntryId)
        {
            // Assigned first so the out value is defined on every return path, including failure.
            uiEntryId = string.Empty;

            //Request
            SFMSVC.rqCreateFolder rqCreateFolder = new SFMSVC.rqCreateFolder();
            int uuid = GetUserUUID();
            rqCreateFolder.name = folderName;
            rqCreateFolder.parent = new SFMSVC.UiEntryId();
            rqCreateFolder.parent.stringValue = parentUiEntryId;
            rqCreateFolder.toEntity = new SFMSVC.Entity();
            SFMSVC.Uuid uuidObj = new SFMSVC.Uuid();
            uuidObj.value = uuid;
            rqCreateFolder.toEntity.Item = uuidObj;

            SFMSVC.Request request = new SFMSVC.Request();
            SFMSVC.rqSfm rqSfm = new SFMSVC.rqSfm();
            request.Item = rqSfm;
            rqSfm.userContext = new SFMSVC.UserContext();
            rqSfm.pathUnderUser = true;
            rqSfm.userContext.owner = new SFMSVC.Uuid();
            rqSfm.userContext.owner.value = uuid;
            rqSfm.userContext.viewer = new SFMSVC.Uuid();
            rqSfm.userContext.viewer.value = uuid;
            rqSfm.userContext.applicationId = _appId;
            rqSfm.rqSfmChoice = new SFMSVC.rqSfmChoice();
            rqSfm.rqSfmChoice.Item = rqCreateFolder;

            try
            {
                SFMSVC.rsCreateFolder rs = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut).Item as SFMSVC.rsCreateFolder;

                if (rs != null)
                {
                    // Takes the id of the first entry in the response; an empty entries array
                    // throws and is caught below, returning false.
                    uiEntryId = rs.uiEntries[0].uiEntryId.stringValue;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to create folder {0}", folderName), ex);
                uiEntryId = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Purge
        /// </summary>
        /// <param name="uiEntryId"></param>
        /// <returns></returns>
        public bool Purge(string uiEntryId)
        {
            //Response
            SFMSVC.Response res = null;

            //Request
            SFMSVC.rqPurgeUiEntries rqPurgeUiEntries = new SFMSVC.rqPurgeUiEntries();
            int uuid = GetUserUUID();
            rqPurgeUiEntries.fromEntity = new SFMSVC.Entity();
            rqPurgeUiEntries.toEntity = new SFMSVC.Entity();
            SFMSVC.Uuid uuidObj = new SFMSVC.Uuid();
            uuidObj.value = uuid;
            rqPurgeUiEntries.fromEntity.Item = uuidObj;
            rqPurgeUiEntries.toEntity.Item = uuidObj;
            rqPurgeUiEntries.uiEntryIds = new SFMSVC.UiEntryId[1];
            rqPurgeUiEntries.uiEntryIds[0] = new SFMSVC.UiEntryId();
            rqPurgeUiEntries.uiEntryIds[0].stringValue = uiEntryId;

            SFMSVC.Request request = new SFMSVC.Request();
            SFMSVC.rqSfm rqSfm = new SFMSVC.rqSfm();
            request.Item = rqSfm;
            rqSfm.pathUnderUser = true;
            rqSfm.userContext = new SFMSVC.UserContext();
            rqSfm.userContext.owner = new SFMSVC.Uuid();
            rqSfm.userContext.owner.value = uuid;
            rqSfm.userContext.viewer = new SFMSVC.Uuid();
            rqSfm.userContext.viewer.value = uuid;
            rqSfm.userContext.applicationId = _appId;
            rqSfm.rqSfmChoice = new SFMSVC.rqSfmChoice();
            rqSfm.rqSfmChoice.Item = rqPurgeUiEntries;

            try
            {
                //Response Item type is rsOtherViews.
                res = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut);
                // Same success rule as Delete: only an rsOtherViews whose success is true gives
                // true.
                return ProcessRsOtherViews(res, "Purge", uiEntryId);
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException(string.Format("Failed to purge UiEntry {0}", uiEntryId), ex);
                return false;
            }
        }

        /// <summary>
        /// Purge all UiEntries
        /// </summary>
        /// <returns>True: Success; False: Failure</returns>
        public bool PurgeAll()
        {
            //Response
            SFMSVC.Response res = null;

            //Request
            SFMSVC.rqPurgeAllUiEntries rqPurgeAllUiEntries = new SFMSVC.rqPurgeAllUiEntries();
            // No entry ids are set; the request names only the user, through both entities.
            int uuid = GetUserUUID();
            rqPurgeAllUiEntries.fromEntity = new SFMSVC.Entity();
            rqPurgeAllUiEntries.toEntity = new SFMSVC.Entity();
            SFMSVC.Uuid uuidObj = new SFMSVC.Uuid();
            uuidObj.value = uuid;
            rqPurgeAllUiEntries.fromEntity.Item = uuidObj;
            rqPurgeAllUiEntries.toEntity.Item = uuidObj;

            SFMSVC.Request request = new SFMSVC.Request();
            SFMSVC.rqSfm rqSfm = new SFMSVC.rqSfm();
            request.Item = rqSfm;
            rqSfm.pathUnderUser = true;
            rqSfm.userContext = new SFMSVC.UserContext();
            rqSfm.userContext.owner = new SFMSVC.Uuid();
            rqSfm.userContext.owner.value = uuid;
            rqSfm.userContext.viewer = new SFMSVC.Uuid();
            rqSfm.userContext.viewer.value = uuid;
            rqSfm.userContext.applicationId = _appId;
            rqSfm.rqSfmChoice = new SFMSVC.rqSfmChoice();
            rqSfm.rqSfmChoice.Item = rqPurgeAllUiEntries;

            try
            {
                //Response Item type is rsOtherViews.
                res = _sfmBasConnector.SendRequest(request, FileManagerDialog.SFMConfiguration.TimeOut);
                // A null id leaves the UiEntry part out of any failure log message.
                return ProcessRsOtherViews(res, "Purge All", null);
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException("Failed to purge all", ex);
                return false;
            }
        }

        /// <summary>
        /// Process response as SFMSVC.rsOtherViews
        /// </summary>
        /// <param name="response">Response</param>
        /// <param name="requestType">The name of request, e.g. delete</param>
        /// <param name="uiEntryId">UiEntryId</param>
        /// <returns>True: Success; False: Failure</returns>
        private bool ProcessRsOtherViews(SFMSVC.Response response, string requestType, string uiEntryId)
        {
            // Each caller calls this inside its own try block, so a null response throws here and
            // ends in that caller's catch.
            SFMSVC.rsOtherViews rsOtherViews = response.Item as SFMSVC.rsOtherViews;

            if (rsOtherViews != null)
            {
                if (!rsOtherViews.success)
                {
                    // "Delete" with id "abc" logs "Failure returned from delete request, UiEntry
                    // abc"; "Purge All" with a null id logs "Failure returned from purge all
                    // request".
                    string msg = string.Format("Failure returned from {0} request", requestType.ToLower());
                    if (uiEntryId != null)
                    {
                        msg += string.Format(", UiEntry {0}", uiEntryId);
                    }

                    FileManagerDialog.LOGGER.Error(msg);
                }

                return rsOtherViews.success;
            }
            // Any other response type counts as failure and is not logged.
            return false;
        }

        #endregion

        #region IFileManager implementation

        /// <summary>
        /// Property: Application Id
        /// </summary>
        public string ApplicationId
        {
            get { return _appId; }
        }

        #endregion

        /// <summary>
        /// The connector is the only field that holds disposable resources.
        /// </summary>
        public void Dispose()
        {
            //dispose of the basconnector's channel resources
            if (_sfmBasConnector != null)
            {
                _sfmBasConnector.Dispose();
            }
        }
    }
}
