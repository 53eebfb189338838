/*
 * Decrypts the facility file into the destination using an InnKeeper.Encryption object whose
 * Serial is set to "ABC", and returns the result of DecryptFile. Any exception from creating the
 * object or from decrypting gives false.
 */
using System;
using CydaNix.Helpers.LLDecryptionHandler.Interfaces;

namespace CydaNix.Helpers.LLDecryptionHandler
{
    public class LldDecrypter : ILlDecrypter
    {
        private readonly string _facilityFilePath;
        private readonly string _destination;

        public LldDecrypter(string facilityFilePath, string destination)
        {
            _facilityFilePath = facilityFilePath;
            _destination = destination;
        }

        public bool DecryptLldFile()
        {
            bool decrypted;

            try
            {
                var innKeeperEncryption = new InnKeeper.Encryption {Serial = "ABC"};
                decrypted = innKeeperEncryption.DecryptFile(_facilityFilePath, _destination, true);
            }
            catch (Exception)
            {
                decrypted = false;
            }
            return decrypted;
        }
    }
}
