using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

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

    /// <summary>
    /// A text box for the filter text; each change raises ApplicationCommands.Find with the text.
    /// Its look is in Themes/Generic.xaml.
    /// </summary>
    public class SearchBox : TextBox
    {
        static SearchBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchBox), new FrameworkPropertyMetadata(typeof(SearchBox)));
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            ApplicationCommands.Find.Execute(Text, this);
        }
    }
}
