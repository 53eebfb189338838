using System;
using System.IO;
using CydaNix.Helpers;
using CydaNix.Helpers.Encryption;

namespace CydaNix.Tests
{
    /// <summary>
    /// Writes key files in the reader folder the way a lock leaves them, with the program's own
    /// CRC, scrambling and status encryption.
    /// </summary>
    public static class LockKeys
    {
        public const string ProgrammingKey = "5A00000012345604";

        /// <summary>
        /// The reader folder of the whole test run: iButton keeps the reader it first found.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "vam-test-reader-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        /// <summary>
        /// Empties the reader folder and names it for the reader stand-in.
        /// </summary>
        public static void ClearReader()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("VAM_READER_FOLDER", Folder);
        }

        /// <summary>
        /// Decrypts the key's status page as the program reads it.
        /// </summary>
        public static byte[] ReadStatus(string address)
        {
            var page = new byte[32];
            Array.Copy(File.ReadAllBytes(Path.Combine(Folder, address)), 63 * 32, page, 0, 32);
            GlobalHelper.DecryptStatus(ref page, address);
            return page;
        }

        /// <summary>
        /// The company's ProgKey for ProgrammingKey, as the programming-button screen stores it.
        /// </summary>
        public static string ProgKey { get { return EncDec.Encrypt(ProgrammingKey, EncDec.Password); } }

        /// <summary>
        /// An 8-byte record: door number, Unix seconds, flags (battery in the high nibble, bit 0
        /// set for In), CRC.
        /// </summary>
        public static byte[] Record(int door, DateTime clock, bool isIn, int battery)
        {
            var record = new byte[8];
            BitConverter.GetBytes((short)door).CopyTo(record, 0);
            BitConverter.GetBytes((uint)(clock - new DateTime(1970, 1, 1)).TotalSeconds).CopyTo(record, 2);
            record[6] = (byte)((battery << 4) | (isIn ? 1 : 0));
            record[7] = GlobalHelper.GetCrc(record, 0, 7);
            return record;
        }

        public static string Write(string address, byte[] memory)
        {
            var file = Path.Combine(Folder, address);
            File.WriteAllBytes(file, memory);
            return file;
        }

        /// <summary>
        /// The status page 63 with command, record count and the programming key's four bytes,
        /// encrypted with the key's address.
        /// </summary>
        public static void Status(byte[] memory, string address, byte command, int count, string programmingKey)
        {
            int discarded;
            var key = GlobalHelper.HexEncoding.GetBytes(programmingKey, out discarded);
            var page = new byte[32];
            GlobalHelper.FillJunk(ref page, 7);
            page[0] = command;
            page[1] = (byte)count;
            for (var i = 0; i < 4; i++) page[i + 2] = key[key.Length - i - 2];
            page[6] = GlobalHelper.GetCrc(page, 0, 6);
            GlobalHelper.EncryptStatus(ref page, address);
            Array.Copy(page, 0, memory, 63 * 32, 32);
        }

        /// <summary>
        /// A vendor key with the lock's transaction records from page 10, four to a page.
        /// </summary>
        public static string Transactions(string address, string programmingKey, params byte[][] records)
        {
            var memory = new byte[2048];
            Status(memory, address, 2, records.Length, programmingKey);
            for (var i = 0; i < records.Length; i++)
            {
                var record = (byte[])records[i].Clone();
                GlobalHelper.Scramble(ref record, iButton.tranOrder, 0);
                Array.Copy(record, 0, memory, 10 * 32 + i * 8, 8);
            }
            return Write(address, memory);
        }

        /// <summary>
        /// A key programmed for audit retrieval after locks wrote their audit records from page
        /// 1, two to a page: door, the recorded key's address (reversed), clock, flags, CRC.
        /// </summary>
        public static string Audits(string address, string programmingKey, string recordedKey, params byte[][] records)
        {
            var memory = new byte[2048];
            Status(memory, address, (byte)(128 + records.Length), records.Length, programmingKey);
            int discarded;
            var recorded = GlobalHelper.HexEncoding.GetBytes(recordedKey, out discarded);
            for (var i = 0; i < records.Length; i++)
            {
                var audit = new byte[16];
                Array.Copy(records[i], 0, audit, 0, 2);
                for (var k = 0; k < 8; k++) audit[9 - k] = recorded[k];
                Array.Copy(records[i], 2, audit, 10, 6);
                GlobalHelper.Scramble(ref audit, iButton.auditOrder, 0);
                Array.Copy(audit, 0, memory, 32 + i * 16, 16);
            }
            return Write(address, memory);
        }
    }
}
