namespace Talrotro.OfficeTools.SFM.Model
{
    public partial class PowerPointComponent
    {
        /// <summary>
        /// Rents the running PowerPoint named by the cookie once; later calls reuse it until Dispose
        /// releases it.
        /// </summary>
        void RentPowerPointApp()
        {
            if (_powerPointApp == null)
                _powerPointApp = RentPowerPointApplication(_powerPointCookie);
        }
    }
}
