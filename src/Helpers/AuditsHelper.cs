/*
 * Reads stored records from a key through the wrapper and saves them as transactions.
 * GetTransactions retries TryToGetTransactions, which decrypts the status page, checks its CRC and
 * key bytes, and then reads either eight-byte transaction records from page 10 on or sixteen-byte
 * audit entries through GetAudits from page 1 on. StoreTransaction validates each record, links it
 * to a door and a matching work order, and then adds or updates it. The key is erased only after
 * the status count of records has been used up, and the four repositories are static and shared by
 * every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CydaNix.Models.Company;
using CydaNix.Models.Door;
using CydaNix.Models.Transaction;

namespace CydaNix.Helpers
{
    public class AuditsHelper
    {
        /// <summary>
        /// These are static, so each constructor call replaces the repositories used by every
        /// instance and by StoreTransaction.
        /// </summary>
        public static DatabaseAccess.Interfaces.IDoorRepository DoorRepository { get; set; }
        public static DatabaseAccess.Interfaces.IStoredIbuttonRepository StoredIbuttonRepository { get; set; }
        public static DatabaseAccess.Interfaces.ITransactionRepository TransactionRepository { get; set; }
        public static DatabaseAccess.Interfaces.ICompanyRepository CompanyRepository { get; set; }

        private readonly IStaticWrapper _wrapper;

        public AuditsHelper(IStaticWrapper wrapper)
        {
            _wrapper = wrapper;
            DoorRepository = new DatabaseAccess.DoorRepository();
            StoredIbuttonRepository = new DatabaseAccess.StoredIbuttonRepository();
            TransactionRepository = new DatabaseAccess.TransactionRepository();
            CompanyRepository = new DatabaseAccess.CompanyRepository();
        }

        /// <summary>
        /// The given repositories go into the static properties, so they replace the ones in use
        /// for every instance.
        /// </summary>
        public AuditsHelper(IStaticWrapper wrapper, DatabaseAccess.DoorRepository doorRepository, DatabaseAccess.StoredIbuttonRepository storedIbuttonRepository, DatabaseAccess.TransactionRepository transactionRepository, DatabaseAccess.CompanyRepository companyRepository)
        {
            _wrapper = wrapper;
            DoorRepository = doorRepository;
            StoredIbuttonRepository = storedIbuttonRepository;
            TransactionRepository = transactionRepository;
            CompanyRepository = companyRepository;
        }


        /// <summary>
        /// Makes up to ten attempts and retries only on -1, while 0, -2, -3 or a count ends the
        /// loop at once. If all ten attempts give -1, -1 is returned.
        /// </summary>
        public int GetTransactions(string ibuttonAddress)
        {

            var result = 0;

            for (var i = 0; i < 10; i++)
            {
                result = TryToGetTransactions(ibuttonAddress);
                if (result != -1)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the record count from status byte 1 on success. Returns 0 for a blank status
        /// page or a count of zero, and -1 for a bad CRC, a failed page read, a failed erase or any
        /// exception. Returns -2 when the company key is missing or not 64 characters, and -3 when
        /// the key bytes do not match.
        /// </summary>
        public int TryToGetTransactions(string ibuttonAddress)
        {
            int result;
            try
            {
                int i;
                // The status page is read from page 63 and decrypted in place with the key address
                // before any check.
                var memory = _wrapper.ReadPage(63);

                GlobalHelper.DecryptStatus(ref memory, ibuttonAddress);

                // A page where every decrypted byte is 0x55 counts as blank, so the key is erased
                // and 0 is returned without a CRC check.
                var blank = true;

                for (i = 0; i < memory.Length; i++)
                {
                    if (memory[i] != 0x55)
                    {
                        blank = false;
                        break;
                    }
                }
                if (blank)
                {
                    iButton.EraseIB();
                    return 0;
                }
                // The CRC in byte 6 covers bytes 0-5. A mismatch returns -1, so GetTransactions
                // reads the page again.
                var crc = _wrapper.GetCrc(memory, 0, 6);
                if (crc != memory[6])
                {
                    return -1;
                }
                // pageCount counts down as records are handed on, while result keeps the starting
                // count to return.
                var pageCount = (byte)(memory[1] & 0xff);
                result = memory[1] & 0xff;
                // A count of zero deletes the stored entry for this key from the repository and
                // returns 0 without erasing the key.
                if (pageCount < 1)
                {
                    StoredIbuttonRepository.DeleteIbuttonWithIbuttonAddress(ibuttonAddress);
                    return 0;
                }

                var company = CompanyRepository.GetCompanyInformation();

                if (company.ProgKey == null || company.ProgKey.Length != 64)
                {
                    return -2;
                }

                var progKey = GlobalHelper.HexEncoding.GetBytes(Encryption.EncDec.Decrypt(company.ProgKey, Encryption.EncDec.Password), out i);

                // Status bytes 2-5 are compared with the key bytes counted back from the
                // second-to-last one. For a 32-byte key, memory[2..5] must equal progKey[30],
                // [29], [28], [27].
                for (i = 0; i < 4; i++)
                {
                    if (memory[i + 2] != progKey[progKey.Length - i - 2])
                    {
                        return -3;
                    }
                }

                // A first status byte above 128 marks audit entries, and whatever GetAudits
                // returns is returned unchanged.
                if ((memory[0] & 0xff) > 128)
                {
                    return GetAudits(memory);
                }

                // Each 32-byte page holds four records, at offsets 0, 8, 16 and 24, and each one
                // is unscrambled in place with tranOrder before it is stored. With a count of 6,
                // page 10 gives four records and page 11 gives two, and then the key is erased.
                i = 0;
                while (pageCount > 0)
                {
                    var pageNumber = 10 + i++;
                    var data = _wrapper.ReadPage(pageNumber);
                    
                    if (data == null || data.Count().Equals(0))
                    {
                        return -1;
                    }

                    for (var j = 0; j < 32; j += 8)
                    {
                        // Offsets past the count on the last page are neither unscrambled nor
                        // stored. A record that StoreTransaction rejects with 0 still uses up one
                        // count.
                        if (pageCount > 0)
                        {
                            GlobalHelper.Unscramble(ref data, iButton.tranOrder, j);
                            StoreTransaction(data, j, ibuttonAddress, false);
                            pageCount--;
                        }
                    }

                    // The key is erased only once every counted record has been handed on. A
                    // failed erase gives -1, so the whole read is retried and the records are
                    // passed to StoreTransaction again.
                    if (pageCount == 0)
                    {
                        if (_wrapper.EraseIbutton())
                        {
                            break;
                        }
                        return -1;
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                return -1;
            }
            return result;
        }

        /// <summary>
        /// Each 32-byte page from page 1 on holds two 16-byte entries, at offsets 0 and 16, each
        /// unscrambled in place with auditOrder. Entry bytes 2-9, taken in reverse, give the key
        /// address, and entry bytes 0-1 and 10-15 form an eight-byte record. With a count of 3,
        /// page 1 gives two records and page 2 gives one. Returns the count, or -1 on a null page
        /// or a failed erase, and exceptions pass to the caller.
        /// </summary>
        public int GetAudits(byte[] statusPage)
        {
            var audit = new byte[8];
            var pageCount = (byte)(statusPage[1] & 0xff);
            var returnVal = statusPage[1] & 0xff;
            var packet = 0;
            while (pageCount > 0)
            {
                var pageNumber = ++packet;
                var data = _wrapper.ReadPage(pageNumber);
                if (data == null)
                {
                    return -1;
                }
                for (var j = 0; j < 32; j += 16)
                {
                    GlobalHelper.Unscramble(ref data, iButton.auditOrder, j);

                    // This copies audit[0] from data[j + 9] down to audit[7] from data[j + 2], and
                    // the buffer is hex-encoded before it is reused for the record.
                    for (var k = 0; k < 8; k++)
                    {
                        audit[k] = data[j + 9 - k];
                    }

                    var ibuttonAddress = GlobalHelper.HexEncoding.ToString(audit);

                    for (var k = 0; k < 2; k++)
                    {
                        audit[k] = data[j + k];
                    }

                    for (var k = 2; k < 8; k++)
                    {
                        audit[k] = data[j + k + 8];
                    }

                    if (pageCount > 0)
                    {
                        // Byte 7 is replaced by a CRC computed here over bytes 0-6, and the record
                        // is stored with retrievedFromLock set, so NewRead becomes 'R'.
                        audit[7] = GlobalHelper.GetCrc(audit, 0, 7);
                        StoreTransaction(audit, 0, ibuttonAddress, true);
                        pageCount--;
                    }
                }

                if (pageCount == 0)
                {
                    if (_wrapper.EraseIbutton())
                    {
                        break;
                    }
                    return -1;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Record layout from start: bytes 0-1 are the door id, bytes 2-5 are Unix seconds, byte 6
        /// holds flags and byte 7 is the CRC over bytes 0-6. Returns the transaction id, or 0 for a
        /// bad CRC, an unknown door or a bad battery code. Throws when the record cannot be stored.
        /// </summary>
        public virtual int StoreTransaction(byte[] memory, int start, string ibuttonAddress, bool retrievedFromLock)
        {
            var newTransactionId = 0;
            try
            {
                
                var crc = _wrapper.GetCrc(memory, start, 7);
                if (crc != memory[start + 7])
                {
                    return 0;
                }
                // Bytes 2-5 are read in the machine's byte order as unsigned seconds. On
                // little-endian hardware, the bytes 10 00 00 00 give a time 16 seconds after the
                // epoch, and the result has Kind Unspecified.
                var clock = new DateTime(1970, 1, 1, 0, 0, 0);
                clock = clock.AddSeconds(BitConverter.ToUInt32(memory, start + 2));
                var transaction = new Transaction
                {
                    Clock = clock,
                    IbuttonId = ibuttonAddress
                };

                // The door id is read as a signed 16-bit value.
                var door = DoorRepository.GetDoor(BitConverter.ToInt16(memory, start));

                if (door == null)
                {
                    return 0;
                }

                transaction.Unit = door.DoorName;
                transaction.Activity = 0;
                transaction.Employee = 0;
                transaction.AddedBy = 0;

                // Bit 0 clear means Out, and the high nibble becomes Battery. Flags 0xA1 give In
                // with battery 10, flags 0x50 give Out with battery 5, and flags 0x31 are rejected
                // with 0.
                var flags = memory[start + 6];
                transaction.Out = (flags & 0x01) <= 0;
                flags >>= 4;
                flags &= 0x0F;
                if (flags != 10 && flags != 8 && flags != 5)
                {
                    return 0;
                }
                transaction.Battery = flags;
                transaction.Uploaded = 'F';
                transaction.NewRead = retrievedFromLock ? 'R' : 'T';

                // Only the first work order for this door name and key is used. Its activity,
                // adder and employee are copied, but activity and adder go back to 0 when the time
                // falls outside Starts to Ends. For an Out record, Ends moves to 23:59:59 of its
                // day, so a work order that ends at 09:00 still covers an exit at 18:00 that day.
                // Employee is kept in either case.
                var workOrders = StoredIbuttonRepository.GetWorkOrderForATransaction(transaction.Unit, ibuttonAddress);

                AuditDetails detail = null;

                if (workOrders.Count > 0)
                {
                    detail = workOrders.FirstOrDefault();
                }

                if (detail != null)
                {
                    transaction.Activity = detail.Activity;
                    transaction.AddedBy = detail.AddedBy;
                    transaction.Employee = detail.Employee;
                    var detailsEnds = detail.Ends;
                    if (transaction.Out)
                    {
                        detailsEnds = new DateTime(detail.Ends.Year, detail.Ends.Month, detail.Ends.Day, 23, 59, 59);
                    }

                    if (detail.Starts > transaction.Clock || detailsEnds < transaction.Clock)
                    {
                        transaction.Activity = 0;
                        transaction.AddedBy = 0;
                    }
                }

                // When GetTransactions finds a match, only its NewRead is updated and its id is
                // returned; otherwise the record is added as new.
                Transaction oldTransaction = null;

                List<Transaction> transactions = TransactionRepository.GetTransactions(transaction);
                if (transactions.Count > 0)
                {
                    oldTransaction = transactions.FirstOrDefault();
                }

                if (oldTransaction == null)
                {
                    newTransactionId = TransactionRepository.AddTransaction(transaction);
                    // 0 is a failed insert: the record is not stored, so the key must not be erased.
                    if (newTransactionId == 0)
                    {
                        throw new InvalidOperationException(Properties.Resources.DatabaseErrorMsg);
                    }
                }
                else
                {
                    newTransactionId = oldTransaction.TransactionId;
                    oldTransaction.NewRead = retrievedFromLock ? 'R' : 'T';
                    TransactionRepository.UpdateTransaction(oldTransaction);
                }
                return newTransactionId;
            }
            catch (Exception ex)
            {
                // A record that could not be stored ends the read as failed (-1), so the key
                // keeps its records and is not erased.
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
