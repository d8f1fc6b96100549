namespace Talrotro.OfficeTools.SFM.Model
{ 
    /// <summary>
    /// Class for the file transfer operation types
    /// </summary>
    public enum FileTransferOperation
    {
        /// <summary>
        /// Neither value is zero, so default(FileTransferOperation) matches no member.
        /// </summary>
        Download = 1,
        Upload = 10
    }
}
