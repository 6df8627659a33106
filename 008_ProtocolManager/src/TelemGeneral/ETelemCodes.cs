/*
 * Numbers telemetry codes in blocks: each family has a base at a multiple of 0x100, and its codes
 * add small offsets.
 */
namespace TelemGeneral
{
using System.Net.Sockets;

using TerminalManager;

    public enum ETelemCodes
    {
        NO_TELEM = 0,
        VTELEM_TYPE = 0x100,
        /// <summary>
        /// Offsets from the base make this 0x101, and VTELEM_PRIVILEGED_EVENT 0x104.
        /// </summary>
        VTELEM_ALL_STATUS = VTELEM_TYPE + 1,
        VTELEM_SYS_STATUS = VTELEM_TYPE + 2,
        VTELEM_SYS_EVENT = VTELEM_TYPE + 3,
        VTELEM_PRIVILEGED_EVENT = VTELEM_TYPE + 4,
        PLCTELEM_TYPE = 0x200,
        PLCTELEM_GENERAL = PLCTELEM_TYPE + 1,
        JTELEM_TYPE = 0x300,
        /// <summary>
        /// Same four offsets as VTELEM, in the 0x300 block.
        /// </summary>
        JTELEM_ALL_STATUS = JTELEM_TYPE + 1,
        JTELEM_SYS_STATUS = JTELEM_TYPE + 2,
        JTELEM_SYS_EVENT = JTELEM_TYPE + 3,
        JTELEM_PRIVILEGED_EVENT = JTELEM_TYPE + 4,
    }
}
