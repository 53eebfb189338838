using System;
using System.Windows.Forms;
using CydaNix.Views;

namespace CydaNix
{
    internal static class Program
    {
        /// <summary>
        /// Shows the login; the main menu follows once it compiles.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var login = new Login())
            {
                if (login.IsDisposed) return;
                login.ShowDialog();
            }
        }
    }
}
