/*
 * The seed of the CRC-16 over frames of the inverter's power stage, the same 0x5A5A every
 * checksum of the protocol starts from.
 */
namespace ProtocolManager
{
    public enum ECrcIniVal
    {
        inv_pwr_crc_ini_val = 0x5A5A,
    }
}
