/*
 * Backs a WPF file-manager dialog that browses a remote folder tree, opens a chosen file into the
 * active Office application or uploads the active document into the current folder, and supports
 * creating, renaming, deleting, moving and filtering items. The constructors pick an Office
 * component for the application type, start a background worker that loads files and folders under
 * a placeholder root, and the completion handler then calls UpdateLists to fill NodeInformation
 * (the shown children) and NodePath (the current node and its ancestors). Every navigation route,
 * whether the path dropdown, the breadcrumb, Open or Refresh, sets CurrentNode and then calls
 * UpdateLists. The toolbar view model is handed delegates into this class, and the dialog supplies
 * its UI callbacks through the action properties. Transfers run through ProgressViewModel, whose
 * completion event ends in OnClosingRequired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using ApiV3DataAdaptor.Metering;
using Talrotro.OfficeTools.SFM.Common;
using Talrotro.OfficeTools.SFM.Model;
using Talrotro.OfficeTools.SFM.ViewModel;
using Talrotro.Util;
using NLog;
using SFMSVC;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    public class FileManagerViewModel : INotifyPropertyChanged, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Index into NodePath chosen in the path dropdown; setting it through the property
        /// navigates to that entry.
        /// </summary>
        private int _folderPosSelectedIndex;
        private double _breadCrumbParentWidth;

        private NodeInfo _selectedItem;
        private NodeInfo _draggedItem;

        /// <summary>
        /// Performs the remote work: loading, creating, renaming, moving, deleting and purging. It
        /// is disposed in Dispose.
        /// </summary>
        private IFileManager _fileManagerModel;

        private FoldersTreeViewModel _foldersTreeViewModel;
        private NodeInfoViewModel _nodeInfoViewModel;
        private ProgressViewModel _progressViewModel;
        private SettingsViewModel _settingsViewModel;
        private ToolbarViewModel _toolbarViewModel;
        /// <summary>
        /// The view the item list binds to; ApplySearchFilter decides which NodeInformation items
        /// it shows.
        /// </summary>
        private readonly CollectionViewSource _collectionViewSource;

        private readonly object _locker;
        /// <summary>
        /// Name of the placeholder root node. The load completion handler treats a current node
        /// that still carries this name as a failed load and disables the toolbar.
        /// </summary>
        private const string FAILED_TO_LOAD = "Failed to load SFM files and Folders";
        private const string OFFICE_CUSTOM_PROPERTY = "Talrotro File Manager"; // application custom property
        private const string ROOT_UI_ENTRY = "0000000000000001"; // root uiEntryID
        /// <summary>
        /// Chosen by application type in the constructors; supplies the active document's name and
        /// path, vets files before opening and opens downloaded files.
        /// </summary>
        private readonly IOfficeComponent _officeComponent;
        private readonly FileManagerMode _fileManagerMode;
        private string _breadCrumbPath;
        /// <summary>
        /// Text of the file-name box. It is filled from the selected file, or from the active
        /// document in Save mode, and GetFileName reads it on save.
        /// </summary>
        private string _workbookToOpenOrSave;
        /// <summary>
        /// Current search text; empty means every non-admin item is shown.
        /// </summary>
        private string _filter = "";
        private bool _isOpenButtonVisible;
        private bool _isSaveButtonVisible;

        /// <summary>
        /// Runs the initial load and, with a null argument, the loading of a shared folder's
        /// children.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Created on the first Refresh; it shares DoWork with the main worker but completes
        /// through BackgroundWorker_RunWorkerCompletedRefresh.
        /// </summary>
        private BackgroundWorker _backgroundWorkerRefresh;

        private Visibility _dataloadVisibility;
        private Visibility _dataVisibility;
        private Visibility _foldersTreeVisibility;

        /// <summary>
        /// The folder being shown. Its Children feed NodeInformation, and its Parent chain feeds
        /// NodePath.
        /// </summary>
        private NodeInfo _currentNode;
        /// <summary>
        /// Ordered with the current node first and then each ancestor up to the root, so index 0 is
        /// always the current folder after UpdateLists.
        /// </summary>
        private ThreadSafeObservableCollection<NodeInfo> _nodePath;
        private ThreadSafeObservableCollection<NodeInfo> _nodeInformation;

        private ICommand _openCommand;
        private ICommand _saveCommand;
        private ICommand _cancelCommand;
        private ICommand _deleteCommand;

        /// <summary>
        /// Dialog-supplied callbacks; the private wrappers call them without a null check, so the
        /// dialog must set them before the toolbar can invoke them.
        /// </summary>
        private Action<NodeInfo> _createFolderAction;
        private Action _renameItemAction;
        private Action _showSettingsAction;
        private FileManagerDialog.ShowMessageBoxdelegate _showMessageBoxAction;

        /// <summary>
        /// Raised whenever a transfer finishes, in any outcome, and on Cancel; the dialog is
        /// expected to close on it.
        /// </summary>
        public event OnClosingRequiredHandler OnClosingRequired;
        public delegate void OnClosingRequiredHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised at the end of the initial-load completion handler, after the lists and visibility
        /// have been updated.
        /// </summary>
        public event OnLoadCompleteHandler OnLoadComplete;
        public delegate void OnLoadCompleteHandler();

        private readonly ApplicationType _appType;
        #endregion

        #region Constructors

        /// <summary>
        /// Shows neither the open nor the save button, and filters the lists through a collection
        /// view of its own. The second constructor is the one the dialog uses.
        /// </summary>
        public FileManagerViewModel(FileManagerMode mode, string officeCookie, ApplicationType appType)
        {
            // Unlike the second constructor, this one leaves SettingsViewModel null, does not seed
            // NodePath and does not prefill the file name in Save mode.
            _fileManagerMode = mode;
            _appType = appType;

            IsOpenButtonVisible = false;
            IsSaveButtonVisible = false;
            DataVisibility = Visibility.Hidden;
            FoldersTreeVisibility = Visibility.Hidden;
            DataLoadVisibility = Visibility.Visible;

            // find active excel
            switch (_appType)
            {
                // PowerPoint and Word get their own components; every other application type falls
                // through to the Excel component.
                case ApplicationType.PowerPoint:
                    _officeComponent = new PowerPointComponent(officeCookie);
                    break;

                case ApplicationType.Word:
                    _officeComponent = new WordComponent(officeCookie);
                    break;

                default:
                    _officeComponent = new ExcelComponent(officeCookie);
                    break;
            }

            NodeInformation = new ThreadSafeObservableCollection<NodeInfo>();
            NodePath = new ThreadSafeObservableCollection<NodeInfo>();
            // The view wraps NodeInformation directly, and attaching ApplySearchFilter makes the
            // search text control what it shows.
            _collectionViewSource = new CollectionViewSource { Source = NodeInformation };
            _collectionViewSource.Filter += ApplySearchFilter;
            // Placeholder root whose children the worker loads; its name stays visible in the
            // breadcrumb until the load replaces the view.
            CurrentNode = new FolderInfo(FAILED_TO_LOAD);
            _fileManagerModel = new FileManagerModelBasv(_appType);

            // DoWork only tests the argument for non-null, so any non-null value requests a full
            // load; the value is also echoed back as the worker result.
            int isFullLoad = 1;
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += BackgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

            // DoWork runs on a thread-pool thread while the rest of this constructor continues;
            // the completion handler reads ToolbarViewModel, which is assigned below.
            _backgroundWorker.RunWorkerAsync(isFullLoad);
            _locker = new object();
            ProgressViewModel = new ProgressViewModel(_fileManagerModel.ApplicationId);
            // Every transfer outcome reaches ProgressViewModel_OnFileTransferred, which opens
            // downloads and asks the dialog to close.
            ProgressViewModel.OnFileTransferred += ProgressViewModel_OnFileTransferred;

            // Toolbar buttons call back into the private Refresh, DeleteItem, Filter and related
            // methods through these delegates.
            ToolbarViewModel = new ToolbarViewModel(_fileManagerModel)
            {
                CreateFolderAction = CreateFolder,
                RefreshAction = Refresh,
                DeleteItemAction = DeleteItem,
                FilterAction = Filter,
                SettingsAction = ShowSettings,
                RenameAction = RenameItem
            };
        }

        /// <summary>
        /// The dialog's constructor. The view source comes from the caller, and its Source is not
        /// pointed at NodeInformation here.
        /// </summary>
        public FileManagerViewModel(CollectionViewSource collectionViewSource, FileManagerMode mode, string officeCookie, ApplicationType appType)
        {
            _fileManagerMode = mode;
            _appType = appType;

            _collectionViewSource = collectionViewSource;
            _collectionViewSource.Filter += ApplySearchFilter;
            // Exactly one of the two buttons is shown for Open or Save mode; any other mode shows
            // neither.
            IsOpenButtonVisible = mode == FileManagerMode.Open;
            IsSaveButtonVisible = mode == FileManagerMode.Save;
            NodeInformation = new ThreadSafeObservableCollection<NodeInfo>();

            DataVisibility = Visibility.Hidden;
            FoldersTreeVisibility = Visibility.Hidden;
            DataLoadVisibility = Visibility.Visible;


            // Seeded with the placeholder below so that the breadcrumb and path dropdown have an
            // entry before the load completes.
            NodePath = new ThreadSafeObservableCollection<NodeInfo>();
            CurrentNode = new FolderInfo(FAILED_TO_LOAD);

            // find active excel
            switch (_appType)
            {
                case ApplicationType.PowerPoint:
                    _officeComponent = new PowerPointComponent(officeCookie);
                    break;
                case ApplicationType.Word:
                    _officeComponent = new WordComponent(officeCookie);
                    break;
                default:
                    _officeComponent = new ExcelComponent(officeCookie);
                    break;

            }

            // In Save mode the file-name box starts with the active document's name.
            if (_fileManagerMode == FileManagerMode.Save)
            {
                WorkbookToOpenOrSave = _officeComponent.ActiveComponentName;
            }

            // Only this constructor creates SettingsViewModel.
            SettingsViewModel = new SettingsViewModel();
            NodePath.Add(CurrentNode);

            int isFullLoad = 1;
            _fileManagerModel = new FileManagerModelBasv(_appType);

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += BackgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

            _backgroundWorker.RunWorkerAsync(isFullLoad);
            _locker = new object();
            ProgressViewModel = new ProgressViewModel(_fileManagerModel.ApplicationId);
            ProgressViewModel.OnFileTransferred += ProgressViewModel_OnFileTransferred;

            ToolbarViewModel = new ToolbarViewModel(_fileManagerModel)
            {
                CreateFolderAction = CreateFolder,
                RefreshAction = Refresh,
                DeleteItemAction = DeleteItem,
                FilterAction = Filter,
                SettingsAction = ShowSettings,
                RenameAction = RenameItem
            };
        }
        #endregion

        #region Public Properties

        public double BreadCrumbParentWidth
        {
            get { return _breadCrumbParentWidth; }
            set
            {
                _breadCrumbParentWidth = value;
                NotifyPropertyChanges("BreadCrumbParentWidth");
            }
        }

        /// <summary>
        /// Set by the dialog; the toolbar's create-folder action passes the current folder to it.
        /// </summary>
        public Action<NodeInfo> CreateFolderAction
        {
            get { return _createFolderAction; }
            set { _createFolderAction = value; }
        }

        public Action ShowSettingsAction
        {
            get { return _showSettingsAction; }
            set { _showSettingsAction = value; }
        }

        public Action RenameItemAction
        {
            get { return _renameItemAction; }
            set { _renameItemAction = value; }
        }

        public FileManagerDialog.ShowMessageBoxdelegate ShowMessageBoxAction
        {
            get { return _showMessageBoxAction; }
            set { _showMessageBoxAction = value; }
        }

        /// <summary>
        /// Assigned once in each constructor; its setter raises no change notification.
        /// </summary>
        public ToolbarViewModel ToolbarViewModel
        {
            get { return _toolbarViewModel; }
            private set
            {
                _toolbarViewModel = value;
            }
        }

        public string WorkbookToOpenOrSave
        {
            get { return _workbookToOpenOrSave; }
            set
            {
                _workbookToOpenOrSave = value;
                NotifyPropertyChanges("WorkbookToOpenOrSave");
            }
        }

        public bool IsOpenButtonVisible
        {
            get { return _isOpenButtonVisible; }
            set
            {
                _isOpenButtonVisible = value;
                NotifyPropertyChanges("IsOpenButtonVisible");
            }
        }

        public bool IsSaveButtonVisible
        {
            get { return _isSaveButtonVisible; }
            set
            {
                _isSaveButtonVisible = value;
                NotifyPropertyChanges("IsSaveButtonVisible");
            }
        }

        public FoldersTreeViewModel FoldersTreeViewModel
        {
            get { return _foldersTreeViewModel; }
            internal set
            {
                _foldersTreeViewModel = value;
                NotifyPropertyChanges("FoldersTreeViewModel");
            }
        }

        public ProgressViewModel ProgressViewModel
        {
            get { return _progressViewModel; }
            private set
            {
                _progressViewModel = value;
                NotifyPropertyChanges("ProgressViewModel");
            }
        }

        public SettingsViewModel SettingsViewModel
        {
            get { return _settingsViewModel; }
            private set
            {
                _settingsViewModel = value;
                NotifyPropertyChanges("SettingsViewModel");
            }
        }

        /// <summary>
        /// Set from outside without change notification. The breadcrumb setter and the
        /// shared-folder paths read its NodeInfo and Children, so it must be set before those run.
        /// </summary>
        public NodeInfoViewModel CurrentNodeInfoViewModel
        {
            get { return _nodeInfoViewModel; }
            set { _nodeInfoViewModel = value; }
        }

        /// <summary>
        /// Selecting entry k navigates to NodePath[k]; negative values, such as a cleared
        /// selection, are ignored. With NodePath [C, B, A], choosing 2 makes A current, and
        /// UpdateLists rebuilds NodePath to [A] and sets the index back to 0. Because NodePath[0]
        /// is then the current node, the nested set stops there.
        /// </summary>
        public int FolderPosSelectedIndex
        {
            get { return _folderPosSelectedIndex; }
            set
            {
                _folderPosSelectedIndex = value;
                NotifyPropertyChanges("FolderPosSelectedIndex");
                if (_folderPosSelectedIndex >= 0)
                {
                    NodeInfo node = NodePath[_folderPosSelectedIndex];
                    if (node != CurrentNode)
                    {
                        CurrentNode = node;
                        UpdateLists();
                    }
                }
            }
        }

        public Visibility DataLoadVisibility
        {
            get { return _dataloadVisibility; }
            set
            {
                _dataloadVisibility = value;
                NotifyPropertyChanges("DataLoadVisibility");
            }
        }

        public Visibility DataVisibility
        {
            get { return _dataVisibility; }
            set
            {
                _dataVisibility = value;
                NotifyPropertyChanges("DataVisibility");
            }
        }

        public Visibility FoldersTreeVisibility
        {
            get { return _foldersTreeVisibility; }
            set
            {
                _foldersTreeVisibility = value;
                NotifyPropertyChanges("FoldersTreeVisibility");
            }
        }

        public ThreadSafeObservableCollection<NodeInfo> NodeInformation
        {
            get
            {
                return _nodeInformation;
            }
            private set
            {
                _nodeInformation = value;
                NotifyPropertyChanges("NodeInformation");
            }
        }
        /// <summary>
        /// Refresh replaces this collection with an empty one; UpdateLists clears and refills it in
        /// place.
        /// </summary>
        public ThreadSafeObservableCollection<NodeInfo> NodePath
        {
            get { return _nodePath; }
            private set
            {
                _nodePath = value;
                NotifyPropertyChanges("NodePath");
            }
        }

        #region Bread Crumb Paths
        /// <summary>
        /// Two cases share this setter. A value other than the current view model's FullPath counts
        /// as a click on an ancestor crumb: it is converted and looked up in NodePath, and a miss
        /// leaves the view where it is. A value equal to that FullPath is a double-clicked folder's
        /// path: it is stored in backslash form and that folder becomes current. For example,
        /// "\Folder1\Folder2" becomes "/Folder1/Folder2" for the lookup.
        /// </summary>
        public string BreadCrumbPath
        {
            get { return _breadCrumbPath; }
            set
            {
                if (value != _breadCrumbPath)
                {
                    _breadCrumbPath = value;

                    //Navigate up the path if a folder in the path is clicked
                    if (_breadCrumbPath != CurrentNodeInfoViewModel.NodeInfo.FullPath)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            string nodeToLocate = ConvertBreadCrumbPathToSFMPath(value);
                            // NodePath's nodes carry a UiEntryId and compare by it, so the node is
                            // looked up by its FullPath.
                            int indexPath = NodePath.IndexOf(NodePath.FirstOrDefault(node => node.FullPath == nodeToLocate));
                            if (indexPath >= 0)
                            {
                                CurrentNode = NodePath[indexPath];
                                UpdateLists();
                            }
                        }
                    }
                    //Navigate down the path if a folder in the content view is double clicked
                    else
                    {
                        // The check above compared the raw value, and UpdateLists below overwrites
                        // _breadCrumbPath again from the new node's FullPath.
                        _breadCrumbPath = ConvertSFMPathToBreadCrumbPath(_breadCrumbPath);
                        CurrentNode = CurrentNodeInfoViewModel.NodeInfo;
                        UpdateLists();
                    }
                }
            }
        }

        /// <summary>
        /// Only notifies; it does not rebuild the lists, so callers follow it with UpdateLists.
        /// </summary>
        public NodeInfo CurrentNode
        {
            get { return _currentNode; }
            set
            {
                if (_currentNode != value)
                {
                    _currentNode = value;
                    NotifyPropertyChanges("CurrentNode");
                }
            }
        }
        #endregion

        /// <summary>
        /// Selecting a file copies its name into the file-name box. Selecting a folder or nothing
        /// restores the active document's name in Save mode and clears the box in any other mode.
        /// The toolbar is told of every change.
        /// </summary>
        public NodeInfo SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    if (_selectedItem != null && _selectedItem is FolderInfo == false)
                    {

                        WorkbookToOpenOrSave = _selectedItem.Name;
                    }
                    else
                    {
                        if (_fileManagerMode == FileManagerMode.Save)
                        {
                            WorkbookToOpenOrSave = _officeComponent.ActiveComponentName;
                        }
                        else
                        {
                            WorkbookToOpenOrSave = "";
                        }
                    }
                    _toolbarViewModel.SelectedItem = value;
                    NotifyPropertyChanges("SelectedItem");
                }
            }
        }

        public NodeInfo DraggedItem
        {
            get { return _draggedItem; }
            set
            {
                _draggedItem = value;
                NotifyPropertyChanges("DraggedItem");
            }
        }

        public CollectionViewSource CollectionViewSource
        {
            get
            {
                return _collectionViewSource;
            }
        }

        #endregion

        #region Private Utility Methods

        #region Convert BreadCrumb Paths
        /// <summary>
        /// Replaces backslashes with slashes and drops one trailing slash, e.g. "\A\B\" becomes
        /// "/A/B".
        /// </summary>
        private static string ConvertBreadCrumbPathToSFMPath(string value)
        {
            //Convert from Folder1\Folder2\FOlder3 to /Folder1/Folder2/Folder3
            string val = value.Replace("\\", "/");
            if (val.EndsWith("/"))
            {
                val = val.Remove((val.Length - 1), 1);
            }
            return val;
        }

        /// <summary>
        /// Replaces slashes with backslashes and drops one leading backslash, e.g. "/A/B" becomes
        /// "A\B".
        /// </summary>
        private string ConvertSFMPathToBreadCrumbPath(string sfmPath)
        {
            //Convert from /Folder1/Folder2/FOlder3 to Folder1\Folder2\Folder3
            string val = sfmPath.Replace("/", "\\");
            if (val.StartsWith("\\"))
            {
                val = val.Remove(0, 1);
            }
            return val;
        }
        #endregion

        /// <summary>
        /// Depth-first search by FullPath, returning the first match in pre-order, or null when no
        /// node in the subtree matches. A node with null Children is treated as a leaf.
        /// </summary>
        private NodeInfo SearchFoldersTree(string pathToSearch, NodeInfo root)
        {
            if (root.FullPath == pathToSearch)
            {
                return root;
            }
            if (root.Children == null)
            {
                return null;
            }
            foreach (NodeInfo child in root.Children)
            {
                if (child.FullPath == pathToSearch)
                {
                    return child;
                }
                NodeInfo node = SearchFoldersTree(pathToSearch, child);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Admin folders are always hidden, and an empty filter shows everything else. Otherwise a
        /// case-insensitive substring match shows the item, and failing that the filter is tried as
        /// a whole-name wildcard. Filter "re*.xlsx" hides "old report.xlsx" from the wildcard test
        /// but shows "report.xlsx". Items that are not NodeInfo keep whatever Accepted value the
        /// view gave them.
        /// </summary>
        private void ApplySearchFilter(object sender, FilterEventArgs e)
        {
            NodeInfo nodeInfo = e.Item as NodeInfo;
            if (nodeInfo != null)
            {

                if (nodeInfo is AdminFolderInfo)
                {
                    e.Accepted = false;
                    return;
                }
                if (_filter == "")
                {
                    e.Accepted = true;
                    return;
                }

                string name = nodeInfo.Name.ToLower();
                string search = _filter.ToLower();
                if (name.Contains(search))
                {
                    e.Accepted = true;
                    return;
                }
                // Any exception from building or running the pattern hides the item rather than
                // breaking the view refresh.
                try
                {

                    if (System.Text.RegularExpressions.Regex.Match(nodeInfo.Name, WildcardToRegex(_filter), System.Text.RegularExpressions.RegexOptions.IgnoreCase).Success)
                    {
                        e.Accepted = true;
                    }
                    else
                    {
                        e.Accepted = false;
                    }
                }
                catch
                {
                    e.Accepted = false;
                }



            }
        }

        #endregion

        #region Actions - Object Initializer Method

        /// <summary>
        /// Regex.Escape turns * into \* and ? into \?, which are then widened to .* and .
        /// respectively. For example, "a?c*" becomes "^a.c.*$". The anchors force the whole name to
        /// match.
        /// </summary>
        private static string WildcardToRegex(string pattern)
        {
            return "^" + System.Text.RegularExpressions.Regex.Escape(pattern).
                       Replace("\\*", ".*").
                       Replace("\\?", ".") + "$";
        }

        /// <summary>
        /// Ignored while a refresh is already running. It remembers the current path, swaps in an
        /// empty NodePath and a fresh "ROOT" placeholder, and reloads. The path is passed as the
        /// worker argument, so it counts as a full load and comes back as the result, which the
        /// refresh completion handler walks down the new tree.
        /// </summary>
        private void Refresh()
        {
            if (_backgroundWorkerRefresh != null)
            {
                if (_backgroundWorkerRefresh.IsBusy) { return; }
            }

            string nextPath = CurrentNode.FullPath;
            NodePath = new ThreadSafeObservableCollection<NodeInfo>();
            CurrentNode = new FolderInfo("ROOT");

            if (_backgroundWorkerRefresh == null)
            {
                _backgroundWorkerRefresh = new BackgroundWorker();
                _backgroundWorkerRefresh.DoWork += BackgroundWorker_DoWork;
                _backgroundWorkerRefresh.RunWorkerCompleted += BackgroundWorker_RunWorkerCompletedRefresh;
            }

            DataVisibility = Visibility.Hidden;
            DataLoadVisibility = Visibility.Visible;

            _backgroundWorkerRefresh.RunWorkerAsync(nextPath);

        }

        /// <summary>
        /// A selected folder is entered. A selected file is vetted by the Office component, with a
        /// warning and no download if the check fails, and is otherwise downloaded. Nothing happens
        /// with no selection. The downloaded file is opened later, in
        /// ProgressViewModel_OnFileTransferred.
        /// </summary>
        private void Open()
        {
            NodeInfo itemToOpen = SelectedItem;

            if (itemToOpen is FolderInfo)
            {
                CurrentNode = itemToOpen;
                UpdateLists();
            }
            else
            {

                if (itemToOpen != null)
                {
                    if (!_officeComponent.CheckBeforeOpening(itemToOpen.Name))
                    {
                        _showMessageBoxAction(_officeComponent.LastError, "File Open", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                        return;
                    }
                    ToolMetering.SendOpenTail();
                    ProgressViewModel.DownloadCommand.Execute(new FileTransferParameters()
                                                                  {
                                                                      UiEntry = itemToOpen.UiEntryId,
                                                                      FileName = itemToOpen.Name,
                                                                      FileSize = itemToOpen.FileSize
                                                                  });
                }
            }
        }

        /// <summary>
        /// Uploads the active document from its local path into the current folder under the name
        /// GetFileName builds.
        /// </summary>
        private void Save()
        {
            ToolMetering.SendSaveTail();
            ProgressViewModel.SaveCommand.Execute(new FileTransferParameters()
                                                      {
                                                          FilePath = _officeComponent.ActiveComponentPath,
                                                          FileName = GetFileName(),
                                                          ParentUiEntry = CurrentNode.UiEntryId
                                                      });
        }

        /// <summary>
        /// Appends the active document's extension when the typed name lacks it, comparing
        /// case-insensitively. With an active "Book1.xlsx", "Budget" becomes "Budget.xlsx",
        /// "Budget.XLSX" is kept, and "Budget.xls" becomes "Budget.xls.xlsx".
        /// </summary>
        private string GetFileName()
        {
            string activeComponentExtension = Path.GetExtension(_officeComponent.ActiveComponentPath).ToLower();
            string workbookToOpenOrSaveExtension = Path.GetExtension(_workbookToOpenOrSave).ToLower();
            if (activeComponentExtension != workbookToOpenOrSaveExtension)
            {
                return _workbookToOpenOrSave + activeComponentExtension;
            }
            return _workbookToOpenOrSave;
        }

        private void CreateFolder()
        {
            _createFolderAction(CurrentNode);
        }

        private void RenameItem()
        {
            _renameItemAction();
        }

        private void ShowSettings()
        {
            _showSettingsAction();
        }

        /// <summary>
        /// Shared-with-me items are skipped without a prompt. The admin folder gets "Purge All",
        /// items whose root is Trash are purged, and anything else is deleted. The item is matched
        /// among the current folder's children by UiEntryId, so a selection outside this folder
        /// leaves deleteStatus false and shows the failure message.
        /// </summary>
        private void DeleteItem()
        {
            if (SelectedItem == null)
                return;

            NodeInfo itemToDelete = SelectedItem;

            if (itemToDelete.NodeType == NodeInfo.NodeInfoType.SharedWithMe)
            {
                return;
            }

            string action;
            string message;

            if (itemToDelete is AdminFolderInfo)
            {
                action = "Purge All";
                message = string.Format("Are you sure you want to {0} files?", action.ToLower());
            }
            else
            {
                string actionType = itemToDelete.RootParentNodeType == NodeInfo.NodeInfoType.Trash ? "Purge" : "Delete";
                string itemType = itemToDelete.NodeType == NodeInfo.NodeInfoType.Folder ? "Folder" : "File";
                action = string.Format("{0} {1}", actionType, itemType);
                message = string.Format("Are you sure you want to {0} this {1}?", actionType.ToLower(), itemType.ToLower());
            }

            if (ShowMessageBoxAction(message, action, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                bool deleteStatus = false;
                if (itemToDelete != null)
                {
                    for (int i = 0; i < CurrentNode.Children.Count; i++)
                    {
                        if (itemToDelete.UiEntryId == CurrentNode.Children[i].UiEntryId)
                        {
                            // A purge-all empties the admin folder's children and its tree node
                            // but keeps the folder itself.
                            if (itemToDelete is AdminFolderInfo)
                            {
                                if ((deleteStatus = _fileManagerModel.PurgeAll()))
                                {
                                    CurrentNode.Children[i].Children.Clear();
                                    _foldersTreeViewModel.PurgeNode(CurrentNode.Children[i].FullPath);
                                }
                                break;
                            }

                            deleteStatus = itemToDelete.RootParentNodeType == NodeInfo.NodeInfoType.Trash
                                              ? _fileManagerModel.Purge(itemToDelete.UiEntryId)
                                              : _fileManagerModel.Delete(itemToDelete.UiEntryId);

                            if (deleteStatus)
                            {
                                CurrentNode.Children.RemoveAt(i);
                                if (itemToDelete.NodeType == NodeInfo.NodeInfoType.Folder)
                                    _foldersTreeViewModel.RemoveNode(CurrentNode.FullPath, itemToDelete.Name);
                                // After a non-trash delete, Refresh swaps in the placeholder root,
                                // so the UpdateLists below shows that placeholder until the reload
                                // completes.
                                if (itemToDelete.RootParentNodeType != NodeInfo.NodeInfoType.Trash)
                                    Refresh();
                            }
                            break;
                        }
                    }

                    if (!deleteStatus)
                    {
                        ShowMessageBoxAction(string.Format("Failed to {0}.", action.ToLower()), action, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    UpdateLists();
                }
            }
        }

        /// <summary>
        /// Re-running the view's filter makes ApplySearchFilter evaluate every item against the new
        /// text.
        /// </summary>
        private void Filter(string filterString)
        {
            _filter = filterString;
            _collectionViewSource.View.Refresh();
        }

        private void Cancel()
        {
            ToolMetering.SendCancelTail();
            if (OnClosingRequired != null)
            {
                OnClosingRequired(this, new EventArgs());
            }
        }

        /// <summary>
        /// Recomputes the FullPath of every descendant, depth-first, from its parent's path; the
        /// node's own path is left as is.
        /// </summary>
        private void UpdateNodesFullPath(NodeInfo nodeInfo)
        {
            if (nodeInfo.Children == null)
                return;
            for (int i = 0; i < nodeInfo.Children.Count; i++)
            {
                nodeInfo.Children[i].FullPath = NodeInfo.GetFullPath(nodeInfo.FullPath, nodeInfo.Children[i].Name);
                UpdateNodesFullPath(nodeInfo.Children[i]);
            }
        }

        /// <summary>
        /// For a shared current folder, the current node's view model is passed as the tree parent;
        /// otherwise null is passed. The folder must have a Parent.
        /// </summary>
        private void AddTreeViewFolderNode(NodeInfo folder)
        {
            NodeInfoViewModel parentNodeInfoViewModel = (CurrentNode.IsShared) ? CurrentNodeInfoViewModel : null;
            _foldersTreeViewModel.AddNode(folder.Parent.FullPath, folder, folder.FullPath, parentNodeInfoViewModel);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Runs the main worker with a null argument, which DoWork treats as a shared-folder load.
        /// BackgroundWorker throws if the worker is still busy.
        /// </summary>
        public void DownloadIfShared()
        {
            if (_nodeInfoViewModel.NodeInfo.IsShared)
            {
                _backgroundWorker.RunWorkerAsync();
            }
        }

        // should only be invoked by file manager dialog
        public void CreateFolder(string folderName)
        {
            // The local node gets its FullPath from the current folder first. The id returned
            // through the out parameter is attached afterward, and the node is then added to the
            // current folder, the folders tree and the lists.
            string uiEntryId = string.Empty;
            NodeInfo newFolderNodeInfo = new FolderInfo(folderName)
                                             {
                                                 FullPath =
                                                     NodeInfo.GetFullPath(CurrentNode.FullPath, folderName),
                                                 LastModified = DateTime.Now,
                                                 
                                                 CreationDate = DateTime.Now,
                                                 AccessDate = DateTime.Now,
                                                 IsReadOnly = true
                                                 
                                             };

            _fileManagerModel.CreateFolder(folderName, CurrentNode.UiEntryId, out uiEntryId);
            newFolderNodeInfo.UiEntryId = uiEntryId;

            // adding returned folder
            CurrentNode.AddChild(newFolderNodeInfo);
            AddTreeViewFolderNode(newFolderNodeInfo);
            UpdateLists();
        }

        /// <summary>
        /// Acts only when the selection is a child of the current folder, and never on the admin
        /// folder. A file keeps its extension: "Book1.xlsx" renamed to "Budget" or "Budget.csv"
        /// becomes "Budget.xlsx" or "Budget.csv.xlsx", and the comparison is case-sensitive. A null
        /// result from the model leaves everything unchanged.
        /// </summary>
        public void RenameItem(string itemName)
        {
            int index = CurrentNode.Children.IndexOf(SelectedItem);

            if (index >= 0)
            {
                if (SelectedItem is AdminFolderInfo)
                    return;

                bool isFolder = SelectedItem.NodeType == NodeInfo.NodeInfoType.Folder;
                UiEntry file;
                if (!isFolder)
                {
                    string currentExtension = Path.GetExtension(SelectedItem.Name);
                    if (!Path.HasExtension(itemName) || Path.GetExtension(itemName) != currentExtension)
                        itemName += currentExtension;
                }

                file = _fileManagerModel.RenameFile(SelectedItem.UiEntryId, itemName);

                if (file != null)
                {
                    // Folders are removed from the tree under the old name and re-added below
                    // under the name, path and id the server returned.
                    if (isFolder)
                    {
                        _foldersTreeViewModel.RemoveNode(CurrentNode.FullPath, CurrentNode.Children[index].Name);
                    }

                    CurrentNode.Children[index].Name = file.name;
                    CurrentNode.Children[index].FullPath = NodeInfo.GetFullPath(CurrentNode.FullPath, file.name);
                    CurrentNode.Children[index].UiEntryId = file.uiEntryId.stringValue;

                    if (isFolder)
                    {
                        AddTreeViewFolderNode(CurrentNode.Children[index]);

                    }

                    UpdateLists();

                }
            }
        }

        /// <summary>
        /// Only forwards to the model; the local tree and lists are not changed here.
        /// </summary>
        public bool MoveItems(string sourceUiEntry, string destUiEntryId)
        {
            return _fileManagerModel.MoveFile(sourceUiEntry, destUiEntryId);
        }

        /// <summary>
        /// First climbs CurrentNode to the root, so the view ends at the root. It then removes the
        /// first child named nodeName under parentPath and rebuilds the folders tree from the root.
        /// When parentPath is not found, the current node has already moved but the lists are not
        /// rebuilt.
        /// </summary>
        public void RemoveNode(string parentPath, string nodeName)
        {
            while (CurrentNode.Parent != null)
            {
                CurrentNode = CurrentNode.Parent;
            }

            NodeInfo nodeInfo = SearchFoldersTree(parentPath, CurrentNode);
            if (nodeInfo == null) return;
            for (int c = 0; c < nodeInfo.Children.Count; c++)
            {
                if (nodeInfo.Children[c].Name == nodeName)
                {
                    nodeInfo.Children.RemoveAt(c);
                    break;
                }
            }
            FoldersTreeViewModel = new FoldersTreeViewModel(CurrentNode);
            UpdateLists();
        }

        /// <summary>
        /// Same root climb and lookup as RemoveNode. The new node is attached under parentPath, the
        /// paths of that whole subtree are recomputed, and the folders tree is rebuilt from the
        /// root.
        /// </summary>
        public void AddNode(string parentPath, NodeInfo nodeInfoToAdd, string newPath)
        {         
            while (CurrentNode.Parent != null)
            {
                CurrentNode = CurrentNode.Parent;
            }
            NodeInfo nodeInfo = SearchFoldersTree(parentPath, CurrentNode);
            if (nodeInfo == null) return;

            nodeInfoToAdd.FullPath = newPath;
            nodeInfoToAdd.Parent = nodeInfo;
            nodeInfo.Children.Add(nodeInfoToAdd);
            UpdateNodesFullPath(nodeInfo);
            FoldersTreeViewModel = new FoldersTreeViewModel(CurrentNode);
            UpdateLists();
        }

        /// <summary>
        /// Rebuilds both lists from CurrentNode. With current C under B under root A,
        /// NodeInformation holds C's children and NodePath becomes [C, B, A].
        /// </summary>
        public void UpdateLists()
        {
            NodeInformation.Clear();
            NodePath.Clear();
            if (CurrentNode.Children != null)
            {
                foreach (NodeInfo node in CurrentNode.Children)
                {
                    NodeInformation.Add(node);
                }
            }

            NodePath.Add(CurrentNode);

            NodeInfo parent = CurrentNode.Parent;
            while (parent != null)
            {
                NodePath.Add(parent);
                parent = parent.Parent;
            }

            // Written to the field so that the setter's navigation logic does not run; an empty
            // FullPath keeps the previous breadcrumb.
            if (!string.IsNullOrEmpty(CurrentNode.FullPath))
                _breadCrumbPath = CurrentNode.FullPath.Replace("/", "\\");

            NotifyPropertyChanges("BreadCrumbPath");
            NotifyPropertyChanges("NodePath");
            // Re-enters the setter, which finds NodePath[0] is the current node and does not
            // navigate again.
            FolderPosSelectedIndex = 0;
            //clear toolbar
            this.ToolbarViewModel.CanMail = false;

            if (_foldersTreeViewModel != null)
            {
                _foldersTreeViewModel.TreePath = CurrentNode.FullPath;
            }
        }

        #endregion

        #region Background Worker

        /// <summary>
        /// For a shared current folder, the view model's tree children are removed back to front
        /// and the folder children are re-added to the tree. The UI updates then run through
        /// Dispatcher.CurrentDispatcher, whose Invoke executes at once on the thread raising this
        /// event.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (CurrentNode.IsShared)
            {
                for (int i = CurrentNodeInfoViewModel.Children.Count - 1; i >= 0; i--)
                {
                    CurrentNodeInfoViewModel.Children.RemoveAt(i);
                }
                // A failed load leaves the shared node with no children.
                foreach (NodeInfo child in CurrentNode.Children ?? new List<NodeInfo>())
                {
                    if (child.NodeType == NodeInfo.NodeInfoType.Folder)
                    {
                        AddTreeViewFolderNode(child);
                    }
                }
            }
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {

                UpdateLists();
                DataVisibility = Visibility.Visible;
                FoldersTreeVisibility = Visibility.Visible;
                DataLoadVisibility = Visibility.Hidden;
                // The toolbar stays disabled while the placeholder name remains, which is how a
                // failed load shows.
                if (CurrentNode.Name == FAILED_TO_LOAD)
                {
                    ToolbarViewModel.IsToolBarEnabled = false;
                }
                else
                {
                    ToolbarViewModel.IsToolBarEnabled = true;
                }

                _collectionViewSource.View.Refresh();
                if (OnLoadComplete != null)
                {
                    OnLoadComplete();
                }

            }));
        }

        /// <summary>
        /// The result is the path Refresh passed in. A null or empty result returns without
        /// touching visibility. The path splits on '/' with empties dropped, so "/Root/A/B" gives
        /// ["Root", "A", "B"]. Segment 0 stands for the root itself, so a single segment just shows
        /// the root, and the walk below descends A and then B by name.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompletedRefresh(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null || e.Result.ToString() == string.Empty)
                return;

            string[] splitPath = e.Result.ToString().Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
            {


                bool found = false;
                
                if (splitPath.Length == 1)
                {
                    UpdateLists();
                    _collectionViewSource.View.Refresh();
                    DataVisibility = Visibility.Visible;
                    DataLoadVisibility = Visibility.Hidden;
                    return;
                }
                
                for (int i = 1; i < splitPath.Length; i++)
                {
                    found = false;
                    for(int j = 0; j < CurrentNode.Children.Count ; j ++)
                    {
                        if (CurrentNode.Children[j].Name == splitPath[i])
                        {
                            CurrentNode = CurrentNode.Children[j];
                            UpdateLists();
                            found = true;
                            break;
                        }
                    }
                    if (found == false)
                    {
                        break;
                    }
                }

                // On a miss the view climbs back to the root rather than staying at a partial
                // path; the lists are rebuilt even when the walk stopped at the root.
                if (found == false)
                {
                    while (CurrentNode.Parent != null)
                    {
                        CurrentNode = CurrentNode.Parent;
                        UpdateLists();
                    }
                    UpdateLists();
                }

                _collectionViewSource.View.Refresh();
                DataVisibility = Visibility.Visible;
                DataLoadVisibility = Visibility.Hidden;
            }));
        }

        /// <summary>
        /// Runs on the worker thread. A non-null argument (1 from the constructors, a path from
        /// Refresh) means a full load, and a null argument comes from DownloadIfShared. For a
        /// shared current node, only its own children are loaded unless a full load was requested.
        /// Exceptions are logged and swallowed, so the completion handlers still run.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                NodeInfo cachedCurrentNode = CurrentNode;
                bool isFullLoad = e.Argument != null;
                bool isShared = CurrentNode.IsShared;
                bool loadFoldersTree = !isFullLoad && !isShared;

                if (e.Argument != null)
                {
                    // Set before loading, so the refresh completion still receives the path even
                    // when the load throws.
                    e.Result = e.Argument;
                }
                if (isFullLoad || loadFoldersTree)
                {
                    CurrentNode.Children = _fileManagerModel.LoadFilesAndFolders(CurrentNode, null);

                    // Assigned to the field on the worker thread; the change notification at the
                    // end of the try block is raised from this thread too.
                    _foldersTreeViewModel = new FoldersTreeViewModel(CurrentNode);

                    // Logs only when the registry setting leaves the check enabled and the
                    // placeholder name is still in place.
                    if (!ApiRegistrySettings.IsDisabledForSFMEmptyResponseCheck && CurrentNode.Name == FAILED_TO_LOAD)
                    {
                        FileManagerDialog.LOGGER.Error("Failed to load files and folders for Init or Refresh.");
                    }
                }

                // if current node is shared we're clicking on a shared folder which was not loaded by the tree view
                // so we need to load it's children. the folders tree should still show the same
                if (isShared)
                {
                    // Reinstates the node captured at the start before its shared children are
                    // loaded by its own UiEntryId.
                    CurrentNode = cachedCurrentNode;
                    CurrentNode.Children = _fileManagerModel.LoadFilesAndFolders(CurrentNode, CurrentNode.UiEntryId);
                }
                NotifyPropertyChanges("FoldersTreeViewModel");
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException("Failed to load files and folders into foldersTreeViewModel", ex);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// A successful download is opened from the configured local data folder. Every path
        /// through this handler, whether success of any operation, failure or missing data, raises
        /// OnClosingRequired once.
        /// </summary>
        private void ProgressViewModel_OnFileTransferred(object sender, FileTransferredEventArgs e)
        {
            if (e.FileTransferData != null)
            {
                if (e.FileTransferData.IsCompletedSuccessfully)
                {
                    switch (e.FileTransferData.Operation)
                    {
                        case FileTransferOperation.Download:
                            _officeComponent.Open(Path.Combine(FileManagerDialog.SFMConfiguration.WintrvDataPath, e.FileName));
                            if (OnClosingRequired != null)
                            {
                                OnClosingRequired.Invoke(this, new EventArgs());
                            }
                            return;
                        case FileTransferOperation.Upload:
                            if (OnClosingRequired != null)
                            {
                                OnClosingRequired.Invoke(this, new EventArgs());
                            }
                            return;
                        default:
                            if (OnClosingRequired != null)
                            {
                                OnClosingRequired.Invoke(this, new EventArgs());
                            }
                            return;
                    }
                }
            }

            if (OnClosingRequired != null)
            {
                OnClosingRequired.Invoke(this, new EventArgs());
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises on the calling thread, which for the worker's notification is a background
        /// thread.
        /// </summary>
        private void NotifyPropertyChanges(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the model, the progress view model, the Office component and both workers;
        /// running work is not cancelled first.
        /// </summary>
        public void Dispose()
        {
            if (_fileManagerModel != null) { _fileManagerModel.Dispose(); }
            if (_progressViewModel != null)
            {
                _progressViewModel.Dispose();
            }
            if (_officeComponent != null)
            {
                _officeComponent.Dispose();
            }
            if (_backgroundWorker != null) { _backgroundWorker.Dispose(); }

            if (_backgroundWorkerRefresh != null)
            {
                _backgroundWorkerRefresh.Dispose();

            }


        }
        #endregion

        /// <summary>
        /// Exposes the keyboard KeyDown routed event so the view can bind it.
        /// </summary>
        public RoutedEvent KeyDownEvent
        {
            get { return Keyboard.KeyDownEvent; }
        }

        #region Button Commands
        /// <summary>
        /// Created on first access; enabled only while something is selected.
        /// </summary>
        public ICommand OpenCommand
        {
            get
            {
                if (_openCommand == null)
                _openCommand = new RelayCommand(param => Open(), param => _selectedItem != null);

                return _openCommand;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                _saveCommand = new RelayCommand(param => Save(), param => true);

                return _saveCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                _cancelCommand = new RelayCommand(param => Cancel(), param => true);
                return _cancelCommand;
            }
        }

        /// <summary>
        /// Forwards to the toolbar's DeleteCommand with a null parameter, so this command and the
        /// toolbar button share one behavior.
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                    _deleteCommand = new RelayCommand(param => _toolbarViewModel.DeleteCommand.Execute(null), param => true);

                return _deleteCommand;
            }
        }
        #endregion

        

    }
}
