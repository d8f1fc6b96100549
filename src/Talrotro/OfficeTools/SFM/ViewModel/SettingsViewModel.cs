/*
 * Backs a settings dialog where the user picks which optional file-list columns are shown. Four
 * fixed columns start checked when their name is found in the column list read from SettingsModel.
 * ViewLoaded must be called when the dialog opens, because it snapshots the current choices that
 * Cancel restores. Apply saves the checked names and asks for the dialog to close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.ViewModel {
    public class SettingsViewModel : INotifyPropertyChanged {
        #region Event section
        public delegate void OnClosingRequiredHandler(object sender, EventArgs e);
        public event OnClosingRequiredHandler OnClosingRequired;
        #endregion

        #region Attributes
        private ObservableCollection<SettingsColumnData> _columnsData;
        private SettingsColumnData _selectedItem;

        private ICommand _applyCommand;
        private ICommand _cancelCommand;

        private readonly SettingsModel _settingsModel;
        private SettingsColumnData[] _columnsDataCopy; 
        #endregion

        #region Constructor

        public SettingsViewModel() {
            _settingsModel = new SettingsModel();

            // Names carry trailing tabs; every comparison and save trims them, so the stored names
            // contain no tabs.
            ColumnsData = new ObservableCollection<SettingsColumnData> {
                new SettingsColumnData {ColumnName = "Size\t\t"},
                new SettingsColumnData {ColumnName = "Last Modified\t\t"},
                new SettingsColumnData {ColumnName = "Creation Date\t\t"},
                new SettingsColumnData {ColumnName = "Access Date\t\t"},
            };

            for (var i = 0; i < ColumnsData.Count; i++) {
                // A column starts checked only when its trimmed name is found in the saved column
                // list.
                if (_settingsModel.FileManagerColumns.Contains(ColumnsData[i].ColumnName.Trim())) {
                    ColumnsData[i].IsChecked = true;
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies each entry into a new object, so later checkbox changes on the shown items leave
        /// the snapshot untouched.
        /// </summary>
        public void ViewLoaded() {
            var count = _columnsData.Count;
            _columnsDataCopy = new SettingsColumnData[count];
            for (var i = 0; i < count; i++) {
                _columnsDataCopy[i] = new SettingsColumnData(_columnsData[i]);
            }
        }

        private void NotifyPropertyChanges(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Properties for binding

        public ObservableCollection<SettingsColumnData> ColumnsData {
            set {
                _columnsData = value;
                NotifyPropertyChanges("ColumnsData");
            }
            get {
                return _columnsData;
            }
        }
        public SettingsColumnData SelectedItem {
            set {
                _selectedItem = value;
            }
            get {
                return _selectedItem;
            }
        }
        #endregion

        #region ICommand DP Section

        public ICommand ApplyCommand {
            get {
                if (_applyCommand == null) {
                    _applyCommand = new RelayCommand(param => Apply(), param => true);
                }
                return _applyCommand;
            }
        }

        public ICommand CancelCommand {
            get {
                if (_cancelCommand == null) {
                    _cancelCommand = new RelayCommand(param => Cancel(), param => true);
                }
                return _cancelCommand;
            }
        }

        #endregion

        #region Utility functions

        private void Apply() {
           
            var lColumnNames = new List<string>();
            // Collects checked names in display order, without the tab padding.
            for (var i = 0; i < ColumnsData.Count; i++) {
                if (ColumnsData[i].IsChecked) {
                    lColumnNames.Add(ColumnsData[i].ColumnName.Trim());
                }
            }

            _settingsModel.Save(lColumnNames);

            if(OnClosingRequired != null) {
                OnClosingRequired.Invoke(this, new EventArgs());
            }
        }

        private void Cancel() {
            // Replaces the whole bound collection with the snapshot taken in ViewLoaded,
            // discarding unsaved checkbox changes; nothing is written to the settings.
            ColumnsData = new ObservableCollection<SettingsColumnData>(_columnsDataCopy);

            if(OnClosingRequired != null) {
                OnClosingRequired.Invoke(this, new OnClosingRequiredEventArgs("Cancel"));
            }
        }
        #endregion
    }


    public class SettingsColumnData {

        public SettingsColumnData() { }
        
        /// <summary>
        /// Copy constructor used by ViewLoaded for the snapshot.
        /// </summary>
        public SettingsColumnData(SettingsColumnData orig) {
            IsChecked = orig.IsChecked;
            ColumnName = orig.ColumnName;
        }

        public bool IsChecked { set; get; }
        public string ColumnName { set; get; }

        /// <summary>
        /// Two entries are equal when their trimmed names match ignoring case, whatever their
        /// checked state.
        /// </summary>
        public override bool Equals(object obj) {
            var item = obj as SettingsColumnData;
            if (item == null) {
                return false;
            }
            return item.ColumnName.Trim().ToLower() == ColumnName.Trim().ToLower();
        }

        public override int GetHashCode() {
            return ColumnName.GetHashCode();
        }
    }
}
