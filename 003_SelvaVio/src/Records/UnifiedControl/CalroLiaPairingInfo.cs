/*
 * Pairing outcomes numbered implicitly, from OK as 0 to UNKNOWN_FAILURE as 4.
 */
namespace SelvaVio.Records.UnifiedControl
{
	public enum CalroLiaPairingInfo
	{
		OK,
		INVERTER_OFF,
		NIGHT_MODE,
		PAIRING_IN_PROCESS,
		UNKNOWN_FAILURE
	}
}
