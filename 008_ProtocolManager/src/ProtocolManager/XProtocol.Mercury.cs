/*
 * Turns a packet engine running over a stream into one method per device command. Each command
 * method resets the shared m_Cmd, sets an opcode, writes its arguments, calls the engine's
 * ExecuteCmd or ExecuteCmdNoResp, and reads typed values back from the shared m_Response in the
 * order the reply carries them. A second path builds PLC payloads in the shared m_PlcCmd and hands
 * them to SendPlcCmd or ExecutePlcCmd. Those payloads are addressed by the PLC source and
 * destination set beforehand. Because every command reuses the same command and response objects,
 * calls must run one at a time, and each reply must be read before the next command is sent.
 * WaitPacket and WaitPanelTelem poll for incoming packets, and InverterPairing runs the pairing
 * steps by polling the inverter's status.
 */
using System;
using System.Threading;
using GenFuncs;
using System.IO;
using ProtocolManager;

namespace ProtocolManager
{

    public partial class XProtocol
    {
        public int m_ChunkSize = 40;			//for label readout
        public int m_PlcChunkSize = 2;			//piggybacked on top of - for label readout
        /// <summary>
        /// Command packet reused by every non-PLC command method. Its m_Dst is the destination set
        /// by SetAddr and read by GetAddr and ConnectReplicator. Its m_Src is set once, in the
        /// constructor.
        /// </summary>
        public XPacket m_Cmd = new XPacket();
        /// <summary>
        /// Reply buffer that each ExecuteCmd fills. Its Reader must be consumed before another
        /// command is executed, because that command fills the same object again.
        /// </summary>
        XPacket m_Response = new XPacket();
        /// <summary>
        /// PLC command payload reused by the Plc* methods. Most PLC requests write its m_PlcSrc and
        /// m_PlcDst, which are set through SetPlcSrc and SetPlcDst.
        /// </summary>
        public XPlcPacket m_PlcCmd = new XPlcPacket();
        /// <summary>
        /// Receives PLC replies. It is passed by ref to ExecutePlcCmd, so that call may replace the
        /// object as well as fill it.
        /// </summary>
        XPlcPacket m_PlcResponse = new XPlcPacket();

        //PLC Packet Data (Command and response)
        byte[] m_PlcCmdData = new byte[32];
        byte[] m_PlcRespData = new byte[32];

        XPortiaPairing m_PortiaPairing = new XPortiaPairing();

        /// <summary>
        /// Timeout and retry count passed to each ExecutePlcCmd call below. They are kept apart
        /// from the engine defaults that SetDefaultTimeout and SetDefaultRetries change, so
        /// changing those does not affect PLC requests.
        /// </summary>
        uint m_PlcDefaultTimeout = PLC_DEFAULT_TIMEOUT;
        int m_PlcDefaultRetries = 4;

        public int Progress
        {
            get { return m_Progress; }
        }

        /// <summary>
        /// Builds the engine on the given stream, points the destination at the broadcast address,
        /// and marks commands as coming from CONFTOOL_ADDR. WaitPanelTelem later accepts only
        /// packets addressed to that same CONFTOOL_ADDR.
        /// </summary>
        public XProtocol(Stream S)
        {
            m_Engine = new XPacketEngine(S);
            SetAddr( BROADCAST_ADDR);
            m_Cmd.m_Src = CONFTOOL_ADDR;
        }

        /// <summary>
        /// Stores the callback and its argument as a pair. CheckProgressCallback hands Param back
        /// unchanged on each invocation.
        /// </summary>
        public void SetProgressCallback(ProgressCallback Callback, Object Param)
        {
            m_ProgressCallback = Callback;
            m_ProgressCallbackParam = Param;
        }


        private void CheckProgressCallback()
        {
            // With no callback registered this does nothing, so progress reporting is optional for
            // callers.
            if (m_ProgressCallback != null)
                m_ProgressCallback(m_ProgressCallbackParam);
        }

        //Interface to engine callbacks (protocol)
        public void SetCallback(int Index, ushort Code, PacketCallback Callback)
        {
            m_Engine.SetCallback(Index, Code, Callback);
        }
        public int SetCallback(ushort Code, PacketCallback Callback)
        {
            return m_Engine.SetCallback(Code,Callback);
        }
        public void RemoveCallback(int Index)
        {
            m_Engine.RemoveCallback(Index);
        }

        public XSamplesSet ReadControlSamples()
        {
            XSamplesSet S = new XSamplesSet();

            // Every command method starts with Reset, because m_Cmd is shared by all of them. The
            // opcode and any payload are written next, then Flush, then the engine call.
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.READ_CTRL_SAMP;
            m_Cmd.Flush();

            // The third argument is the response opcode the engine must receive. The payload of
            // that reply is then read as four floats in the order Vi, Vo, Il, Iin.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.READ_CTRL_SAMP_RESP);

            S.Vi = m_Response.Reader.ReadSingle();
            S.Vo = m_Response.Reader.ReadSingle();
            S.Il = m_Response.Reader.ReadSingle() ;
            S.Iin = m_Response.Reader.ReadSingle() ;

            return S;
        }

