/*
 * Two one-way WPF binding converters. The first turns a DateTime into "MM/dd/yyyy HH:mm" text and
 * shows DateTime.MinValue as blank. The second maps a NodeInfoType to a pack URI string that names
 * an icon resource. Neither supports ConvertBack, so they only fit OneWay or OneTime bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Talrotro.OfficeTools.SFM.Converters {
    public class MinDateTimeConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value != null) {
                // This is an unboxing cast, so any non-null value that is not a DateTime throws
                // InvalidCastException.
                DateTime d = (DateTime)value;
                // DateTime.MinValue stands for "no date". Returning null leaves the bound cell
                // empty instead of showing a date in year 1.
                if (d == DateTime.MinValue) return null; 
                // The pattern puts the month first and uses HH, a 24-hour clock. A value at 3:05
                // in the afternoon prints its time as "15:05".
                return d.ToString("MM/dd/yyyy HH:mm");
            } else {
                return value;
            }
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }

    public class EnumToImageConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null) return string.Empty;
            // Node types without a case fall through to the empty string below, just as a null
            // value does.
            switch ((Model.NodeInfo.NodeInfoType)value) {
                case Model.NodeInfo.NodeInfoType.Trash:
                    return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_trash.png";
                case Model.NodeInfo.NodeInfoType.SharedWithMe:
                    return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_sharing_32x32.png";
                case Model.NodeInfo.NodeInfoType.Folder:
                    return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_folder.png";
                case Model.NodeInfo.NodeInfoType.Excel:
                    return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/bb_file.png";
                case Model.NodeInfo.NodeInfoType.PowerPoint:
                    return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PPT_file.png";
                case Model.NodeInfo.NodeInfoType.Word:
                    return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_Word.png";
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
