/*
 * Holds one pairing status reply: a session id, an info word, stage, total stages, stage progress,
 * remaining time and stage data, all zero by default. The copy constructor takes every value from
 * another reply, and a null source leaves the zeros.
 */
namespace SelvaVio.Records.UnifiedControl
{
    public class SEPairingStatusResponse
    {
        private uint    _sessionId      = 0;
        private ushort  _info           = 0;
        private ushort  _stage          = 0;
        private ushort  _totalStages    = 0;
        private ushort  _stageProgress  = 0;
        private uint    _remainingTime  = 0;
        private uint    _stageData      = 0;

        public uint SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        public ushort Info
        {
            get { return _info; }
            set { _info = value; }
        }

        public ushort Stage
        {
            get { return _stage; }
            set { _stage = value; }
        }

        public ushort TotalStages
        {
            get { return _totalStages; }
            set { _totalStages = value; }
        }

        public ushort StageProgress
        {
            get { return _stageProgress; }
            set { _stageProgress = value; }
        }
        
        public uint RemainingTime
        {
            get { return _remainingTime; }
            set { _remainingTime = value; }
        }
        
        public uint StageData
        {
            get { return _stageData; }
            set { _stageData = value; }
        }

        public SEPairingStatusResponse() { }

        /// <summary>
        /// Copies every value one by one; a null source leaves the object at its defaults.
        /// </summary>
        public SEPairingStatusResponse(SEPairingStatusResponse resp)
        {
            if(resp != null)
            {
                _sessionId = resp.SessionId;
                _info = resp.Info;
                _stage = resp.Stage;
                _totalStages = resp.TotalStages;
                _stageProgress = resp.StageProgress;
                _remainingTime = resp.RemainingTime;
                _stageData = resp.StageData;
            }
        }
    }
}
