// Stand-in for InnKeeper.Encryption, the file encryption of Fenlefen Express's .lld facility
// files. It is a reversible transform keyed by Serial: every byte is XORed with a SHA-256 key
// stream made from Serial and the block number, so applying it twice gives the file back.
// stubs/FenlefenExpress/make-lld.py makes the sample .lld files with the same transform.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace InnKeeper
{
    public class Encryption
    {
        public string Serial { get; set; }

        public bool DecryptFile(string source, string destination, bool overwrite)
        {
            if (!overwrite && File.Exists(destination)) return false;
            var data = File.ReadAllBytes(source);
            using (var sha = SHA256.Create())
            {
                for (var block = 0; block * 32 < data.Length; block++)
                {
                    var key = sha.ComputeHash(Encoding.ASCII.GetBytes(Serial + ":" + block));
                    for (var i = 0; i < 32 && block * 32 + i < data.Length; i++)
                        data[block * 32 + i] ^= key[i];
                }
            }
            File.WriteAllBytes(destination, data);
            return true;
        }
    }
}
