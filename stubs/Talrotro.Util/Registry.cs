// Stand-in for the maker's registry wrapper (Talrotro.Util): the terminal's keys under the current
// user's registry, one root key, opened and read through IRegistryKey.
using System;
using Microsoft.Win32;

namespace Talrotro.Util
{
    public interface IRegistryKey : IDisposable
    {
        IRegistryKey OpenKey(string name);
        IRegistryKey OpenKey(string name, bool writable);
        object GetValue(string name);
        void SetValue(string name, object value);
    }

    public class BaseRegistryKey : IRegistryKey
    {
        /// <summary>The terminal's root key under HKEY_CURRENT_USER.</summary>
        public const string ROOT_PATH = @"Software\Talrotro";

        private readonly RegistryKey _key;

        private BaseRegistryKey(RegistryKey key)
        {
            _key = key;
        }

        /// <summary>The terminal's root key, created when it is missing.</summary>
        public static IRegistryKey GetJaltetraRegistryRoot()
        {
            return new BaseRegistryKey(Registry.CurrentUser.CreateSubKey(ROOT_PATH));
        }

        /// <summary>A missing subkey gives null, as the registry does.</summary>
        public IRegistryKey OpenKey(string name)
        {
            return OpenKey(name, false);
        }

        public IRegistryKey OpenKey(string name, bool writable)
        {
            RegistryKey key = writable ? _key.CreateSubKey(name) : _key.OpenSubKey(name);
            return key == null ? null : new BaseRegistryKey(key);
        }

        public object GetValue(string name)
        {
            return _key.GetValue(name);
        }

        public void SetValue(string name, object value)
        {
            _key.SetValue(name, value);
        }

        public void Dispose()
        {
            _key.Dispose();
        }
    }

    /// <summary>
    /// The terminal's feature flags, each a DWORD named as the property under the root's
    /// "Api Settings" key; an absent flag is false.
    /// </summary>
    public static class ApiRegistrySettings
    {
        public const string API_SETTINGS = "Api Settings";

        public static bool IsEnabledForSFMUploadFileNameFix { get { return Read("IsEnabledForSFMUploadFileNameFix"); } }
        public static bool IsDisabledForSFMNodeDictionaryFix { get { return Read("IsDisabledForSFMNodeDictionaryFix"); } }
        public static bool IsDisabledSFMParentIdFix { get { return Read("IsDisabledSFMParentIdFix"); } }
        public static bool IsEnabledForSFMSharedFolder { get { return Read("IsEnabledForSFMSharedFolder"); } }
        public static bool IsDisabledForSFMEmptyResponseCheck { get { return Read("IsDisabledForSFMEmptyResponseCheck"); } }

        private static bool Read(string flag)
        {
            using (IRegistryKey root = BaseRegistryKey.GetJaltetraRegistryRoot())
            using (IRegistryKey settings = root.OpenKey(API_SETTINGS))
            {
                object value = settings == null ? null : settings.GetValue(flag);
                return value != null && Convert.ToInt32(value) != 0;
            }
        }
    }
}
