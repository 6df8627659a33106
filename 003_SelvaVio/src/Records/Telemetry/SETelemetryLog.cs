/*
 * Parses a log telemetry record into an error code followed by five float parameters. ParseRecord
 * defers to the base class first, then reads 24 bytes, 4 for the code and 4 for each parameter,
 * and returns the stream position reached.
 */
using BellaZa.Common;

namespace SelvaVio.Records.Telemetry
{
    public class SETelemetryLog : SETelemetry
    {
        uint _errCode;
        float _param0;
        float _param1;
        float _param2;
        float _param3;
        float _param4;

        #region Properties

        public uint ErrorCode
        {
            get { return _errCode; }
            set { _errCode = value; }
        }

        public float Param0
        {
            get { return _param0; }
            set { _param0 = value; }
        }

        public float Param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        public float Param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        public float Param3
        {
            get { return _param3; }
            set { _param3 = value; }
        }

        public float Param4
        {
            get { return _param4; }
            set { _param4 = value; }
        }

        #endregion

        public SETelemetryLog()
        {
        }

        public override long ParseRecord(ref byte[] data, long position)
        {
            base.ParseRecord(ref data, position);
            // Unlike the other telemetry parsers these reads assign the fields directly instead of
            // going through the properties; the result is the same, since the setters only store
            // the value.
            _errCode = Reader.ReadUInt32();
            _param0=Reader.ReadSingle();
            _param1=Reader.ReadSingle();
            _param2=Reader.ReadSingle();
            _param3=Reader.ReadSingle();
            _param4=Reader.ReadSingle();
            return MemStream.Position;
        }
    }
}
