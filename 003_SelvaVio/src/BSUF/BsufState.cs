/*
 * Stores the progress of a script run as plain XML-serializable values: script and Portia
 * identifiers, the last record run and its offset, a timestamp, a completion byte and a CRC. It
 * has no logic. The constructors only fill the fields: a parameterless one for the serializer, one
 * taking every value, and a copy constructor.
 */
namespace SelvaVio.BSUF
{
    #region Using Directives

    using System;
    using System.Xml.Serialization;

    #endregion

    [Serializable]
    [XmlRootAttribute("BsufState")]
    public class BsufState
    {
        #region Private Fields

        private UInt32 _scriptId;
        private UInt32 _portiaId;
        /// <summary>
        /// 16-bit, so a record number above 65535 can't be stored here.
        /// </summary>
        private ushort _lastRecordRan;
        private UInt32 _lastModifiedTimeStamp;
        private UInt32 _lastRecordOffset;
        /// <summary>
        /// A byte rather than a bool, and the class attaches no meaning to its values.
        /// </summary>
        private byte _executionComplete;
        /// <summary>
        /// 32-bit here, while Bsuf.GlobalCrc is 16-bit, so the two don't convert into each other
        /// without a cast.
        /// </summary>
        private UInt32 _crc;
        #endregion // Private Fields

        #region Public Properties

        [XmlElement("ScriptId")]
        public UInt32 ScriptId
        {
            get { return _scriptId; }
            set { _scriptId = value; }
        }

        [XmlElement("PortiaId")]
        public UInt32 PortiaId
        {
            get { return _portiaId; }
            set { _portiaId = value; }
        }

        [XmlElement("LastRecordRan")]
        public ushort LastRecordRan
        {
            get { return _lastRecordRan; }
            set { _lastRecordRan = value; }
        }

        [XmlElement("LastModifiedTimeStamp")]
        public UInt32 LastModifiedTimeStamp
        {
            get { return _lastModifiedTimeStamp; }
            set { _lastModifiedTimeStamp = value; }
        }

        [XmlElement("LastRecordOffset")]
        public UInt32 LastRecordOffset
        {
            get { return _lastRecordOffset; }
            set { _lastRecordOffset = value; }
        }

        [XmlElement("ExecutionComplete")]
        public byte ExecutionComplete
        {
            get { return _executionComplete; }
            set { _executionComplete = value; }
        }
        [XmlElement("Crc")]
        public UInt32 Crc
        {
            get { return _crc; }
            set { _crc = value; }
        }
        #endregion // Public Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public BsufState()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BsufState(UInt32 scriptId, UInt32 portiaId, ushort lastRecordRan, UInt32 lastModifiedTimeStamp, UInt32 lastRecordOffset, byte executionComplete, UInt32 crc)
            : this()
        {
            // Every argument is stored as given. Nothing is validated or recomputed, so the CRC
            // passed in is not checked against the other fields.
            _scriptId = scriptId;
            _portiaId = portiaId;
            _lastRecordRan = lastRecordRan;
            _lastModifiedTimeStamp = lastModifiedTimeStamp;
            _lastRecordOffset = lastRecordOffset;
            _executionComplete = executionComplete;
            _crc = crc;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public BsufState(BsufState state)
            :this()
        {
            // A null source leaves every field at zero, the same result as the parameterless
            // constructor. All fields are value types, so the copy shares nothing with the source.
            if (state != null)
            {
                _scriptId = state.ScriptId;
                _portiaId = state.PortiaId;
                _lastRecordRan = state.LastRecordRan;
                _lastModifiedTimeStamp = state.LastModifiedTimeStamp;
                _lastRecordOffset = state.LastRecordOffset;
                _executionComplete = state.ExecutionComplete;
                _crc = state.Crc;
            }
        }

        #endregion // Constructors
    }
}
