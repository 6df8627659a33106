/*
 * Groups a timestamp, an event code and a telemetry header for one system error record. Every
 * field is public and initialized, so Header is never null on a new object.
 */
namespace SelvaVio.Records.Extra
{
    #region Using Directives

    using SelvaVio.Records.Status;

    #endregion

    public class SETelemetrySystemError
    {
        #region Public Fields

        public uint TimeStamp = new uint();

        public EVenusEventCodes Error = new EVenusEventCodes();

        public SETelemetryHeader Header = new SETelemetryHeader();

        #endregion //Public Fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SETelemetrySystemError()
        {
        }

        #endregion //Constructors
    }
}
