/*
 * Word positions in a Venus inverter's version answer (manager major, minor, power stage major,
 * minor, manager build, then the power stage build, which older inverters leave out).
 */
namespace ProtocolManager
{
    public enum EVenusVersions
    {
        VERSION_DATA_VENUS_PWR_BUILD = 5,
    }
}
