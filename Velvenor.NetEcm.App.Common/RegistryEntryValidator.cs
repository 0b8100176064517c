using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace Velvenor.NetEcm.App.Common
{
    public static class RegistryEntryValidator
    {
        private const string HKeyClassesRoot = @"HKEY_CLASSES_ROOT";
        private const string HKeyCurrentUser = @"HKEY_CURRENT_USER";
        private const string HKeyLocalMachine = @"HKEY_LOCAL_MACHINE";
        private const string HKeyUsers = @"HKEY_USERS";
        private const string HKeyCurrentConfig = @"HKEY_CURRENT_CONFIG";

        /// <summary>
        /// Splits 'HIVE\key\...\valueName' into hive, key path and value name. Only the five full
        /// hive names are accepted, compared ignoring case, and the returned hive is the upper-case
        /// constant. Example: 'hkey_local_machine\Software\Vendor\Ver' gives HKEY_LOCAL_MACHINE,
        /// 'Software\Vendor', 'Ver'.
        /// </summary>
        public static RegistryEntry ValidateAndSplit(string entryValue)
        {                      
            string hKey;
            string key;
            string valueName;

            var entryValueStringArray = entryValue.Split('\\');

            switch (entryValueStringArray[0].ToUpperInvariant())
            {
                case HKeyClassesRoot:
                    hKey = HKeyClassesRoot;
                    break;
                case HKeyCurrentUser:
                    hKey = HKeyCurrentUser;
                    break;
                case HKeyLocalMachine:
                    hKey = HKeyLocalMachine;
                    break;
                case HKeyUsers:
                    hKey = HKeyUsers;
                    break;
                case HKeyCurrentConfig:
                    hKey = HKeyCurrentConfig;
                    break;
                default:
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, @"RegistryKey '{0}' is not valid. It does not contain a valid Hive ({1},{2},{3},{4},{5}",
                        entryValue, HKeyClassesRoot, HKeyCurrentUser, HKeyLocalMachine, HKeyUsers, HKeyCurrentConfig));
            }

            // At least three segments are needed, so 'HKEY_CURRENT_USER\Software' throws. A
            // trailing backslash yields an empty value name.
            if (entryValueStringArray.Length > 2) 
            {
                valueName = entryValueStringArray[entryValueStringArray.Length - 1];
                // The key is the text between the first and last backslash, so nested keys keep
                // their inner backslashes.
                key = entryValue.Substring(entryValue.IndexOf('\\') + 1, entryValue.LastIndexOf('\\') - entryValue.IndexOf('\\') - 1);
            } 
            else 
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, @"RegistryKey '{0}' must contain a Hive, a Key and a ValueName.", entryValue));
            }

            return new RegistryEntry(hKey, key, valueName); 
        }
    }
}
