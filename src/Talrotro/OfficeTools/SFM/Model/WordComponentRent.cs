namespace Talrotro.OfficeTools.SFM.Model {
    public partial class WordComponent {
        /// <summary>
        /// Rents the running Word named by the cookie once; later calls reuse it until Dispose
        /// releases it.
        /// </summary>
        private void RentWordApp() {
            if (_wordApp == null) {
                _wordApp = RentWordApplication(_wordCookie);
            }
        }
    }
}
