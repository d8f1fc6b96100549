/*
 * Picks the search icon for empty text and the clear icon once any text is present.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Talrotro.OfficeTools.SFM.Converters
{
    public class TextToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and empty both count as empty; whitespace counts as text.
            if (value == null || value.ToString() == string.Empty)
            {
                return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_search.png";
            }

            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_search_clear.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
