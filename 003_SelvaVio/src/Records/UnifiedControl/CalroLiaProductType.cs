namespace SelvaVio.Records.UnifiedControl
{
	public enum CalroLiaProductType
	{
		VENUS = 0,
		JUPITER,
		VEGA,
		GATEWAY,
		GEMINI,
		SATURN,
		MARS,
		VOYAGER,
		CCG_GATEWAY = 30,
		FIRE_FIGHTERS_GATEWAY,
		HOME_GATEWAY,
		HOME_GATEWAY_REPEATER,
		COUNT
	}
}
