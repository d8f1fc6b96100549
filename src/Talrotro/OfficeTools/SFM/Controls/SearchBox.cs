using System.Windows;
using System.Windows.Controls;

namespace Talrotro.OfficeTools.SFM.Controls
{
    /// <summary>
    /// Search box state
    /// </summary>
    public enum SearchBoxState
    {
        /// <summary>
        /// Implicit values 0 to 3 follow declaration order; reordering changes them.
        /// </summary>
        Prompt,
        Input,
        Text,
        Search
    }
    public enum SearchMode
    {
        Instant,
        Regular
    };
}
