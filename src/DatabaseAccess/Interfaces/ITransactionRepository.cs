/*
 * Declares storage for transactions: add (returning an int), update, fetch by id or by a
 * Transaction argument, delete, and list audit, battery and all records.
 */
using System.Collections.Generic;
using CydaNix.Models.Transaction;

namespace CydaNix.DatabaseAccess.Interfaces
{
    public interface ITransactionRepository
    {
        List<Transaction> GetTransactions(Transaction transaction);
        int AddTransaction(Transaction transaction);
        void UpdateTransaction(Transaction transaction);
        List<TransactionRecords> GetAudits(char newRead);
        /// <summary>
        /// Takes a char, the same type GetAudits filters on.
        /// </summary>
        void UpdateRecords(char existingValueForNewRead);
        List<Transaction> GetNewlyRetrievedAudits();
        List<TransactionRecords> GetAllTransactions();
        void DeleteTransaction(int transactionId);
        Transaction GetTransactionById(int id);
        List<TransactionRecords> GetBatteryRecords();
    }
}
