/*
 * Models an inverter whose power-stage DSP is reached through the device that each subclass
 * returns from GetDSPWithPower. It adds power-board firmware checks and country data on top of the
 * base device. UpdateVersions and DataUpdate_Spec read the DSP power version, IsOkByVersions
 * compares it with the required minimum, and DataUpdate_Regional turns the country index in
 * DataRegionalInverter into a short name. The UI data objects exist only between StartData and
 * CloseData, so the DataUpdate methods assume StartData has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Data;
using SelvaVio.Records.Parameter;

using BellaZa.Common;


using ConfigurationTool.Src.Data.Versions;
using ConfigurationTool.Src.Model.Data;


namespace ConfigurationTool.Src.Model.Devices.Base
{
    public abstract class Inverter : SEPLCAbleDevice
    {
        #region Members

        // UI Data
        private SystemStatusInverterDSP _dataSystemStatusInverterDSP;
        /// <summary>
        /// Holds the country index, which subclasses fill, and the short name, which
        /// DataUpdate_Regional derives from it.
        /// </summary>
        private RegionalDataInverter _regionalDataInverter;

        #endregion
        #region Prop / Public
        
        public abstract SWVersion GetDSPPwrVersion();

        public SystemStatusInverterDSP DataSystemStatusInverterDSP
        {
            get { return _dataSystemStatusInverterDSP; }
            set { _dataSystemStatusInverterDSP = value; }
        }

        public RegionalDataInverter DataRegionalInverter
        {
            get { return _regionalDataInverter; }
            set { _regionalDataInverter = value; }
        }

        #endregion
        #region CC

        public Inverter(SEPortia portia, POLESTAR_MODE mode)
            : base(portia, mode)
        {
        }

        #endregion
        #region Prop / Overrides

        /// <summary>
        /// A failed power-version read is swallowed, so the DSP keeps the power version it had
        /// before. With no DSP this step is skipped.
        /// </summary>
        public override void UpdateVersions()
        {
            base.UpdateVersions();

            SEInverterDSP dsp = GetInverterDSP();
            if (dsp != null)
            {
                try
                {
                    dsp.DeviceSWVersionPower = dsp.Command_InvDsp_Power_Version();
                }
                catch (Exception exc) { exc.ToString(); }
            }
        }

        /// <summary>
        /// Passes only if the base device passes and, when a minimum exists for the DSP's power
        /// device type, the power version is at least that minimum. A device type with no entry in
        /// minDeviceVersionsInfo is not checked. With no DSP only the base is checked.
        /// </summary>
        public override bool IsOkByVersions(MinimumDeviceVersions minDeviceVersionsInfo)
        {
            SEInverterDSP dsp = GetInverterDSP();
            MinimumDeviceVersion minVersion;

            // Inverter DSP
            minVersion = dsp != null ? minDeviceVersionsInfo.GetMinimumDeviceVersion(dsp.DeviceTypePower) : null;

            // Check the base device (the communication board)
            if (!base.IsOkByVersions(minDeviceVersionsInfo))
            {
                return false;
            }

            if (minVersion != null && !(dsp.DeviceSWVersionPower >= minVersion.MinVersion))
            {
                return false;
            }

            return true;
        }

        protected override void StartData()
        {
            base.StartData();

            _dataSystemStatusInverterDSP = new SystemStatusInverterDSP(this);
            _regionalDataInverter = new RegionalDataInverter(this);
        }

        /// <summary>
        /// Only the regional object is released here; the status object stays until StartData
        /// replaces it.
        /// </summary>
        protected override void CloseData()
        {
            _regionalDataInverter = null;

            base.CloseData();
        }

        /// <summary>
        /// The power version is read from the device only when none is cached or overrideSettings
        /// is true; otherwise the cached value is published to the status data. If the command is
        /// unsupported, the status keeps its previous PowerBoardVersion. With no DSP nothing is read.
        /// </summary>
        public override void DataUpdate_Spec(bool overrideSettings)
        {
            base.DataUpdate_Spec(overrideSettings);

            if (CommBoard == null)
            {
                return;
            }


            SEInverterDSP dsp = GetInverterDSP();

            if (dsp == null)
            {
                return;
            }

            try
            {
                if (dsp.DeviceSWVersionPower == null || overrideSettings)
                {
                    dsp.DeviceSWVersionPower = dsp.Command_InvDsp_Power_Version();
                }

                SWVersion dspSpecPowerVersion = dsp.DeviceSWVersionPower;
                DataSystemStatusInverterDSP.PowerBoardVersion = dspSpecPowerVersion;
            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }
        }

        public override void DataUpdate_Regional()
        {
            base.DataUpdate_Regional();

            if (CommBoard == null)
            {
                return;
            }

            // The country index comes from DataRegionalInverter, which subclasses set before
            // calling this method. For a known index, the short name comes from the static country
            // table. Otherwise comm board parameter 43 is read as text, and if that command is
            // unsupported the short name becomes empty.
            bool containsCountryIndex = SEInverterDSP.CountryDataList.ContainsKey((int)DataRegionalInverter.CountryIndex);
            string scalingFactor = "";
            if (containsCountryIndex)
            {
                DataCountry data = SEInverterDSP.CountryDataList[(int)DataRegionalInverter.CountryIndex];
                scalingFactor = data.ShortName;
            }
            else
            {
                // The country is not in the list - read comm board parameter 43
                try
                {
                    SEParam scalingFactorParam = CommBoard.Command_Params_Get(43);
                    string param = scalingFactorParam.GetParamAsString();
                    scalingFactor = param;
                }
                catch (SEExceptionCommandNotSupportedException)
                {
                }
            }

            DataRegionalInverter.CountryShortName = scalingFactor; 
        }

        #endregion
        #region Methods
        public virtual void SetInverterCountry(uint newCountryIndex)
        {
            SEInverterDSP dsp = GetInverterDSP();
            if (dsp != null)
            {
                dsp.Command_InvDsp_SetCountry(newCountryIndex);
            }
        }
        /// <summary>
        /// Fills the DSP's grid parameter table from the device, passing the current access level
        /// as an int along with the notifier; GetDSPGridParameters reads the result.
        /// </summary>
        public virtual void UpdateGridParameters(ISEParamUpdateNotifiable paramUpdateNotifier)
        {
            GetDSPWithPower().UpdateGridParametersFromDevice((int)AccessLevelData.AccessLevel, paramUpdateNotifier);
        }
        /// <summary>
        /// Returns null when there is no DSP, otherwise the table from GetGridParameterTableCopy.
        /// </summary>
        public virtual Dictionary<UInt16, ParamData> GetDSPGridParameters()
        {
            Dictionary<UInt16, ParamData> dspParams = null;
            SEDSP dsp = GetDSPWithPower();
            if (dsp != null)
            {
                dspParams = dsp.GetGridParameterTableCopy();
            }
            return dspParams;
        }
        public virtual void UpdateCommissioningTestParameters(ISEParamUpdateNotifiable paramUpdateNotifier)
        {
            GetDSPWithPower().UpdateCommissioningTestParametersFromDevice(paramUpdateNotifier);
        }
        /// <summary>
        /// Returns null when there is no DSP, otherwise the table filled by
        /// UpdateCommissioningTestParameters.
        /// </summary>
        public virtual Dictionary<UInt16, ParamData> GetCommissioningTestParameters()
        {
            Dictionary<UInt16, ParamData> dspParams = null;
            SEDSP dsp = GetDSPWithPower();
            if (dsp != null)
            {
                dspParams = dsp.GetCommissioningTestParameterTableCopy();
            }
            return dspParams;
        }
        
        #endregion
        #region Methods / Aux

        /// <summary>
        /// The explicit cast returns null when there is no DSP and throws InvalidCastException if
        /// the subclass returns a DSP of another type.
        /// </summary>
        public SEInverterDSP GetInverterDSP()
        {
            return (SEInverterDSP)GetDSPWithPower();
        }

        public override bool IsBoardReplacementSupported()
        {
            return true;
        }

        #endregion
    }
}
