namespace Talrotro.OfficeTools.SFM.Common
{
    /// <summary>
    /// Class for the field type
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// Implicit values 0 to 2 follow declaration order; reordering changes them.
        /// </summary>
        LastModified,
        CreationDate,
        AccessDate
    }
}
