// Stand-in for the SFM service behind the connector: a small working replacement that keeps one
// user's file store in memory and answers every request the plug-in sends from that store.
// Ids are 16 digits; the admin folders have the service's fixed ids, and a pathName is the
// parent's pathName + "/" + name.
using System;
using System.Collections.Generic;
using System.Linq;
using SFMSVC;

namespace Talrotro.OfficeTools.DataModel.Basv
{
    public class SfmService
    {
        public const string ROOT = "0000000000000001";
        public const string TRASH = "0000000000000002";
        public const string SHARED = "0000000000000003";
        public const string PURGED = "0000000000000004";
        private const int APP_ID = 4711;
        private const int MACHINE = 1;

        public static readonly SfmService Current = new SfmService();

        private class Entry
        {
            public string Id, ParentId, Name, Alias;
            public bool IsFolder;
            public byte[] Content;
            public int Created, Modified, Accessed;
        }

        private class Transfer
        {
            public string ParentId, Name;
        }

        private readonly object _locker = new object();
        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();
        private readonly Dictionary<string, Transfer> _transfers = new Dictionary<string, Transfer>();
        // The files attached to messages, by name.
        private readonly List<KeyValuePair<string, byte[]>> _outbox = new List<KeyValuePair<string, byte[]>>();
        private long _lastId = 16;

        public SfmService()
        {
            Add(ROOT, null, "Home", true, null);
            Add(TRASH, ROOT, "Trash", true, null);
            Add(SHARED, ROOT, "Shared with Me", true, null);
            Add(PURGED, null, "Purged", true, null);
        }

        public Response Handle(Request request)
        {
            lock (_locker)
            {
                rqSfm sfm = request.Item as rqSfm;
                object choice = sfm != null && sfm.rqSfmChoice != null ? sfm.rqSfmChoice.Item : null;
                rqInitialListing initial = choice as rqInitialListing;
                if (initial != null) return Answer(ItemChoiceType1.listing, Listing(ROOT));
                rqSharedFolderListing shared = choice as rqSharedFolderListing;
                if (shared != null) return Known(shared.folderId) ? Answer(ItemChoiceType1.listing, Listing(shared.folderId.stringValue)) : Status("Unknown folder");
                rqCreateFolder create = choice as rqCreateFolder;
                if (create != null) return CreateFolder(create);
                rqRenameUiEntry rename = choice as rqRenameUiEntry;
                if (rename != null) return Rename(rename);
                rqMoveUiEntries move = choice as rqMoveUiEntries;
                if (move != null) return Move(move);
                rqDeleteUiEntries delete = choice as rqDeleteUiEntries;
                if (delete != null) return OtherViews(delete.uiEntryIds, id => !IsUnder(id, TRASH) && !IsUnder(id, PURGED), TRASH);
                rqPurgeUiEntries purge = choice as rqPurgeUiEntries;
                if (purge != null) return OtherViews(purge.uiEntryIds, id => IsUnder(id, TRASH) && id != TRASH, PURGED);
                if (choice is rqPurgeAllUiEntries)
                {
                    UiEntryId[] inTrash = _entries.Values.Where(e => e.ParentId == TRASH).Select(e => new UiEntryId { stringValue = e.Id }).ToArray();
                    return OtherViews(inTrash, id => true, PURGED);
                }
                rqAttachToMSG attach = choice as rqAttachToMSG;
                if (attach != null) return AttachToMessage(attach);
                rqUploadFile upload = choice as rqUploadFile;
                if (upload != null) return Known(upload.parent) && _entries[upload.parent.stringValue].IsFolder
                    ? BeginTransfer(upload.parent.stringValue, upload.name) : Status("Unknown parent folder");
                rqAttachDirect attachDirect = choice as rqAttachDirect;
                if (attachDirect != null) return BeginTransfer(null, attachDirect.name);
                rqDownloadFile download = choice as rqDownloadFile;
                if (download != null) return Download(download);
                return Status("Request not supported: " + (choice == null ? "none" : choice.GetType().Name));
            }
        }

