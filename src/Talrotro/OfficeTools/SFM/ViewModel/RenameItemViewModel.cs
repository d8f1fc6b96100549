/*
 * Backs a rename dialog. It holds the proposed name, checks it through IDataErrorInfo against
 * reserved names and the siblings in the current node, and closes the dialog through
 * OnClosingRequired with "OK" or "Cancel". It renames nothing itself. The indexer writes a
 * validity flag that the rename command's CanExecute reads, so validation must run for the current
 * text before the command's enabled state is right.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    public class RenameItemViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Event section
        public delegate void OnClosingRequiredHandler(object sender, OnClosingRequiredEventArgs e);
        public event OnClosingRequiredHandler OnClosingRequired;
        #endregion

        #region Attributes
        private string _newItemName;
        private bool _isNewItemNameValid;

        private ICommand _renameItemCommand;
        private ICommand _cancelRenameItemCommand;
        /// <summary>
        /// Source of the folder being viewed and of the item being renamed; both are read live on
        /// each access.
        /// </summary>
        private readonly FileManagerViewModel _fileManagerViewModel;
        #endregion

        #region Constructor

        public RenameItemViewModel(FileManagerViewModel fileManagerViewModel)
        {
            _fileManagerViewModel = fileManagerViewModel;
        }

        #endregion

        #region Field Properties for binding
        public string NewItemName {
            get {
                return _newItemName;
            }
            set {
                _newItemName = value;
                NotifyPropertyChanges("NewItemName");
            }
        }

        public NodeInfo CurrentNode
        {
            get { return _fileManagerViewModel.CurrentNode; }
        }

        public NodeInfo SelectedItem
        {
            get { return _fileManagerViewModel.SelectedItem; }
        }
        #endregion

        #region INotifyPropertyChanged Implementation
        private void NotifyPropertyChanges(string propertyName) {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region ICommand DP Section
        public ICommand RenameItemCommand {
            get {
                if (_renameItemCommand == null) {
                    // Enabled only for non-blank text that the last validation accepted.
                    _renameItemCommand = new RelayCommand(param => RenameItem(), param => !string.IsNullOrWhiteSpace(_newItemName) && _isNewItemNameValid);
                }
                return _renameItemCommand;
            }
        }

        private void RenameItem() {
            if (OnClosingRequired != null) {
                OnClosingRequired.Invoke(this, new OnClosingRequiredEventArgs("OK"));
            }
        }

        public ICommand CancelRenameItemCommand {
            get {
                if (_cancelRenameItemCommand == null) {
                    _cancelRenameItemCommand = new RelayCommand(param => Cancel(), param => true);
                }
                return _cancelRenameItemCommand;
            }
        }

        private void Cancel() {
            if (OnClosingRequired != null) {
                OnClosingRequired.Invoke(this, new OnClosingRequiredEventArgs("Cancel"));
            }
        }
        #endregion

        #region Validation implementation
        #region IDataErrorInfo Members

        /// <summary>
        /// There is no object-level error; every message comes from the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Validates only NewItemName; any other column name sets the flag to valid and reports no
        /// error.
        /// </summary>
        public string this[string columnName] {
            get {
                if(columnName == "NewItemName") {
                    // Names are compared trimmed and lower-cased, so " Trash can " counts as the
                    // reserved name. A null or empty name becomes an empty string.
                    var newFileNameLower = string.IsNullOrEmpty(NewItemName) ? "" : NewItemName.Trim().ToLower();

                    if(newFileNameLower == "Trash Can".ToLower() || newFileNameLower == "Shared with Me".ToLower()) {
                        _isNewItemNameValid = false;
                        return "That name is reserved. Please use another one.";
                    }

                    // Requires CurrentNode.Children and SelectedItem to be set. Siblings are
                    // checked in order, and the first clash returns its message.
                    for(int i = 0; i < CurrentNode.Children.Count; i++) {
                        // Renaming a folder clashes only with an existing folder of the same name;
                        // a file with that name is allowed.
                        if(SelectedItem.NodeType == NodeInfo.NodeInfoType.Folder) {
                            if(CurrentNode.Children[i].Name.Trim().ToLower() == newFileNameLower && CurrentNode.Children[i] is FolderInfo) {
                                _isNewItemNameValid = false;
                                return "The folder already exists. Please use another name.";
                            }
                        }
                        else {
                            // Renaming a file clashes with any file whose full name or name
                            // without extension matches; folders are ignored. With an existing
                            // "Report.docx", both "report.docx" and "report" are rejected.
                            var isCurrentNodeAFolder = CurrentNode.Children[i] is FolderInfo;

                            var existingFileName = CurrentNode.Children[i].Name;
                            var existingFileNameLower = existingFileName.Trim().ToLower();
                            var existingFileNameLowerNoExt = Path.GetFileNameWithoutExtension(existingFileName).Trim().ToLower();

                            if(!isCurrentNodeAFolder) {
                                if(newFileNameLower == existingFileNameLower || newFileNameLower == existingFileNameLowerNoExt) {
                                    _isNewItemNameValid = false;
                                    return "The file already exists. Please use another name.";
                                }
                            }
                        }
                    }
                }

                // No clash was found, so the name is accepted and the rename command can become
                // enabled.
                _isNewItemNameValid = true;
                return null;
            }
        }
        #endregion
        #endregion
    }
}
