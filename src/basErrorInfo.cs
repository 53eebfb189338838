/*
 * Shows a modal error box titled Runtime Error whose text joins the procedure, the module, the
 * full exception text and, when given, an extra-info line.
 */
using System;

namespace CydaNix
{
    static class basErrorInfo
    {
        public static void SEHErrorHandle(System.Exception ex, string extraInfo, string procedure, string module)
        {
            string s = (procedure + ".") + module;
            string msg = ((s + ": ") + ex.ToString());

            string cap = "Runtime Error";

            // extraInfo must not be null, since its Length is read.
            if ((extraInfo.Length > 0))
            {
                msg = (msg + (Environment.NewLine + ("EXTRA: " + extraInfo)));
            }

            System.Windows.Forms.MessageBox.Show(msg, cap, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
        }
    }
}