        /// <summary>Stores a file under a folder, as a new revision when the name is there already.</summary>
        public string AddFile(string parentId, string name, byte[] content)
        {
            lock (_locker)
            {
                Entry entry = _entries.Values.FirstOrDefault(e => e.ParentId == parentId && !e.IsFolder && string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase))
                    ?? Add(NextId(), parentId, name, false, null);
                entry.Content = content;
                entry.Modified = Now();
                return entry.Id;
            }
        }

        /// <summary>The stored bytes of a file alias, or null when no file has it.</summary>
        public byte[] ReadFile(string fileAlias)
        {
            lock (_locker)
            {
                Entry entry = _entries.Values.FirstOrDefault(e => e.Alias == fileAlias);
                if (entry == null) return null;
                entry.Accessed = Now();
                return entry.Content;
            }
        }

        /// <summary>
        /// Ends the upload that an appContext stands for: the file goes to its folder, or, for an
        /// attachment, to the outbox. False for an unknown or used appContext.
        /// </summary>
        public bool CompleteUpload(string appContext, byte[] content)
        {
            lock (_locker)
            {
                Transfer transfer;
                if (!_transfers.TryGetValue(appContext, out transfer)) return false;
                _transfers.Remove(appContext);
                if (transfer.ParentId == null)
                    _outbox.Add(new KeyValuePair<string, byte[]>(transfer.Name, content));
                else
                    AddFile(transfer.ParentId, transfer.Name, content);
                return true;
            }
        }

        private Response CreateFolder(rqCreateFolder request)
        {
            if (!Known(request.parent) || string.IsNullOrEmpty(request.name)) return Status("Cannot create folder " + request.name);
            Entry folder = Add(NextId(), request.parent.stringValue, request.name, true, null);
            return Answer(ItemChoiceType1.createFolder, new rsCreateFolder { uiEntries = new[] { ToUiEntry(folder) } });
        }

        private Response Rename(rqRenameUiEntry request)
        {
            if (!Known(request.uiEntryId) || IsAdmin(request.uiEntryId.stringValue) || string.IsNullOrEmpty(request.newName)) return Status("Cannot rename");
            Entry entry = _entries[request.uiEntryId.stringValue];
            entry.Name = request.newName;
            entry.Modified = Now();
            return Answer(ItemChoiceType1.rename, new rsRename { uiEntry = ToUiEntry(entry) });
        }

        private Response Move(rqMoveUiEntries request)
        {
            if (!Known(request.newParent) || request.uiEntryIds == null) return Status("Cannot move");
            string target = request.newParent.stringValue;
            List<UiEntry> moved = new List<UiEntry>();
            foreach (UiEntryId id in request.uiEntryIds.Where(Known))
            {
                if (IsAdmin(id.stringValue) || IsUnder(target, id.stringValue)) continue;
                _entries[id.stringValue].ParentId = target;
                moved.Add(ToUiEntry(_entries[id.stringValue]));
            }
            return Answer(ItemChoiceType1.listing, new rsUiEntryList { uiEntries = moved.ToArray() });
        }

        /// <summary>Moves each allowed entry under the target folder; success when all of them were.</summary>
        private Response OtherViews(UiEntryId[] ids, Func<string, bool> allowed, string target)
        {
            bool success = ids != null;
            foreach (UiEntryId id in ids ?? new UiEntryId[0])
            {
                if (Known(id) && !IsAdmin(id.stringValue) && allowed(id.stringValue))
                    _entries[id.stringValue].ParentId = target;
                else
                    success = false;
            }
            return Answer(ItemChoiceType1.otherViews, new rsOtherViews { success = success });
        }

        private Response AttachToMessage(rqAttachToMSG request)
        {
            if (request.entriesToAttach == null || !request.entriesToAttach.All(Known)) return Status("Cannot attach");
            _outbox.AddRange(request.entriesToAttach.Select(id => _entries[id.stringValue]).Where(e => !e.IsFolder)
                .Select(e => new KeyValuePair<string, byte[]>(e.Name, e.Content)));
            return Answer(ItemChoiceType1.success, true);
        }

