using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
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
        /// The operator function shown for a status: the name of the highest level (40, 30, 20,
        /// 10 or 0) that the status reaches, as the user dialog's tooltips describe them.
        /// </summary>
        public static string StatusDescription(this byte status)
        {
            var level = status >= 40 ? 40 : status / 10 * 10;
            return Properties.Resources.ResourceManager.GetString("Function" + level, Properties.Resources.Culture);
        }

        /// <summary>
        /// The 1-Wire CRC-8 (polynomial X^8 + X^5 + X^4 + 1) over length bytes from start.
        /// </summary>
        public static byte GetCrc(byte[] data, int start, int length)
        {
            byte crc = 0;
            for (var i = start; i < start + length; i++)
            {
                var value = data[i];
                for (var bit = 0; bit < 8; bit++)
                {
                    var mix = (byte)((crc ^ value) & 0x01);
                    crc >>= 1;
                    if (mix != 0) crc ^= 0x8C;
                    value >>= 1;
                }
            }
            return crc;
        }

        /// <summary>
        /// Encrypts a key's status page with the key's address: each byte is mixed with an address
        /// byte and the byte encrypted before it. DecryptStatus undoes it.
        /// </summary>
        public static void EncryptStatus(ref byte[] page, string address)
        {
            int discarded;
            var key = HexEncoding.GetBytes(address, out discarded);
            var previous = key[key.Length - 1];
            for (var i = 0; i < page.Length; i++)
            {
                page[i] = (byte)(page[i] ^ key[i % key.Length] ^ previous);
                previous = page[i];
            }
        }

        public static void DecryptStatus(ref byte[] page, string address)
        {
            int discarded;
            var key = HexEncoding.GetBytes(address, out discarded);
            var previous = key[key.Length - 1];
            for (var i = 0; i < page.Length; i++)
            {
                var encrypted = page[i];
                page[i] = (byte)(page[i] ^ key[i % key.Length] ^ previous);
                previous = encrypted;
            }
        }

        /// <summary>
        /// Puts the record at start back in order: its byte k is the stored byte order[k].
        /// </summary>
        public static void Unscramble(ref byte[] data, byte[] order, int start)
        {
            var record = new byte[order.Length];
            for (var k = 0; k < order.Length; k++) record[k] = data[start + order[k]];
            Array.Copy(record, 0, data, start, record.Length);
        }

        /// <summary>
        /// Stores the record at start in the key's byte order; Unscramble undoes it.
        /// </summary>
        public static void Scramble(ref byte[] data, byte[] order, int start)
        {
            var record = new byte[order.Length];
            for (var k = 0; k < order.Length; k++) record[order[k]] = data[start + k];
            Array.Copy(record, 0, data, start, record.Length);
        }

        private static readonly Random Junk = new Random();

        /// <summary>
        /// Fills the array from start to its end with random bytes.
        /// </summary>
        public static void FillJunk(ref byte[] data, int start)
        {
            lock (Junk)
            {
                for (var i = start; i < data.Length; i++) data[i] = (byte)Junk.Next(256);
            }
        }

        public static Font BoldFont(this Font font)
        {
            return new Font(font, FontStyle.Bold);
        }

        public static Font RegularFont(this Font font)
        {
            return new Font(font, FontStyle.Regular);
        }

        /// <summary>
        /// Hex text and bytes, two digits a byte, most significant digit first.
        /// </summary>
        public static class HexEncoding
        {
            /// <summary>
            /// Reads the hex digits of the text; discarded counts the other characters and a last
            /// odd digit.
            /// </summary>
            public static byte[] GetBytes(string hexString, out int discarded)
            {
                var digits = new StringBuilder();
                foreach (var c in hexString)
                {
                    if (Uri.IsHexDigit(c)) digits.Append(c);
                }
                discarded = hexString.Length - digits.Length + digits.Length % 2;
                var bytes = new byte[digits.Length / 2];
                for (var i = 0; i < bytes.Length; i++)
                    bytes[i] = byte.Parse(digits.ToString(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                return bytes;
            }

            public static string ToString(byte[] bytes)
            {
                var hex = new StringBuilder(bytes.Length * 2);
                foreach (var b in bytes) hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
                return hex.ToString();
            }
        }

        /// <summary>
        /// A checked-list item that shows Text and carries Value.
        /// </summary>
        public class CheckBoxItem
        {
            public string Text { get; set; }
            public string Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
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
