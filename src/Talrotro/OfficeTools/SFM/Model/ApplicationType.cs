namespace Talrotro.OfficeTools.SFM.Model
{ 
    /// <summary>
    /// Possible application types supported by file manager service
    /// </summary>
    public enum ApplicationType 
    { 
        /// <summary>
        /// Implicit values 0 to 2 follow declaration order; reordering changes stored values.
        /// </summary>
        Excel,
        PowerPoint,
        Word
    }
}
