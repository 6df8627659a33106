/*
 * Carries two values for a PLC-capable device's DSP: the digital board's software version and
 * whether that board can be replaced. Both are plain get/set properties with no checks or change
 * notifications.
 */
using BellaZa.Common;

using ConfigurationTool.Src.Model.Devices.Base;

namespace ConfigurationTool.Src.Model.Data
{
    public class SystemStatusDSP : DeviceData
    {
        #region Private Fields
        private SWVersion _dsp1Ver;
        private bool _digitalBoardReplacable;

        #endregion

        #region Public Properties
        public SWVersion DigitalBoardVersion
        {
            get
            {
                return _dsp1Ver;
            }
            set
            {
                _dsp1Ver = value;
            }
        }
        
        public bool DigitalBoardReplacable
        {
            get
            {
                return _digitalBoardReplacable;
            }
            set
            {
                _digitalBoardReplacable = value;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Only forwards the owning device to DeviceData, so both values keep their defaults until
        /// they are set.
        /// </summary>
        public SystemStatusDSP(SEPLCAbleDevice plcAbleDevice) : base(plcAbleDevice) { }

        #endregion

    }
}
