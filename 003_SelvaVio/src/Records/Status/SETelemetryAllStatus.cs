/*
 * Bundles a telemetry header with four status records in one object. Every field is created at
 * construction, so none is null unless a caller replaces it. The class holds no logic.
 */
namespace SelvaVio.Records.Status
{
    #region Using Directives


    #endregion

    public class SETelemetryAllStatus
    {
        #region Public Fields

        public SETelemetryHeader Header = new SETelemetryHeader();
        public SETelemetryStatus SeStat = new SETelemetryStatus();
        public SETelemetryAccumulatedStatus SeAccStatus = new SETelemetryAccumulatedStatus();
        public SETelemetryStatusISE1 IseStat1 = new SETelemetryStatusISE1();
        public SETelemetryStatusISE2 IseStat2 = new SETelemetryStatusISE2();

        #endregion //Public Fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SETelemetryAllStatus()
        {
        }

        #endregion //Constructors
    }
}
