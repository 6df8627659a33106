/*
 * Specializes the SMI base for Vega mode. StartDevice builds an SEVega on the comm board's address
 * and comm manager, but only when the board exists and is connected, and stores it as the
 * PLC-commandable device before the base start runs. The DSP queries then answer from that SEVega.
 * ShutdownDevice stops the base first and then disposes and clears it.
 */
using System.Diagnostics.CodeAnalysis;
using SelvaVio.Devices;
using BellaZa.Common;

namespace ConfigurationTool.Src.Model.Devices
{
    /// <summary>
	/// Representation of the SMI device.
	/// </summary>
    public class SMISmall : Base.SMI
    {
        #region Variables

		/// <summary>
		/// Null until StartDevice finds a connected comm board, and null again after
		/// ShutdownDevice.
		/// </summary>
		private SEVega _vega;

		#endregion // Variables
        
        #region Properties

        public SEVega Vega
        {
            get
            {
                return _vega;
            }
        }

        #endregion
        
		#region Public Methods

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="portia"></param>
        public SMISmall(SEPortia portia)
            : base(portia, POLESTAR_MODE.POLESTAR_MODE_VEGA)
        {
        }

		/// <summary>
		/// Open a connection with the SMI.
		/// </summary>
		public override void StartDevice()
		{
		    if (CommBoard != null && CommBoard.CommManager.IsConnected)
		    {
		        _vega = new SEVega(CommBoard.Address, true, CommBoard.CommManager, this, new SWVersion(), true);
		        _plcCommandableDevice = _vega;
		    }
		    base.StartDevice();
		}

		/// <summary>
		/// Dispose the object and remove the device from the data manager.
		/// </summary>
		public override void ShutdownDevice()
		{
            base.ShutdownDevice();

			if (_vega != null)
			{
                _vega.Dispose();
				_vega = null;
			}
		}

        /// <summary>
        /// Returns current DSP version of device.
        /// </summary>
        /// <returns></returns>
        public override SWVersion GetDSPVersion()
        {
            // Reads through Vega, so this needs a prior StartDevice that found a connected board.
            return Vega.DeviceSWVersion;
        }

        /// <summary>
        /// Returns current SEDSPWithPower.
        /// </summary>
        /// <returns></returns>
        public override SEDSPWithPower GetDSPWithPower()
        {
            return _vega;
        }

        /// <summary>
        /// A fixed value that does not depend on the connection state.
        /// </summary>
        public override uint GetNumberOfSecondsForFastPLCTelem()
        {
            return 80;
        }

        #endregion // Public Methods
    }
}
