namespace Talrotro.OfficeTools.SFM.Model
{
    public partial class ExcelComponent
    {
        /// <summary>
        /// Rents the running Excel named by the cookie once; later calls reuse it until Dispose
        /// releases it.
        /// </summary>
        void RentExcelApp()
        {
            if (_excelApp == null)
                _excelApp = RentExcelApplication(_excelCookie);
        }
    }
}