        private Response BeginTransfer(string parentId, string escapedName)
        {
            string appContext = "transfer" + NextId();
            _transfers[appContext] = new Transfer { ParentId = parentId, Name = Uri.UnescapeDataString(escapedName ?? string.Empty) };
            if (parentId == null)
                return Answer(ItemChoiceType1.attachDirectResp, new rsAttachDirect { appId = APP_ID, appContext = appContext, appMachineNum = MACHINE });
            return Answer(ItemChoiceType1.uploadFile, new rsUploadFile { appId = APP_ID, appContext = appContext, appMachineNum = MACHINE });
        }

        private Response Download(rqDownloadFile request)
        {
            if (!Known(request.uiEntryId) || _entries[request.uiEntryId.stringValue].IsFolder) return Status("Unknown file");
            Entry entry = _entries[request.uiEntryId.stringValue];
            return Answer(ItemChoiceType1.downloadFile, new rsDownloadFile { fileAlias = entry.Alias, appInstanceId = APP_ID, machine = MACHINE, pcFileName = entry.Name });
        }

        private rsUiEntryList Listing(string folderId)
        {
            List<FolderTree> trees = new List<FolderTree> { Tree(_entries[folderId]) };
            if (folderId == ROOT) trees.Add(Tree(_entries[PURGED]));
            UiEntry[] entries = _entries.Values.Where(e => folderId == ROOT || IsUnder(e.Id, folderId)).Select(ToUiEntry).ToArray();
            return new rsUiEntryList { folderTree = trees.ToArray(), uiEntries = entries };
        }

        private FolderTree Tree(Entry folder)
        {
            FolderTree[] children = _entries.Values.Where(e => e.IsFolder && e.ParentId == folder.Id).OrderBy(e => e.Name).Select(Tree).ToArray();
            return new FolderTree { uiEntry = ToUiEntry(folder), childFolders = children.Length == 0 ? null : children };
        }

        private UiEntry ToUiEntry(Entry entry)
        {
            return new UiEntry
            {
                name = entry.Name,
                uiEntryId = new UiEntryId { stringValue = entry.Id },
                parent = entry.ParentId == null ? null : new UiEntryId { stringValue = entry.ParentId },
                uiEntryType = entry.IsFolder ? EntryType.ENTRY_TYPE_FOLDER : EntryType.ENTRY_TYPE_FILE,
                fileSize = entry.Content == null ? 0 : entry.Content.Length,
                created = entry.Created,
                modified = entry.Modified,
                accessed = entry.Accessed,
                isShared = IsUnder(entry.Id, SHARED) && entry.Id != SHARED,
                isTrash = IsUnder(entry.Id, TRASH),
                pathName = PathName(entry),
                centeraAccessor = entry.Alias
            };
        }

        private string PathName(Entry entry)
        {
            return entry.ParentId == null ? entry.Name : PathName(_entries[entry.ParentId]) + "/" + entry.Name;
        }

        /// <summary>True when the entry is the folder or lies below it.</summary>
        private bool IsUnder(string id, string folderId)
        {
            for (Entry entry; id != null && _entries.TryGetValue(id, out entry); id = entry.ParentId)
            {
                if (id == folderId) return true;
            }
            return false;
        }

        private bool Known(UiEntryId id)
        {
            return id != null && id.stringValue != null && _entries.ContainsKey(id.stringValue);
        }

        private static bool IsAdmin(string id)
        {
            return id == ROOT || id == TRASH || id == SHARED || id == PURGED;
        }

        private Entry Add(string id, string parentId, string name, bool isFolder, byte[] content)
        {
            int now = Now();
            Entry entry = new Entry { Id = id, ParentId = parentId, Name = name, IsFolder = isFolder, Content = content, Created = now, Modified = now, Accessed = now };
            if (!isFolder) entry.Alias = "alias" + id;
            _entries[id] = entry;
            return entry;
        }

        private string NextId()
        {
            return (++_lastId).ToString("D16");
        }

        private static int Now()
        {
            return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        private static Response Answer(ItemChoiceType1 name, object item)
        {
            return new Response { Item = item, ItemElementName = name };
        }

        private static Response Status(string description)
        {
            return Answer(ItemChoiceType1.statusResponse, new rsStatus { rc = 1, description = description });
        }
    }
}
