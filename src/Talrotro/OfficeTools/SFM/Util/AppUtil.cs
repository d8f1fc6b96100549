using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.Util
{
    public static class AppUtil
    {
        /// <summary>
        /// The application id the service knows each Office application by, e.g. "SFM_EXCEL".
        /// </summary>
        public static string GetApplicationId(ApplicationType appType)
        {
            return "SFM_" + appType.ToString().ToUpperInvariant();
        }
    }
}
