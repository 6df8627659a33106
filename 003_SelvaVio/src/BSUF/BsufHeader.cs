/*
 * Header record of a BSUF file. It adds a script ID and a Portia ID to the size, record type and
 * CRC kept by BsufRecord. Public getters and setters expose both IDs as XML elements, and the
 * parameterless constructor is there for XML serialization.
 */
using System;
using System.Xml.Serialization;
using SelvaVio.Devices;

namespace SelvaVio.BSUF
{
    [Serializable]
    public class BsufHeader : BsufRecord
    {
        private uint _scriptId;
        private uint _portiaId;


        [XmlElement("ScriptId")]
        public uint ScriptId
        {
            set { _scriptId = value; }
            get { return _scriptId; }
        }

        [XmlElement("PortiaId")]
        public uint PortiaId
        {
            set { _portiaId = value; }
            get { return _portiaId; }
        }

        public BsufHeader() {}

        public BsufHeader(uint scriptId, uint portiaId, uint size, RecordType type, ushort crc) : base(size, type, crc)
        {
            _scriptId = scriptId;
            _portiaId = portiaId;
        }

        /// <summary>
        /// Copies both IDs from another header. With a null argument they stay zero, and the base
        /// constructor receives the null as given.
        /// </summary>
        public BsufHeader(BsufHeader header) : base(header)
        {
            if (header != null)
            {
                _scriptId = header.ScriptId;
                _portiaId = header.PortiaId;
            }
        }

        /// <summary>
        /// Reports every header as valid without inspecting any field.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Running a header record does nothing with the device or the notifier.
        /// </summary>
        public override void RunCommand(ObneViaDevice commDevice, ISEBSUFUpgradeNotifiable notifier) {}
    }
}
