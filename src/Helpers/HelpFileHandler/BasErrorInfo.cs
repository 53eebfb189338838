/*
 * Shows an exception in an error box. The text starts with procedure and module joined by a dot,
 * then the full text of the exception, and then an EXTRA line when extraInfo is not empty.
 */
using System;
using CydaNix.Helpers;

namespace CydaNix.Helpers.HelpFileHandler
{
    static class BasErrorInfo
    {
        public static void SehErrorHandle(Exception ex, string extraInfo, string procedure, string module)
        {
            var sProc = procedure + "." + module;
            var strMsg = sProc +": "+ ex;
            
            if (extraInfo.Length > 0)
            {
                strMsg = strMsg + Environment.NewLine+ "EXTRA: " + extraInfo;
            }
            System.Windows.Forms.MessageBox.Show(strMsg, "Runtime Error", System.Windows.Forms.MessageBoxButtons.OK,
                                                 System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
