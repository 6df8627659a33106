/*
 * Public-field record of an event with its time stamp, count and header.
 */
using System;
using SelvaVio.Records.Status;
using BellaZa.Common;

namespace SelvaVio.Records.Extra
{
    public class SETelemetryPrivlidgedEvent
    {
        public uint TimeStamp;
        public EVenusEventCodes Event;
        public UInt16 NumOfEvents;
        /// <summary>
        /// Created with each instance, so Header is non-null unless reassigned.
        /// </summary>
        public SETelemetryHeader Header = new SETelemetryHeader();
    }
}
