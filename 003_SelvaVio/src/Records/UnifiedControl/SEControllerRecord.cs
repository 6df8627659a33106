using System;

namespace SelvaVio.Records.UnifiedControl
{
    // These are controllers found on a Portia Controller or an INS unit
    // LoadingUCRegisters are called when comms board is added to project
    public class SEControllerRecord
    {
        #region local variables

        private uint _controllerId;                      /// this is unique for Portia and each INS
        private ushort _controllerType;              /// This will match a controller number 

        #endregion

        #region public accessors

        public uint ControllerId     
        {
            get { return _controllerId; }
            set { _controllerId = value; }
        }
        public ushort ControllerType
        {
            get { return _controllerType; }
            set { _controllerType = value; }
        }

        #endregion

        #region constructor

        public SEControllerRecord()
        {
        }
        public SEControllerRecord(UInt32 id, UInt16 type)
        {
            _controllerId = id;
            _controllerType = type;
        }

        #endregion
    }
}
