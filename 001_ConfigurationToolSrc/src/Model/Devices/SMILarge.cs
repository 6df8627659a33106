/*
 * Wraps a large single-phase device around a Voyager DSP that exists only while the comm board is
 * connected. StartDevice creates the Voyager and registers it as the PLC-commandable device before
 * the base start runs. ShutdownDevice reverses that order: the base shutdown runs first, and only
 * then is the Voyager disposed and cleared.
 */
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using BellaZa.Common;

namespace ConfigurationTool.Src.Model.Devices
{
    public class SMILarge : SMI
    {
        private SEVoyager _voyager;

        public SEVoyager Voyager
        {
            get
            {
                return _voyager;
            }
        }

        public SMILarge(SEPortia portia)
            : base(portia, POLESTAR_MODE.LARGE_1_PHASE)
        {
        }

        public override void StartDevice()
        {
            if (CommBoard != null && CommBoard.CommManager.IsConnected)
            {
                // The Voyager is built only when a board exists and is connected; otherwise it
                // stays null and the base start still runs.
                _voyager = new SEVoyager(CommBoard.Address, true, CommBoard.CommManager, this, new SWVersion(), true);//need version of lithium if we have multiple versions of Voyager
                _plcCommandableDevice = _voyager;
            }

            base.StartDevice();
        }

        public override void ShutdownDevice()
        {
            base.ShutdownDevice();
            if (_voyager != null)
            {
                _voyager.Dispose();
                _voyager = null;
            }
        }

        /// <summary>
        /// Throws NullReferenceException before a connected start or after shutdown, because the
        /// Voyager is then null.
        /// </summary>
        public override SWVersion GetDSPVersion()
        {
            return _voyager.DeviceSWVersion;
        }

        public override SEDSPWithPower GetDSPWithPower()
        {
            return _voyager;
        }

        public override uint GetNumberOfSecondsForFastPLCTelem()
        {
            return 0;//SMI should not have any plc telem data (fast or regular)
        }
    }
}
