/*
 * Parses a panel telemetry record: receiver and destination IDs, a seconds value and five float
 * measurements, read after the base class has handled the record. ParseRecord returns the stream
 * position reached so the caller can continue from there.
 */
using BellaZa.Common;

namespace SelvaVio.Records.Telemetry
{
    public class SETelemetryPanel : SETelemetry
    {
        uint _receiveId;
        uint _dstId;
        uint _secs;
        float _vIn;
        float _vOut;
        float _iIn;
        float _accPower;
        float _temp;

        #region Properties
        public uint ReceiverId
        {
            get { return _receiveId; }
            set { _receiveId = value; }
        }

        public uint DstId
        {
            get { return _dstId; }
            set { _dstId = value; }
        }

        public uint Seconds
        {
            get { return _secs; }
            set { _secs = value; }
        }

        public float Vin
        {
            get { return _vIn; }
            set { _vIn = value; }
        }

        public float Vout
        {
            get { return _vOut; }
            set { _vOut = value; }
        }

        public float Iin
        {
            get { return _iIn; }
            set { _iIn = value; }
        }

        public float AccPower
        {
            get { return _accPower; }
            set { _accPower = value; }
        }

        public float Temperature
        {
            get { return _temp; }
            set { _temp = value; }
        }
        #endregion

        public SETelemetryPanel()
        {
        }

       public override long ParseRecord(ref byte[] data, long position)
        {
            base.ParseRecord(ref data, position);
            // Three 32-bit integers, 12 bytes, are read first; the five floats add 20 more, 32
            // bytes in all.
            ReceiverId = Reader.ReadUInt32();
            DstId = Reader.ReadUInt32();
            Seconds = Reader.ReadUInt32();
            // Each read advances the stream, so Vin is the first float after Seconds and
            // Temperature the last.
            Vin = Reader.ReadSingle();
            Vout = Reader.ReadSingle();
            Iin = Reader.ReadSingle();
            AccPower = Reader.ReadSingle();
            Temperature = Reader.ReadSingle();
            return MemStream.Position;
        }        
    }
}
