/*
 * Code-behind for a progress user control; its only logic is loading the XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Talrotro.OfficeTools.SFM.ViewModel;

namespace Talrotro.OfficeTools.SFM.Views
{
    /// <summary>
    /// Interaction logic for ProgressControl.xaml
    /// </summary>
    public partial class ProgressControl : UserControl
    {
        public ProgressControl()
        {
            this.InitializeComponent();
        }
        
    }
}
