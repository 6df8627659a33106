/*
 * Enumerations for BSUF files: the encryption kind, the file type, ID masks and the record kind.
 * Explicit numbers are fixed values and are not derived.
 */
namespace SelvaVio.BSUF
{
    public enum EncryptionType
    {
        NONE,
        XOR_MAGIC,
        FUTURE
    }

    public enum FileType
    {
        SCRIPT_V_1_0 = 0,
        BSUF_STATE_FILE = 0xFFFF
    }

    public enum IDMask
    {
        PORTIA = 0x000000,
        DIGITAL = 0x800000,
        PWR = 0xC00000
    }

    public enum RecordType
    {
        HEADER,
        GENERAL
    }
}
