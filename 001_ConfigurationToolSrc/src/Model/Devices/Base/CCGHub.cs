/*
 * Models a hub product that is always built in POLESTAR_MODE.ACTIVE and never permits board
 * replacement.
 */
using ConfigurationTool.Src.Logic.Infra.Commands;
using ConfigurationTool.Src.Logic.Infra.Commands.CommonCommands;
using ConfigurationTool.Src.Logic.Infra.Commands.Events;
using SelvaVio.Devices;
using GalroMex.GalroMex.Commands;
using GalroMex.GalroMex.Commands.Events;
using BellaZa.AsyncUtils;
using SelvaVio.FirmwareUpgrade.FirmwareCommands;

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
