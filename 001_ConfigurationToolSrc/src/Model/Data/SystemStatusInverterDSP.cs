/*
 * Holds an inverter's power-board firmware version in _dsp2Ver, exposed as PowerBoardVersion; the
 * base DeviceData receives the inverter.
 */
using ConfigurationTool.Src.Model.Devices.Base;
using BellaZa.Common;
namespace ConfigurationTool.Src.Model.Data
{
    public class SystemStatusInverterDSP : DeviceData
    {
        private SWVersion _dsp2Ver;

        public SWVersion PowerBoardVersion
        {
            get { return _dsp2Ver; }
            set { _dsp2Ver = value; }
        }

        public SystemStatusInverterDSP(Inverter inverter) : base(inverter) { }

    }
}
