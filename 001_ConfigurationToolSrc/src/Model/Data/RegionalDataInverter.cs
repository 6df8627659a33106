/*
 * Holds an inverter's country index and its short name. The inverter's DataUpdate_Regional fills
 * the short name from the index.
 */
using SelvaVio.Devices;

using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;


namespace ConfigurationTool.Src.Model.Data
{
    public class RegionalDataInverter : DeviceData
    {
        #region Inner Classes/Structs/Enums

        public const int COUNTRY_INDEX_ITALY1 = 7;
        public const int COUNTRY_INDEX_ITALY2 = 50;

        #endregion
        #region Members

        private uint _countryIndex;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _countryShortName = "";

        #endregion
        #region Prop / Public

        public uint CountryIndex
        {
            get { return _countryIndex; }
            set { _countryIndex = value; }
        }

        public string CountryShortName
        {
            get { return _countryShortName; }
            set { _countryShortName = value; }
        }

        #endregion

        #region CC

        public RegionalDataInverter(Inverter inverter)
            : base(inverter)
        {
        }

        #endregion
    }
}
