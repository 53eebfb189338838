/*
 * Declares storage for iButton records kept per address and per program: add (returning an int),
 * update, delete by numeric id or by address, and flag as deleted or not programmed by a string
 * id. It also lists active and pending program records and audit details for a door and address.
 */
using System.Collections.Generic;
using CydaNix.Models.IbuttonProgram;
using CydaNix.Models.StoredIbutton;
using CydaNix.Models.Transaction;

namespace CydaNix.DatabaseAccess.Interfaces
{
    public interface IStoredIbuttonRepository
    {
        IEnumerable<StoredIbutton> GetIbuttons(string address);
        StoredIbutton GetIbuttonsForAProgram(int programId, string address);
        int AddIbutton(StoredIbutton newIbutton);
        void UpdateIbutton(StoredIbutton newIbutton);
        void MarkIbuttonAsDeleted(string iButtonId);
        List<AuditDetails> GetWorkOrderForATransaction(string doorName, string iButtonAddress);
        /// <summary>
        /// Takes the stored iButton id as a string, while DeleteIbutton takes an int.
        /// </summary>
        void MarkIbuttonAsNotProgrammed(string storedIbuttonId);
        void DeleteIbutton(int ibuttonId);
        List<IbuttonProgramRecords> GetActiveRecords();
        List<IbuttonProgramRecords> GetPendingRecords();
        void DeleteIbuttonWithIbuttonAddress(string address);
    }
}
