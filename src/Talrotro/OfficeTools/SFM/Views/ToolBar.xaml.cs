using System.Windows;
using System.Windows.Controls;

namespace Talrotro.OfficeTools.SFM.Views
{
    /// <summary>
    /// Interaction logic for ToolBar.xaml
    /// </summary>
    public partial class ToolBar : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the toolbar has no code-behind behaviour.
        /// </summary>
        public ToolBar()
        {
            this.InitializeComponent();
        }
    }
}
