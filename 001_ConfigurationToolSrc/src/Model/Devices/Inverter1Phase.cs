/*
 * Single-phase inverter whose DSP is an SEVenus. The SEVenus is created when the device starts on
 * a connected comm board and is disposed on shutdown. It serves the base class both as the
 * PLC-commandable device and as the DSP with power.
 */
namespace ConfigurationTool.Src.Model.Devices
{
    using SelvaVio.Devices;
    using SelvaVio.Exceptions;

    using ConfigurationTool.Src.Model.Devices.Base;

    using BellaZa.Common;
    using SelvaVio.Records.Parameter;

    public class Inverter1Phase : ConfigurationTool.Src.Model.Devices.Base.Inverter
    {
        #region Members

        private SEVenus _venus = null;

        #endregion

        #region Prop / Public

        public SEVenus Venus { get { return _venus; } }

        #endregion

        #region CC

        /// <summary>
        /// CC
        /// </summary>
        public Inverter1Phase(SEPortia portia)
            : base(portia, POLESTAR_MODE.Default_Mode)
        {
        }

        #endregion


        #region Events - Overrides

        /// <summary>
        /// The SEVenus is built only while the comm board is connected, and before base.StartDevice
        /// runs. If the board is not connected, _venus stays null and GetDSPWithPower returns null.
        /// </summary>
        public override void StartDevice()
        {
            if (CommBoard != null && CommBoard.CommManager.IsConnected)
            {
                _venus = new SEVenus(CommBoard.Address, true, CommBoard.CommManager, this, new SWVersion(), null, true);
                _plcCommandableDevice = _venus;
            }

            base.StartDevice();
        }
        public override void ShutdownDevice()
        {
            base.ShutdownDevice();

            if (_venus != null)
            {
                _venus.Dispose();
                _venus = null;
            }
        }

        /// <summary>
        /// Reads device parameter 7 into CountryIndex before calling the base, so the base's
        /// country-name lookup uses the fresh index. If the command is unsupported, the previous
        /// index is kept.
        /// </summary>
        public override void DataUpdate_Regional()
        {
            try
            {
                SEParam p_countryCode = _venus.Command_Params_Get((ushort)7);
                uint countryCode = p_countryCode.ValueUInt32;
                DataRegionalInverter.CountryIndex = countryCode;
            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }

            base.DataUpdate_Regional();
        }

        #endregion
        #region Prop / Overrides

        public override SWVersion GetDSPVersion()
        {
            return Venus.DeviceSWVersion;
        }

        public override SWVersion GetDSPPwrVersion()
        {
            return Venus.DeviceSWVersionPower;
        }

        public override SEDSPWithPower GetDSPWithPower()
        {
            return _venus;
        }

        public override uint GetNumberOfSecondsForFastPLCTelem()
        {
            return 40;
        }
        #endregion
    }
}
