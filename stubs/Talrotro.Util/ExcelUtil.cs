// Stand-in for the maker's COM helpers (Talrotro.Util.Excel and
// Talrotro.OfficeTools.WPF.Controls.Utils): releasing an Office reference and finding a visual parent.
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Talrotro.Util.Excel
{
    public static class ExcelUtil
    {
        /// <summary>Releases a COM reference, when it is one, and clears the caller's variable.</summary>
        public static void Release<T>(ref T comObject) where T : class
        {
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
            }
            comObject = null;
        }
    }
}

namespace Talrotro.OfficeTools.WPF.Controls.Utils
{
    public static class VisualTreeHelperMethods
    {
        /// <summary>The nearest ancestor of type T in the visual tree, or null.</summary>
        public static T GetVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = child == null ? null : VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }
    }
}
