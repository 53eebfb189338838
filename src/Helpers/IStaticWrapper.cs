/*
 * Declares instance methods for a CRC over a byte range, reading a page, and erasing an iButton.
 */
namespace CydaNix.Helpers
{
    public interface IStaticWrapper
    {
        byte GetCrc(byte[] data, int start, int length);

        byte[] ReadPage(int page);

        bool EraseIbutton();
    }
}
