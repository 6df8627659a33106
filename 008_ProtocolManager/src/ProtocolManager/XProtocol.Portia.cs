/*
 * Builds and sends the Portia device command set through one shared request/response pair. Each
 * private _Cmd method follows the same steps: reset m_Cmd, set m_Code from EPortiaOpCodes, write
 * its payload fields in a fixed order, call Flush, then pass m_Cmd and m_Response to
 * m_Engine.ExecuteCmd with a response code and sometimes a timeout. Replies are decoded by reading
 * m_Response.Reader field by field, in wire order. Most public methods are thin wrappers or
 * overloads that fill in default arguments. Every command reuses the same m_Cmd and m_Response, so
 * a reply must be fully read before the next command is issued, and calls on one instance must not
 * interleave. Commands with nothing to decode pass the fixed code 128, and a few use
 * ExecuteCmdNoResp, SendText or WaitPacket instead.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using GenFuncs;

namespace ProtocolManager
{
    public partial class XProtocol
    {
        int PortiaPingTest_Cmd(string IP, ushort Retries)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_PING_TEST_CODE;
            m_Cmd.Writer.Write(Retries);
            foreach (char c in IP)
                m_Cmd.Writer.Write((byte)c);
            m_Cmd.Writer.Write((byte)0);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_PING_TEST_RESP);
            return m_Response.Reader.ReadInt16();
        }

        public int PortiaPingTest(string IP, ushort Retries)
        {
            return PortiaPingTest_Cmd(IP, Retries);
        }

        /// <summary>
        /// Members are wire indices 0 to 7, not rates. For example, 115200 baud is sent as 6, and
        /// the parameterless PortiaUartZigbeeBridgeStart overload uses that value.
        /// </summary>
        public enum ZigbeeBaudrate
        {
            ZB_BAURDATE_2400 = 0,
            ZB_BAURDATE_4800 = 1,
            ZB_BAURDATE_9600 = 2,
            ZB_BAURDATE_19200 = 3,
            ZB_BAURDATE_38400 = 4,
            ZB_BAURDATE_57600 = 5,
            ZB_BAURDATE_115200 = 6,
            ZB_BAURDATE_230400 = 7,
        }

        /// <summary>
        /// The enum index is written as a char, so the device receives the index (6 for 115200),
        /// not the baud rate. Nothing is read from the reply.
        /// </summary>
        void PortiaUartZigbeeBridgeStart_Cmd(ZigbeeBaudrate Baudrate)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_UART_ZIGBEE_BRIDGE_START_CODE;
            m_Cmd.Writer.Write((char)Baudrate);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaUartZigbeeBridgeStart(ZigbeeBaudrate Baudrate)
        {
            PortiaUartZigbeeBridgeStart_Cmd(Baudrate);
        }
        public void PortiaUartZigbeeBridgeStart()
        {
            PortiaUartZigbeeBridgeStart_Cmd(ZigbeeBaudrate.ZB_BAURDATE_115200);
        }

        /// <summary>
        /// Stopping the bridge does not build an opcode command here. It sends a fixed text string
        /// through SendText.
        /// </summary>
        public void PortiaUartZigbeeBridgeStop()
        {
            SendText("goodnightq");
        }

        /// <summary>
        /// The payload is empty and the command goes through ExecuteCmdNoResp, so no reply is
        /// decoded. The extra argument 3 is passed on as given.
        /// </summary>
        public void PortiaUartIseBridgeStart()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_UART_ISE_BRIDGE_START_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmdNoResp(m_Cmd, 3);
        }

        /// <summary>
        /// Start is encoded as a single byte, 1 to start and 0 to stop. The reply is not read.
        /// </summary>
        void PortiaLcdTest_Cmd(bool Start)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_LCD_TEST_CODE;
            if (Start)
                m_Cmd.Writer.Write((byte)1);
            else
                m_Cmd.Writer.Write((byte)0);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaLcdTest(bool Start)
        {
            PortiaLcdTest_Cmd(Start);
        }

        /// <summary>
        /// Uses the same one-byte start/stop flag layout as the LCD test, under its own opcode.
        /// </summary>
        void PortiaConfToolStart_Cmd(bool Start)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_CONF_TEST_CODE;
            if (Start)
                m_Cmd.Writer.Write((byte)1);
            else
                m_Cmd.Writer.Write((byte)0);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaConfToolStart(bool Start)
        {
            PortiaConfToolStart_Cmd(Start);
        }

        /// <summary>
        /// The reply's first Int16 is widened to int, keeping its sign.
        /// </summary>
        int PortiaEthernetStatus_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_ETHERNET_STATUS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_ETHERNET_STATUS_RESP);
            return m_Response.Reader.ReadInt16();
        }

        public int PortiaEthernetStatus()
        {
            return PortiaEthernetStatus_Cmd();
        }

        /// <summary>
        /// The reply is eight UInt32 fields, 32 bytes in all.
        /// </summary>
        string PortiaFlashFifoStatus_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_FLASH_FIFO_STATUS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_FLASH_FIFO_STATUS_RESP);

            uint InitDone = m_Response.Reader.ReadUInt32();
            uint StartPage = m_Response.Reader.ReadUInt32();
            uint EndPage = m_Response.Reader.ReadUInt32();
            uint WrPage = m_Response.Reader.ReadUInt32();
            uint RdPage = m_Response.Reader.ReadUInt32();
            // The sixth and seventh fields are read only to step past them, so that OverrunFlag
            // comes from the eighth. Removing these reads would shift OverrunFlag onto the wrong
            // field.
            m_Response.Reader.ReadUInt32();
            m_Response.Reader.ReadUInt32();
            uint OverrunFlag = m_Response.Reader.ReadUInt32();

            // Produces one line such as "Flash Status: InitDone = 1,StartPage = 0,..." that ends
            // with a trailing comma.
            return "Flash Status: InitDone = " + InitDone + ",StartPage = " + StartPage + ",EndPage = " + EndPage +
                                        ",WrPage = " + WrPage + ",RdPage = " + RdPage + ",OverrunFlag = " +
                                        OverrunFlag + ",";
        }

        public string PortiaFlashFifoStatus()
        {
            return PortiaFlashFifoStatus_Cmd();
        }

        void PortiaMasterGrant_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_MASTER_GRANT_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaMasterGrant()
        {
            PortiaMasterGrant_Cmd();
        }

        /// <summary>
        /// Uses a fixed 10 * 1000 = 10 000 ms timeout instead of the engine's default.
        /// </summary>
        void PortiaFlashFifoReset_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_FLASH_FIFO_RESET_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, (uint)10 * 1000);
            return;
        }

        public void PortiaFlashFifoReset()
        {
            PortiaFlashFifoReset_Cmd();
        }

        void PortiaTurnOffRamBatteryBackup_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_TURN_OFF_RAM_BATTERY_BACKUP_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaTurnOffRamBatteryBackup()
        {
            PortiaTurnOffRamBatteryBackup_Cmd();
        }

        /// <summary>
        /// Without a bank argument the payload is empty and the timeout is fixed at 30 000 ms.
        /// </summary>
        public void PortiaFlashReset()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_FLASH_RESET_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, (uint)30 * 1000);
            return;
        }

        /// <summary>
        /// The timeout grows with the bank number: (1 + Bank) * 30 000 ms. Bank 0 gets 30 s and
        /// bank 2 gets 90 s. The largest byte, 255, gives 7 680 000 ms, which still fits in uint.
        /// </summary>
        public void PortiaFlashReset(Byte Bank)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_FLASH_RESET_CODE;
            m_Cmd.Writer.Write((byte)Bank);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, (uint)(1 + Bank) * 30 * 1000);
            return;
        }

        /// <summary>
        /// The payload is the bank byte, the first page (UInt16) and the page count (UInt16). The
        /// caller's Timeout is passed straight to ExecuteCmd.
        /// </summary>
        public void PortiaFlashErase(Byte Bank, UInt16 PageStart, UInt16 PageNum, uint Timeout)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_FLASH_RESET_CODE;
            m_Cmd.Writer.Write((byte)Bank);
            m_Cmd.Writer.Write(PageStart);
            m_Cmd.Writer.Write(PageNum);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, Timeout);
            return;
        }

        /// <summary>
        /// This overload and the one below use m_Engine.GetDefaultTimeout(). The two-argument form
        /// also fixes the bank at 0.
        /// </summary>
        public void PortiaFlashErase(Byte Bank, ushort PageStart, ushort PageNum)
        {
            PortiaFlashErase(Bank, PageStart, PageNum, m_Engine.GetDefaultTimeout());
        }
        public void PortiaFlashErase(ushort PageStart, ushort PageNum)
        {
            PortiaFlashErase((byte)0, PageStart, PageNum, m_Engine.GetDefaultTimeout());
        }

        void PortiaFlashFifoEraseFast_Cmd(uint Timeout)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_FLASH_FIFO_ERASE_FAST_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, Timeout);
            return;
        }

        public void PortiaFlashFifoEraseFast(uint Timeout)
        {
            PortiaFlashFifoEraseFast_Cmd(Timeout);
        }
        /// <summary>
        /// The default timeout is 60 * 1000 = 60 000 ms.
        /// </summary>
        public void PortiaFlashFifoEraseFast()
        {
            PortiaFlashFifoEraseFast_Cmd(60 * 1000);
        }

        void PortiaEraseStatistics_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_ERASE_STATISTICS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaEraseStatistics()
        {
            PortiaEraseStatistics_Cmd();
        }

        /// <summary>
        /// Two flag bytes follow the opcode. The first is 1 when SetSlaves is true. The second is 1
        /// only when SlaveDetectType equals WARM_DETECT_ONLY_MODE (value 1); any other integer,
        /// including an out-of-range one, sends 0.
        /// </summary>
        void PortiaSlaveDetect_Cmd(bool SetSlaves, int SlaveDetectType)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SLAVE_DETECT_CODE;
            if (SetSlaves)
                m_Cmd.Writer.Write((byte)1);
            else
                m_Cmd.Writer.Write((byte)0);

            if (SlaveDetectType == (int)EPortiaWarmOpt.WARM_DETECT_ONLY_MODE)
                m_Cmd.Writer.Write((byte)1);
            else
                m_Cmd.Writer.Write((byte)0);

            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaSlaveDetect(bool SetSlaves, int SlaveDetectType)
        {
            PortiaSlaveDetect_Cmd(SetSlaves, SlaveDetectType);
        }

        /// <summary>
        /// Meant to be polled after PortiaSlaveDetect. The reply holds four UInt16 fields in order:
        /// in-progress flag, slave count, test counter and test total. NumSlaves is set from the
        /// reply in every case, so it lies in 0..65535.
        /// </summary>
        bool PortiaSlaveDetectStatus_Cmd(ref Int32 NumSlaves, ref float Progress)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SLAVE_DETECT_STATUS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_SLAVE_DETECT_STATUS_RESP);

            ushort InProgress = m_Response.Reader.ReadUInt16();
            NumSlaves = m_Response.Reader.ReadUInt16();
            ushort TestCounter = m_Response.Reader.ReadUInt16();
            ushort MaxTestNum = m_Response.Reader.ReadUInt16();

            // Only a flag of exactly 1 counts as running. For example, counter 3 of total 12 gives
            // Progress 25 and returns true. Any other flag value returns false with Progress
            // forced to 100.
            if (InProgress == 1)
            {
                // This is float division, so a total of 0 yields Infinity or NaN instead of
                // throwing.
                Progress = (float)TestCounter * 100.0f / MaxTestNum;
                return true;
            }

            Progress = 100.0f;
            return false;
        }

        public bool PortiaSlaveDetectStatus(ref Int32 NumSlaves, ref float Progress)
        {
            return PortiaSlaveDetectStatus_Cmd(ref NumSlaves, ref Progress);
        }

        /// <summary>
        /// The PAN id is sent as UInt16 and the scan-channel value as UInt32. The command uses a 10
        /// 000 ms timeout instead of the engine default.
        /// </summary>
        void PortiaSetZB_Cmd(UInt16 PANID, UInt32 ScanCh)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SET_ZB_CODE;
            m_Cmd.Writer.Write(PANID);
            m_Cmd.Writer.Write(ScanCh);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, 10 * 1000);
            return;
        }

        public void PortiaSetZB(UInt16 PANID, UInt32 ScanCh)
        {
            PortiaSetZB_Cmd(PANID, ScanCh);
        }

        /// <summary>
        /// Sent with ExecuteCmdNoResp, so no reply is decoded. Packet count and packet size are
        /// each UInt16, capped at 65535.
        /// </summary>
        void PortiaTcpTest_Cmd(UInt16 NumPackets, UInt16 PacketsSize)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_TCP_TEST_CODE;
            m_Cmd.Writer.Write(NumPackets);
            m_Cmd.Writer.Write(PacketsSize);
            m_Cmd.Flush();
            m_Engine.ExecuteCmdNoResp(m_Cmd);
            return;
        }
        
        public void PortiaTcpTest(UInt16 NumPackets, UInt16 PacketsSize)
        {
            PortiaTcpTest_Cmd(NumPackets, PacketsSize);
        }

        /// <summary>
        /// The time step in milliseconds is sent as one UInt32.
        /// </summary>
        void PortiaTimeAdvance_Cmd(UInt32 Milisecs)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_TIME_ADVANCE_CODE;
            m_Cmd.Writer.Write(Milisecs);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaTimeAdvance(UInt32 Milisecs)
        {
            PortiaTimeAdvance_Cmd(Milisecs);
        }

        /// <summary>
        /// Same layout as the first flag byte of PortiaSlaveDetect_Cmd, but no detect-type byte
        /// follows.
        /// </summary>
        void PortiaGeminiSlaveDetect_Cmd(bool SetSlaves)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GEMINI_SLAVE_DETECT_CODE;
            if (SetSlaves)
                m_Cmd.Writer.Write((byte)1);
            else
                m_Cmd.Writer.Write((byte)0);

            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaGeminiSlaveDetect(bool SetSlaves)
        {
            PortiaGeminiSlaveDetect_Cmd(SetSlaves);
        }

        /// <summary>
        /// Decodes the same four-field reply as PortiaSlaveDetectStatus_Cmd, using its own opcodes.
        /// The same rule applies: true with a computed Progress while the flag is 1, otherwise
        /// false with Progress 100.
        /// </summary>
        bool PortiaGeminiSlaveDetectStatus_Cmd(ref Int32 NumSlaves, ref float Progress)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GEMINI_SLAVE_DETECT_STATUS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_GEMINI_SLAVE_DETECT_STATUS_RESP);

            ushort InProgress = m_Response.Reader.ReadUInt16();
            NumSlaves = m_Response.Reader.ReadUInt16();
            ushort TestCounter = m_Response.Reader.ReadUInt16();
            ushort MaxTestNum = m_Response.Reader.ReadUInt16();

            if (InProgress == 1)
            {
                Progress = (float)TestCounter * 100.0f / MaxTestNum;
                return true;
            }

            Progress = 100.0f;
            return false;
        }
        public bool PortiaGeminiSlaveDetectStatus(ref Int32 NumSlaves, ref float Progress)
        {
            return PortiaGeminiSlaveDetectStatus_Cmd(ref NumSlaves, ref Progress);
        }

        /// <summary>
        /// Enable is written as a UInt16 (1 or 0), which is wider than the single-byte flags used
        /// elsewhere. It is followed by the UInt32 address and the duration in milliseconds.
        /// </summary>
        void PortiaBlockServerControl_Cmd(bool Enable, UInt32 Address, UInt32 Milisecs)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_BLOCK_SERVER_COMM_CODE;
            if (Enable)
                m_Cmd.Writer.Write((ushort)1);
            else
                m_Cmd.Writer.Write((ushort)0);
            m_Cmd.Writer.Write(Address);
            m_Cmd.Writer.Write(Milisecs);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaBlockServerControl(bool Enable, UInt32 Address, UInt32 Milisecs)
        {
            PortiaBlockServerControl_Cmd(Enable, Address, Milisecs);
        }

        /// <summary>
        /// The reply field is read as UInt16, so the returned int always lies in 0..65535. This
        /// differs from the signed ping and Ethernet results.
        /// </summary>
        int PortiaBlockServerControlStatus_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_BLOCK_SERVER_COMM_STATUS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_BLOCK_SERVER_COMM_STATUS_RESP);
            return m_Response.Reader.ReadUInt16();
        }
        public int PortiaBlockServerControlStatus()
        {
            return PortiaBlockServerControlStatus_Cmd();
        }

        void PortiaHWResetInverter_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_HW_RESET_INVERTER_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)905);
            return;
        }

        public void PortiaHWResetInverter()
        {
            PortiaHWResetInverter_Cmd();
        }

        /// <summary>
        /// Each character goes through Writer.Write(char), so its encoded size depends on the
        /// writer. No length prefix or closing zero is added. A null DisplayStr throws
        /// NullReferenceException at DisplayStr.Length before anything is sent.
        /// </summary>
        void PortiaLcdWrite_Cmd(string DisplayStr)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_LCD_WRITE_CODE;
            for (int i = 0; i < DisplayStr.Length; i++)
            {
                m_Cmd.Writer.Write(DisplayStr[i]);
            }
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaLcdWrite(string DisplayStr)
        {
            PortiaLcdWrite_Cmd(DisplayStr);
        }

        /// <summary>
        /// The payload is the fixed UInt16 0xFFFF. The reply content is not read.
        /// </summary>
        void portiaClearButtonsHistory_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_BUTTONS_CLEAR_HISTORY_CODE;
            m_Cmd.Writer.Write((UInt16)0xFFFF);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_BUTTONS_CLEAR_HISTORY_CODE_RESP);
            return;
        }

        public void PortiaClearButtonsHistory()
        {
            portiaClearButtonsHistory_Cmd();
        }

        /// <summary>
        /// Sends the clear-history opcode with an empty payload and decodes the reply as a button
        /// history. Each entry takes 13 bytes: Int16 type (2), Int16 interval (2), UInt32 timestamp
        /// (4), UInt32 duration (4) and bool state (1). So an m_Len of 39 gives 3 entries, and any
        /// remainder when m_Len is not a multiple of 13 is ignored.
        /// </summary>
        short[] virPortiaReadLastButtons(out Int16[] ButtonInterval, out UInt32[] ButtonTimestamp, out UInt32[] ButtonIntervalDuration, out bool[] ButtonState)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_BUTTONS_CLEAR_HISTORY_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_BUTTONS_CLEAR_HISTORY_CODE_RESP);

            int NumButtons = m_Response.m_Len / 13;

            short[] ButtonType = new short[NumButtons];
            ButtonInterval = new short[NumButtons];
            ButtonTimestamp = new UInt32[NumButtons];
            ButtonIntervalDuration = new UInt32[NumButtons];
            ButtonState = new bool[NumButtons];

            // The reply is laid out column by column, not entry by entry. All types come first,
            // then all intervals, timestamps, durations and states, so these five loops must keep
            // this order.
            for (int i = 0; i < NumButtons; i++)
                ButtonType[i] = m_Response.Reader.ReadInt16();
            
            for (int i = 0; i < NumButtons; i++)
                ButtonInterval[i] = m_Response.Reader.ReadInt16();
            
            for (int i = 0; i < NumButtons; i++)
                ButtonTimestamp[i] = m_Response.Reader.ReadUInt32();
            
            for (int i = 0; i < NumButtons; i++)
                ButtonIntervalDuration[i] = m_Response.Reader.ReadUInt32();

            for (int i = 0; i < NumButtons; i++)
                ButtonState[i] = m_Response.Reader.ReadBoolean();
            
            return ButtonType;
            
        }

        public short[] PortiaReadLastButtons(out Int16[] ButtonInterval, out UInt32[] ButtonTimestamp, out UInt32[] ButtonIntervalDuration, out bool[] ButtonState)
        {
            return virPortiaReadLastButtons(out ButtonInterval, out ButtonTimestamp, out ButtonIntervalDuration, out ButtonState);
        }
        /// <summary>
        /// Each shorter overload passes a local for the trailing out array and then discards it.
        /// All of them end in the same single request.
        /// </summary>
        public short[] PortiaReadLastButtons(out Int16[] ButtonInterval, out UInt32[] ButtonTimestamp, out UInt32[] ButtonIntervalDuration)
        {
            bool[] ButtonState;
            return virPortiaReadLastButtons(out ButtonInterval, out ButtonTimestamp, out ButtonIntervalDuration, out ButtonState);
        }
        public short[] PortiaReadLastButtons(out Int16[] ButtonInterval, out UInt32[] ButtonTimestamp)
        {
            UInt32[] ButtonIntervalDuration;
            return PortiaReadLastButtons(out ButtonInterval, out ButtonTimestamp, out ButtonIntervalDuration);
        }
        public short[] PortiaReadLastButtons(out Int16[] ButtonInterval)
        {
            UInt32[] ButtonTimestamp;
            return PortiaReadLastButtons(out ButtonInterval, out ButtonTimestamp);
        }

        /// <summary>
        /// Returns only the first history entry. If the reply held fewer than 13 bytes, the arrays
        /// are empty and the [0] access throws IndexOutOfRangeException. This applies to every
        /// PortiaReadLastButton overload.
        /// </summary>
        public int PortiaReadLastButton(out Int16 ButtonInterval, out UInt32 ButtonTimestamp, out UInt32 ButtonIntervalDuration)
        {
            Int16[] ButtonIntervalArr = new Int16[1];
            UInt32[] ButtonTimestampArr = new UInt32[1];
            UInt32[] ButtonIntervalDurationArr = new UInt32[1];
            int ButtonType = PortiaReadLastButtons(out ButtonIntervalArr, out ButtonTimestampArr, out ButtonIntervalDurationArr)[0];
            ButtonInterval = ButtonIntervalArr[0];
            ButtonTimestamp = ButtonTimestampArr[0];
            ButtonIntervalDuration = ButtonIntervalDurationArr[0];
            return ButtonType;
        }
        public int PortiaReadLastButton(out Int16 ButtonInterval, out UInt32 ButtonTimestamp)
        {
            Int16[] ButtonIntervalArr = new Int16[1];
            UInt32[] ButtonTimestampArr = new UInt32[1];
            int ButtonType = PortiaReadLastButtons(out ButtonIntervalArr, out ButtonTimestampArr)[0];
            ButtonInterval = ButtonIntervalArr[0];
            ButtonTimestamp = ButtonTimestampArr[0];
            return ButtonType;
        }
        /// <summary>
        /// Returns the first entry's type but hands back the whole interval array.
        /// </summary>
        public int PortiaReadLastButton(out Int16[] ButtonInterval)
        {
            return PortiaReadLastButtons(out ButtonInterval)[0];
        }
        public int PortiaReadLastButton()
        {
            Int16[] ButtonInterval;
            return PortiaReadLastButtons(out ButtonInterval)[0];
        }

        /// <summary>
        /// Day[i] (UInt16) and Energy[i] (float) are written interleaved as pairs. The loop runs
        /// over Day.Length, so Energy must be at least as long, or IndexOutOfRangeException is
        /// thrown partway through building the payload. An empty Day sends an empty payload.
        /// </summary>
        void PortiaSetStatatisticElement_Cmd(UInt16[] Day, float[] Energy)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SET_STATISTICS_CODE;
            for (int i = 0; i < Day.Length; i++)
            {
                m_Cmd.Writer.Write(Day[i]);
                m_Cmd.Writer.Write(Energy[i]);
            }
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaSetStatatisticElement(UInt16[] Day, float[] Energy)
        {
            PortiaSetStatatisticElement_Cmd(Day, Energy);
        }

        /// <summary>
        /// Sends the requested day numbers as UInt16 values. It then reads one float per day, in
        /// the same order, into a new array of Day.Length. An empty Day yields an empty Energy
        /// array.
        /// </summary>
        void PortiaGetStatisticsElement_Cmd(UInt16[] Day, out float[] Energy)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_ONE_STATISTICS_CODE;
            for (int i = 0; i < Day.Length; i++)
                m_Cmd.Writer.Write(Day[i]);
            
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_GET_ONE_STATISTICS_RESP);


            Energy = new float[Day.Length];
            for (int i = 0; i < Day.Length; i++)
            {
                Energy[i] = m_Response.Reader.ReadSingle();
            }
            return;
        }

        
        public void PortiaGetStatisticsElement(UInt16[] Day, out float[] Energy)
        {
            PortiaGetStatisticsElement_Cmd(Day, out Energy);
        }

        /// <summary>
        /// The reply is four floats (today, month, year, total) followed by a UInt32 last saved
        /// day, and the reads follow that order.
        /// </summary>
        void PortiaGetStatistics_Cmd(out float EnergyToday, out float EnergyMonth, out float EnergyYear, out float EnergyTotal, out UInt32 LastSavedDay)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_STATISTICS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_GET_STATISTICS_RESP);

            EnergyToday = m_Response.Reader.ReadSingle();
            EnergyMonth = m_Response.Reader.ReadSingle();
            EnergyYear = m_Response.Reader.ReadSingle();
            EnergyTotal = m_Response.Reader.ReadSingle();
            LastSavedDay = m_Response.Reader.ReadUInt32();

            return;
        }

        public void PortiaGetStatistics(out float EnergyToday, out float EnergyMonth, out float EnergyYear, out float EnergyTotal, out UInt32 LastSavedDay)
        {
            PortiaGetStatistics_Cmd(out EnergyToday, out EnergyMonth, out EnergyYear, out EnergyTotal, out LastSavedDay);
        }

        /// <summary>
        /// The reply is not read; the caller's Timeout bounds the wait.
        /// </summary>
        void PortiaTestSDFlash_Cmd(uint Timeout)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_TEST_SD_FLASH_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, Timeout);
            return;
        }

        public void PortiaTestSDFlash(uint Timeout)
        {
            PortiaTestSDFlash_Cmd(Timeout);
        }

        /// <summary>
        /// The default timeout is 10 * 60 * 1000 = 600 000 ms, ten minutes.
        /// </summary>
        public void PortiaTestSDFlash()
        {
            PortiaTestSDFlash_Cmd(10 * 60 * 1000);
        }

        /// <summary>
        /// Sends the same test command as PortiaTestSDFlash, but with the engine's default timeout
        /// instead of ten minutes.
        /// </summary>
        public void PortiaExtFlashPresent()
        {
            PortiaTestSDFlash_Cmd(m_Engine.GetDefaultTimeout());
        }

        /// <summary>
        /// The payload is the single data byte.
        /// </summary>
        void PortiaSetPEGpioData_Cmd(byte Data)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SET_PE_PORT_DATA_CODE;
            m_Cmd.Writer.Write(Data);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaSetPEGpioData(byte Data)
        {
            PortiaSetPEGpioData_Cmd(Data);
        }

        /// <summary>
        /// Returns the first reply byte unchanged.
        /// </summary>
        byte PortiaGetPEGpioData_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_PE_PORT_DATA_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_GET_PE_PORT_DATA_RESP);

            byte Data = m_Response.Reader.ReadByte();

            return Data;
        }

        public byte PortiaGetPEGpioData()
        {
            return PortiaGetPEGpioData_Cmd();
        }

        /// <summary>
        /// The values 0 to 4 are the button ids sent by the PortiaGetButtonState_* wrappers and by
        /// PortiaPressButtonExt.
        /// </summary>
        public enum EPortiaButtonType
        {
            PORTIA_LCD_BUTTON       = 0, //!< Pressing LCD button
            PORTIA_ENTER_BUTTON     = 1, //!< Pressing ENTER control button
            PORTIA_DOWN_BUTTON      = 2, //!< Pressing DOWN control button
            PORTIA_UP_BUTTON        = 3, //!< Pressing UP control button
            PORTIA_ESCAPE_BUTTON    = 4, //!< Pressing ESC control button
        }
        /// <summary>
        /// The payload is the button index as a char, the duration as UInt16, then the enable flag
        /// as a char of 0 or 1 via Convert.ToByte. The two-argument overload sends 0 for the enable
        /// flag.
        /// </summary>
        void PortiaPressButtonExt_Cmd(EPortiaButtonType Button, UInt16 IntervalDuration, bool IntervalTimerEnable)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SIMULATE_BUTTON_EXT_CODE;
            m_Cmd.Writer.Write((char)Button);
            m_Cmd.Writer.Write(IntervalDuration);
            m_Cmd.Writer.Write((char)System.Convert.ToByte(IntervalTimerEnable));
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaPressButtonExt(EPortiaButtonType Button, UInt16 IntervalDuration, bool IntervalTimerEnable)
        {
            PortiaPressButtonExt_Cmd(Button, IntervalDuration, IntervalTimerEnable);
        }
        public void PortiaPressButtonExt(EPortiaButtonType Button, UInt16 IntervalDuration)
        {
            PortiaPressButtonExt_Cmd(Button, IntervalDuration, false);
        }

        /// <summary>
        /// Implicit values: NONE 0, SHORT 1, LONG 2.
        /// </summary>
        public enum EPortiaButtonInterval
        {
            PORTIA_BUTTON_INTERVAL_NONE,
            PORTIA_BUTTON_INTERVAL_SHORT,       //!< Short button kip ( <5sec ) when using INTERVAL enable parameter
            PORTIA_BUTTON_INTERVAL_LONG,        //!< Long button kip ( >5sec ) when using INTERVAL enable parameter
        }

        /// <summary>
        /// Uses a longer layout under the same opcode: button, interval kind, duration, then an
        /// enable flag that is always 1. It is public and has no _Cmd helper.
        /// </summary>
        public void PortiaPressButtonExt2Old(EPortiaButtonType Button, EPortiaButtonInterval Interval, UInt16 IntervalDuration)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SIMULATE_BUTTON_EXT_CODE;
            m_Cmd.Writer.Write((char)Button);
            m_Cmd.Writer.Write((char)Interval);
            m_Cmd.Writer.Write(IntervalDuration);
            m_Cmd.Writer.Write((char)1);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        /// <summary>
        /// Sends a single byte under the extended-press opcode, so the payload is one byte instead
        /// of the extended layout.
        /// </summary>
        void PortiaPressButton_Cmd(byte Button)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SIMULATE_BUTTON_EXT_CODE;
            m_Cmd.Writer.Write((byte)Button);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaPressButton(byte Button)
        {
            PortiaPressButton_Cmd(Button);
        }
        /// <summary>
        /// The byte sent is the key's base code plus Length. In an unchecked context the (byte)
        /// cast keeps only the low 8 bits, so a sum above 255 wraps around. The Enter, Up, Down and
        /// Esc helpers below follow the same rule with their own base codes.
        /// </summary>
        public void PortiaPressLcd(int Length)
        {
            PortiaPressButton_Cmd((byte)((int)EPortiaButtonCodes.PORTIA_BUTTON_LCD_KEY + (int)Length));
        }
        public void PortiaPressEnter(int Length)
        {
            PortiaPressButton_Cmd((byte)((int)EPortiaButtonCodes.PORTIA_BUTTON_ENTER_KEY + (int)Length));
        }

        public void PortiaPressUp(int Length)
        {
            PortiaPressButton_Cmd((byte)((int)EPortiaButtonCodes.PORTIA_BUTTON_UP_KEY + (int)Length));
        }
        public void PortiaPressDown(int Length)
        {
            PortiaPressButton_Cmd((byte)((int)EPortiaButtonCodes.PORTIA_BUTTON_DOWN_KEY + Length));
        }
        public void PortiaPressEsc(int Length)
        {
            PortiaPressButton_Cmd((byte)((int)EPortiaButtonCodes.PORTIA_BUTTON_ESC_KEY + Length));
        }

        /// <summary>
        /// The reply is a 4 x 20 character grid. Its 80 bytes are read one at a time and mapped
        /// straight to char, with "\r\n" added after each row of 20, which gives an 88-character
        /// string.
        /// </summary>
        string PortiaReadLcd_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_LC_BUFFER_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_GET_LC_BUFFER_RESP);

            string LCBuf = "";
            for (int j = 0; j < 4; j++)
            {
                for (int i = 0; i < 20; i++)
                {
                    LCBuf = LCBuf + (char)m_Response.Reader.ReadByte();
                }
                LCBuf += "\r\n";
            }

            return LCBuf;
        }

        public string PortiaReadLcd()
        {
            return PortiaReadLcd_Cmd();
        }

        public enum EPortiaSiteState
        {
            PORTIA_SITE_DO_SPECIAL_COMM     = 1,
            PORTIA_SITE_REQ_SPECIAL_COMM    = 2,
        }

        /// <summary>
        /// WARM_NONE_MODE is 0 and WARM_DETECT_ONLY_MODE is 1. Only WARM_DETECT_ONLY_MODE sets the
        /// detect-only byte in PortiaSlaveDetect_Cmd.
        /// </summary>
        public enum EPortiaWarmOpt
        {
            WARM_NONE_MODE,              //!< Inverter normal warm up
            WARM_DETECT_ONLY_MODE,       //!< Producer drop off soft start
        }
        /// <summary>
        /// Uses a 20 000 ms timeout, and the fifth argument 2 is passed on as given.
        /// </summary>
        void PortiaInvActivation_Cmd(UInt16 PnIndex, out byte Activated, out byte Error)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_INV_ACT_CODE;
            m_Cmd.Writer.Write(PnIndex);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, (uint)(20 * 1000), 2);
            // When the reply has data, Activated and Error are its first two bytes. An empty reply
            // yields Activated = 1 and Error = 0 instead.
            if (m_Response.m_Len > 0)
            {
                Activated = m_Response.Reader.ReadByte();
                Error = m_Response.Reader.ReadByte();
            }
            else
            {
                Activated = 1;
                Error = 0;
            }

            return;
        }

        public void PortiaInvActivation(UInt16 PnIndex, out byte Activated, out byte Error)
        {
            PortiaInvActivation_Cmd(PnIndex, out Activated, out Error);
        }

        /// <summary>
        /// This overload discards both results.
        /// </summary>
        public void PortiaInvActivation(UInt16 PnIndex)
        {
            Byte Activated, Error;
            PortiaInvActivation_Cmd(PnIndex, out Activated, out Error);
        }

        /// <summary>
        /// Sends the button id as UInt16 and reads three UInt16 fields: the echoed id, a state
        /// field and an interval code. The method returns true when the state field is 0.
        /// </summary>
        public bool PortiaGetButtonState(ushort Button, out EButtonsInterval ButtonInterval)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_BUTTON_STATE_CODE;
            m_Cmd.Writer.Write(Button);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);

            // The echoed id is stored into the by-value parameter Button. This only advances the
            // reader; the caller does not see the value.
            Button = m_Response.Reader.ReadUInt16();
            bool ButtonPressed = m_Response.Reader.ReadUInt16() == 0 ? true : false;
            // The interval code is cast to EButtonsInterval without a range check.
            ButtonInterval = (EButtonsInterval)((UInt16)m_Response.Reader.ReadUInt16());

            return ButtonPressed;
        }

        public bool PortiaGetButtonState_Enter(out EButtonsInterval ButtonInterval)
        {
            return PortiaGetButtonState((ushort)EPortiaButtonType.PORTIA_ENTER_BUTTON, out ButtonInterval);
        }
        public bool PortiaGetButtonState_Up(out EButtonsInterval ButtonInterval)
        {
            return PortiaGetButtonState((ushort)EPortiaButtonType.PORTIA_UP_BUTTON, out ButtonInterval);
        }
        public bool PortiaGetButtonState_Down(out EButtonsInterval ButtonInterval)
        {
            return PortiaGetButtonState((ushort)EPortiaButtonType.PORTIA_DOWN_BUTTON, out ButtonInterval);
        }
        public bool PortiaGetButtonState_Esc(out EButtonsInterval ButtonInterval)
        {
            return PortiaGetButtonState((ushort)EPortiaButtonType.PORTIA_ESCAPE_BUTTON, out ButtonInterval);
        }
        public bool PortiaGetButtonState_Lcd(out EButtonsInterval ButtonInterval)
        {
            return PortiaGetButtonState((ushort)EPortiaButtonType.PORTIA_LCD_BUTTON, out ButtonInterval);
        }

        /// <summary>
        /// Reads eight UInt16 values in order into a new array of length 8.
        /// </summary>
        ushort[] PortiaGetA2DVals_Cmd()
        {
            ushort[] A2DVal = new ushort[8];

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_A2D_STATE_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);

            for (int i = 0; i < 8; i++)
            {
                A2DVal[i] = m_Response.Reader.ReadUInt16();
            }

            return A2DVal;
        }

        public ushort[] PortiaGetA2DVals()
        {
            return PortiaGetA2DVals_Cmd();
        }

        /// <summary>
        /// Values start at 1 and count upward: SERIAL 1, ZB 2, ZB_SCAN 3, and so on to ETH 7,
        /// ETH_EFR 8 and USB 9.
        /// </summary>
        public enum EPortiaOperationMode
        {
            PORTIA_MODE_SERIAL = 1,     //!< 485 serial mode
            PORTIA_MODE_ZB,             //!< ZigBee mode
            PORTIA_MODE_ZB_SCAN,        //!< Scanning all channels in ZigBee Mode
            PORTIA_MODE_SCAN_CH_FIRST,  //!< Scan channels and use the first panid
            PORTIA_MODE_SLAVE_TEST,     //!< Slave detecting mode
            PORTIA_MODE_TEST,           //!< Interface test mode
            PORTIA_MODE_ETH,            //!< Ethernet mode
            PORTIA_MODE_ETH_EFR,        //!< Ethernet EFR mode
            PORTIA_MODE_USB,            //!< USB mode
        }
        /// <summary>
        /// The reply's Int32 is cast without validation, so a value such as 0 or 10 comes back as
        /// an unnamed enum value.
        /// </summary>
        EPortiaOperationMode PortiaGetOperationMode_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_OPERATION_MODE_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return (EPortiaOperationMode)(int)m_Response.Reader.ReadInt32();
        }

        public EPortiaOperationMode PortiaGetOperationMode()
        {
            return PortiaGetOperationMode_Cmd();
        }
        
        /// <summary>
        /// On is sent as a UInt16. PortiaSetBacklightOn sends 1 and PortiaSetBacklightOff sends 0.
        /// </summary>
        void PortiaSetBacklight_Cmd(UInt16 On)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SET_BACKLIGHT_CODE;
            m_Cmd.Writer.Write(On);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaSetBacklight(UInt16 On)
        {
            PortiaSetBacklight_Cmd(On);
        }
        public void PortiaSetBacklightOn()
        {
            PortiaSetBacklight_Cmd(1);
        }

        public void PortiaSetBacklightOff()
        {
            PortiaSetBacklight_Cmd(0);
        }

        /// <summary>
        /// The payload is page index, word offset and word count, all UInt32, with a 20 000 ms
        /// timeout. The whole reply (m_Len bytes) is returned unparsed, so the result size follows
        /// what the device sends, not WordNum.
        /// </summary>
        byte[] PortiaFlashFifoReadPage_Cmd(uint PageIndex, UInt32 WordOffset, uint WordNum)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_FLASH_FIFO_READ_PAGE_CODE;
            m_Cmd.Writer.Write((uint)PageIndex);
            m_Cmd.Writer.Write(WordOffset);
            m_Cmd.Writer.Write((uint)WordNum);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128, 20000);

            byte[] PageData = m_Response.Reader.ReadBytes((int)m_Response.m_Len);
            return PageData;
        }

        public byte[] PortiaFlashFifoReadPage(uint PageIndex, UInt32 WordOffset, uint WordNum)
        {
            return PortiaFlashFifoReadPage_Cmd(PageIndex, WordOffset, WordNum);
        }

        /// <summary>
        /// Values run 0 to 5. PORTIA_SCREEN_PRODUCT_LAST is an alias of VERSION (5), so casting 5
        /// yields a value equal to both names.
        /// </summary>
        public enum EPortiaScreens
        {
            PORTIA_SCREEN_PRODUCT_FIRST = 0,
            PORTIA_SCREEN_PRODUCT_SN,
            PORTIA_SCREEN_PRODUCT_OPTIMIZER_NUM,
            PORTIA_SCREEN_PRODUCT_IP,
            PORTIA_SCREEN_PRODUCT_MODE,
            PORTIA_SCREEN_PRODUCT_VERSION,
            PORTIA_SCREEN_PRODUCT_LAST = PORTIA_SCREEN_PRODUCT_VERSION,
        }

        /// <summary>
        /// The reply's Int32 is cast to EPortiaScreens without a range check.
        /// </summary>
        EPortiaScreens PortiaGetCurrentScreenIndex_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_CURRENT_SCREEN_INDEX_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);

            int ScreenIndex = (int)m_Response.Reader.ReadInt32();

            return (EPortiaScreens)ScreenIndex;
        }

        public EPortiaScreens PortiaGetCurrentScreenIndex()
        {
            return PortiaGetCurrentScreenIndex_Cmd();
        }

        /// <summary>
        /// First turns the backlight on, then navigates by pressing Enter (length 0) and re-reading
        /// the screen index after each press. The starting index is read twice, which costs two
        /// requests.
        /// </summary>
        bool PortiaGoToScreen_Cmd(EPortiaScreens Screen)
        {
            EPortiaScreens Temp;
            EPortiaScreens Initial;

            Temp = PortiaGetCurrentScreenIndex();
            Initial = PortiaGetCurrentScreenIndex();

            PortiaSetBacklightOn();

            // If the target is already showing, the loop is skipped and true is returned. If a
            // press brings back the starting screen, a full cycle passed without a match and false
            // is returned. The loop ends only on the target or the starting screen.
            while (Temp != Screen)
            {
                PortiaPressEnter(0);
                Temp = PortiaGetCurrentScreenIndex();
                if (Temp == Initial)
                    return false;
            }

            return true;
        }

        public bool PortiaGoToScreen(EPortiaScreens Screen)
        {
            return PortiaGoToScreen_Cmd(Screen);
        }

        /// <summary>
        /// Leaves the reply unread in m_Response. PortiaGetSupportedCommands reads it immediately
        /// afterwards, before another command can reuse the buffer.
        /// </summary>
        void PortiaGetSupportedCommands_Cmd(Int16 CmdOffset, UInt16 MaxCmds)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_SUPPORTED_COMM_CODE;
            m_Cmd.Writer.Write((Int16)CmdOffset);
            m_Cmd.Writer.Write((UInt16)MaxCmds);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_GET_SUPPORTED_COMM_RESP);

            return;
        }

        /// <summary>
        /// Pages through the device's command list. Each request asks for at most 149 entries
        /// starting at CmdOffset. The reply holds the page count, the total, then that many
        /// code/version UInt16 pairs. For 200 commands the requests return 149 at offset 0, 51 at
        /// offset 149, and 0 at offset 200, which ends the loop after three requests.
        /// </summary>
        public XCmdList PortiaGetSupportedCommands()
        {
            XCmdList CfgCmds = new XCmdList();

            Int16 CmdOffset = 0;
            // Int16.MaxValue only serves to enter the loop the first time.
            Int16 NumOfCmds = Int16.MaxValue;
            while (NumOfCmds != 0)
            {
                PortiaGetSupportedCommands_Cmd(CmdOffset, (ushort)149);
                NumOfCmds = (Int16)m_Response.Reader.ReadInt16();
                // The total is read only to advance the reader to the code/version pairs; it does
                // not control the loop.
                Int16 TotalNumOfCmds = (Int16)m_Response.Reader.ReadInt16();

                CmdOffset += NumOfCmds;
                
                for (int i = 0; i < NumOfCmds; i++)
                {
                    UInt16 CommCode = (UInt16)m_Response.Reader.ReadUInt16();
                    UInt16 CommVersion = (UInt16)m_Response.Reader.ReadUInt16();
                    CfgCmds.AddCmd(CommCode, CommVersion);
                }
            };
            return CfgCmds;
        }

        /// <summary>
        /// Delay is written as a UInt32 only when it is above 0, so a zero delay sends an empty
        /// payload.
        /// </summary>
        void Portia_ProductReset_Cmd(uint Delay)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_PRODUCT_RESET_CODE;
            if (Delay > 0)
                m_Cmd.Writer.Write((UInt32)Delay);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void Portia_ProductReset(uint Delay)
        {
            Portia_ProductReset_Cmd(Delay);
        }
        public void Portia_ProductReset()
        {
            Portia_ProductReset_Cmd(0);
        }

        /// <summary>
        /// Results go into m_PortiaPairing instead of being returned: the UInt32 session id, and
        /// the UInt16 info cast to PairingInfo.
        /// </summary>
        void PortiaPairingStart_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_PAIRING_START_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_PAIRING_START_RESP);

            m_PortiaPairing.SessionId = m_Response.Reader.ReadUInt32();
            m_PortiaPairing.Info = (XPortiaPairing.PairingInfo)m_Response.Reader.ReadUInt16();
            return;
        }

        public void PortiaPairingStart()
        {
            PortiaPairingStart_Cmd();
        }

        /// <summary>
        /// Overwrites m_PortiaPairing with the full status, in reply order. Session id is a UInt32;
        /// info, stage, stage number and progress are UInt16; remaining time and data are UInt32.
        /// Reading any field out of order would shift all the later ones.
        /// </summary>
        void PortiaPairingStatus_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_PAIRING_STATUS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_PAIRING_STATUS_RESP);

            m_PortiaPairing.SessionId = m_Response.Reader.ReadUInt32();
            m_PortiaPairing.Info = (XPortiaPairing.PairingInfo)m_Response.Reader.ReadUInt16();
            m_PortiaPairing.Stage = (XPortiaPairing.PairingStages)m_Response.Reader.ReadUInt16();
            m_PortiaPairing.StageNum = m_Response.Reader.ReadUInt16();
            m_PortiaPairing.Progress = m_Response.Reader.ReadUInt16();
            m_PortiaPairing.ReaminingTime = m_Response.Reader.ReadUInt32();
            m_PortiaPairing.Data = m_Response.Reader.ReadUInt32();

            return;
        }

        public void PortiaPairingStatus()
        {
            PortiaPairingStatus_Cmd();
        }

        /// <summary>
        /// The channel is sent as UInt16 and the baud rate as the actual UInt32 rate, unlike the
        /// ZigbeeBaudrate index.
        /// </summary>
        void PortiaUartBridgeInit_Cmd(UInt16 UartCh, UInt32 Baudrate)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_DEBUG_UART_BRIDGE_INIT_CODE;
            m_Cmd.Writer.Write((ushort)UartCh);
            m_Cmd.Writer.Write((UInt32)Baudrate);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaUartBridgeInit(UInt16 UartCh, UInt32 Baudrate)
        {
            PortiaUartBridgeInit_Cmd(UartCh, Baudrate);
        }

        /// <summary>
        /// Sends the same opcode as PortiaUartBridgeInit_Cmd with an empty payload.
        /// </summary>
        void PortiaUartBridgeDeInit_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_DEBUG_UART_BRIDGE_INIT_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaUartBridgeDeInit()
        {
            PortiaUartBridgeDeInit_Cmd();
        }

        /// <summary>
        /// Writes the first Length bytes of Data, so Data must hold at least Length bytes. A Length
        /// of 0 sends an empty payload.
        /// </summary>
        void PortiaSendUartData_Cmd(UInt16 Length, byte[] Data)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SEND_UART_DATA_CODE;
            for (int i = 0; i < Length; i++)
                m_Cmd.Writer.Write(Data[i]);

            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }
        public void PortiaSendUartData(UInt16 Length, byte[] Data)
        {
            PortiaSendUartData_Cmd(Length, Data);
        }

        /// <summary>
        /// Waits up to Time ms for a packet carrying the UART data reply code, discarding packets
        /// with any other code. Each pass gives WaitPacket only the time still remaining. A null
        /// packet ends the wait early with null, and running out of time also returns null. On a
        /// match, the first m_Len bytes of m_Data are copied into a new array.
        /// </summary>
        public byte[] PortiaWaitUartData(uint Time)
        {
            uint tStart = Gen.TickCount;
           
            // Elapsed time uses unsigned subtraction, so it stays correct when the counter wraps
            // past uint.MaxValue. For example, tStart 4 294 967 000 and tCurrent 200 give 496.
            for (uint tCurrent = tStart; (tCurrent - tStart) < Time; tCurrent = Gen.TickCount)
            {
                XPacket response = WaitPacket(Time - (tCurrent - tStart));

                if (response == null)
                    return null;

                if (response.m_Code == (ushort)EPortiaOpCodes.PORTIA_GET_UART_DATA_RESP)
                {
                    byte[] ReplyData = new byte[response.m_Len];
                    for (int i = 0; i < ReplyData.Length; i++)
                    {
                        ReplyData[i] = response.m_Data[i];
                    }
                    return ReplyData;
                }
            }

            return null;
        }

        /// <summary>
        /// Only a reply value of exactly 1 maps to true.
        /// </summary>
        bool PortiaGetS_OkStatus_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_S_OK_STATUS_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_GET_S_OK_STATUS_RESP);

            UInt16 Res = (UInt16)m_Response.Reader.ReadUInt16();

            return (Res == 1) ? true : false;
        }

        public bool PortiaGetS_OkStatus()
        {
            return PortiaGetS_OkStatus_Cmd();
        }

        /// <summary>
        /// Button LEDs use ids 0 to 5 and traffic LEDs use 10 to 15. Each id is sent as one byte.
        /// </summary>
        public enum PortiaLed
        {
            PORTIA_BUTTON_NONE_LED      = 0, //!< No button is pressed or disabled.
            PORTIA_BUTTON_LCD_LED       = 1,
            PORTIA_BUTTON_ENTER_LED     = 2, //!< Pressing ENTER control button
            PORTIA_BUTTON_DOWN_LED      = 3, //!< Pressing DOWN control button
            PORTIA_BUTTON_UP_LED        = 4, //!< Pressing UP control button
            PORTIA_BUTTON_ESC_LED       = 5, //!< Pressing ESC control button
            PORTIA_LED_TX_PLC           = 10,
            PORTIA_LED_RX_PLC           = 11,
            PORTIA_LED_TX_ZIGBEE        = 12,
            PORTIA_LED_RX_ZIGBEE        = 13,
            PORTIA_LED_TX_Ethernet      = 14,
            PORTIA_LED_RX_Ethernet      = 15,
        }

        /// <summary>
        /// Values start at 1. PortiaSetLed maps on to Cont (3) and off to Off (1), so On (2) can
        /// only be sent through PortiaSetLedMode.
        /// </summary>
        public enum PortiaLedMode
        {
            Off         = 1, 
            On          = 2,
            Cont        = 3,
        }

        void PortiaSetLedMode_Cmd(PortiaLed Led, PortiaLedMode Mode)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SET_INDICATION_LED_CONF_CODE;
            m_Cmd.Writer.Write((byte)Led);
            m_Cmd.Writer.Write((byte)Mode);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaSetLedMode(PortiaLed Led, PortiaLedMode Mode)
        {
            PortiaSetLedMode_Cmd(Led, Mode);
        }
        public void PortiaSetLed(PortiaLed Led, bool On)
        {
            if (On == true)
                PortiaSetLedMode_Cmd(Led, PortiaLedMode.Cont);
            else
                PortiaSetLedMode_Cmd(Led, PortiaLedMode.Off);
        }

        /// <summary>
        /// The payload is Period as UInt32, one flag byte (1 or 0), then the optimizer id as
        /// UInt32.
        /// </summary>
        void PortiaSendFakeTelems_Cmd(uint Period, bool SendImmediatelyToServer, uint OptimizerId)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_SEND_FAKE_TELEM_CODE;
            m_Cmd.Writer.Write((UInt32)Period);
            m_Cmd.Writer.Write((byte)((SendImmediatelyToServer == true) ? 1 : 0));
            m_Cmd.Writer.Write((uint)OptimizerId);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }

        public void PortiaSendFakeTelems(uint Period, bool SendImmediatelyToServer, uint OptimizerId)
        {
            PortiaSendFakeTelems_Cmd(Period, SendImmediatelyToServer, OptimizerId);
        }

        /// <summary>
        /// Timeout is sent to the device as payload and is not passed to ExecuteCmd.
        /// </summary>
        void PortiaGetTelemStop_Cmd(uint Timeout)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_TELEM_STOP_CODE;
            m_Cmd.Writer.Write((UInt32)Timeout);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);

            return;
        }

        public void PortiaGetTelemStop(uint Timeout)
        {
            PortiaGetTelemStop_Cmd(Timeout);
        }

        void PortiaGetTelemStart_Cmd()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_TELEM_START_CODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);

            return;
        }

        public void PortiaGetTelemStart()
        {
            PortiaGetTelemStart_Cmd();
        }

        /// <summary>
        /// The extended flag byte is written only when requested; otherwise the payload is empty.
        /// Every reply byte (m_Len of them) is returned through m_Reader.
        /// </summary>
        byte[] PortiaGetIdentity_Cmd(bool ExtendedIdentitiy)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_GET_IDENTITY_CODE;
            if (ExtendedIdentitiy)
                m_Cmd.Writer.Write((byte)1);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPortiaOpCodes.PORTIA_GET_IDENTITY_RESP);

            byte[] Identity = m_Response.m_Reader.ReadBytes((int)m_Response.m_Len);

            return Identity;
        }

        public byte[] PortiaGetIdentity(bool ExtendedIdentitiy)
        {
            return PortiaGetIdentity_Cmd(ExtendedIdentitiy);
        }

        /// <summary>
        /// A fixed UInt16 value 1 precedes the baud rate, which is sent as a UInt32.
        /// </summary>
        public void PortiaSetUartBaudrate(uint Baudrate)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)EPortiaOpCodes.PORTIA_UART_STS_CODE;
            m_Cmd.Writer.Write((ushort)1);
            m_Cmd.Writer.Write((UInt32)Baudrate);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)128);
            return;
        }
    }
}
