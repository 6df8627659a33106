namespace SelvaVio.Records.UnifiedControl
{
	public enum CalroLiaProductFamily
	{
		INV_1_PHASE = 1,
		INV_3_PHASE,
		SMI,
		GATEWAY,
		COMBINER_CABINET,
		COUNT
	}
}
