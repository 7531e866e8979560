/*
 * A registry key as Registry and COptions use it, kept over Microsoft.Win32's registry. Value names
 * are matched without regard to case, as on Windows: Mono's registry tells "PrintcheckboxNetto"
 * from "PrintcheckBoxNetto", and COptions.Save and Load spell three names in those two ways.
 */
using System;
using Microsoft.Win32;

namespace Pocket_Seller
{
    public class RegistryKey
    {
        Microsoft.Win32.RegistryKey key;

        /// <summary>
        /// Root key by its handle: 0x80000000 HKEY_CLASSES_ROOT … 0x80000003 HKEY_USERS.
        /// </summary>
        public RegistryKey(uint hKey, string name)
        {
            key = Microsoft.Win32.RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)hKey), RegistryView.Default);
        }

        RegistryKey(Microsoft.Win32.RegistryKey key)
        {
            this.key = key;
        }

        public RegistryKey CreateSubKey(string subKey)
        {
            return new RegistryKey(key.CreateSubKey(subKey));
        }

        public object GetValue(string name, object defaultValue)
        {
            return key.GetValue(StoredName(name), defaultValue);
        }

        public void SetValue(string name, object value)
        {
            key.SetValue(StoredName(name), value);
        }

        public void Close()
        {
            key.Close();
        }

        /// <summary>
        /// The name the value is stored under, in whatever case; the name itself when there is none.
        /// </summary>
        string StoredName(string name)
        {
            foreach (string n in key.GetValueNames())
            {
                if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase))
                    return n;
            }
            return name;
        }
    }
}
