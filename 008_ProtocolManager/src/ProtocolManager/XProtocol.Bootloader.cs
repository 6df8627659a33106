using System;
using System.IO;
using GenFuncs;

namespace ProtocolManager
{
    public partial class XProtocol
    {
        public delegate void ProgressCallback(Object Param);

        public void ReadProgram(String FileName, int Bank)
        {
            byte[] bs = ReadProgram(Bank);

            FileStream fs = new FileStream(FileName,FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);

            for(int i=0;i < bs.Length; i++)
            {
                sw.WriteLine(String.Format("{0:X2}",bs[i]));
            }
            sw.Flush();

            UInt32 sum = 0;
            for(int i=0;i < bs.Length; i += 2)
            {
                sum += (UInt32)(bs[i] | (bs[i+1] << 8));
            }
            sw.Write(sum);
            sw.Close();
        }

        #region BootLoader upgrade

        void BSufDoUpgrade(byte[] ProgData, int ProgBytes)
        {
            int progbytes_sent = 0;
            StartUpgrade((UInt16)1, ProgBytes, 60000);

            while (progbytes_sent < ProgBytes)
            {
                int ChunkSize = Math.Min(ProgBytes - progbytes_sent, m_ChunkSize);
                WriteUpgrade(ProgData, progbytes_sent, progbytes_sent, ChunkSize);

                progbytes_sent += ChunkSize;
                m_Progress = (100 * progbytes_sent) / ProgBytes;
                CheckProgressCallback();
            }
            FinishBSufUpgrade();
        }

        void BSufDoVerify(byte[] ProgData, int ProgBytes)
        {
            MemoryStream ms = new MemoryStream(ProgData);
            BinaryReader br = new BinaryReader(ms);

            while (br.BaseStream.Position < ProgBytes)
            {
                int ChunkSize = Math.Min(ProgBytes - (int)br.BaseStream.Position, m_ChunkSize);
                byte[] Read_Data = ReadUpgradeData((int)br.BaseStream.Position, ChunkSize, 1);

                m_Progress = (100 * (int)br.BaseStream.Position) / ProgBytes;
                CheckProgressCallback();

                for (int i = 0; i < Read_Data.Length; i++)
                {
                    if (Read_Data[i] != br.ReadByte())
                    {
                        throw new Exception("BSuf Verify Failed");
                    }
                }
            }
        }

        public byte[] ReadRawBSufFile(String FileName, out int ProgBytes)
        {
            return UpgradeReadBSufFile(FileName, out ProgBytes);
        }

        public void WriteRawBSufFile(String FileName, bool Verify)
        {
            int progbytes;
            byte[] ProgData = UpgradeReadBSufFile(FileName, out progbytes);
            BSufDoUpgrade(ProgData, progbytes);

            if (Verify)
            {
                VerifyBSufData(FileName);
            }
        }
        public void WriteRawBSufFile(String FileName)
        {
            WriteRawBSufFile(FileName, false);
        }

        public void VerifyBSufData(String FileName)
        {
            int progbytes;
            byte[] ProgData = ReadRawBSufFile(FileName, out progbytes);
            BSufDoVerify(ProgData, progbytes);
        }

        public byte[] ReadRawBSufFile(Stream s, out int ProgBytes)
        {
            return UpgradeReadBSufFile(s, out ProgBytes);
        }

        public void WriteRawBSufFile(Stream s, bool Verify)
        {
            int progbytes;
            byte[] ProgData = UpgradeReadBSufFile(s, out progbytes);
            BSufDoUpgrade(ProgData, progbytes);

            if (Verify)
            {
                VerifyBSufData(s);
            }
        }
        public void WriteRawBSufFile(Stream s)
        {
            WriteRawBSufFile(s, false);
        }

        public void VerifyBSufData(Stream s)
        {
            int progbytes;
            byte[] ProgData = ReadRawBSufFile(s, out progbytes);
            BSufDoVerify(ProgData, progbytes);
        }