        public XSamplesSetRaw ReadRawSamples(Int16 Times)
        {
            XSamplesSetRaw S = new XSamplesSetRaw();

            // These zeros are only placeholders. Each ReadAvgSample call assigns all three out
            // values before they are used.
            float Avg=0,Min=0,Max=0;
            // Each of the four channels costs a separate READ_AVG_SAMPLE round trip with the same
            // Times count. Ripple is that channel's spread; for example, Min 11.8 and Max 12.3
            // give a ripple of 0.5.
            ReadAvgSample(0, Times, out Avg, out Min, out Max );

            S.Vi = Avg;
            S.RippleVi = Max-Min;

            ReadAvgSample(1, Times, out Avg, out Min, out Max);
            S.Vo = Avg;
            S.RippleVo = Max - Min;

            ReadAvgSample(2, Times, out Avg, out Min, out Max);
            S.Il = Avg;
            S.RippleIl = Max - Min;

            ReadAvgSample(3, Times, out Avg, out Min, out Max);
            S.Iin = Avg;
            S.RippleIin = Max - Min;

            return S;
        }

        public void ReadAvgSample(Int16 Sample, Int16 Times, out float Avg, out float Min, out float Max)
        {

            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.READ_AVG_SAMPLE;
            // Channel and averaging count go out as two 16-bit values in that order.
            // ReadRawSamples uses channels 0 to 3 for Vi, Vo, Il and Iin.
            m_Cmd.Writer.Write(Sample);
            m_Cmd.Writer.Write(Times);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)ResponseOpCodes.READ_AVG_SAMPLE_RESP);

