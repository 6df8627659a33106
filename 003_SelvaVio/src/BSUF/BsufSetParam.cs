/*
 * Holds one parameter-setting step of an upgrade record: a parameter index with a numeric value,
 * an optional byte-encoded string and an IdMask, all exposed for XML serialization. The copy
 * constructor duplicates the string bytes, so the copy does not share an array with its source.
 * RunCommand builds an SEParam from the index, value and string and passes it to the device's
 * parameter-set command; IdMask is not put into that SEParam.
 */
using System;
using SelvaVio.Devices;
using System.Xml.Serialization;
using SelvaVio.Records.Parameter;
using BellaZa.Common;

namespace SelvaVio.BSUF
{
    [Serializable]
    public class BsufSetParam : BsufRecord
    {
        private uint _idMask;
        private ushort _index;
        private uint _value;
        private byte[] _valueString;

        [XmlElement("IdMask")]
        public uint IdMask
        {
            get { return _idMask; }
            set { _idMask = value; }
        }
        
        [XmlElement("Index")]
        public ushort Index
        {
            get { return _index; }
            set { _index = value; }
        }

        [XmlElement("Value")]
        public uint Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [XmlArray("ValueString")]
        public byte[] ValueString
        {
            get { return _valueString; }
            set { _valueString = value; }
        }

        /// <summary>
        /// XmlSerializer needs this constructor; it creates the object empty and fills it through
        /// the public setters.
        /// </summary>
        public BsufSetParam() {}

        public BsufSetParam(uint idMask, ushort index, uint value, byte[] valueString, uint size, RecordType type, ushort crc) : base(size, type, crc)
        {
            _idMask = idMask;
            _index = index;
            _value = value;
            _valueString = valueString;
        }

        /// <summary>
        /// If setParam is null, every field keeps its default, and a null ValueString stays null
        /// rather than becoming an empty array.
        /// </summary>
        public BsufSetParam(BsufSetParam setParam) : base(setParam)
        {
            if (setParam != null)
            {
                _idMask = setParam.IdMask;
                _index = setParam.Index;
                _value = setParam.Value;
                if (setParam.ValueString != null)
                {
                    var length = setParam.ValueString.Length;
                    _valueString = new byte[length];
                    Array.Copy(setParam.ValueString, _valueString, length);
                }
            }
        }

        public override void RunCommand(ObneViaDevice commDevice, ISEBSUFUpgradeNotifiable notifier)
        {
            // With no device, the step does nothing and raises no error.
            if (commDevice == null)
            {
                return;
            }
            // The bytes become a string only when present, so a record without ValueString sends a
            // null string alongside the numeric value.
            var sep = new SEParam {Index = _index, ValueUInt32 = _value, ValueString = _valueString != null ? Utils.ConvertBytesToString(_valueString) : null};
            commDevice.Command_Params_Set(sep, true, true);
        }
    }
}
