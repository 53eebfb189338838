/*
 * Reads and writes single settings in a config.ini at a fixed path through IniFile, creating a new
 * IniFile on every call.
 */
using System;


namespace CydaNix.Helpers.IniFileHandler
{
    class Ini
    {
        public static String GetIniValue(String section, String key, String defaultValue)
        {
            IniFile iniFile = new IniFile(@"c:\FenlefenExpress\VAM\config.ini");
            return iniFile.IniReadValue(section, key, defaultValue);
        }

        public static Boolean SetIniValue(String section, String key, String value)
        {
            try
            {
                IniFile iniFile = new IniFile(@"c:\FenlefenExpress\VAM\config.ini");
                iniFile.IniWriteValue(section, key, value);
                return true;
            }
            catch (Exception ex)
            {
                // Write failures are logged and returned as false instead of thrown; reads have no
                // such guard.
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}
