using System;
using System.IO;
using System.Windows.Forms;

namespace CydaNix.Helpers
{
    /// <summary>
    /// Helpers shared by the screens: the data folder, the error log and the list items.
    /// </summary>
    public static class GlobalHelper
    {
        /// <summary>
        /// The data folder, ending with a separator. VAM_DATA_FOLDER overrides the default.
        /// </summary>
        public static string ProgPath()
        {
            var folder = Environment.GetEnvironmentVariable("VAM_DATA_FOLDER");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FenlefenExpress"), "VAM");
            return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Appends a line to ErrorLog.txt in the data folder; a failure to write is ignored.
        /// </summary>
        public static void ErrorLog(string message, string detail)
        {
            try
            {
                File.AppendAllText(ProgPath() + "ErrorLog.txt",
                    DateTime.Now + " " + message + " " + detail + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Completes the typed text with the first matching item; with limitToList a key that
        /// matches nothing is dropped.
        /// </summary>
        public static void AutoComplete(ComboBox comboBox, KeyPressEventArgs e, bool limitToList)
        {
            if (char.IsControl(e.KeyChar)) return;
            var typed = comboBox.Text.Substring(0, comboBox.SelectionStart) + e.KeyChar;
            var index = comboBox.FindString(typed);
            if (index >= 0)
            {
                comboBox.SelectedIndex = index;
                comboBox.SelectionStart = typed.Length;
                comboBox.SelectionLength = comboBox.Text.Length - typed.Length;
                e.Handled = true;
            }
            else
            {
                e.Handled = limitToList;
            }
        }

        /// <summary>
        /// The operator function shown for a status: the description of the highest level (40,
        /// 30, 20, 10 or 0) that the status reaches.
        /// </summary>
        public static string StatusDescription(this byte status)
        {
            var level = status >= 40 ? 40 : status / 10 * 10;
            return Language.ResourceManager.GetString("Status" + level, Language.Culture);
        }

        /// <summary>
        /// A list item that shows Name and carries Value.
        /// </summary>
        public class ComboBoxItem
        {
            public ComboBoxItem(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; set; }
            public string Value { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
