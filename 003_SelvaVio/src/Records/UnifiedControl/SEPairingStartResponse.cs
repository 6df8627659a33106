/*
 * Holds the session ID and info word returned when pairing starts.
 */
using System;

namespace SelvaVio.Records.UnifiedControl
{
    public class SEPairingStartResponse
    {
        private UInt32 _sessionId;
        private UInt16 _info;

        public UInt32 SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        public UInt16 Info
        {
            get { return _info; }
            set { _info = value; }
        }

        public SEPairingStartResponse()
        {
        }

        /// <summary>
        /// Copy constructor; a null source leaves both values at zero instead of throwing.
        /// </summary>
        public SEPairingStartResponse(SEPairingStartResponse resp)
        {
            if (resp != null)
            {
                _sessionId = resp.SessionId;
                _info = resp.Info;
            }
        }
    }
}
