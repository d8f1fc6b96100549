/*
 * Header control that handles a routed command by passing the command's parameter, as text, to the
 * filter of the toolbar view model taken from its DataContext.
 */
using Talrotro.OfficeTools.SFM.Controls;
using Talrotro.OfficeTools.SFM.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Talrotro.OfficeTools.SFM.Views
{
    public partial class FileMangerHeader : UserControl
    {
        private ToolbarViewModel _viewModel = null;
        
        public FileMangerHeader()
        {
            InitializeComponent();
        }


        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The view model is read from DataContext on the first command only and then cached,
            // so later DataContext changes are not picked up.
            if (_viewModel == null)
            {
                _viewModel = this.DataContext as ToolbarViewModel;
            }

            _viewModel.Filter(e.Parameter.ToString());
            // Marking the command handled stops it routing further up the element tree.
            e.Handled = true;
        }

    }
}
