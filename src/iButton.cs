/*
 * Talks to a 1-Wire iButton through the default adapter. The GetAddress getter connects on demand,
 * picks the first device and stores its container and address in static fields, and the page read
 * and write methods then use that container's first non-volatile memory bank. Pages are 32 bytes,
 * so page n starts at byte n*32, and C# bytes are mapped to the signed bytes the library expects
 * and back. EraseIB builds an encrypted blank status page, writes it to page 63 and, on success,
 * marks the key as not programmed in storage. GetAddress must run before any page access, because
 * container is only set there.
 */
using System;
using System.Linq;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using com.dalsemi.onewire;
using com.dalsemi.onewire.adapter;
using com.dalsemi.onewire.container;

namespace CydaNix
{
    public static class iButton
    {
        //OneWire API classes
        private static DSPortAdapter adapter;
        /// <summary>
        /// Set only by GetAddress; while it is null, page reads and writes throw, and their catch
        /// blocks report failure.
        /// </summary>
        private static OneWireContainer container;

        #region "Strings and byte arrays for iButton actions"

        //Bytes writing for programming and erasing for devices
        internal static byte[] tranOrder = { 6, 1, 3, 0, 7, 4, 2, 5 }; //for status, customer no, groups, add, edit, delete, start, end

        internal static byte[] auditOrder = { 15, 10, 6, 12, 3, 9, 14, 8, 0, 2, 7, 13, 4, 11, 1, 5 };//550,380,190,470,60,280,530,80,420,530,90,490,120,270,160,250

        /// <summary>
        /// Counts consecutive polls that found no device: the first two misses return "No iButton",
        /// and from the third on the reader is reported as not connected.
        /// </summary>
        static int missedReads;
        static string address = "";

        #endregion

        #region "Private methods"

        //Get adapter
        static void GetAdapter()
        {
            try
            {
                //Setup the 1-Wire adapter
                adapter = OneWireAccessProvider.getDefaultAdapter();
                adapter.beginExclusive(true);

                adapter.setSearchAllDevices();
                adapter.targetAllFamilies();
                adapter.setSpeed(DSPortAdapter.SPEED_REGULAR);

            }
            catch (Exception er)
            {
                GlobalHelper.ErrorLog(er.Message,er.StackTrace);
                // A failed setup leaves adapter null, so the next GetAddress call tries the setup
                // again.
                adapter = null;
            }
        }

        //Write method
        public static bool WritePage(int page, byte[] content, bool verify)
        {
            bool ok = false;
            // Returns the last attempt's result, so false means all ten attempts failed.
            for (int count = 0; count < 10; count++) //try 10 times or exit if success
            {
                ok = TryToWritePage(page, content, verify);
                if (ok) { break; }
            }
            return ok;
        }

        private static bool TryToWritePage(int page, byte[] content, bool verify)
        {
            // Pages above 63 are rejected before any device access.
            if (page > 63) { return false; } //no page with number greater than 63

            MemoryBank bank;
            PagedMemoryBank nvBank = null;

            //Turn bytes into sbytes
            sbyte[] buffer = new sbyte[content.Length];

            for(int count = 0; count<content.Length; count++ )
            {
                // Maps 0..255 onto the signed range without changing the bits; for example, 200
                // becomes -56.
                buffer[count] = (content[count] > 127) ? (sbyte)(content[count] - 256) : (sbyte)content[count];
            }
            
            sbyte[] readBuffer = new sbyte[32];

            try
            {
                //Get the memory bank
                java.util.Enumeration banks = container.getMemoryBanks();
                while (banks.hasMoreElements())
                {
                    bank = (MemoryBank)banks.nextElement();

                    if (bank.isNonVolatile()) //we want the NV bank
                    {
                        // If no bank is non-volatile, nvBank stays null and the write below
                        // throws, which the catch turns into false.
                        nvBank = (PagedMemoryBank)bank;
                        break;
                    }
                }

                //write to iButton
                nvBank.write(page * 32, buffer, 0, buffer.Length);

                // A mismatch counts as a failed attempt, so WritePage tries again.
                if (verify) //read page and verify with written data
                {
                    nvBank.readPage(page, false, readBuffer, 0);

                    for (int count = 0; count < buffer.Length; count++)
                    {
                        if (buffer[count] != readBuffer[count]) { return false; }
                    }
                }

                return true;
            }
            catch (Exception er)
            {
                GlobalHelper.ErrorLog(er.Message,er.StackTrace);
                return false;
            }
        }

