/*
 * Settings window bound to a SettingsViewModel. It notifies the view model once the window has
 * loaded and closes when the view model raises OnClosingRequired.
 */
using System.Windows;
using System.Windows.Controls;
using Talrotro.OfficeTools.SFM.ViewModel;

namespace Talrotro.OfficeTools.SFM.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : Window
    {
        private readonly SettingsViewModel _viewModel;

        public SettingsView(SettingsViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            viewModel.OnClosingRequired += ViewModel_OnClosingRequired;
            this.DataContext = viewModel;
            this.Loaded += SettingsView_Loaded;
        }

        /// <summary>
        /// Loaded fires after InitializeComponent and the DataContext assignment, so ViewLoaded
        /// runs with the bindings already set up.
        /// </summary>
        private void SettingsView_Loaded(object sender, RoutedEventArgs e)
        {
            _viewModel.ViewLoaded();
        }

        private void ViewModel_OnClosingRequired(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
