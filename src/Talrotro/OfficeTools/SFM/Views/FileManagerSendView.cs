/*
 * Control shown for Send mode, with a FileManagerSendViewModel as its data context.
 */
namespace Talrotro.OfficeTools.SFM.Views
{
    using Talrotro.OfficeTools.SFM.ViewModel;
    using System.Windows;
    using System.Windows.Controls;

    public partial class FileManagerSendView : UserControl
    {
        public static UIElement CreateRootElement(object cookie)
        {
            return new FileManagerSendView(cookie);
        }

        /// <summary>
        /// Used through the host factory; the host cookie is passed on to the view model.
        /// </summary>
        private FileManagerSendView(object smartClientCookie)
        {
            this.InitializeComponent();
            base.DataContext = new FileManagerSendViewModel(smartClientCookie);
        }

        /// <summary>
        /// Builds the view model without a host cookie.
        /// </summary>
        public FileManagerSendView()
        {
            this.InitializeComponent();
            base.DataContext = new FileManagerSendViewModel();
        }
    }
}
