/*
 * Header record whose ParseData reads two unsigned 32-bit values from the reader, the script ID
 * first and then the Portia ID, into the fields that the properties expose.
 */
namespace SelvaVio.BSUF {
    public class BSufRecordScriptHeader : BSufRecordScript {
        private uint _scriptId;
        private uint _portiaId;

        #region Properties

        public uint ScriptId {
            get { return _scriptId; }
            set { _scriptId = value; }
        }

        public uint PortiaId {
            get { return _portiaId; }
            set { _portiaId = value; }
        }

        #endregion Properties

        public BSufRecordScriptHeader() {
        }

        public override void ParseData(System.IO.BinaryReader reader) {
            _scriptId = reader.ReadUInt32();
            _portiaId = reader.ReadUInt32();
        }
    }
}
