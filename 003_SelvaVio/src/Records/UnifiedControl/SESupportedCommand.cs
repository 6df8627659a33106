/*
 * Pairs a ushort opcode with a ushort version, both 0 unless given.
 */
using System;

namespace SelvaVio.Records.UnifiedControl
{
    public class SESupportedCommand
    {
        private ushort _opCode = 0;
        private ushort _version = 0;

        public ushort OpCode
        {
            get { return _opCode; }
            set { _opCode = value; }
        }
        
        public ushort Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public SESupportedCommand() { }

        public SESupportedCommand(ushort opCode, ushort version)
        {
            _opCode = opCode;
            _version = version;
        }
    }
}
