/*
 * Backs an add-folder dialog. It holds the proposed name and checks it through IDataErrorInfo
 * against the folders under the file manager's current node. Its OK and cancel commands only raise
 * OnClosingRequired with "OK" or "Cancel", and the listener closes the dialog and acts on the
 * result. The add command's CanExecute reads _isNewFolderNameValid, which only the indexer sets.
 * The name must therefore be validated, as a binding does when it asks for the error, before the
 * command can report itself enabled.
 */
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;

using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    public class AddFolderViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        public delegate void OnClosingRequiredHandler(object sender, OnClosingRequiredEventArgs e);
        public event OnClosingRequiredHandler OnClosingRequired;
        private string _newFolderName = null;
        /// <summary>
        /// Stays false until the indexer first runs, so the add command starts disabled even for a
        /// non-empty name.
        /// </summary>
        private bool _isNewFolderNameValid = false;
        private ICommand _addfolderCommand;
        private ICommand _cancelAddfolderCommand;
        private FileManagerViewModel _fileManagerViewModel = null;

        public AddFolderViewModel(FileManagerViewModel fileManagerViewModel)
        {
            _fileManagerViewModel = fileManagerViewModel;
        }

        public string NewFolderName
        {
            get
            {
                return _newFolderName;
            }
            set
            {
                _newFolderName = value;
                NotifyPropertyChanges("NewFolderName");
            }
        }

        public NodeInfo CurrentNode
        {
            get
            {
                return _fileManagerViewModel.CurrentNode;
            }
        }

        private void NotifyPropertyChanges(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Add Folder Command
        public ICommand AddFolderCommand
        {
            get
            {
                if (_addfolderCommand == null)
                {
                    // CanExecute needs a non-empty name and a passing result from the most recent
                    // validation, whichever name that validation checked.
                    _addfolderCommand = new RelayCommand(param => this.AddFolder(),
                    param => !string.IsNullOrEmpty(_newFolderName) && _isNewFolderNameValid);
                }
                return _addfolderCommand;
            }
        }

        /// <summary>
        /// Creates nothing itself; the handler of OnClosingRequired decides what "OK" leads to.
        /// </summary>
        private void AddFolder()
        {
            if (OnClosingRequired != null)
                OnClosingRequired(this, new OnClosingRequiredEventArgs("OK"));
        }

        public ICommand CancelAddFolderCommand
        {
            get
            {
                if (_cancelAddfolderCommand == null)
                {
                    _cancelAddfolderCommand = new RelayCommand(param => this.Cancel(), param => true);
                }
                return _cancelAddfolderCommand;
            }
        }

        private void Cancel()
        {
            if (OnClosingRequired != null)
            {
                OnClosingRequired(this, new OnClosingRequiredEventArgs("Cancel"));
            }
        }
        #endregion

        #region IDataErrorInfor Member
        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "NewFolderName")
                {
                    // Only children of type Folder count, and names are compared with exact,
                    // case-sensitive string equality. For example, an existing folder "Reports"
                    // rejects "Reports" but accepts "reports", and a file named "Reports" does not
                    // block a folder of that name.
                    for (int i = 0; i < CurrentNode.Children.Count; i++)
                    {
                        if (CurrentNode.Children[i].Name == NewFolderName && CurrentNode.Children[i].NodeType == NodeInfo.NodeInfoType.Folder)
                        {
                            _isNewFolderNameValid = false;
                            return "The folder already exists. Please use another name.";
                        }
                    }
                }
                // Reached when no folder clashes, and also for any column name other than
                // NewFolderName.
                _isNewFolderNameValid = true;
                return null;
            }
        }
        #endregion
    }
}