            Avg = m_Response.Reader.ReadSingle();
            Min = m_Response.Reader.ReadSingle();
            Max = m_Response.Reader.ReadSingle();
        }

        /// <summary>
        /// Sends no payload and waits for the default-size reply. PolicyDisable and
        /// PolicyDisableVolatile below differ from each other only in opcode, and both append a
        /// 32-bit password.
        /// </summary>
        public void PolicyEnable()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.POLICY_ENABLE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
 
        }

        public void PolicyDisable(UInt32 Password)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.POLICY_DISABLE;
            m_Cmd.Writer.Write(Password);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void PolicyDisableVolatile(UInt32 Password)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.POLICY_DISABLE_VOLATILE;
            m_Cmd.Writer.Write(Password);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }
        
        public void SetPolicyPassword(UInt32 Password)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.SET_POLICY_PASSWORD;
            // The new password is the only payload, as one 32-bit value. Nothing is read from the
            // reply.
            m_Cmd.Writer.Write( Password);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public Records.XTelem MercuryGetTelem()
        {
            Records.XTelem TelemData = new Records.XTelem();
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_GET_TELEM;	//opcode
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.MERCURY_GET_TELEM_RESP);

            // Nine fields are read in fixed order: five floats, a 16-bit seconds count, two 32-bit
            // ids and a 16-bit error report. Reading any one with the wrong width or order shifts
            // every field after it.
            TelemData.Vin = m_Response.Reader.ReadSingle();
            TelemData.Vout = m_Response.Reader.ReadSingle();
            TelemData.Iin = m_Response.Reader.ReadSingle();
            TelemData.Temperature = m_Response.Reader.ReadSingle();
            TelemData.AccPower = m_Response.Reader.ReadSingle();
            TelemData.Seconds = m_Response.Reader.ReadUInt16();
            TelemData.DstId = m_Response.Reader.ReadUInt32();
            TelemData.Id = m_Response.Reader.ReadUInt32();
            TelemData.ErrReport = m_Response.Reader.ReadUInt16();
            
            return TelemData;
        }

        public void MercuryDisableProtection(bool Disable)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_DISABLE_PROTECTION;	//opcode
            // The flag goes out as a 16-bit 1 or 0 rather than as a single byte.
            if (Disable) m_Cmd.Writer.Write((UInt16)1);
            else        m_Cmd.Writer.Write((UInt16)0);
            m_Cmd.Flush();
            
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }


        public UInt16[] MercuryReadRawSamples()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_READ_RAW_SAMPLES;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.MERCURY_READ_RAW_SAMPLES_RESP);

            
            return null;
        }

        public void MecuryControlTest( Int32[] Samples, ref Int32[] Result)
        {
        	m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_CONTROL_TEST;
            // Every value in Samples is appended as a 32-bit int, so the payload grows by four
            // bytes per sample. An empty array sends only the opcode.
            foreach(Int32 I in Samples) m_Cmd.Writer.Write(I);
            m_Cmd.Flush();
            
            m_Engine.ExecuteCmd(m_Cmd, m_Response,(UInt16) ResponseOpCodes.MERCURY_CONTROL_TEST_RESP);
            // The caller sizes Result in advance. Exactly Result.Length ints are read into the
            // existing array, which is never reallocated, so an empty Result reads nothing from
            // the reply.
            for (int i = 0; i < Result.Length;++i)
              Result[i] = m_Response.Reader.ReadInt32();

        }

        public void SetOpenLoop(Int16 Mode, float Duty)
        {
            // The off duty is the complement of the on duty. Duty 0.3 sends DutyOn 0.3 and DutyOff
            // 0.7, and SetOpenLoopOff's 0 sends 0 and 1.
            SetOpenLoop(Mode, Duty, 1 - Duty);
        }
        public void SetOpenLoop(Int16 Mode, float DutyOn, float DutyOff)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.SET_OPEN_LOOP;
            m_Cmd.Writer.Write(Mode);
            m_Cmd.Writer.Write(DutyOn);
            m_Cmd.Writer.Write(DutyOff);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        /// <summary>
        /// Uses the same opcode as the three-value form but sends separate boost and buck pairs.
        /// The payload length therefore depends on which overload the caller picks.
        /// </summary>
        public void SetOpenLoop(Int16 Mode, float BoostDon, float BoostDoff,
                                                float BuckDon, float BuckDoff)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.SET_OPEN_LOOP;
            m_Cmd.Writer.Write(Mode);
            m_Cmd.Writer.Write(BoostDon);
            m_Cmd.Writer.Write(BoostDoff);
            m_Cmd.Writer.Write(BuckDon);
            m_Cmd.Writer.Write(BuckDoff);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void SetOpenLoopBB( float BuckDuty, float BoostDuty)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.SET_OPEN_LOOP;
            // Mode is fixed to MPT_LOOP_BB and is followed by only two floats, buck first, then
            // boost, rather than on/off pairs.
            m_Cmd.Writer.Write((Int16)OpenLoopModes.MPT_LOOP_BB);
            m_Cmd.Writer.Write(BuckDuty);
            m_Cmd.Writer.Write(BoostDuty);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void SetOpenLoopBuck(float Duty)
        {
            SetOpenLoop((Int16)OpenLoopModes.MPT_LOOP_BUCK, Duty);
        }
        public void SetOpenLoopBoost(float Duty)
        {
            SetOpenLoop((Int16)OpenLoopModes.MPT_LOOP_BOOST, Duty);
        }
        public void SetOpenLoopOff()
        {
            SetOpenLoop((Int16)OpenLoopModes.MPT_LOOP_NONE, 0);
        }

        public void StartOpenLoop()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.START_OPEN_LOOP;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void StartClosedLoop()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.START_CLOSED_LOOP;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void StartMppt()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.START_MPPT;
            m_Cmd.Flush();
            // StartMppt sends without waiting for any reply, unlike StartOpenLoop and
            // StartClosedLoop, which wait for the default-size reply.
            m_Engine.ExecuteCmdNoResp(m_Cmd);
        }

        public void MercuryTxTest(float Freq, UInt16 Seconds)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_TX_TEST;
            // The frequency goes out as a float and the duration as a 16-bit seconds count, so
            // durations above 65535 seconds cannot be expressed.
            m_Cmd.Writer.Write(Freq);
            m_Cmd.Writer.Write(Seconds);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void MercuryTxEnable(UInt16 Enable)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_TX_ENABLE;
            m_Cmd.Writer.Write(Enable);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public XMeasurementResults MercuryRxTest(float Freq, UInt16 Iters)
        {
            XMeasurementResults Result = new XMeasurementResults();
        	m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_RX_TEST;
            m_Cmd.Writer.Write(Freq);
            m_Cmd.Writer.Write(Iters);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.MERCURY_RX_TEST_RESP);
            
            // The three results are read as unsigned 32-bit values, unlike the float triples of
            // ReadAvgSample and MercuryGetDftAvg.
            Result.Avg = m_Response.Reader.ReadUInt32();
            Result.Min = m_Response.Reader.ReadUInt32();
            Result.Max = m_Response.Reader.ReadUInt32();
            
            return Result;
        }

        public void ForceTelem()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_FORCE_TELEM;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        /// <summary>
        /// The Vo and Vi range setters differ only in opcode. Each sends one 16-bit range code and
        /// reads nothing back.
        /// </summary>
        public void MercurySetVoRange(UInt16 Range)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_SET_VO_RANGE;
            m_Cmd.Writer.Write(Range);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void MercurySetViRange(UInt16 Range)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_SET_VI_RANGE;
            m_Cmd.Writer.Write(Range);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void SetResCircuitGpios(UInt16 Value)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.SET_RES_CIRCUIT_GPIOS;
            m_Cmd.Writer.Write(Value);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public float GetSNR()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.SNR_TEST;
            m_Cmd.Flush();
            // Although the expected code is DEFAULT_SIZE, one float is read from the reply and
            // returned as the result.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
            float Val = m_Response.Reader.ReadSingle();
            return Val;
        }

        public UInt16[] MercuryGetSpiSamples(UInt16 Sample0,
                                        UInt16 Sample1,
                                        UInt16 Sample2,
                                        UInt16 Sample3)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_GET_SPI_SAMPLES;
            // The four 16-bit selectors are sent in argument order. Four 16-bit values come back
            // and are stored in s[0] to s[3] in that same order.
            m_Cmd.Writer.Write(Sample0);
            m_Cmd.Writer.Write(Sample1);
            m_Cmd.Writer.Write(Sample2);
            m_Cmd.Writer.Write(Sample3);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);

            UInt16[] s = new UInt16 [4];
            s[0] = m_Response.Reader.ReadUInt16();
            s[1] = m_Response.Reader.ReadUInt16();
            s[2] = m_Response.Reader.ReadUInt16();
            s[3] = m_Response.Reader.ReadUInt16();
            return s;
        }


        public void BBBGetLoopMode(ref UInt16 Mode, ref UInt16 Dcm)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.GET_OPENLOOP_MODE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);

            // Both ref outputs are overwritten, Mode first and then Dcm, each read as a 16-bit
            // value.
            Mode = m_Response.Reader.ReadUInt16();
            Dcm = m_Response.Reader.ReadUInt16();
        }

        public void SendText(String Text)
        {
            int i;

            // Writes raw characters straight to the engine's writer, outside any packet framing.
            // An empty Text sends only the CR LF line ending.
            for (i = 0; i < Text.Length; ++i)
            {
                m_Engine.m_Writer.Write(Text[i]);
            }
            //close off line - CR, LF
            m_Engine.m_Writer.Write('\r');
            m_Engine.m_Writer.Write('\n');

            m_Engine.m_Writer.Flush();		//make it flow out!
        }

        public void MercurySetCalMode(UInt16 Mode, UInt16 IlGain)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_SET_CAL_MODE;
            m_Cmd.Writer.Write(Mode);
            m_Cmd.Writer.Write(IlGain);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void MercuryFPTMode()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_FACTORY_TEST_MODE;	//opcode
            // Sent without waiting for a reply, using whatever default retry count the engine
            // currently holds.
            m_Engine.ExecuteCmdNoResp(m_Cmd,GetDefaultRetries());        
        }

        public void MercurySetTempCalPin(UInt16 ON)
        {
            // The one-argument form sends Low as 0.
            MercurySetTempCalPin(ON, 0);
        }
        public void MercurySetTempCalPin(UInt16 High, UInt16 Low)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_TEMP_CAL_MODE;
            m_Cmd.Writer.Write(High);
            m_Cmd.Writer.Write(Low);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }
       
        public void MercurySetSencesPin(UInt16 SenceEnum, UInt16 Value)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_SENCES_MODE;
            m_Cmd.Writer.Write(SenceEnum);
            m_Cmd.Writer.Write(Value);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void MercurySetBBBMode(UInt16 ON)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_BUCKBOOST_MODE;
            m_Cmd.Writer.Write(ON);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void MercurySetCommSw(UInt16 Value)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_COMM_SW;
            m_Cmd.Writer.Write(Value);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void MercuryGetDftAvg(float Freq, UInt32 Delay, UInt32 Times,
            out float Avg, out float Min, out float Max)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_GET_DFT_AVG;
            // Sends the frequency as a float, then the delay and repetition count as 32-bit
            // values. Average, minimum and maximum floats are read back in that order, so all
            // three out parameters are always assigned.
            m_Cmd.Writer.Write(Freq);
            m_Cmd.Writer.Write(Delay);
            m_Cmd.Writer.Write(Times);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);

            Avg = m_Response.Reader.ReadSingle();
            Min = m_Response.Reader.ReadSingle();
            Max = m_Response.Reader.ReadSingle();
        }

        public void MercurySetDT(float BuckOn, float BuckOff, float BoostOn, float BoostOff)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_SET_DT;
            m_Cmd.Writer.Write(BuckOn);
            m_Cmd.Writer.Write(BuckOff);
            m_Cmd.Writer.Write(BoostOn);
            m_Cmd.Writer.Write(BoostOff);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }
        public void MercurySetDTBuckOn(float BuckOn)
        {
            // Only the buck-on value carries data here; the other three slots are sent as -1.
            // MercurySetDTBoostOn does the same for the boost-on slot. What the device does with
            // -1 is decided on its side.
            MercurySetDT(BuckOn, -1, -1, -1);
        }
        public void MercurySetDTBoostOn(float BoostOn)
        {
            MercurySetDT(-1, -1, BoostOn, -1);
        }
        public byte MercuryGetFlashStatusReg()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_GET_FLASH_STATUS_REG;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
            // The first byte of the reply is returned as the status register value.
            return  m_Response.Reader.ReadByte();
            
        }
        public void MercuryResetFlashStatusReg()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_RESET_FLASH_STATUS_REG;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);

        }

        public void MercurySetDpwmFrequency(UInt32 Freq)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_SET_DPWM_FREQUENCY;
            m_Cmd.Writer.Write(Freq);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);

        }


        public void MercuryCparamsCommit()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.MERCURY_CPARAMS_COMPLETE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void SetPlcDst (UInt32 Dst)
        {
            // Stored on the PLC command only. It is written into later PLC requests and does not
            // change m_Cmd's destination.
            m_PlcCmd.m_PlcDst = Dst;
        }

        public void SetPlcSrc (UInt32 Src)
        {
            m_PlcCmd.m_PlcSrc = Src;
        }


        public void SetDelay(int Delay)
        {
            // Sets the delay field on the engine's stream object. Its effect is defined by that
            // stream.
            m_Engine.m_Stream.m_Delay = Delay;
        }
        public void SetAddr(UInt32 Addr)
        {
            // The destination lives on m_Cmd, so every later command and ConnectReplicator use it
            // until it is set again.
            m_Cmd.m_Dst = Addr;
        }
        public UInt32 GetAddr()
        {
            return m_Cmd.m_Dst;
        }

        public void SetDefaultRetries(int DefaultRetries)
        {
            m_Engine.SetDefaultRetries(DefaultRetries);
        }
        public int GetDefaultRetries()
        {
            return m_Engine.GetDefaultRetries();
        }

        public void SetDefaultTimeout(uint DefaultTimeout)
        {
            m_Engine.SetDefaultTimeout(DefaultTimeout);
        }

        public uint GetDefaultTimeout()
        {
            return m_Engine.GetDefaultTimeout();
        }

        public bool GetIgnoreResponseSrc()
        {
            return m_Engine.m_IgnoreResponseSrc;
        }


        public void SetIgnoreResponseSrc(bool Ignore)
        {
            m_Engine.m_IgnoreResponseSrc = Ignore;
        }

            //Inverter Protocol 
        public void SetProtVer(UInt16 PacketVer)
        {
            m_Engine.m_PacketVer = PacketVer;
        }
        public UInt16 ProtVer()
        {
            return m_Engine.m_PacketVer;
        }
        public XPacket WaitPacket(uint Time)
        {
            // A new packet is created on each call, so a returned packet is not overwritten by
            // later commands the way m_Response is.
            XPacket P = new XPacket();

            try
            {
                P.Reset();  //discard everything
                // Only a BARKER_TIMEOUT is turned into a null return. Other engine error codes are
                // rethrown, and other exception types pass through unchanged.
                m_Engine.Receive(P, Time );
                return P;
            }
            catch (XPacketEngineException E)
            {
                //Allow for timeout exceptions -> return null
                if (E.m_Code == XPacketEngineException.ErrCodes.BARKER_TIMEOUT)
                    return null;
                else
                    throw E;
            }

        }

        public void SendPacket(XPacket Packet)
        {
            m_Engine.Send(Packet);
        }



        public void ConnectReplicator()
        {
            // The destination address is formatted in decimal into a text line ending in LF.
            string Sentence = String.Format("Polestar {0}\n", m_Cmd.m_Dst);
            // The writer is flushed but not disposed, because disposing a BinaryWriter also closes
            // the stream it wraps. With the default encoding the characters go out as UTF-8.
            BinaryWriter Writer = new BinaryWriter(m_Engine.m_Stream);
            Writer.Write(Sentence.ToCharArray());
            Writer.Flush();
            // The stream is flushed as well, so anything it buffers goes out before the
            // registration packet that follows.
            m_Engine.m_Stream.Flush();

            //now register for it.
            ReplicatorRegister(m_Cmd.m_Dst);

        }


        public Records.XTelem WaitPanelTelem(UInt32 Id, UInt32 Time)
        {
            UInt32 BaseTime = GenFuncs.Gen.TickCount;
            Int32 Timer = (int)Time;

            while (Timer > 0)
            {
                XPacket Packet = WaitPacket((UInt32)Timer);
                // A null from WaitPacket means that wait timed out. The loop still recomputes the
                // remaining time rather than giving up at once.
                if (Packet != null)
                {
                    //packet from the inverter??
                    if (Packet.m_Dst == CONFTOOL_ADDR && Packet.m_Code == (UInt16)ResponseOpCodes.PANEL)
                    {
                        Records.XTelem Telem;
                        // Packets addressed to this tool with the PANEL code go to the parser
                        // along with the wanted Id. A null result means the packet was not that
                        // panel's telemetry, and waiting continues.
                        Telem = Records.RecordParser.ParsePanelTelem(Packet.m_Data, Packet.m_Len, Id);
                        if (Telem != null)
                            return Telem;
                    }
                }
                // Remaining time is measured from the fixed start, not from the last wait. For
                // example, Time 5000, BaseTime 1000 and a tick of 3000 give 3000 left. At tick
                // 6500 the unsigned difference wraps, and the int cast gives -500, which ends the
                // loop.
                Timer = (int)(BaseTime + Time - GenFuncs.Gen.TickCount);
            }
            // Returns null when the time runs out without a matching packet.
            return null;
        }

        /// <summary>
        /// Step 1 of pairing: the inverter's current modem starts and waits for the pairing
        /// message.
        /// </summary>
        public void CurrentModemStart()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)ProtCodes.PROT_CMD_INVERTER_CURRENT_MODEM_START;
            // No payload is written, and the reply is expected under the default-size code. The
            // two pairing steps below follow the same pattern.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        /// <summary>
        /// Step 2 of pairing: the inverter sends the pairing message to its optimizers.
        /// </summary>
        public void CurrentModemSendPairing()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)ProtCodes.PROT_CMD_INVERTER_CURRENT_MODEM_SEND_PAIRING;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        /// <summary>
        /// Last step of pairing: the inverter's current modem stops.
        /// </summary>
        public void CurrentModemEndPairing()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)ProtCodes.PROT_CMD_INVERTER_CURRENT_MODEM_END_PAIRING;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        /// <summary>
        /// Progress, time left and state (InverterPairingStates) of the inverter's pairing.
        /// </summary>
        public InverterPairingStatus InverterGetPairingStatusAdvanced()
        {
            InverterPairingStatus Status = new InverterPairingStatus();

            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)ProtCodes.PROT_CMD_INVERTER_CURRENT_MODEM_GET_STATUS;
            // Unlike the other pairing steps, this expects a specific status response. It reads
            // progress as a float, remaining time as 32 bits and state as 16 bits.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ProtCodes.PROT_RESP_INVERTER_CURRENT_MODEM_GET_STATUS);

            Status.Progress = m_Response.Reader.ReadSingle();
            Status.RemainTime = m_Response.Reader.ReadUInt32();
            Status.State = m_Response.Reader.ReadUInt16();
            return Status;
        }

        public void InverterPairing()
        {
            // Pairing flow as seen in the commtool LOG file

            const int PAIRING_TIMEOUT = 300;    // 300 seconds is five minutes
            // Start time for the first phase's timeout. It is reset before the second phase, so
            // each phase gets its own PAIRING_TIMEOUT.
            DateTime BeforeTime = new DateTime(); BeforeTime = DateTime.Now;
            InverterPairingStatus   Inverter_Status;

            CurrentModemStart();                                                        // 1. Current Modem Start     (slave)
          
            do{
                Inverter_Status = InverterGetPairingStatusAdvanced();
                // A CURPLAIN state ends pairing at once with an exception. This is checked before
                // the timeout, so it wins even after the time limit has passed.
                if (Inverter_Status.State == InverterPairingStatus.CURPLAIN)
                {
                throw new Exception ("Pairing Error");
                }
                // Pauses between status polls in the first phase. The second phase below polls
                // back to back with no pause.
                Thread.Sleep(PLC_DEFAULT_TIMEOUT);
                DateTime CurrentTime = new DateTime();CurrentTime =DateTime.Now ;
                // For example, a poll 301 seconds after BeforeTime exceeds PAIRING_TIMEOUT and
                // throws, even if the next status would have been CURRWAIT.
                TimeSpan DiffTime = CurrentTime.Subtract( BeforeTime);
                if( DiffTime.TotalSeconds > PAIRING_TIMEOUT )
                    throw new Exception("Inverter Pairing - CurrentModemStart - Timeout");
            } while (Inverter_Status.State != InverterPairingStatus.CURRWAIT);
            // CURRWAIT                                                             Only now can we send step two of message (slave waits for the message until time out)

            BeforeTime =DateTime.Now;
            CurrentModemSendPairing( );                                                // 2. PairingStartMessage     (master) already inside API

            do
            {
                Inverter_Status = InverterGetPairingStatusAdvanced();
                if (Inverter_Status.State == InverterPairingStatus.CURPLAIN)
                {
                throw new Exception("Pairing Error");
                }
          
                if (DateTime.Now.Subtract(BeforeTime).TotalSeconds > PAIRING_TIMEOUT)
                    throw new Exception("Inverter Pairing - CurrentModemSendPairing - Timeout");

            } while (Inverter_Status.State != InverterPairingStatus.CURRWAIT);                 // CURRWAIT
            
            Thread.Sleep(30000);                                                // 3. Wait 30 Seconds             (master)
            CurrentModemEndPairing();                                           // 4. Current Modem End           (slave) 
        }

        //Venus API
        public void PlcRxTestInit()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.VENUS_PLC_RX_TEST_INIT;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public XVenusPlcRxTest PlcRxTest(float Freq0, float Freq1, Int16 AGCShift, UInt16 AGCLinear, UInt16 IterNum, UInt32 WaitTime)
        {
            XVenusPlcRxTest Result = new XVenusPlcRxTest();

            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.VENUS_PLC_RX_TEST;
            m_Cmd.Writer.Write((float)Freq0);
            m_Cmd.Writer.Write((float)Freq1);
            m_Cmd.Writer.Write((Int16)AGCShift);
            m_Cmd.Writer.Write((UInt16)AGCLinear);
            m_Cmd.Writer.Write((UInt16)IterNum);
            m_Cmd.Writer.Write((UInt32)WaitTime);            
            m_Cmd.Flush();
            // The reply timeout grows with the requested work. WaitTime 100 and IterNum 10 give
            // 100 × 10 + 3000 = 4000 in the engine's timeout units. The product is unsigned
            // 32-bit, so very large inputs can wrap to a small timeout.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.RX_TEST_P50_RESP, WaitTime * IterNum + 3000);

            // Ten fields are read in fixed order: three groups of three 32-bit ints (max, then
            // min, then avg), then a 16-bit shift.
            Result.G0ResMax = m_Response.Reader.ReadInt32();
            Result.G1ResMax = m_Response.Reader.ReadInt32();
            Result.EnergyOldMax = m_Response.Reader.ReadInt32();
            Result.G0ResMin = m_Response.Reader.ReadInt32();
            Result.G1ResMin = m_Response.Reader.ReadInt32();
            Result.EnergyOldMin = m_Response.Reader.ReadInt32();
            Result.G0ResAvg = m_Response.Reader.ReadInt32();
            Result.G1ResAvg = m_Response.Reader.ReadInt32();
            Result.EnergyOldAvg = m_Response.Reader.ReadInt32();
            Result.Shift = m_Response.Reader.ReadInt16();

            return Result;
        }

        public void PlcTxTestStart(float Freq)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.VENUS_PLC_TX_TEST_START;
            m_Cmd.Writer.Write((float)Freq);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void PlcTxTestStop()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.VENUS_PLC_TX_TEST_STOP;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void PlcTxEnable(bool Enabled)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.VENUS_TX_ENABLE;

            // The flag is sent as a 16-bit 1 or 0.
            if (Enabled)
                m_Cmd.Writer.Write((UInt16)1);
            else
                m_Cmd.Writer.Write((UInt16)0);
            
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        public void KaDataSend(UInt16 Length, byte[] Data)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.VENUS_KA_SEND;
            // The 16-bit length prefix is followed by exactly Length bytes from Data. Data must
            // hold at least Length bytes or the indexing throws, and any bytes beyond Length are
            // ignored.
            m_Cmd.Writer.Write(Length);
            for (int i = 0; i < Length; i++)
                m_Cmd.Writer.Write(Data[i]);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        // PLD API
        public void SetFanDuty(UInt16 Fan, UInt16 Duty)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.SET_FAN_DUTY;
            m_Cmd.Writer.Write(Fan);
            m_Cmd.Writer.Write(Duty);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }


        public UInt16 GetFanRPM(UInt16 Fan)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.GET_FAN_RPM;
            m_Cmd.Writer.Write(Fan);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
            // Returns the single 16-bit RPM value the reply carries for the selected fan.
            return m_Response.Reader.ReadUInt16();
        }

        public UInt16 GetAllFanRPM()
        {
            // One 16-bit value comes back for all fans together, not one value per fan.
            UInt16 Result = 0;
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.GET_ALL_FAN_RPM;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
            Result = m_Response.Reader.ReadUInt16();
            return Result;
        }

        public void ShutAllFanRPM()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.SHUT_ALL_FAN_RPM;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (UInt16)ResponseOpCodes.DEFAULT_SIZE);
        }

        //Replicator
        public void ReplicatorRegister(UInt32 Id)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)OpCodes.REGISTER_MODEL;
            m_Cmd.Writer.Write(Id);
            m_Cmd.Flush();
            // Registration is sent without waiting for a reply. ConnectReplicator relies on this
            // right after writing its text line.
            m_Engine.ExecuteCmdNoResp(m_Cmd);
        }

        public void PlcReset()
        {
            m_PlcCmd.ResetCmd();
            m_PlcCmd.Writer.Write((byte)XPlcPacket.PlcOpCodes.RESET);
            // The reset request carries the opcode and the destination only, with no source. It
            // goes to SendPlcCmd and no reply is read.
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            m_PlcCmd.Flush();

            SendPlcCmd(m_PlcCmd.m_PlcData);
        }

        public void PlcForceTelem()
        {
            m_PlcCmd.ResetCmd();
            // Same layout as PlcReset, opcode then destination, sent without reading a reply.
            m_PlcCmd.Writer.Write((byte)XPlcPacket.PlcOpCodes.FORCE_TELEM);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            m_PlcCmd.Flush();

            SendPlcCmd(m_PlcCmd.m_PlcData);
        }

        public void PlcBBBMode(int ON)
        {
            m_PlcCmd.ResetCmd();
            m_PlcCmd.Writer.Write((byte)XPlcPacket.PlcOpCodes.BBB_MODE);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            // ON is an int, so it is written as four bytes after source and destination.
            // ExecutePlcCmd then expects a reply of size 16 and uses the PLC default timeout and
            // retries.
            m_PlcCmd.Writer.Write(ON);
            m_PlcCmd.Flush();

            ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 16, m_PlcDefaultTimeout, m_PlcDefaultRetries);
        }

        public void PlcPairingStart(UInt32 Src, UInt32 Dst, byte Freqs)
        {
            m_PlcCmd.ResetCmd ();
            m_PlcCmd.Writer .Write ((byte)XPlcPacket.PlcOpCodes .PAIRING_START);
            // Source and destination come from the arguments here, not from SetPlcSrc or
            // SetPlcDst. They are followed by one byte of frequency selection.
            m_PlcCmd.Writer .Write (Src);
            m_PlcCmd.Writer .Write (Dst);
            m_PlcCmd.Writer .Write (Freqs);
            m_PlcCmd.Flush ();

            SendPlcCmd( m_PlcCmd.m_PlcData );
        }

        //This current version doesn't check for response
        public void PlcPairingData(UInt32 Src)
        {
            m_PlcCmd.ResetCmd ();
            m_PlcCmd.Writer .Write ((byte)XPlcPacket.PlcOpCodes .PAIRING_DATA);
            m_PlcCmd.Writer .Write (Src);
            m_PlcCmd.Flush ();

            SendPlcCmd( m_PlcCmd.m_PlcData );
        }

        private void PlcGetParam(UInt16 ParamIndex, ref UInt32 ParamVal, ref UInt16 ParamType, bool Volatile)
        {
            byte ExpectedPlcSize = 17;

            // The Volatile flag only chooses the opcode. Both variants send source, destination
            // and the 16-bit index, expect size 17, and read a 32-bit value followed by a 16-bit
            // type.
            m_PlcCmd.ResetCmd();
            if (Volatile)
                m_PlcCmd.Writer.Write((byte)XPlcPacket.PlcOpCodes.READ_VOLATILE);
            else
                m_PlcCmd.Writer.Write((byte)XPlcPacket.PlcOpCodes.READ);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            m_PlcCmd.Writer.Write(ParamIndex);
            m_PlcCmd.Flush();

            ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, ExpectedPlcSize, m_PlcDefaultTimeout, m_PlcDefaultRetries);
            ParamVal = m_PlcResponse.Reader.ReadUInt32();
            ParamType = m_PlcResponse.Reader.ReadUInt16();
        }
        /// <summary>
        /// All indices go into one READ request. The output arrays are replaced with new arrays as
        /// long as ParamIndex and filled with value/type pairs in request order, so an empty
        /// ParamIndex yields empty arrays.
        /// </summary>
        private void PlcGetParam(ushort[] ParamIndex, ref UInt32[] ParamVal, ref UInt16[] ParamType)
        {
            m_PlcCmd.ResetCmd();
            m_PlcCmd.Writer.Write((byte)XPlcPacket.PlcOpCodes.READ);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            for (int i = 0; i < ParamIndex.Length; i++)
                m_PlcCmd.Writer.Write(ParamIndex[i]);
            m_PlcCmd.Flush();

            ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 17, m_PlcDefaultTimeout, m_PlcDefaultRetries);

            int ParamIndexLen = ParamIndex.Length;
            ParamVal = new UInt32[ParamIndexLen];
            ParamType = new UInt16[ParamIndexLen];
            for (int i = 0; i < ParamIndexLen; i++)
            {
                ParamVal[i] = m_PlcResponse.Reader.ReadUInt32();
                ParamType[i] = m_PlcResponse.Reader.ReadUInt16();
            }            
        }

        public String PlcGetParamName(int Index)
        {
            try
            {
                m_PlcCmd.ResetCmd();
                m_PlcCmd.Writer.Write((byte)XPlcPacket.PlcOpCodes.STEREO_PARAM_NAME);
                m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
                m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
                m_PlcCmd.Writer.Write((UInt16)Index);
                m_PlcCmd.Flush();

                ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 17, m_PlcDefaultTimeout, m_PlcDefaultRetries);

                String Name = "";
                // Each byte of the reply's PLC data, up to m_PlcSize, becomes one character by
                // direct widening. No other text decoding is applied.
                for (int i = 0; i < m_PlcResponse.m_PlcSize; ++i)
                    Name += (char)m_PlcResponse.m_PlcData[i];

                return Name;
            }
            catch (Exception)
            {
                // Any exception while building, sending or reading is turned into a null return,
                // so callers cannot tell one kind of failure from another.
                return null;
            }
        }

        public void PlcStartIVTrace()
        {
            // Sends only source and destination and expects a reply of size 16. Nothing from that
            // reply is read.
            m_PlcCmd.ResetCmd();
            m_PlcCmd.Writer.Write((byte)XPlcPacket.PlcOpCodes.START_IV_TRACE);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            m_PlcCmd.Flush();

            ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 16, m_PlcDefaultTimeout, m_PlcDefaultRetries);
        }

        public string PlcGetParam(UInt16 ParamIndex)
        {
            // Shorthand for the non-volatile read.
            return PlcGetParam(ParamIndex, false);
        }

        /// <summary>
        /// A parameter of the PLC destination as text, by its type; null for a type the PLC
        /// answer cannot carry.
        /// </summary>
        public string PlcGetParam(UInt16 ParamIndex, bool Volatile)
        {
            UInt32 ParamVal = 0;
            UInt16 ParamType = 0;
            PlcGetParam(ParamIndex, ref ParamVal, ref ParamType, Volatile);
            // The same 32 bits are shown three ways by type. 0xFFFFFFFF gives 4294967295 as INT
            // and -1 as SIGNED_INT, while FLOAT reinterprets the bits as an IEEE single, so
            // 0x3F800000 gives 1.
            switch (ParamType)
            {
                case (int)XParamTypes.INT:
                    return ParamVal.ToString();
                case (int)XParamTypes.FLOAT:
                    return GenFuncs.Gen.UInt32AsFloat(ParamVal).ToString();
                case (int)XParamTypes.SIGNED_INT:
                    return ((Int32)ParamVal).ToString();
                default:
                    // Any other type code, including an unset one, yields null instead of
                    // throwing.
                    return null;
            }
        }

    }//class
}//namespace
