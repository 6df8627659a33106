/*
 * A DSP board that drives a power stage (inverter or SMI) and can say whether it is on and producing.
 */
using BellaZa.Common;
using GalroMex.SDP;
using SelvaVio.Records.Extra;

namespace SelvaVio.Devices
{
    public abstract class SEDSPWithPower : SEDSP
    {
        public SEDSPWithPower(uint address, bool applyOffset, CommManager commManager, ISECommDeviceOwnerable deviceOwner, SWVersion version, bool autoFill)
            : base(address, applyOffset, commManager, deviceOwner, version, autoFill)
        {
        }

        /// <summary>
        /// Whether the board is switched on and producing, and its power.
        /// </summary>
        public abstract DspOperatingData GetDspOperatingData();
    }
}
