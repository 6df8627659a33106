/*
 * Limits the power-line device to replacing the comm board. Replacement is always reported as
 * supported, but IsBoardReplacable accepts only the comm board type and then defers to the base
 * check for it.
 */
using SelvaVio.Devices;

namespace ConfigurationTool.Src.Model.Devices.Base
{
    public abstract class SMI : SEPLCAbleDevice
    {
        public SMI(SEPortia portia, POLESTAR_MODE mode) : base(portia, mode)
        {            
        }

        public override bool IsBoardReplacementSupported() {
            return true;
        }

        public override bool IsBoardReplacable(DeviceType deviceType) {
            return DeviceType.COMM_BOARD_2_MODBUS == deviceType && base.IsBoardReplacable(deviceType);
        }

        public override SelvaVio.Devices.DeviceType[] GetSupportedDevicesForBoardReplacement() {
            DeviceType[] devices = new DeviceType[1];
            return devices;
        }
    }
}
