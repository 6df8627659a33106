/*
 * Holds a product's language index as device data; it only stores the value that callers set and
 * read.
 */
using SelvaVio.Devices;

using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;

namespace ConfigurationTool.Src.Model.Data
{
    public class RegionalData : DeviceData
    {
        #region Members

        private uint _langaugeIndex;

        #endregion

        #region Prop / Public

        public uint LanguageIndex
        {
            get { return _langaugeIndex; }
            set { _langaugeIndex = value; }
        }

        #endregion

        #region CC

        public RegionalData(SEProduct product) : base(product)
        {
        }

        #endregion
    }
}
