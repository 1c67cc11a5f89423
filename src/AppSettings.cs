/*
 * Reads and writes keys in the executable's own appSettings section. A write opens the exe config,
 * adds or overwrites the key, saves only what changed and refreshes the cached section. A read
 * opens the file again each time, and a missing key is written back with an empty value so that
 * later reads find it.
 */
using System;
using System.Configuration;

namespace LanleVex
{
    public static class AppSettings
    {
        public static void AddUpdateAppSettings(string key, string value)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                // The Settings indexer gives null for an absent key, so a new key is added rather
                // than assigned.
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                configFile.Save(ConfigurationSaveMode.Modified);  
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (ConfigurationErrorsException)
            {
                Console.WriteLine("Error writing app settings");
            }
        }

        public static string selectAppSettings(string key)
        {
            try
            {
                // Under Mono, RefreshSection leaves AppSettingsReader on the values read at start,
                // so the file itself is read. A key absent from appSettings throws here, which sends
                // control to the catch below.
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                string value = configFile.AppSettings.Settings[key].Value;
                return value;
            }
            catch (Exception)
            {
                Console.WriteLine("Error select app settings");
                // Any failure, including an absent key, stores an empty value for that key and
                // returns empty.
                AddUpdateAppSettings(key,"");
                return "";
            }
        }
    }
}
