using System;
using System.Windows.Forms;
using CydaNix.Helpers;

namespace CydaNix.Helpers.HelpFileHandler
{
    public sealed class BasHtmlHelp
    {
        private static CHtmlHelp _mobjHtmlHelp;
        /// <summary>
        /// Created on first access and shared by every caller.
        /// </summary>
        public static CHtmlHelp HtmlHelp
        {
            get { return _mobjHtmlHelp ?? (_mobjHtmlHelp = new CHtmlHelp()); }
        }

        /// <summary>
        /// An empty name falls back to the default help file. A name containing \ or / (a Unix
        /// path starts with one) is returned unchanged; otherwise it is prefixed with the current
        /// directory, so "x.chm" becomes "&lt;cwd&gt;\x.chm".
        /// </summary>
        public static string HelpFileFullPath(string vstrHelpFileNameOrFullPath)
        {
            if (vstrHelpFileNameOrFullPath.Length == 0)
            {
                vstrHelpFileNameOrFullPath = HelpFile();
            }
            if (vstrHelpFileNameOrFullPath.IndexOf("\\") >= 0 | vstrHelpFileNameOrFullPath.IndexOf("/") >= 0)
            {
                return vstrHelpFileNameOrFullPath;
            }
            return AppPath() + vstrHelpFileNameOrFullPath;
        }

        public static string AppPath()
        {
            return Environment.CurrentDirectory + "\\";
        }

        public static string HelpFile()
        {
            return GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";
        }
    }
}