        public void BootloaderSecure(ref UInt16[] Password)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = 0x1400;
            for (int i = 0; i < Password.Length; i++)
            {
                m_Cmd.Writer.Write(Password[i]);
            }
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, 0x80);
        }

        public void BootloaderUnsecure(ref UInt16[] Password)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = 0x1401;
            for (int i = 0; i < Password.Length; i++)
            {
                m_Cmd.Writer.Write(Password[i]);
            }
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, 0x80);
        }


        #endregion



        public class IpConfig
        {
            public UInt32 Ip;
            public UInt32 Mask;
            public UInt32 Gateway;
            public UInt32 DNS;

            public String IpStr()
            {
                return UInt32ToAddr(Ip);
            }
            public String MaskStr()
            {
                return UInt32ToAddr(Mask);
            }
            public String GatewayStr()
            {
                return UInt32ToAddr(Gateway);
            }
            public String DNSStr()
            {
                return UInt32ToAddr(DNS);
            }
            public static String UInt32ToAddr(UInt32 Val)
            {
                return ((Val >> 24) & 0xFF)
                    + "." + ((Val >> 16) & 0xFF)
                    + "." + ((Val >> 8) & 0xFF)
                    + "." + (Val & 0xFF);
            }
        }

        public class XParamInfo
        {
            public const int TYPE_UINT = 0; /* Unsigned 32 bit integer */
            public const int TYPE_FLOAT = 1; /* Floating point */
            public const int TYPE_INT = 2; /* Signed 32 bit integer */
            public const int TYPE_STR = 3; /* Char string */

            public int Type;
            public float FMax;
            public float FMin;
            public float FDefault;
            public UInt32 Default;
            public UInt32 Max;
            public UInt32 Min;
            public String Name;
        }

        public class InverterPairingStatus
        {
            public float Progress;
            public UInt32 RemainTime;
            public UInt16 State;

            /// <summary>The modem waits for the next pairing step.</summary>
            public const UInt16 CURRWAIT = (UInt16)InverterPairingStates.CRNTMDM_WAIT_ON;
            /// <summary>The pairing failed.</summary>
            public const UInt16 CURPLAIN = (UInt16)InverterPairingStates.CRNTMDM_ERROR;
        }
        public enum InverterPairingStates
        {
            CRNTMDM_INIT = 0,
            CRNTMDM_WAIT_ON,
            CRNTMDM_WAIT_VIN_DECREASE,
            CRNTMDM_IDLE,
            CRNTMDM_SENDING,
            CRNTMDM_ERROR,
            CRNTMDM_NOT_IN_PAIRING_STATE
        };
        public enum VenusPairingStates
        {
            CRNTMDM_INIT = 0,
            CRNTMDM_WAIT_VIN_DECREASE,
            CRNTMDM_IDLE,
            CRNTMDM_SENDING,
            CRNTMDM_ERROR,
            CRNTMDM_NOT_IN_PAIRING_STATE
        };

        /* Sets the pannel button state as a result of button press. */
        public enum EButtons
        {
            BUTTONS_NONE = -1,
            BUTTONS_LCD_DISPLAY,
            BUTTONS_ENTER,
            BUTTONS_DOWN,
            BUTTONS_UP,
            BUTTONS_ESC,
            BUTTONS_NUM
        };

	    /* Set in which interval is the button pressed (for LCD only) */
        public enum EButtonsInterval
        {
            BUTTON_INTERVAL_NONE = -1,
            BUTTON_INTERVAL_SHORT, /* The button was pressed for a short time */
            BUTTON_INTERVAL_MED,   /* The button was pressed for a medium time */
            BUTTON_INTERVAL_LONG,  /* The button was pressed for a long time */
        };

        /* Sets the pannel button state  */
        public enum EPortiaButtons
        {
            BUTTONS_STATE__NONE = -1,

            BUTTONS_STATE__LCD_DISPLAY__FIRST = 0,
            BUTTONS_STATE__LCD_DISPLAY_ANY =  0,                  /* The LCD Select button was pressed any time */
            BUTTONS_STATE__LCD_DISPLAY_SHORT = 1,                 /* The LCD Select button was pressed for a short time */
            BUTTONS_STATE__LCD_DISPLAY_MED = 2,                   /* The LCD Select button was pressed for a  medium time */
            BUTTONS_STATE__LCD_DISPLAY_LONG = 3,                  /* The LCD Select button was pressed for a long time */
            BUTTONS_STATE__LCD_DISPLAY_LONG_NOT_RELEASED = 4,     /* The LCD Select button is pressed and not released */
            BUTTONS_STATE__LCD_DISPLAY__LAST = BUTTONS_STATE__LCD_DISPLAY_LONG_NOT_RELEASED,   

            BUTTONS_STATE__ENTER__FIRST = 5,
            BUTTONS_STATE__ENTER_ANY = 5,                         /* The ENTER button was pressed any time */    
            BUTTONS_STATE__ENTER_SHORT = 6,                       /* The ENTER button was pressed for a short time */    
            BUTTONS_STATE__ENTER_MED  = 7,                        /* The ENTER button was pressed for a medium time */
            BUTTONS_STATE__ENTER_LONG = 8,                        /* The ENTER button was pressed for a long time */
            BUTTONS_STATE__ENTER_LONG_NOT_RELEASED = 9,           /* The ENTER button is pressed and not released */
            BUTTONS_STATE__ENTER__LAST = BUTTONS_STATE__ENTER_LONG_NOT_RELEASED,

            BUTTONS_STATE__DOWN__FIRST = 10,
            BUTTONS_STATE__DOWN_ANY = 10,                         /* The DOWN button was pressed any time */
            BUTTONS_STATE__DOWN_SHORT = 11,                       /* The DOWN button was pressed for a short time */
            BUTTONS_STATE__DOWN_MED = 12,                         /* The DOWN button was pressed for a medium time */
            BUTTONS_STATE__DOWN_LONG = 13,                        /* The DOWN button was pressed for a long time */
            BUTTONS_STATE__DOWN_LONG_NOT_RELEASED = 14,           /* The DOWN button is pressed and not released */
            BUTTONS_STATE__DOWN__LAST = BUTTONS_STATE__DOWN_LONG_NOT_RELEASED,

            BUTTONS_STATE__UP__FIRST = 15,
            BUTTONS_STATE__UP_ANY = 15,                           /* The UP button was pressed any time */
            BUTTONS_STATE__UP_SHORT = 16,                         /* The UP button was pressed for a short time */
            BUTTONS_STATE__UP_MED = 17,                           /* The UP button was pressed for a medium time */
            BUTTONS_STATE__UP_LONG = 18,                          /* The UP button was pressed for a long time */
            BUTTONS_STATE__UP_LONG_NOT_RELEASED = 19,             /* The UP button is pressed and not released */
            BUTTONS_STATE__UP__LAST = BUTTONS_STATE__UP_LONG_NOT_RELEASED,

            BUTTONS_STATE__ESC__FIRST = 20,
            BUTTONS_STATE__ESC_ANY = 20,                          /* The ESC button was pressed any time */
            BUTTONS_STATE__ESC_SHORT = 21,                        /* The ESC button was pressed for a short time */
            BUTTONS_STATE__ESC_MED = 22,                          /* The ESC button was pressed for a medium time */
            BUTTONS_STATE__ESC_LONG = 23,                         /* The ESC button was pressed for a long time */
            BUTTONS_STATE__ESC_LONG_NOT_RELEASED = 24,            /* The ESC button is pressed and not released */
            BUTTONS_STATE__ESC__LAST = BUTTONS_STATE__ESC_LONG_NOT_RELEASED,

            BUTTONS_STATE__NUM = 25

        };

    }


    public class XVenusVersions
    {
        public UInt16 SeVerMajor;
        public UInt16 SeVerMinor;
        public UInt16 IseVerMajor;
        public UInt16 IseVerMinor;
        public UInt16 SeVerBuild;
        public UInt16 PwrVerbuild;
    }
}
