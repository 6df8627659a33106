/*
 * Pairs a controller id with a CalroLiaControllerType. One constructor takes both values from an
 * SEControllerRecord.
 */
using SelvaVio.Records.UnifiedControl;

namespace SelvaVio.Data
{
    public class PortiaControllerRecord
    {
        public uint ControllerId
        {
            get { return _controllerId; }
            set { _controllerId = value; }
        }

        public CalroLiaControllerType ControllerType
        {
            get { return _controllerType; }
            set { _controllerType = value; }
        }
        
        private uint _controllerId;
        private CalroLiaControllerType _controllerType;

        public PortiaControllerRecord()
        {

        }

        public PortiaControllerRecord(uint id, CalroLiaControllerType type)
        {
            _controllerId = id;
            _controllerType = type;
        }

        public PortiaControllerRecord(SEControllerRecord controllerRecord)
        {
            if(controllerRecord != null)
            {
                _controllerId = controllerRecord.ControllerId;
                // The cast keeps the numeric value as it is; nothing here checks that it names a
                // defined CalroLiaControllerType member.
                _controllerType = (CalroLiaControllerType)controllerRecord.ControllerType;
            }    
        }
    }
}
