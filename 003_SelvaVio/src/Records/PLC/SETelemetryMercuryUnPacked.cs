/*
 * Public-field container for unpacked PLC telemetry; nothing here converts or validates, so every
 * field keeps its default until a caller fills it.
 */
using System;
using BellaZa.Common;

namespace SelvaVio.Records.PLC
{
    public class SETelemetryMercuryUnPacked
    {
        public const int VI_Q = 4;
        public const int VO_Q = 4;
        public const int POWER_Q = 3;
        public const int TEMP_Q = 2;
        public const int IIN_Q = 8;
        public UInt32 Id;
        public Single Iacc;
        public Single Power;
        public Single Iin;
        public Single Vin;
        public Single Vout;
        public Single AvgTemp;
        public UInt16 Seconds;
        public UInt16 Checksum;
        public EPlcTelemType Type;

        /// <summary>
        /// Separate from Checksum and false until a caller sets it.
        /// </summary>
        public Boolean ChecksumOK;

        public SETelemetryMercuryUnPacked()
        {
        } 

    }
}
