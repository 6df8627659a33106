/*
 * Controller types numbered 0 to 5, with COUNT at 6 giving how many precede it.
 */
namespace SelvaVio.Records.UnifiedControl
{
	public enum CalroLiaControllerType
	{
		PORTIA = 0,
		VENUS_DIGITAL_MANAGER,
		VENUS_DIGITAL_POWER,
		JUPITER_DIGITAL_MANAGER,
		JUPITER_DIGITAL_POWER,
		VEGA_DIGITAL_MANAGER,
		COUNT
	}
}
