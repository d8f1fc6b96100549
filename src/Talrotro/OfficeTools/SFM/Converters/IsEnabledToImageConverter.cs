/*
 * Maps an enabled flag and a toolbar icon key to a pack URI string for the enabled or disabled
 * form of that icon. The key comes in as the converter parameter, and the bound value picks the
 * variant. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Talrotro.OfficeTools.SFM.Converters
{
    public class IsEnabledToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // A null value or parameter gives null, so the binding shows no image.
            if (value != null && parameter != null)
            {

                // The value is unboxed as bool, so any other type throws instead of yielding null.
                if ((bool)value)
                {
                    // Keys must match exactly; an unknown key leaves the switch and ends in the
                    // null below.
                    switch (parameter.ToString())
                    {
                        case "m_email_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_send.png";
                        case "m_delete_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_trash.png";
                        case "m_folder_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_folder.png";
                        case "m_setting_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_setting.png";
                        case "m_help_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_help.png";
                        case "m_refresh_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_refresh.png";
                        case "m_rename_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/pfm_icon_rename.png";
                    }
                }
                else
                {
                    // Same keys as above, each mapped to its file with the disabled suffix.
                    switch (parameter.ToString())
                    {
                        case "m_email_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_send_Disabled.png";
                        case "m_delete_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_trash_Disabled.png";
                        case "m_folder_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_folder_Disabled.png";
                        case "m_setting_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_setting_Disabled.png";
                        case "m_help_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_help_Disabled.png";
                        case "m_refresh_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/PFM_icon_refresh_Disabled.png";
                        case "m_rename_image":
                            return "pack://application:,,,/Talrotro.OfficeTools.SFM;component/Resources/pfm_icon_rename_disabled.png";
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// One way only: converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
