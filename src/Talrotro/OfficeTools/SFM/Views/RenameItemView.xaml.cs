/*
 * Rename dialog window that uses the RenameItemViewModel as its data context. It closes itself
 * when the view model raises OnClosingRequired. A command binding and the Escape key are routed to
 * the view model's rename and cancel commands.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Talrotro.OfficeTools.SFM.ViewModel;

namespace Talrotro.OfficeTools.SFM.Views
{
    /// <summary>
    /// Interaction logic for RenameItemView.xaml
    /// </summary>
    public partial class RenameItemView : Window
    {
        private RenameItemViewModel _viewModel = null;

        public RenameItemView(RenameItemViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.OnClosingRequired += new RenameItemViewModel.OnClosingRequiredHandler(viewModel_OnClosingRequired);
            this.DataContext = _viewModel;
        }

        /// <summary>
        /// CanExecute is checked first, so the bound key or gesture does nothing while the view
        /// model rejects the current input.
        /// </summary>
        void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (_viewModel.RenameItemCommand.CanExecute(null))
            {
                _viewModel.RenameItemCommand.Execute(null);
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                _viewModel.CancelRenameItemCommand.Execute(null);
            }
        }

        /// <summary>
        /// Only the exact string "OK" gives a true DialogResult; any other result gives false.
        /// </summary>
        void viewModel_OnClosingRequired(object sender, OnClosingRequiredEventArgs e)
        {
            DialogResult = e.DialogResult == "OK" ? true : false;
            Close();
        }

        /// <summary>
        /// Lets the user drag the window by pressing the left button anywhere on it.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
