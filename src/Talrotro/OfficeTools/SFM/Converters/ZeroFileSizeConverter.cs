/*
 * Turns sizes of zero or less into null and passes other values through.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Talrotro.OfficeTools.SFM.Converters
{
    public class ZeroFileSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed as int, so a boxed long or double throws.
            if (value != null && (int)value <= 0)
                return null;

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
