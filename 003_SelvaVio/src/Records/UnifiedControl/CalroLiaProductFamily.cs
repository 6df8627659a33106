namespace SelvaVio.Records.UnifiedControl
{
	public enum CalroLiaProductFamily
	{
		INV_1_PHASE = 1,
		INV_3_PHASE,
		SMI,
		GATEWAY,
		COMBINER_CABINET,
		COUNT,

		// The families above under the names the program uses, and the ones it adds.
		SINGLE_PHASE_INVERTER = INV_1_PHASE,
		SINGLEPHASE_INVERTER = INV_1_PHASE,
		MULTIPLE_PHASE_INVERTER = INV_3_PHASE,
		THREEPHASE_INVERTER = INV_3_PHASE,
		POWER_OPTIMAZER = SMI,
		CHARGING_CABINET = COMBINER_CABINET,
		ENERGY_HUB = COUNT + 1,
		POWERVAULT,
		COMM
	}
}
