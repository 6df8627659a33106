/*
 * Plain telemetry record built from auto-properties, next to a class that holds an ERROR constant.
 */
using System;

namespace Records
{
    public class XTelem
    {
        public ERecordType Type { get; set; }
        public uint Id { get; set; }
        public uint DstId { get; set; }
        public float Iin { get; set; }
        public float Vin { get; set; }
        public float Vout { get; set; }
        public float AccPower { get; set; }        
        public float AccIin { get; set; }
        public float Temperature { get; set; }
        public uint Seconds { get; set; }
        public uint Timestamp { get; set; }
        public uint ReceiverId { get; set; }
        public ushort ErrReport { get; set; }
    }
    public class XRecord
    {
        /// <summary>
        /// Equals float.MinValue, the most negative finite float value.
        /// </summary>
        public const float ERROR = -3.40282346638528860e+38f;
    }
}
