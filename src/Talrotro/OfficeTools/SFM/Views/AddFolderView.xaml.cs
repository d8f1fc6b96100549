/*
 * Modal window in which the user enters a new folder name, bound to an AddFolderViewModel. Closing
 * is driven by the view model's OnClosingRequired event, and the resulting DialogResult is what
 * the file manager's CreateFolder checks before creating the folder.
 */
namespace Talrotro.OfficeTools.SFM.Views
{
    using Talrotro.OfficeTools.SFM.ViewModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;

    public partial class AddFolderView : Window
    {
        private AddFolderViewModel _viewModel;

        public AddFolderView(AddFolderViewModel viewModel)
        {
            this.InitializeComponent();
            this._viewModel = viewModel;
            this._viewModel.OnClosingRequired += new AddFolderViewModel.OnClosingRequiredHandler(this.viewModel_OnClosingRequired);
            base.DataContext = this._viewModel;
        }

        /// <summary>
        /// The command bound in the XAML runs AddFolderCommand only when its CanExecute allows it.
        /// </summary>
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (this._viewModel.AddFolderCommand.CanExecute(null))
            {
                this._viewModel.AddFolderCommand.Execute(null);
            }
        }

        /// <summary>
        /// Escape cancels through the view model; the window then closes through the view model's
        /// closing event.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this._viewModel.CancelAddFolderCommand.Execute(null);
            }
        }

        /// <summary>
        /// Only a result of exactly "OK" makes ShowDialog return true; any other value gives false.
        /// </summary>
        private void viewModel_OnClosingRequired(object sender, OnClosingRequiredEventArgs e)
        {
            base.DialogResult = e.DialogResult == "OK";
            base.Close();
        }
    }
}
