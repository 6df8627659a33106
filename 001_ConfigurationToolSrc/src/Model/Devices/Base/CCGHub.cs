/*
 * Models a hub product that is always built in POLESTAR_MODE.ACTIVE and never permits board
 * replacement.
 */
using SelvaVio.Devices;

namespace ConfigurationTool.Src.Model.Devices.Base
{
	public class CCGHub : SEProduct
	{
		/// <summary>
		/// The mode is fixed here, so callers can supply only the SEPortia.
		/// </summary>
		public CCGHub(SEPortia portia) : base(portia, POLESTAR_MODE.ACTIVE)
		{
		}

		public override bool IsBoardReplacementSupported() { return false; }

		/// <summary>
		/// Ignores deviceType and answers false for every type, consistent with
		/// IsBoardReplacementSupported.
		/// </summary>
		public override bool IsBoardReplacable(DeviceType deviceType)
		{
			return false;
		}
	}
}
