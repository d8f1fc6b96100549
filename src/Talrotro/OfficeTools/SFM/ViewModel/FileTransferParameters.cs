namespace Talrotro.OfficeTools.SFM.ViewModel
{
    /// <summary>
    /// The command parameter of the progress view model's Save and Download commands.
    /// </summary>
    public class FileTransferParameters
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string ParentUiEntry { get; set; }
        public string UiEntry { get; set; }
        public int FileSize { get; set; }
    }
}
