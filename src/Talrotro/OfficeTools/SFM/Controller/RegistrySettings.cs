/*
 * Reads and writes named string values in the File Manager subkey of the terminal's registry root.
 * Each get and set asks for the root and the subkey again and disposes both before returning, so
 * nothing is held between calls.
 */
using Talrotro.Util;

namespace Talrotro.OfficeTools.SFM.Controller
{
    /// <summary>
    /// The file manager's own settings, kept under the terminal's registry root in "File Manager".
    /// </summary>
    public static class RegistrySettings
    {
        private const string FILE_MANAGER_KEY = "File Manager";

        public static readonly RegistrySetting FileManagerColumns = new RegistrySetting("FileManagerColumns");

        /// <summary>A string value; null when it was never written.</summary>
        public class RegistrySetting
        {
            private readonly string _name;

            public RegistrySetting(string name)
            {
                _name = name;
            }

            public string Value
            {
                get
                {
                    using (IRegistryKey root = BaseRegistryKey.GetJaltetraRegistryRoot())
                    using (IRegistryKey key = root.OpenKey(FILE_MANAGER_KEY))
                    {
                        // A missing subkey gives null instead of an error. A stored value that is
                        // not a string also reads as null through the as cast.
                        return key == null ? null : key.GetValue(_name) as string;
                    }
                }
                set
                {
                    using (IRegistryKey root = BaseRegistryKey.GetJaltetraRegistryRoot())
                    using (IRegistryKey key = root.OpenKey(FILE_MANAGER_KEY, true))
                    {
                        key.SetValue(_name, value);
                    }
                }
            }
        }
    }
}
