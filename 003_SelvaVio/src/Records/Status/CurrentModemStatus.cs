namespace SelvaVio.Records.Status
{
    public enum CurrentModemStatus
    {
        /// <summary>
        /// Idle
        /// with last message received as ACK\NACK 
        /// </summary>
        CRNTMDM_INIT=0,
        /// <summary>
        /// IDLE state –  in direct pairing and false request from push button
        /// </summary>
        CRNTMDM_WAIT_VIN_DECREASE,
        /// <summary>
        /// IDLE state – in simple request or direct pairing
        /// </summary>
        CRNTMDM_IDLE,
        /// <summary>
        /// Sending/pairing state
        /// </summary>
        CRNTMDM_SENDING,
        /// <summary>
        /// Error state
        /// </summary>
        CRNTMDM_ERROR,
        /// <summary>
        /// In master mode and received (using broadcast) pairing request
        /// </summary>
        CRNTMDM_NOT_IN_PAIRING_STATE
    }
}
