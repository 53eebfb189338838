// Stand-in for the iButton reader library (OneWireAPI.NET): only the members the program calls.
// The reader is a folder named by VAM_READER_FOLDER; a key touched to it is a 2048-byte file
// (64 pages of 32 bytes) named by the key's 16-hex-digit address, family code last ("0A" for a
// vendor key). Writes go to the file. The adapter's own ID chip is always the last device on
// the bus, so a key, when there is one, is the first device and the chip the second.
// No folder means no reader: getDefaultAdapter throws.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using com.dalsemi.onewire.adapter;
using com.dalsemi.onewire.container;

namespace java.util
{
    public interface Enumeration
    {
        bool hasMoreElements();
        object nextElement();
    }
}

namespace com.dalsemi.onewire
{
    public class OneWireAccessProvider
    {
        public static DSPortAdapter getDefaultAdapter()
        {
            var folder = Environment.GetEnvironmentVariable("VAM_READER_FOLDER");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                throw new IOException("No iButton reader found.");
            return new DSPortAdapter(folder);
        }
    }
}

namespace com.dalsemi.onewire.adapter
{
    public class DSPortAdapter
    {
        public const int SPEED_REGULAR = 0;
        private const string AdapterChip = "0000000000000081";
        private readonly string _folder;
        private string[] _devices = new string[0];
        private int _next;

        internal DSPortAdapter(string folder) { _folder = folder; }

        public bool beginExclusive(bool blocking) { return true; }
        public void setSearchAllDevices() { }
        public void targetAllFamilies() { }
        public void setSpeed(int speed) { }

        /// <summary>
        /// Lists the bus: the first key file (if any), then the adapter's ID chip.
        /// </summary>
        public bool findFirstDevice()
        {
            if (!Directory.Exists(_folder)) return false;
            var key = Directory.GetFiles(_folder).Select(Path.GetFileName)
                .Where(name => name.Length == 16 && name.All(Uri.IsHexDigit)).OrderBy(name => name).FirstOrDefault();
            _devices = key == null ? new[] { AdapterChip } : new[] { key, AdapterChip };
            _next = 0;
            return true;
        }

        public OneWireContainer getFirstDeviceContainer()
        {
            _next = 1;
            return new OneWireContainer(Path.Combine(_folder, _devices[0]), _devices[0]);
        }

        public OneWireContainer getNextDeviceContainer()
        {
            if (_next >= _devices.Length) return null;
            var address = _devices[_next++];
            return new OneWireContainer(Path.Combine(_folder, address), address);
        }
    }
}

namespace com.dalsemi.onewire.container
{
    public interface MemoryBank
    {
        bool isNonVolatile();
    }

    public interface PagedMemoryBank : MemoryBank
    {
        void write(int startAddress, sbyte[] writeBuf, int offset, int length);
        void readPage(int page, bool readContinue, sbyte[] readBuf, int offset);
    }

    public class OneWireContainer
    {
        private readonly string _file;
        private readonly string _address;

        internal OneWireContainer(string file, string address)
        {
            _file = file;
            _address = address;
        }

        public string getAddressAsString() { return _address; }

        public java.util.Enumeration getMemoryBanks() { return new Banks(new FileMemoryBank(_file)); }

        private class Banks : java.util.Enumeration
        {
            private readonly IEnumerator _banks;
            private bool _hasNext;

            public Banks(params MemoryBank[] banks)
            {
                _banks = banks.GetEnumerator();
                _hasNext = _banks.MoveNext();
            }

            public bool hasMoreElements() { return _hasNext; }

            public object nextElement()
            {
                var bank = _banks.Current;
                _hasNext = _banks.MoveNext();
                return bank;
            }
        }

        /// <summary>
        /// The key's 2048 bytes of memory, kept in its file. A key taken off the reader (the file
        /// gone) fails every read and write.
        /// </summary>
        private class FileMemoryBank : PagedMemoryBank
        {
            private const int Size = 2048;
            private readonly string _file;

            public FileMemoryBank(string file) { _file = file; }

            public bool isNonVolatile() { return true; }

            public void write(int startAddress, sbyte[] writeBuf, int offset, int length)
            {
                if (startAddress + length > Size) throw new IOException("Write past the end of the memory.");
                using (var stream = new FileStream(_file, FileMode.Open, FileAccess.ReadWrite))
                {
                    stream.Position = startAddress;
                    stream.Write((byte[])(Array)writeBuf, offset, length);
                }
            }

            public void readPage(int page, bool readContinue, sbyte[] readBuf, int offset)
            {
                var memory = File.ReadAllBytes(_file);
                if (memory.Length < Size) throw new IOException("The key's memory is not 2048 bytes.");
                Buffer.BlockCopy(memory, page * 32, readBuf, offset, 32);
            }
        }
    }
}
