/*
 * Stand-in for the sign-in library: the access levels, lowest first. The program counts on this
 * order: it loops from one level above the current one up to AdminWebApps, and compares the int
 * value with the minimum view and write levels of device parameters (guest is 0). The names are
 * also dictionary keys, AdvancedToechnician spelled as the program spells it.
 */
namespace SESecurity
{
    public enum AccessLevels
    {
        LEVEL_GUEST = 0,
        USER,
        INSTALLER,
        COMMISSION,
        Technician,
        AdvancedToechnician,
        MasterAccess,
        AdminWebApps
    }
}
