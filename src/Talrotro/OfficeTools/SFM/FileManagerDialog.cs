/*
 * Hosts a WPF file manager control that works against a Word, PowerPoint or Excel instance in
 * open, save or send mode. The host factory path reads the application name and the mode from the
 * host adapter's initialization parameters; in any mode other than Send it builds a
 * FileManagerViewModel over the "cvs" collection view and hands it delegates for the modal dialogs
 * and message boxes. Grid and tree event handlers turn mouse and key input into view-model
 * actions: changing the current node, opening, deleting and sorting. A close request goes to the
 * host adapter when there is one, otherwise to the OnClosingRequired event. Unload closes any
 * child dialog still open and then disposes the view model.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Talrotro.Util;
using Talrotro.Util.ServiceAdapters;
using System.Windows.Data;
using Talrotro.OfficeTools.SFM.Model;
using Talrotro.OfficeTools.SFM.ViewModel;
using Talrotro.OfficeTools.SFM.Views;
using NLog;

namespace Talrotro.OfficeTools.SFM
{
    using Talrotro.OfficeTools.SFM.Util;
using System.Windows.Controls.Primitives;
    using Talrotro.OfficeTools.SFM.Controls;

    /// <summary>
    /// Interaction logic for FileManagerDialog.xaml
    /// </summary>
    public partial class FileManagerDialog : UserControl, IUserInterfaceHostEventSink
    {
        public static readonly Logger LOGGER = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so all dialog instances share it, and each InitializeFileManager call replaces
        /// it with a fresh instance.
        /// </summary>
        public static SFMConfiguration SFMConfiguration;

        /// <summary>
        /// Stays null when the host launches in Send mode, because InitializeFileManager is
        /// skipped; Unload checks it before use.
        /// </summary>
        private FileManagerViewModel _viewModel;
        /// <summary>
        /// These child-dialog fields are non-null only while their modal ShowDialog call is
        /// running, so Unload can close a dialog that is still open.
        /// </summary>
        private AddFolderView _addFolderControl = null;
        private SettingsView _settingsView = null;
        private RenameItemView _renameItemView = null;

        /// <summary>
        /// Null when the public constructor is used, and the close handlers test it to choose
        /// between the host adapter and the OnClosingRequired event.
        /// </summary>
        private readonly SmartClientHostAdapter _smartClientHostAdapter;
        private readonly ApplicationType _appType;
        /// <summary>
        /// Shown by both the Loaded handler and the preview mouse-down handler when Utilities
        /// reports the terminal offline.
        /// </summary>
        private const string LOGIN_MESSAGE = "Please login if you are currently logged off your Talrotro Terminal.";
        private const string LOGIN_CAPTION = "SFM data is not available";

        /// <summary>
        /// Returns the root element for the control.
        /// This method can be used as a factory function for AddInHostAdapter.
        /// </summary>
        /// <param name="cookie">The application runtime host provided cookie context</param>
        /// <returns>UIElement representing control root.</returns>
        public static UIElement CreateRootElement(object cookie)
        {         
            // return control instance
            return (new FileManagerDialog(cookie));
        }

        /// <summary>
		/// CreateAddInHost factory object accepts a Smart Client initialization cookie.
		/// </summary>
        private FileManagerDialog(object smartClientCookie)
        {
            // AddInHostAdapter helps in connecting to the Excel.
            _smartClientHostAdapter = new SmartClientHostAdapter(smartClientCookie, System.Threading.SynchronizationContext.Current, this);

            // Has to run after the adapter is assigned, because it reads the adapter's
            // initialization parameters and moniker.
            _appType = DeriveApplicationType();

            // fetching mode of FM open/save or partial launch of send
            FileManagerMode fileManagerMode = ParseFileManagerMode();
            // In Send mode neither the XAML nor the view model is initialized by this control.
            if (fileManagerMode != FileManagerMode.Send) InitializeFileManager(_smartClientHostAdapter.OfficeApplicationMoniker, fileManagerMode, _appType);
        }

        /// <summary>
        /// derives the typeof the office application for which file manager has been launched
        /// </summary>
        /// <returns>applicationtType</returns>
        private ApplicationType DeriveApplicationType()
        {
            ApplicationType appType;
            string appName;
            // When the key is missing, TryGetValue leaves appName null.
            bool hasAppName = _smartClientHostAdapter.InitializationParameters.TryGetValue(UserInterfaceHostMessages.ReservedKeyOfficeApplicationName, out appName);

            // if running unit tests, the excel name is not passed as init parameters,
            // thus we need to rent the excel instance to fetch the application name
            if (!hasAppName && !string.IsNullOrEmpty(_smartClientHostAdapter.OfficeApplicationMoniker))
            {
                // The lambda assigns appName, so the check below sees the name read from the
                // rented instance.
                RunningTableUtil.RentExcelInstance(_smartClientHostAdapter.OfficeApplicationMoniker, excel => { appName = excel.Application.Name; });
            }

            // The name is lowercased, so the match ignores case. A name containing "powerpoint"
            // maps to PowerPoint, one containing "word" maps to Word, and any other non-empty
            // name, such as one containing "excel", maps to Excel.
            if (!string.IsNullOrEmpty(appName))
            {
                appName = appName.ToLower();
                if (appName.Contains("powerpoint"))
                    appType = ApplicationType.PowerPoint;
                else if (appName.Contains("word"))
                    appType = ApplicationType.Word;
                else
                    appType = ApplicationType.Excel;
            }
            else
            {
                //The UI host will always provide the Excel application name. So this should never occur
                //If this does occur, take Excel to be the default app
                appType = ApplicationType.Excel;
            }
            return appType;
        }

        /// <summary>
        /// parses the FM parameter to check for whether its doing open, save or launch for send
        /// </summary>
        /// <returns>filemanager mode</returns>
        private FileManagerMode ParseFileManagerMode()
        {
            string fileManagerMode;

            // The comparison is exact and case-sensitive. A missing key or any other value, for
            // example "open", falls through to Save.
            if (_smartClientHostAdapter.InitializationParameters.TryGetValue(UserInterfaceHostMessages.ReservedKeyURLPath, out fileManagerMode))
            {
                if (fileManagerMode == "Open")
                    return FileManagerMode.Open;
                else if (fileManagerMode == "Save")
                    return FileManagerMode.Save;
                else if (fileManagerMode == "Send")
                    return FileManagerMode.Send;
            }
            return FileManagerMode.Save;
        }
        /// <summary>
		/// ctor of used for unit tests alone
		/// file manager dialog is available as a user control for other consumers to use in buick ui
		/// </summary>
        /// <param name="officeCookie">Office instance name</param>
        /// <param name="fileManagerMode">whether in open or save mode</param>
        public FileManagerDialog(string officeCookie, FileManagerMode fileManagerMode, ApplicationType appType)
        {
            // No host adapter exists on this path, so Escape and view-model close requests raise
            // OnClosingRequired instead.
            InitializeFileManager(officeCookie, fileManagerMode, appType);
        }

        /// <summary>
		/// intilizes the file manager control
		/// </summary>
        /// <param name="officeCookie">Office instance name</param>
        /// <param name="fileManagerMode">whether in open or save mode</param>
        private void InitializeFileManager(string officeCookie, FileManagerMode fileManagerMode, ApplicationType appType)
        {
            // InitializeComponent has to come first, because the "cvs" resource and m_grid are
            // only available after the XAML loads.
            InitializeComponent();
            var cvs = this.Resources["cvs"] as CollectionViewSource;
            SFMConfiguration = new SFMConfiguration();

            // The view model reaches back into this control only through these delegates, which
            // create the modal dialogs and message boxes.
            _viewModel = new FileManagerViewModel(cvs, fileManagerMode, officeCookie, appType)
            {
                CreateFolderAction = new Action<NodeInfo>(CreateFolder)
                , ShowMessageBoxAction = new ShowMessageBoxdelegate(ShowMessageBox)
                , ShowSettingsAction = new Action(ShowSettings)
                , RenameItemAction = new Action(RenameItem)
            };
            _viewModel.OnClosingRequired += _viewModel_OnClosingRequired;
            _viewModel.OnLoadComplete += _viewModel_OnLoadComplete;

            DataContext = _viewModel;
            m_grid.MouseDoubleClick += new MouseButtonEventHandler(m_grid_MouseDoubleClick);
        }

        /// <summary>
        /// Closes through the host when there is one, otherwise by raising the event, and then runs
        /// Unload to close child dialogs and dispose the view model.
        /// </summary>
        private void _viewModel_OnClosingRequired(object sender, EventArgs e)
        {
            if (_smartClientHostAdapter != null)
                _smartClientHostAdapter.Close(true);
            else if (OnClosingRequired != null)
                OnClosingRequired(this, new EventArgs());

            Unload();
        }

        /// <summary>
        /// Re-applies the column visibility from settings once the view model reports that loading
        /// is complete.
        /// </summary>
        private void _viewModel_OnLoadComplete()
        {
            this.FilterColumns();
        }

        public event OnClosingRequiredHandler OnClosingRequired;
        public delegate void OnClosingRequiredHandler(object sender, EventArgs e);

        /// <summary>
        /// Escape closes the same way a view-model request does, but this handler does not call
        /// Unload itself.
        /// </summary>
        private void This_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (_smartClientHostAdapter != null)
                   _smartClientHostAdapter.Close(true);
                else if (OnClosingRequired != null)
                    OnClosingRequired(this, new EventArgs());
            }
        }

        /// <summary>
        /// When the grid container itself gets focus while it has rows but no selection, focus is
        /// pushed on to the next element.
        /// </summary>
        private void m_grid_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (m_grid.Items != null && m_grid.Items.Count > 0 && m_grid.SelectedItem == null && e.NewFocus is DragAndDropDataGrid)
            {
                m_grid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Reacts only when the click source is a TextBlock, Image or Border. Parentless text
        /// blocks, header borders and borders whose child is not a ContentPresenter are ignored, so
        /// a header double-click does nothing. A selected folder becomes the current node; any
        /// other selected item is opened.
        /// </summary>
        private void m_grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            {
                var depObject = e.OriginalSource;
                if (depObject is TextBlock || depObject is Image || depObject is Border)
                {
                    if ((depObject is TextBlock && (depObject as TextBlock).Parent == null)
                    || ((depObject is Border && ((depObject is Microsoft.Windows.Themes.DataGridHeaderBorder) || (!((depObject as Border).Child is ContentPresenter))))))
                        return;

                    // Besides the source check, the element under the mouse must be a
                    // FrameworkElement and the view model must have a selection.
                    var selectedItem = e.MouseDevice.DirectlyOver;
                    if (selectedItem != null && selectedItem is FrameworkElement && _viewModel.SelectedItem != null)
                    {
                        FolderInfo folderInfo = _viewModel.SelectedItem as FolderInfo;
                        if (folderInfo != null)
                        {
                            _viewModel.CurrentNode = folderInfo;
                            _viewModel.UpdateLists();
                        }
                        else
                            _viewModel.OpenCommand.Execute(null);
                    }
                }
            }
        }

        /// <summary>
        /// Return enters a selected folder or opens a file, and is marked handled so the grid does
        /// not process it as well; it is handled even with no selection.
        /// </summary>
        private void m_grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (_viewModel.SelectedItem != null)
                {
                    FolderInfo folderInfo = _viewModel.SelectedItem as FolderInfo;
                    if (folderInfo != null)
                    {
                        _viewModel.CurrentNode = folderInfo;
                        _viewModel.UpdateLists();
                        Keyboard.Focus(m_grid);
                    }
                    else
                        _viewModel.OpenCommand.Execute(null);
                }
                e.Handled = true;
            }

            // Backspace moves one level up only when the current node has a parent. The key is not
            // marked handled, so it keeps routing.
            if (e.Key == Key.Back && _viewModel != null && _viewModel.CurrentNode != null && _viewModel.CurrentNode.Parent != null)
            {
                _viewModel.CurrentNode = _viewModel.CurrentNode.Parent;
                _viewModel.UpdateLists();
                Keyboard.Focus(m_grid);
            }

            // Delete is always marked handled and passed to DeleteCommand, which decides whether
            // anything is deleted.
            if (e.Key == Key.Delete)
            {
                _viewModel.DeleteCommand.Execute(null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Replaces the grid's built-in sort with a column-specific comparer that is chosen by the
        /// header text.
        /// </summary>
        private void m_grid_Sorting(object sender, System.Windows.Controls.DataGridSortingEventArgs e)
        {
            DataGridColumn col = e.Column;
            e.Handled = true;

            // Any direction other than Ascending, including an unsorted column's null, becomes
            // Ascending. Ascending becomes Descending. Two clicks on a fresh column therefore give
            // Ascending, then Descending.
            System.ComponentModel.ListSortDirection listSortDir = (col.SortDirection == System.ComponentModel.ListSortDirection.Ascending) ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending;
            col.SortDirection = listSortDir;

            // The cast assumes the grid's default view is a ListCollectionView, which CustomSort
            // requires.
            ListCollectionView lcv = (ListCollectionView)CollectionViewSource.GetDefaultView(m_grid.ItemsSource);
            var comparer = Talrotro.OfficeTools.SFM.Common.ColumnComparer.GetComparer(col.Header.ToString(), listSortDir);
            lcv.CustomSort = comparer;
        }

        /// <summary>
        /// Clears the folder tree's recorded mouse-down state whenever the grid is pressed.
        /// </summary>
        private void m_grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _foldersTreeView.ClearMouseDown();
        }
         
        /// <summary>
        /// Sorts by the first column on load; because it starts unsorted, it ends up Ascending.
        /// When the terminal is offline, it warns and disables the whole control.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if(m_grid.Columns != null && m_grid.Columns.Count > 0)
                m_grid_Sorting(null, new DataGridSortingEventArgs(m_grid.Columns[0]));
            if (Utilities.IsTerminalOffline())
            {
                MessageBox.Show(LOGIN_MESSAGE, LOGIN_CAPTION, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.IsEnabled = false;
            }

            // Gives the breadcrumb the space left in the second column after the toolbar. For
            // example, a column 600 wide minus a toolbar 150 wide gives 450.
            _viewModel.BreadCrumbParentWidth = (_mainGrid.ColumnDefinitions[1].ActualWidth - _fileMangerHeader._toolbar.ActualWidth);
            _draggedItemPopup.DataContext = _viewModel;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unload();
        }

        /// <summary>
        /// Runs from Unloaded, from a view-model close and from host deactivation. Any open child
        /// dialog is closed before the view model it uses is disposed.
        /// </summary>
        private void Unload()
        {
            if (_viewModel != null)
            {
                if (_addFolderControl != null && _addFolderControl.IsVisible)
                    _addFolderControl.Close();
                if (_settingsView != null && _settingsView.IsVisible)
                    _settingsView.Close();
                if (_renameItemView != null && _renameItemView.IsVisible)
                    _renameItemView.Close();

                _viewModel.Dispose();
            }
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            NodeInfoViewModel selectedItem = e.NewValue as NodeInfoViewModel;
            NodeInfoViewModel prevItem = e.OldValue as NodeInfoViewModel;

            // Flagging the item being left means it reloads the next time it is selected.
            if (prevItem != null)
            { 
                prevItem.IsUpdateRequired = true;
            }

            if (selectedItem != null)
            {
                // Shared nodes always reload. A node whose flag was false is skipped this time but
                // flagged, so its next selection reloads it. A node with an empty FullPath is
                // never loaded. The selected node is the current one either way.
                _viewModel.CurrentNodeInfoViewModel = selectedItem;
                selectedItem.IsUpdateRequired |= selectedItem.NodeInfo.IsShared;
                if (selectedItem.IsUpdateRequired)
                {
                    if (!string.IsNullOrEmpty(selectedItem.FullPath))
                    {
                        _viewModel.BreadCrumbPath = selectedItem.FullPath;

                        _viewModel.DownloadIfShared();
                    }
                }

                else
                {
                    selectedItem.IsUpdateRequired = true;
                }
            }
        }

        // OTERM-14829 - Show login message if Terminal is offline        
        private void This_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Checked on every press. The first press while offline disables the control, warns
            // and swallows the event. A press while online re-enables the control.
            if (Utilities.IsTerminalOffline())
            {
                if (this.IsEnabled)
                {
                    this.IsEnabled = false;
                    MessageBox.Show(LOGIN_MESSAGE, LOGIN_CAPTION, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    e.Handled = true;
                }
            }
            else
            {
                this.IsEnabled = true;
            }
        }

        /// <summary>
        /// Acts only when the tree is bound to a FoldersTreeViewModel and has a NodeInfoViewModel
        /// selected. Return expands the node, and Backspace selects its parent.
        /// </summary>
        private void TreeView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!(_foldersTreeView.DataContext is FoldersTreeViewModel))
                return;

            var selectedItem = _foldersTreeView.SelectedItem as NodeInfoViewModel;

            if (selectedItem != null)
            {
                switch (e.Key)
                {
                    case Key.Return:
                        selectedItem.IsExpanded = true;
                        break;
                    case Key.Back:
                        if (selectedItem.Parent != null)
                            selectedItem.Parent.IsSelected = true;
                        break;
                    // Down is swallowed when moving would go past the last visible node: that is,
                    // on the last top-level item when it has no visible children.
                    case Key.Down:
                        if (_foldersTreeView.SelectedItem != null)
                        {
                            //Last element in the fav and MFAV list
                            if (_foldersTreeView.Items[_foldersTreeView.Items.Count - 1] == _foldersTreeView.SelectedItem)
                            {
                                if (selectedItem.Children.Count == 0 || !selectedItem.IsExpanded)
                                    e.Handled = true;
                            }

                            //last element of any child subtree
                            if (selectedItem.Parent != null && selectedItem.Parent.Children[selectedItem.Parent.Children.Count - 1] == _foldersTreeView.SelectedItem)
                            {
                                // For a last child with no visible children, the loop walks up
                                // while each ancestor is the last child of its own parent. For
                                // example, with C the last child of B, B the last child of A, and
                                // A top-level, the walk reaches A, whose parent is null, so Down
                                // is swallowed. If B were not A's last child, the loop breaks and
                                // Down proceeds.
                                if (selectedItem.Children.Count == 0 || !selectedItem.IsExpanded)
                                {
                                    NodeInfoViewModel parent = selectedItem.Parent;
                                    while (parent.Parent != null)
                                    {
                                        if (parent.Parent.Children[parent.Parent.Children.Count - 1] != parent)
                                            break;
                                        parent = parent.Parent;
                                    }
                                    // Last node of a tree
                                    if (parent.Parent == null)
                                        e.Handled = true;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Hands the control's DataContext to the context menu, so its bindings resolve against the
        /// file manager view model.
        /// </summary>
        private void ContextMenu_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ContextMenu).DataContext = DataContext;
        }

        /// <summary>
        /// Records the source of the selection in the tree's Tag and gives keyboard focus to the
        /// selected TreeViewItem.
        /// </summary>
        private void OnItemSelected(object sender, RoutedEventArgs e)
        {
            _foldersTreeView.Tag = e.OriginalSource;
            if (e.OriginalSource is TreeViewItem)
            {
                ((TreeViewItem)e.OriginalSource).Focus();
            }
        }

        /// <summary>
        /// Matches ShowMessageBoxdelegate, so the view model can show message boxes without
        /// referencing MessageBox.
        /// </summary>
        private MessageBoxResult ShowMessageBox(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage)
        {
            return MessageBox.Show(message, caption, messageBoxButton, messageBoxImage);
        }

        /// <summary>
        /// The folder is created only when the dialog returns true; false or null leaves the tree
        /// unchanged.
        /// </summary>
        private void CreateFolder(NodeInfo currentNode)
        {
            AddFolderViewModel viewModel = new AddFolderViewModel(_viewModel);
            _addFolderControl = new AddFolderView(viewModel);
            var result = _addFolderControl.ShowDialog();
            _addFolderControl = null;
            if (result == true)
                _viewModel.CreateFolder(viewModel.NewFolderName);
        }


        /// <summary>
        /// Reapplies column visibility after the settings dialog closes, whatever the result.
        /// </summary>
        private void ShowSettings()
        {
            _settingsView = new SettingsView(_viewModel.SettingsViewModel);
            _settingsView.ShowDialog();
            _settingsView = null;
            this.FilterColumns();
        }

        /// <summary>
        /// The rename is applied only when the dialog returns true, and the name comes from the
        /// dialog's view model.
        /// </summary>
        private void RenameItem()
        {
            RenameItemViewModel viewModel = new RenameItemViewModel(_viewModel);
            _renameItemView = new RenameItemView(viewModel);
            var result = _renameItemView.ShowDialog();
            _renameItemView = null;
            if (result == true)
                _viewModel.RenameItem(viewModel.NewItemName);
        }

        /// <summary>
        /// Columns are matched to settings entries by header text. A column with no matching entry
        /// keeps its current visibility.
        /// </summary>
        private void FilterColumns()
        {
            for (int i = 0; i < m_grid.Columns.Count; i++)
            {
                // IndexOf locates a probe object that carries only ColumnName, so a match depends
                // on SettingsColumnData equality comparing that name.
                int index = _viewModel.SettingsViewModel.ColumnsData.IndexOf(new SettingsColumnData() { ColumnName = m_grid.Columns[i].Header.ToString() });
                if (index >= 0)
                    m_grid.Columns[i].Visibility = (_viewModel.SettingsViewModel.ColumnsData[index].IsChecked) ? Visibility.Visible : Visibility.Collapsed;
            }
            m_grid.UpdateLayout();

        }

        /// <summary>
        /// Opens the "File_Manager.htm" help topic through the add-in import; the host triggers
        /// this through OnDisplayHelp.
        /// </summary>
        private void ShowHelp()
        {
            BofaddinImports.OFCUI_ShowHelp("File_Manager.htm");
        }

        public delegate MessageBoxResult ShowMessageBoxdelegate(string message, string caption, MessageBoxButton button, MessageBoxImage image);
        public delegate bool IsFolderExist(string folderName);

        #region IUserInterfaceHostEventSink
        /// <summary>
        /// Returns true for every request without looking at args.
        /// </summary>
        public bool OnApplicationCloseRequested(object requestCorrelator, System.Collections.Generic.IDictionary<string, string> args)
        {
            return true;
        }

        public void OnRemoteCloseRequested(object requestCorrelator, System.Collections.Generic.IDictionary<string, string> args)
        {
        }

        public void OnActivateRequested(object requestCorrelator, System.Collections.Generic.IDictionary<string, string> args)
        {
        }

        /// <summary>
        /// Deactivation closes open child dialogs and disposes the view model through Unload.
        /// </summary>
        public void OnDeactivateRequested(System.Collections.Generic.IDictionary<string, string> args)
        {
            this.Unload();
        }

        public void OnDisplayHelp(System.Collections.Generic.IDictionary<string, string> args)
        {
            this.ShowHelp();
        }

        public void OnInitialize(System.Collections.Generic.IDictionary<string, string> args)
        {
        }

        public void OnFinalize(System.Collections.Generic.IDictionary<string, string> args)
        {
        }
        #endregion		
    }
}
