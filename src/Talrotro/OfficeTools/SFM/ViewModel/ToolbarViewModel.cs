/*
 * Holds the toolbar's enabled flag and current selection, and exposes one lazily created
 * RelayCommand per button. Most buttons invoke an Action property, which the owner must assign
 * before that button can run. Each command's predicate reads the flags and the selection. Setting
 * CanMail or IsToolBarEnabled raises PropertyChanged and forces WPF to requery every CanExecute,
 * which is how the buttons enable and disable. Setting SelectedItem reaches the same requery
 * through CanMail.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Talrotro.OfficeTools.SFM.Model;
using Talrotro.Util;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    /// <summary>
    /// Backs the header's tool bar: each command calls the action the file manager view model
    /// hands in, e-mail goes through the file manager and help through the terminal.
    /// </summary>
    public class ToolbarViewModel : INotifyPropertyChanged
    {
        private readonly IFileManager _fileManager;
        /// <summary>
        /// Read directly by the command predicates and by Email; null means nothing is selected.
        /// </summary>
        private NodeInfo _selectedItem;
        private bool _canMail;
        private bool _isToolBarEnabled;

        private ICommand _createFolderCommand;
        private ICommand _deleteCommand;
        private ICommand _renameCommand;
        private ICommand _refreshCommand;
        private ICommand _settingsCommand;
        private ICommand _emailCommand;
        private ICommand _helpCommand;

        public ToolbarViewModel(IFileManager fileManager)
        {
            _fileManager = fileManager;
        }

        public Action CreateFolderAction { get; set; }
        public Action RefreshAction { get; set; }
        public Action DeleteItemAction { get; set; }
        public Action<string> FilterAction { get; set; }
        public Action SettingsAction { get; set; }
        public Action RenameAction { get; set; }

        /// <summary>A file can be e-mailed, a folder can't.</summary>
        public NodeInfo SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                // This goes through the CanMail setter, so every new selection also triggers a
                // command requery. Null, or any FolderInfo including admin folders, turns mail
                // off.
                CanMail = value != null && !(value is FolderInfo);
                NotifyPropertyChanged("SelectedItem");
            }
        }

        public bool CanMail
        {
            get { return _canMail; }
            set
            {
                _canMail = value;
                NotifyPropertyChanged("CanMail");
                // Needed because RelayCommand's CanExecuteChanged relies on RequerySuggested.
                // Without it, the buttons would keep their old state until WPF requeries on its
                // own.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public bool IsToolBarEnabled
        {
            get { return _isToolBarEnabled; }
            set
            {
                _isToolBarEnabled = value;
                NotifyPropertyChanged("IsToolBarEnabled");
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public ICommand CreateFolderCommand
        {
            // Created on the first get and reused afterwards, so bindings see a single instance.
            // CreateFolderAction must be assigned before the command runs.
            get { return _createFolderCommand ?? (_createFolderCommand = new RelayCommand(param => CreateFolderAction(), param => IsToolBarEnabled)); }
        }

        public ICommand DeleteCommand
        {
            get { return _deleteCommand ?? (_deleteCommand = new RelayCommand(param => DeleteItemAction(), param => IsToolBarEnabled && _selectedItem != null)); }
        }

        public ICommand RenameCommand
        {
            // Admin folders such as Trash cannot be renamed, so the button stays disabled for them
            // as well as when nothing is selected.
            get { return _renameCommand ?? (_renameCommand = new RelayCommand(param => RenameAction(), param => IsToolBarEnabled && _selectedItem != null && !(_selectedItem is AdminFolderInfo))); }
        }

        public ICommand RefreshCommand
        {
            // Refresh, settings and help stay enabled even while IsToolBarEnabled is false.
            get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(param => RefreshAction(), param => true)); }
        }

        public ICommand SettingsCommand
        {
            get { return _settingsCommand ?? (_settingsCommand = new RelayCommand(param => SettingsAction(), param => true)); }
        }

        public ICommand EmailCommand
        {
            get { return _emailCommand ?? (_emailCommand = new RelayCommand(param => Email(), param => IsToolBarEnabled && CanMail)); }
        }

        public ICommand HelpCommand
        {
            get { return _helpCommand ?? (_helpCommand = new RelayCommand(param => BofaddinImports.OFCUI_ShowHelp("File_Manager.htm"), param => true)); }
        }

        /// <summary>Called by the header's search box with the text to filter by.</summary>
        public void Filter(string filterString)
        {
            FilterAction(filterString);
        }

        private void Email()
        {
            // EmailFile reports failure by returning false; here the failure is only logged.
            if (!_fileManager.EmailFile(_selectedItem.UiEntryId))
                FileManagerDialog.LOGGER.Error(string.Format("Failed to e-mail {0}", _selectedItem.Name));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
