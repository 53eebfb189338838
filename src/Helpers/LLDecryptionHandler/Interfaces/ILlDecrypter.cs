/*
 * Declares one parameterless operation, DecryptLldFile, that reports its result as a bool.
 */
namespace CydaNix.Helpers.LLDecryptionHandler.Interfaces
{
    public interface ILlDecrypter
    {
        bool DecryptLldFile();
    }
}
