namespace SelvaVio.Records.UnifiedControl
{
	public enum CalroLiaPairingStage
	{
		 NOT_IN_PAIRING_MODE	=0
		,WAIT_VIN_DECREASE		
		,CURRENT_MODEM_PAIRING	
		,CURRENT_MODEM_PAIRING_END	
		,OPT_DETECTION			
		,STR_DETECTION			
		,PAIRING_ENDED
		,COUNT

		// The stages of a remote pairing as the unified access view shows them, counted from 0.
		,idle = 0
		,encryption
		,validation
		,keyExchange
		,testing
		,committing
	}
}
