using System;

namespace ProtocolManager
{
    public class XPortiaPairing
    {
        public enum PairingStages
        {
            NOT_ACTIVE,					//!< Offline pairing is not run, no new inverter wa detected
            WAIT_VIN_DECREASE,			//!< Offline pairing wait for input voltage to decrease below certain level. Should not see PV power outpput.
            CURRENT_MODEM_PAIRING,		//!< Current Modem pairing wa started, slave send pairpulse (twice magnetic field) for 6s a period
            CURRENT_MODEM_PAIRING_END,	//!< Current Modem pairing wa completed, Shut down input
            OPT_DETECT,					//!< Modem pairing successfull wait for input voltage to increase to relecant level.
            STRING_DETECT,				//!< Offline pairing wait for string, which to enable the DC/DC and enter MPPT. wait for x sec. 
            END							//!< Offline pairing is complete
        }
        public enum PairingInfo
        {
            OK,							//!< pairing state machine is OK 
            INV_OFF,					//!< pairing state machine is waiting for VIN decrease
            NIGHT_MODE,					//!< pairing state machine is not enabled due to night mode
            PAIRING_IN_PROCESS,			//!< pairing state machine is already in process and not finished
            ERROR						//!< pairing state machine error
        }
        uint m_SessionId;
        PairingInfo m_Info;
        PairingStages m_Stage;
        ushort m_StageNum;
        ushort m_Progress;
        uint m_ReaminingTime;
        uint m_Data;
        public uint SessionId
        {
            get
            {
                return (m_SessionId); ;
            }
            set
            {
                m_SessionId = value;
            }
        }
        public PairingInfo Info
        {
            get
            {
                return (m_Info); ;
            }
            set
            {
                m_Info = value;
            }
        }
        public PairingStages Stage
        {
            get
            {
                return (m_Stage); ;
            }
            set
            {
                m_Stage = value;
            }
        }
        public ushort StageNum
        {
            get
            {
                return (m_StageNum);
            }
            set
            {
                m_StageNum = value;
            }
        }
        public ushort Progress
        {
            get
            {
                return (m_Progress);
            }
            set
            {
                m_Progress = value;
            }
        }
        public uint ReaminingTime
        {
            get
            {
                return (m_ReaminingTime);
            }
            set
            {
                m_ReaminingTime = value;
            }
        }
        public uint Data
        {
            get
            {
                return (m_Data);
            }
            set
            {
                m_Data = value;
            }
        }
    }
}
