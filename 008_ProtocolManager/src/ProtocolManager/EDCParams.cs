/*
 * Indexes of the DC parameters a Venus inverter lets the tool change while it runs.
 */
namespace ProtocolManager
{
    public enum EDCParams
    {
        PARAM_DC_MANAGER_FIXED_REF = 0,
    }
}
