/*
 * Code-behind for the file manager footer that only loads its XAML and sets no data context of its
 * own.
 */
namespace Talrotro.OfficeTools.SFM.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using Talrotro.OfficeTools.SFM.ViewModel;
    using Talrotro.OfficeTools.SFM;

    /// <summary>
    /// Interaction logic for FileManagerFooter.xaml
    /// </summary>
    public partial class FileManagerFooter : UserControl
    {
        public FileManagerFooter()
        {
            InitializeComponent();
        }
    }
}
