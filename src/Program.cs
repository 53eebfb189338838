using System;
using System.Windows.Forms;
using CydaNix.Views;

namespace CydaNix
{
    internal static class Program
    {
        /// <summary>
        /// Shows the login; a good login opens the main menu for that user.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var login = new Login())
            {
                if (login.IsDisposed || login.ShowDialog() != DialogResult.OK) return;
                Application.Run(new Views.MainMenu(login.User, login.Status));
            }
        }
    }
}
