/*
 * Holds a version as Major, Minor and Build ushorts plus a uint Extra, all zeroed by the
 * constructor.
 */
namespace Records
{
    public class XVersion
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build; 
        public uint Extra;

        public XVersion()
        {
            Major = 0;
            Minor = 0;
            Build = 0;
            Extra = 0;
        }
    }
}