        //Read method
        public static byte[] ReadPage(int page)
        {
            MemoryBank bank;
            PagedMemoryBank nvBank = null;
            
            //Read buffers, turning bytes to sbytes
            sbyte[] buffer = new sbyte[32];
            byte[] readBuffer = new byte[buffer.Length];

            try
            {
                //Get the memory bank
                java.util.Enumeration banks = container.getMemoryBanks();
                while (banks.hasMoreElements())
                {
                    bank = (MemoryBank)banks.nextElement();

                    if (bank.isNonVolatile()) //we want the NV bank
                    {
                        nvBank = (PagedMemoryBank)bank;
                        break;
                    }
                }

                //read iButton
                nvBank.readPage(page, false, buffer, 0);

                for (int count = 0; count < buffer.Length; count++)
                {
                    // This reverses the write mapping; for example, -56 becomes 200.
                    readBuffer[count] = (buffer[count] < 0) ? (byte)(buffer[count] + 256) : (byte)buffer[count];
                }

                return readBuffer;
            }
            catch (Exception er)
            {
                GlobalHelper.ErrorLog(er.Message,er.StackTrace);
                // Null signals any failure, including having no container yet.
                return null;
            }
        }
                    
        #endregion

        #region "Public methods"

        //Get address
        public static string GetAddress
        {
            get
            {

                try
                {
                    if (adapter == null) { GetAdapter(); } //try to reconnect

                    if (adapter == null || !adapter.findFirstDevice())
                    {
                        address = "";
                        if (missedReads > 1)
                        { return "iButton reader not connected"; }
                        else
                        {
                            missedReads++;
                            return "No iButton";
                        }
                    }
                    else //found an iButton
                    {
                        missedReads = 0;
                        container = adapter.getFirstDeviceContainer();

                        // The address is only recorded when getNextDeviceContainer also returns a
                        // container; otherwise the key is reported missing even though container
                        // has already been set.
                        if (adapter.getNextDeviceContainer() == null)
                        {
                            address = "";
                            return "No iButton";
                        }
                        else
                        {
                            address = container.getAddressAsString();
                        }
                    }

                }
                catch (Exception er)
                {
                    // address then holds the text "No iButton" itself, and EraseIB would use that
                    // as its encryption input.
                    missedReads = 0;
                    GlobalHelper.ErrorLog(er.Message,er.StackTrace);
                    address = "No iButton";
                }

                // The result is either a status message or a device address, so callers can only
                // tell them apart by the text.
                return address;
            }
        }

        //Erase iButton

        public static bool EraseIB()
        {
            //Forming the bytes
            byte[] newStatus = new byte[32];

            GlobalHelper.FillJunk(ref newStatus, 0);

            newStatus[0] = 0;

            newStatus[1] = 0;

            // The check value is set after bytes 0 and 1 are zeroed, so it reflects them, and
            // encryption follows with the current address, which GetAddress must have set.
            newStatus[6] = GlobalHelper.GetCrc(newStatus, 0, 6);

            //Encrypting bytes
            GlobalHelper.EncryptStatus(ref newStatus, address);

            //Write to device
            try
            {
                //set all transactions to inactive once the key is erased, so both stay in step
                var written = WritePage(63, newStatus, true);
                // WritePage catches its own errors, so the catch below mainly covers the
                // repository call.
                if (written)
                    new StoredIbuttonRepository().MarkIbuttonAsNotProgrammed(address);

                return written;
            }
            catch (Exception er)
            {
                GlobalHelper.ErrorLog(er.Message, er.StackTrace);
            }

            // Reached only when the repository update throws, in which case the page may already
            // have been erased.
            return false;
        }
        
        #endregion    
  }
}
