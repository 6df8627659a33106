namespace GalroMex.SDP.Packets
{
    /// <summary>
    /// Commands that are placed onto the bootloader for bootload and manipulation
    /// </summary>
    public enum ProtocolBootloaderCommands
    {
        PROD_CMD_BOOTLOADER_SECURE = 5120,                         // Secure only service the set of load commands
        PROT_CMD_BOOTLOADER_UNSECURE,                              // Unsecured does all this, and also write,verify,erase
        COUNT
    }
}
