/*
 * Builds the text of an AT command: the transmitted string is Prefix, then the command body, then
 * Terminator, which default to an empty prefix and CR LF. ExpectedEndResponse is the exact line
 * that ATManager.SendReceive waits for before it stops reading.
 */
using System.IO.Ports;

namespace GalroMex.AT.Base
{
    public class ATPacket
    {
        private string _body = "";
        private string _expectedEndResponse;

        protected virtual string Prefix
        {
            get { return ""; }
        }
        public string Body
        {
            get { return _body; }
        }
        protected virtual string Terminator
        {
            get { return "\r\n"; }
        }
        public string ExpectedEndResponse
        {
            get { return _expectedEndResponse; }
            set { _expectedEndResponse = value; }
        }

        public ATPacket(string command, string expectedEndResponse)
        {
            _body = command;
            _expectedEndResponse = expectedEndResponse;
        }

        public string GetTransmition()
        {
            return Prefix + this.Body + this.Terminator;
        }
    }
}
