using System;


namespace CydaNix.Helpers.IniFileHandler
{
    class Ini
    {
        /// <summary>
        /// Reads from a fixed path. The default value is passed through to IniReadValue.
        /// </summary>
        public static String GetIniValue(String MainSection, String key, String defaultValue)
        {
            IniFile MyIniFile = new IniFile(@"c:\FenlefenExpress\VAM\config.ini");
            String value = "";
            value = MyIniFile.IniReadValue(MainSection, key, defaultValue);
            return value;
        }

        /// <summary>
        /// Returns false and logs the error when the write throws, instead of passing the exception
        /// on.
        /// </summary>
        public static Boolean SetIniValue(String MainSection, String key, String value)
        {
            try
            {
                IniFile MyIniFile = new IniFile(@"c:\FenlefenExpress\VAM\config.ini");
                MyIniFile.IniWriteValue(MainSection, key, value);
                return true;
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}
