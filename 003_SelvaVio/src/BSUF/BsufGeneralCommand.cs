/*
 * Holds one general command record in XML-serializable form. It has seven 16-bit header fields
 * (code, id, source, destination, expected response, retry count and timeout) and a raw byte
 * payload, and it passes size, record type and CRC to the BsufRecord base. Instances come from the
 * full-value constructor, from XmlSerializer through the parameterless constructor, or as copies
 * of another command.
 */
namespace SelvaVio.BSUF {
    [System.Serializable]
    public class BsufGeneralCommand : BsufRecord {
        private ushort _code;
        private ushort _id;
        private ushort _src;
        private ushort _dst;
        private ushort _expectedResponse;
        private ushort _numRetries;
        private ushort _cmdTimeout;
        private byte[] _data;

        #region Properties

        [System.Xml.Serialization.XmlElement("Code")]
        public ushort Code {
            get { return _code; }
            set { _code = value; }
        }

        [System.Xml.Serialization.XmlElement("Id")]
        public ushort Id {
            get { return _id; }
            set { _id = value; }
        }

        [System.Xml.Serialization.XmlElement("Source")]
        public ushort Source {
            get { return _src; }
            set { _src = value; }
        }

        [System.Xml.Serialization.XmlElement("Destination")]
        public ushort Destination {
            get { return _dst; }
            set { _dst = value; }
        }

        [System.Xml.Serialization.XmlElement("ExpectedResponse")]
        public ushort ExpectedResponse {
            get { return _expectedResponse; }
            set { _expectedResponse = value; }
        }

        [System.Xml.Serialization.XmlElement("NumberOfRetries")]
        public ushort NumberOfRetries {
            get { return _numRetries; }
            set { _numRetries = value; }
        }

        [System.Xml.Serialization.XmlElement("CommandTimeout")]
        public ushort CommandTimeout {
            get { return _cmdTimeout; }
            set { _cmdTimeout = value; }
        }

        /// <summary>
        /// XmlArray writes the payload as a list of individual byte elements rather than as one
        /// encoded value.
        /// </summary>
        [System.Xml.Serialization.XmlArray("Data")]
        public byte[] Data {
            get { return _data; }
            set { _data = value; }
        }

        #endregion Properties

        public BsufGeneralCommand() { }

        /// <summary>
        /// Stores the data array as passed, so the command and the caller share the same buffer
        /// afterwards.
        /// </summary>
        public BsufGeneralCommand(ushort code, ushort id, ushort src, ushort dst, ushort expResp, ushort retries, ushort timeout, byte[] data, uint size, RecordType type, ushort crc)
            : base(size, type, crc) {
                _code = code;
                _id = id;
                _src = src;
                _dst = dst;
                _expectedResponse = expResp;
                _numRetries = retries;
                _cmdTimeout = timeout;
                _data = data;
        }

        /// <summary>
        /// For a null source the field copying is skipped and these fields keep their defaults. A
        /// non-null source's payload is copied into a new array of the same length, so later edits
        /// to either command's bytes do not reach the other.
        /// </summary>
        public BsufGeneralCommand(BsufGeneralCommand generalCommand)
            : base(generalCommand) {
            if (null != generalCommand) {
                _code = generalCommand.Code;
                _id = generalCommand.Id;
                _src = generalCommand.Source;
                _dst = generalCommand.Destination;
                _expectedResponse = generalCommand.ExpectedResponse;
                _numRetries = generalCommand.NumberOfRetries;
                _cmdTimeout = generalCommand.CommandTimeout;

                // A null payload stays null in the copy instead of becoming an empty array.
                if (null != generalCommand.Data) {
                    int newLength = generalCommand.Data.Length;
                    _data = new byte[newLength];
                    System.Array.Copy(generalCommand.Data, _data, newLength);
                }
            }
        }

        public override void RunCommand(Devices.ObneViaDevice commDevice, ISEBSUFUpgradeNotifiable notifier) {
        }
    }
}
