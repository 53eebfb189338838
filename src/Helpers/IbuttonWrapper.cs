namespace CydaNix.Helpers
{
    /// <summary>
    /// The key on the reader, through the static iButton class, for AuditsHelper.
    /// </summary>
    public class IbuttonWrapper : IStaticWrapper
    {
        public byte GetCrc(byte[] data, int start, int length)
        {
            return GlobalHelper.GetCrc(data, start, length);
        }

        public byte[] ReadPage(int page)
        {
            return iButton.ReadPage(page);
        }

        public bool EraseIbutton()
        {
            return iButton.EraseIB();
        }
    }
}
