/*
 * Builds device commands in the shared m_Cmd packet, sends them through m_Engine, and decodes
 * replies from the shared m_Response packet. Each public method follows one sequence: reset m_Cmd,
 * set its code, write the payload fields in wire order, flush, then execute with an expected reply
 * code or with no reply wait. After that it reads the reply fields in sequence through the
 * response reader. Both packets are instance state, so calls on one instance must not overlap. A
 * method that needs a preliminary query, such as GetVersion or InverterSetCountry calling
 * GetTargetType, finishes that exchange before building its own command. The private
 * Read...FromResponse helpers fill caller-supplied telemetry structs field by field, in the widths
 * and order of the reply layout.
 */
namespace ProtocolManager
{
    using System;
    using System.Globalization;
    using System.Threading;

    public partial class XProtocol
    {
        /// <summary>
        /// Reads four fields in wire order: a UInt32 seconds count, a float watt-hour total, then a
        /// UInt32 and float pair for the deltas, 16 bytes in all. m_Response must already hold the
        /// matching reply.
        /// </summary>
        private void ReadMngrAccStatusFromResponse(ref JupiterTelemDef.XJTelemInvMngrAccStatus AccStatus)
        {
            AccStatus.Seconds = this.m_Response.Reader.ReadUInt32();
            AccStatus.AccWattHour = this.m_Response.Reader.ReadSingle();
            AccStatus.SecondsDelta = this.m_Response.Reader.ReadUInt32();
            AccStatus.AccWattHourDelta = this.m_Response.Reader.ReadSingle();
        }

        /// <summary>
        /// Decodes the system status reply strictly in sequence, so every read's width must match
        /// the device layout. Changing one width misaligns every field after it. The header comes
        /// first: a 2-byte code, a 2-byte data size and a 4-byte id.
        /// </summary>
        private void ReadMngrSysStatusFromResponse(ref JupiterTelemDef.XJTelemSysStatus SysStatus)
        {
            SysStatus.Header.Code = (TelemGeneral.ETelemCodes) this.m_Response.Reader.ReadUInt16();
            SysStatus.Header.DataSize = this.m_Response.Reader.ReadUInt16();
            SysStatus.Header.Id = this.m_Response.Reader.ReadUInt32();
            SysStatus.Vin = this.m_Response.Reader.ReadSingle();
            SysStatus.Vout.L1 = this.m_Response.Reader.ReadSingle();
            SysStatus.Vout.L2 = this.m_Response.Reader.ReadSingle();
            SysStatus.Vout.L3 = this.m_Response.Reader.ReadSingle();
            SysStatus.Power.L1 = this.m_Response.Reader.ReadSingle();
            SysStatus.Power.L2 = this.m_Response.Reader.ReadSingle();
            SysStatus.Power.L3 = this.m_Response.Reader.ReadSingle();
            SysStatus.Freq.L1 = this.m_Response.Reader.ReadSingle();
            SysStatus.Freq.L2 = this.m_Response.Reader.ReadSingle();
            SysStatus.Freq.L3 = this.m_Response.Reader.ReadSingle();
            SysStatus.Temp = this.m_Response.Reader.ReadSingle();
            SysStatus.Timer = this.m_Response.Reader.ReadUInt32();
            // InvState arrives as a signed 16-bit value and is cast straight to the enum, so a
            // device value with no enum member is kept as an unnamed number rather than rejected.
            SysStatus.InvState = (JupiterGeneral.EInvMngrState) this.m_Response.Reader.ReadInt16();
            SysStatus.OnOffSwitch = this.m_Response.Reader.ReadUInt16();
            SysStatus.LastErr = this.m_Response.Reader.ReadInt16();
            SysStatus.InvPwrMode = this.m_Response.Reader.ReadInt16();
            SysStatus.RelayStat = this.m_Response.Reader.ReadInt16();
            SysStatus.Spare = this.m_Response.Reader.ReadUInt16();
            // FanRatio and FanStatus are filled in place, so both arrays on the struct must
            // already be allocated with at least four elements. All four 4-byte ratios are read
            // before the four 2-byte status codes.
            for (int i = 0; i < 4; i++)
            {
                SysStatus.FanRatio[i] = this.m_Response.Reader.ReadSingle();
            }
            for (int j = 0; j < 4; j++)
            {
                SysStatus.FanStatus[j] = (JupiterTelemDef.EFAN_Status) this.m_Response.Reader.ReadUInt16();
            }
            SysStatus.PowerFactor.L1 = this.m_Response.Reader.ReadSingle();
            SysStatus.PowerFactor.L2 = this.m_Response.Reader.ReadSingle();
            SysStatus.PowerFactor.L3 = this.m_Response.Reader.ReadSingle();
            SysStatus.MaxPwr = this.m_Response.Reader.ReadSingle();
            SysStatus.LMVGC_Config = this.m_Response.Reader.ReadInt32();
            SysStatus.LMVGC_ReactConfig = this.m_Response.Reader.ReadInt32();
            SysStatus.QTotal = this.m_Response.Reader.ReadSingle();
            SysStatus.Pn = this.m_Response.Reader.ReadSingle();
            SysStatus.PowerFactorMeas.L1 = this.m_Response.Reader.ReadSingle();
            SysStatus.PowerFactorMeas.L2 = this.m_Response.Reader.ReadSingle();
            SysStatus.PowerFactorMeas.L3 = this.m_Response.Reader.ReadSingle();
            SysStatus.QMeasTotal = this.m_Response.Reader.ReadSingle();
            SysStatus.Q.L1 = this.m_Response.Reader.ReadSingle();
            SysStatus.Q.L2 = this.m_Response.Reader.ReadSingle();
            SysStatus.Q.L3 = this.m_Response.Reader.ReadSingle();
            SysStatus.QMeas.L1 = this.m_Response.Reader.ReadSingle();
            SysStatus.QMeas.L2 = this.m_Response.Reader.ReadSingle();
            SysStatus.QMeas.L3 = this.m_Response.Reader.ReadSingle();
            SysStatus.LockState = this.m_Response.Reader.ReadInt32();
            SysStatus.GroundFaultResistAlpha = this.m_Response.Reader.ReadSingle();
        }

        /// <summary>
        /// Reads nine per-phase current floats (three L1-L3 groups) and then two UInt16 words, 40
        /// bytes. Reserved is still read so that the reader ends past the record.
        /// </summary>
        private void ReadPwrMeas2FromResponse(ref JupiterTelemDef.XJTelemInvPwrStatus2 PwrMeas2)
        {
            PwrMeas2.IgAprnt.L1 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.IgAprnt.L2 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.IgAprnt.L3 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.IgActv.L1 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.IgActv.L2 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.IgActv.L3 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.Iacdc.L1 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.Iacdc.L2 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.Iacdc.L3 = this.m_Response.Reader.ReadSingle();
            PwrMeas2.InverterMode = this.m_Response.Reader.ReadUInt16();
            PwrMeas2.Reserved = this.m_Response.Reader.ReadUInt16();
        }

        /// <summary>
        /// Same shape as the PwrMeas2 record: per-phase groups S, P and Q, then InverterMode and
        /// Reserved, 40 bytes.
        /// </summary>
        private void ReadPwrMeas3FromResponse(ref JupiterTelemDef.XJTelemInvPwrStatus3 PwrMeas3)
        {
            PwrMeas3.S.L1 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.S.L2 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.S.L3 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.P.L1 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.P.L2 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.P.L3 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.Q.L1 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.Q.L2 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.Q.L3 = this.m_Response.Reader.ReadSingle();
            PwrMeas3.InverterMode = this.m_Response.Reader.ReadUInt16();
            PwrMeas3.Reserved = this.m_Response.Reader.ReadUInt16();
        }

        private void ReadPwrMeas4FromResponse(ref JupiterTelemDef.XJTelemInvPwrStatus4 PwrMeas4)
        {
            PwrMeas4.Ircd = this.m_Response.Reader.ReadSingle();
            PwrMeas4.HeatSinkTemp = this.m_Response.Reader.ReadSingle();
            PwrMeas4.ReservedTemp = this.m_Response.Reader.ReadSingle();
            PwrMeas4.GroundFaultResist = this.m_Response.Reader.ReadSingle();
            PwrMeas4.Vref1V = this.m_Response.Reader.ReadSingle();
            PwrMeas4.Vref1_5V = this.m_Response.Reader.ReadSingle();
            PwrMeas4.Vref2V = this.m_Response.Reader.ReadSingle();
            PwrMeas4.Fan1RPM = this.m_Response.Reader.ReadSingle();
            PwrMeas4.Fan2RPM = this.m_Response.Reader.ReadSingle();
            PwrMeas4.Fan3RPM = this.m_Response.Reader.ReadSingle();
            // The phase-status bitmask comes before InverterMode on the wire, so it is held in a
            // local and unpacked after both words are read.
            ushort num = this.m_Response.Reader.ReadUInt16();
            PwrMeas4.InverterMode = this.m_Response.Reader.ReadUInt16();
            // Each bit maps to one flag: bits 0-2 are Iac L1-L3, bits 3-5 Vcapacitor and bits 6-8
            // Vout. For example, num = 0x0041 sets Iac.L1 and Vout.L1 and clears the rest. Bits
            // above 0x100 are ignored.
            PwrMeas4.PhaseStat.Iac.L1 = Convert.ToBoolean((int) (num & 1));
            PwrMeas4.PhaseStat.Iac.L2 = Convert.ToBoolean((int) (num & 2));
            PwrMeas4.PhaseStat.Iac.L3 = Convert.ToBoolean((int) (num & 4));
            PwrMeas4.PhaseStat.Vcapacitor.L1 = Convert.ToBoolean((int) (num & 8));
            PwrMeas4.PhaseStat.Vcapacitor.L2 = Convert.ToBoolean((int) (num & 0x10));
            PwrMeas4.PhaseStat.Vcapacitor.L3 = Convert.ToBoolean((int) (num & 0x20));
            PwrMeas4.PhaseStat.Vout.L1 = Convert.ToBoolean((int) (num & 0x40));
            PwrMeas4.PhaseStat.Vout.L2 = Convert.ToBoolean((int) (num & 0x80));
            PwrMeas4.PhaseStat.Vout.L3 = Convert.ToBoolean((int) (num & 0x100));
        }

        /// <summary>
        /// Reads six per-phase floats, a UInt32 remaining time, four UInt16 words, then Fan4RPM as
        /// a trailing float, 40 bytes in all.
        /// </summary>
        private void ReadPwrMeas5FromResponse(ref JupiterTelemDef.XJTelemInvPwrStatus5 PwrMeas5)
        {
            PwrMeas5.Fout.L1 = this.m_Response.Reader.ReadSingle();
            PwrMeas5.Fout.L2 = this.m_Response.Reader.ReadSingle();
            PwrMeas5.Fout.L3 = this.m_Response.Reader.ReadSingle();
            PwrMeas5.PowerFactor.L1 = this.m_Response.Reader.ReadSingle();
            PwrMeas5.PowerFactor.L2 = this.m_Response.Reader.ReadSingle();
            PwrMeas5.PowerFactor.L3 = this.m_Response.Reader.ReadSingle();
            PwrMeas5.RemainingGRMTime = this.m_Response.Reader.ReadUInt32();
            PwrMeas5.InverterMode = this.m_Response.Reader.ReadUInt16();
            PwrMeas5.FanStatus = this.m_Response.Reader.ReadUInt16();
            PwrMeas5.Fan12RefDutyCyc = this.m_Response.Reader.ReadUInt16();
            PwrMeas5.Fan34RefDutyCyc = this.m_Response.Reader.ReadUInt16();
            PwrMeas5.Fan4RPM = this.m_Response.Reader.ReadSingle();
        }

        /// <summary>
        /// Sends code 0x32 with Len payload bytes counting up from zero and does not wait for a
        /// reply, passing 1 where Reset passes GetDefaultRetries. The byte cast wraps, so Len = 300
        /// sends 0..255 followed by 0..43. A Len of zero or less sends an empty payload.
        /// </summary>
        public void SendDummyCmd(int Len)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x32;
            for (int i = 0; i < Len; i++)
            {
                this.m_Cmd.Writer.Write((byte) i);
            }
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmdNoResp(this.m_Cmd, 1);
        }

        /// <summary>
        /// Defaults Timeout to 1000 and, through the next overload, Retries to 1.
        /// </summary>
        public uint PayloadTest(ushort CmdLen, ushort RespLen)
        {
            return this.PayloadTest(CmdLen, RespLen, 1000);
        }

        public uint PayloadTest(ushort CmdLen, ushort RespLen, uint Timeout)
        {
            return this.PayloadTest(CmdLen, RespLen, Timeout, 1);
        }

        /// <summary>
        /// The first two payload bytes are RespLen as a UInt16, so the filler loop starts at 2 to
        /// make the payload exactly CmdLen bytes. For example, CmdLen = 6 writes RespLen and then
        /// bytes 2, 3, 4, 5. With CmdLen below 2 the payload is still two bytes. The reply must
        /// carry code 0xb2, and the return value is the engine's m_LastCmdDelay for this exchange.
        /// </summary>
        public uint PayloadTest(ushort CmdLen, ushort RespLen, uint Timeout, ushort Retries)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x35;
            this.m_Cmd.Writer.Write(RespLen);
            for (int i = 2; i < CmdLen; i++)
            {
                this.m_Cmd.Writer.Write((byte) i);
            }
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0xb2, Timeout, Retries);
            return this.m_Engine.m_LastCmdDelay;
        }

        public Records.XVersion GetVersion()
        {
            // The target type is queried first, as its own round trip through the shared packets,
            // before m_Cmd is reset for the version request. It decides how many trailing fields
            // are read.
            ushort targetType = this.GetTargetType();
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x33;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0xb0);
            Records.XVersion version = new Records.XVersion();
            version.Major = this.m_Response.Reader.ReadUInt16();
            version.Minor = this.m_Response.Reader.ReadUInt16();
            // For type 0x200, Extra and Build are read only when the reply holds 10 bytes: Major 2
            // + Minor 2 + Extra 4 + Build 2. A shorter reply leaves both at their defaults.
            if (targetType == 0x200)
            {
                if (this.m_Response.m_Len >= 10)
                {
                    version.Extra = this.m_Response.Reader.ReadUInt32();
                    version.Build = this.m_Response.Reader.ReadUInt16();
                }
            }
            else if (targetType == 0x300)
            {
                // Type 0x300 reads Build only when something follows the 4 bytes of Major and
                // Minor.
                if (this.m_Response.m_Len > 4)
                {
                    version.Build = this.m_Response.Reader.ReadUInt16();
                }
            }
            else if (targetType == 0x100)
            {
                // Type 0x100 always reads Build, and reads Extra only when the reply reaches 8
                // bytes. Extra is 16 bits on the wire here but 32 bits for type 0x200.
                version.Build = this.m_Response.Reader.ReadUInt16();
                if (this.m_Response.m_Len >= 8)
                {
                    version.Extra = this.m_Response.Reader.ReadUInt16();
                }
            }
            else
            {
                // Any other target type reads Build unconditionally after Major and Minor.
                version.Build = this.m_Response.Reader.ReadUInt16();
            }
            return version;
        }

        /// <summary>
        /// Sends code 0x30 with no payload and no reply wait, using GetDefaultRetries for the count
        /// argument.
        /// </summary>
        public void Reset()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x30;
            this.m_Engine.ExecuteCmdNoResp(this.m_Cmd, this.GetDefaultRetries());
        }

        /// <summary>
        /// Uses the same code as the parameterless Reset, with a UInt32 delay payload. A Delay
        /// above 5 waits for a 0x80 acknowledgement and then blocks the calling thread for Delay
        /// milliseconds. A Delay of 5 or less sends without waiting for a reply, with 3 as the
        /// count argument.
        /// </summary>
        public void Reset(uint Delay)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x30;
            this.m_Cmd.Writer.Write(Delay);
            this.m_Cmd.Flush();
            if (Delay > 5)
            {
                this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
                Thread.Sleep((int) Delay);
            }
            else
            {
                this.m_Engine.ExecuteCmdNoResp(this.m_Cmd, 3);
            }
        }

        public void Stop()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x31;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Generic pass-through: sends Data byte by byte under the given code and returns the whole
        /// reply payload, m_Len bytes, read through the reader. An empty Data array sends an empty
        /// payload.
        /// </summary>
        public byte[] MiscCmd(byte[] Data, ushort CmdCode, ushort ReplyCode)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = CmdCode;
            for (int i = 0; i < Data.Length; i++)
            {
                this.m_Cmd.Writer.Write(Data[i]);
            }
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, ReplyCode);
            byte[] reply = new byte[this.m_Response.m_Len];
            for (int j = 0; j < this.m_Response.m_Len; j++)
            {
                reply[j] = this.m_Response.Reader.ReadByte();
            }
            return reply;
        }

        /// <summary>
        /// Parses the codes as hex without a prefix ("35" gives 0x35) and Data as
        /// single-space-separated hex bytes. An empty string or a doubled space yields an empty
        /// part, which byte.Parse rejects with FormatException; a part above FF throws
        /// OverflowException. The reply comes back as uppercase two-digit hex, each followed by a
        /// space, so bytes 0x0A and 0xFF become "0A FF ".
        /// </summary>
        public string MiscCmd(string Data, string CmdCode, string ReplyCode)
        {
            ushort cmdCode = ushort.Parse(CmdCode, NumberStyles.HexNumber);
            ushort replyCode = ushort.Parse(ReplyCode, NumberStyles.HexNumber);
            string[] parts = Data.Split(new char[] { ' ' });
            byte[] bytes = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                bytes[i] = byte.Parse(parts[i], NumberStyles.HexNumber);
            }
            byte[] reply = this.MiscCmd(bytes, cmdCode, replyCode);
            string str = "";
            for (int j = 0; j < reply.Length; j++)
            {
                str = str + string.Format("{0:X2}", reply[j]) + " ";
            }
            return str;
        }

        /// <summary>
        /// Sends query code 0x34 and expects reply 0xb1. The first UInt16 of the reply is the
        /// target type, which GetVersion and InverterSetCountry compare against 0x200, 0x300 and
        /// 0x100.
        /// </summary>
        public ushort GetTargetType()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x34;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0xb1);
            ushort num = this.m_Response.Reader.ReadUInt16();
            return num;
        }

        /// <summary>
        /// Sends the interface selector as a UInt16 under 0x222 and does not wait for a reply,
        /// passing 1 as the count.
        /// </summary>
        public void InverterPwrDspBridge(ushort Interface)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x222;
            this.m_Cmd.Writer.Write(Interface);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmdNoResp(this.m_Cmd, 1);
        }

        /// <summary>
        /// The payload is Index (2 bytes), Value (4-byte float) and Timeout (4 bytes). The first
        /// UInt32 of the 0x80 reply is returned.
        /// </summary>
        public uint InvGridTest(ushort Index, float Value, uint Timeout)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x906;
            this.m_Cmd.Writer.Write(Index);
            this.m_Cmd.Writer.Write(Value);
            this.m_Cmd.Writer.Write(Timeout);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
            return this.m_Response.Reader.ReadUInt32();
        }

        /// <summary>
        /// Like the other parameterless inverter commands below, this sends only the code and
        /// expects the generic 0x80 reply, whose contents are not read.
        /// </summary>
        public void InverterEnablePwrDspWD()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x20c;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        public void InverterDisablePwrDspWD()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x20d;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        public void InverterForceGridMon()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x21a;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        public void InverterSkipGridMon()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x21b;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        public void InverterStart()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x203;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Wire order differs from parameter order: Duty, then Fixed as a UInt16 0 or 1, then Freq,
        /// 8 bytes in all.
        /// </summary>
        public void InverterOpenLoop(short Duty, float Freq, bool Fixed)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x204;
            this.m_Cmd.Writer.Write(Duty);
            this.m_Cmd.Writer.Write(Convert.ToUInt16(Fixed));
            this.m_Cmd.Writer.Write(Freq);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// The command code depends on the target type, fetched by an extra round trip: 0x20f for
        /// type 0x200 and 0x809 for anything else. The Country payload is the same for both.
        /// </summary>
        public void InverterSetCountry(uint Country)
        {
            ushort code;
            if (this.GetTargetType() == 0x200)
            {
                code = 0x20f;
            }
            else
            {
                code = 0x809;
            }
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = code;
            this.m_Cmd.Writer.Write(Country);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// The payload is Freq, Iters and Time, 10 bytes. The reply floats are read as Max, Min,
        /// Avg, whereas ActivatorGetAvgSamples reads Avg first.
        /// </summary>
        public void InverterArcDetectTest(float Freq, ushort Iters, uint Time, out float Max, out float Min, out float Avg)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x914;
            this.m_Cmd.Writer.Write(Freq);
            this.m_Cmd.Writer.Write(Iters);
            this.m_Cmd.Writer.Write(Time);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
            Max = this.m_Response.Reader.ReadSingle();
            Min = this.m_Response.Reader.ReadSingle();
            Avg = this.m_Response.Reader.ReadSingle();
        }

        public void InverterArcDetectClear()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x915;
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Expects reply code 0x981 rather than 0x80 and returns the entire reply payload as raw
        /// bytes, leaving parsing to the caller.
        /// </summary>
        public byte[] InverterGetLMVGCParams3()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x90d;
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x981);
            return this.m_Response.Reader.ReadBytes((int) this.m_Response.m_Len);
        }

        /// <summary>
        /// The payload is the UInt16 sub-command followed by the VoMax float.
        /// </summary>
        public void ActivatorActivate(ushort Cmd, float VoMax)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1500;
            this.m_Cmd.Writer.Write(Cmd);
            this.m_Cmd.Writer.Write(VoMax);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// The caller's array length, not the reply length, decides how many Int32 samples are
        /// read, so a 16-element array consumes 64 bytes of the reply. Only the array contents are
        /// replaced.
        /// </summary>
        public void ActivatorGetADCSamples(ref int[] ADCSamples)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1501;
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
            for (int i = 0; i < ADCSamples.Length; i++)
            {
                ADCSamples[i] = this.m_Response.Reader.ReadInt32();
            }
        }

        public void ActivatorSetVoRange(byte Auto, byte Range)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1502;
            this.m_Cmd.Writer.Write(Auto);
            this.m_Cmd.Writer.Write(Range);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// The payload is two Int16 values, and the reply is read as Avg, Min, Max.
        /// </summary>
        public void ActivatorGetAvgSamples(short Sample, short Times, out float Avg, out float Min, out float Max)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1503;
            this.m_Cmd.Writer.Write(Sample);
            this.m_Cmd.Writer.Write(Times);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
            Avg = this.m_Response.Reader.ReadSingle();
            Min = this.m_Response.Reader.ReadSingle();
            Max = this.m_Response.Reader.ReadSingle();
        }

        public void ActivatorTxTest(float Freq, ushort Channel)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1504;
            this.m_Cmd.Writer.Write(Freq);
            this.m_Cmd.Writer.Write(Channel);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        public void ActivatorLCDTest()
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1505;
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Timeout goes out as a UInt32, and the first UInt16 of the reply is returned.
        /// </summary>
        public ushort ActivatorButtonsTest(uint Timeout)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1506;
            this.m_Cmd.Writer.Write(Timeout);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
            return this.m_Response.Reader.ReadUInt16();
        }

        /// <summary>
        /// Builds the text from m_Data directly rather than through the reader, one char per reply
        /// byte. Each byte value 0-255 becomes the UTF-16 code unit of the same value, and m_Len
        /// bounds the loop.
        /// </summary>
        public string ActivatorGetLCD()
        {
            string str = "";
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1507;
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
            for (int i = 0; i < this.m_Response.m_Len; i++)
            {
                str = str + ((char) this.m_Response.m_Data[i]);
            }
            return str;
        }

        public void ActivatorPressButton(ushort Button)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x1508;
            // Button goes out as a 2-byte value.
            this.m_Cmd.m_Writer.Write(Button);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Decodes the 0xa81 reply in sequence. Unlike the Jupiter status layout, Power is a single
        /// float and LastErr is a 32-bit value cast to the event-code enum.
        /// </summary>
        public VegaTelemDef.XVegaTelemSysStatus VegaGetSysStatus()
        {
            VegaTelemDef.XVegaTelemSysStatus status = new VegaTelemDef.XVegaTelemSysStatus();
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0xa01;
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0xa81);
            status.Header.Code = (TelemGeneral.ETelemCodes) this.m_Response.Reader.ReadUInt16();
            status.Header.DataSize = this.m_Response.Reader.ReadUInt16();
            status.Header.Id = this.m_Response.Reader.ReadUInt32();
            status.Vin = this.m_Response.Reader.ReadSingle();
            status.Power = this.m_Response.Reader.ReadSingle();
            status.Temp = this.m_Response.Reader.ReadSingle();
            status.Timer = this.m_Response.Reader.ReadUInt32();
            status.InvState = (VegaGeneral.EVegaProcessState) this.m_Response.Reader.ReadInt16();
            status.OnOffSwitch = this.m_Response.Reader.ReadUInt16();
            status.LastErr = (VegaGeneral.EVegaEventCodes) this.m_Response.Reader.ReadInt32();
            status.Current = this.m_Response.Reader.ReadSingle();
            return status;
        }

        public VegaTelemDef.XVegaTelemInvMngrStatus VegaReadMeas()
        {
            VegaTelemDef.XVegaTelemInvMngrStatus status = new VegaTelemDef.XVegaTelemInvMngrStatus();
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0xa00;
            // The 0xa80 reply carries three floats, read as Vin, Ircd, Temp, and nothing after
            // them is read.
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0xa80);
            status.Vin = this.m_Response.Reader.ReadSingle();
            status.Ircd = this.m_Response.Reader.ReadSingle();
            status.Temp = this.m_Response.Reader.ReadSingle();
            return status;
        }

        public void VegaSetCSRange(short Range)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0xa08;
            // Range goes out as a 2-byte signed value.
            this.m_Cmd.Writer.Write(Range);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        public void VegaSetMaxVdc(float MaxVdc)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0xa04;
            this.m_Cmd.Writer.Write(MaxVdc);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Channel is truncated to one byte (257 becomes 1) and followed by three floats, 13 bytes
        /// in all.
        /// </summary>
        public void SetPwm(int Channel, float Freq, float Duty, float Deadtime)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x100;
            this.m_Cmd.Writer.Write((byte) Channel);
            this.m_Cmd.Writer.Write(Freq);
            this.m_Cmd.Writer.Write(Duty);
            this.m_Cmd.Writer.Write(Deadtime);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Both arguments are truncated to single bytes, so an Enable of 256 sends 0.
        /// </summary>
        public void EnablePwm(int Channel, int Enable)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x101;
            this.m_Cmd.Writer.Write((byte) Channel);
            this.m_Cmd.Writer.Write((byte) Enable);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Channels and Results must each hold at least NumChannels entries. The reply, code 0x180,
        /// holds one UInt16 per requested channel in request order.
        /// </summary>
        public void A2DSample(int NumChannels, int[] Channels, ushort[] Results)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x102;
            this.m_Cmd.Writer.Write((byte) NumChannels);
            for (int i = 0; i < NumChannels; i++)
            {
                this.m_Cmd.Writer.Write((byte) Channels[i]);
            }
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x180);
            for (int j = 0; j < NumChannels; j++)
            {
                Results[j] = this.m_Response.Reader.ReadUInt16();
            }
        }

        /// <summary>
        /// Requests Size bytes from Addr and reads exactly Size bytes of the reply, whatever m_Len
        /// says.
        /// </summary>
        public byte[] GetReg(uint Addr, uint Size)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x11e;
            this.m_Cmd.Writer.Write(Addr);
            this.m_Cmd.Writer.Write(Size);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
            return this.m_Response.Reader.ReadBytes((int) Size);
        }

        /// <summary>
        /// Reads 4 bytes and interprets them in the host's byte order, so bytes 01 00 00 00 give 1
        /// on a little-endian host.
        /// </summary>
        public uint GetReg(uint Addr)
        {
            byte[] bytes = this.GetReg(Addr, 4);
            return BitConverter.ToUInt32(bytes, 0);
        }

        /// <summary>
        /// Address and value go out as two UInt32 values, 8 bytes.
        /// </summary>
        public void SetReg(uint Addr, uint Val)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x122;
            this.m_Cmd.Writer.Write(Addr);
            this.m_Cmd.Writer.Write(Val);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        /// <summary>
        /// Freq goes out as a float and Duration as a UInt32; the first UInt32 of the reply is
        /// returned.
        /// </summary>
        public uint DoDFT(float Freq, uint Duration)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x123;
            this.m_Cmd.Writer.Write(Freq);
            this.m_Cmd.Writer.Write(Duration);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
            return this.m_Response.Reader.ReadUInt32();
        }

        public void KeepAlive(float Perc, bool Change, bool UpdateTelem)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x103;
            // Perc is converted to fixed point with KA_CHANGE_Q and truncated to 16 bits. The two
            // booleans follow as UInt16 0 or 1, giving a 6-byte payload sent without waiting for a
            // reply.
            this.m_Cmd.Writer.Write((ushort) GenFuncs.Gen.FloatToQ(Perc, KA_CHANGE_Q));
            if (Change)
            {
                this.m_Cmd.Writer.Write((ushort) 1);
            }
            else
            {
                this.m_Cmd.Writer.Write((ushort) 0);
            }
            if (UpdateTelem)
            {
                this.m_Cmd.Writer.Write((ushort) 1);
            }
            else
            {
                this.m_Cmd.Writer.Write((ushort) 0);
            }
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmdNoResp(this.m_Cmd);
        }

        public void WaitKeepAlive(ref uint Addr, ref float Perc, ref bool Change, ref bool UpdateTelem)
        {
        }

        public Records.XTelem WaitTelem()
        {
            // Uses a default wait time of 1000000, in whatever unit the engine's WaitResponse
            // takes.
            return this.WaitTelem(1000000);
        }

        public Records.XTelem WaitTelem(uint Time)
        {
            // Waits for a packet with code 0x182 from source 0xffff addressed to BROADCAST_ADDR,
            // then decodes it as telemetry. 0x182 is also the code SendTelem transmits.
            this.m_Engine.WaitResponse(this.m_Response, 0x182, 0xffff, Time, BROADCAST_ADDR);
            return this.ParseOldTelem(this.m_Response);
        }

        public Records.XTelem ParseOldTelem(XPacket Packet)
        {
            Records.XTelem telem = new Records.XTelem();
            // Payloads of 16 bytes or less use the compact layout of six UInt16 fields (12 bytes),
            // which is what SendTelem writes. Each scaled field goes through QToFloat with the
            // same scale SendTelem gives FloatToQ: Iin 8, AccPower 3, Vin 4, Temperature 2, Vout
            // 4.
            if (Packet.m_Len <= 16)
            {
                telem.Id = Packet.m_Src;
                telem.Iin = GenFuncs.Gen.QToFloat(Packet.Reader.ReadUInt16(), 8);
                telem.AccPower = GenFuncs.Gen.QToFloat(Packet.Reader.ReadUInt16(), 3);
                telem.Vin = GenFuncs.Gen.QToFloat(Packet.Reader.ReadUInt16(), 4);
                telem.Temperature = GenFuncs.Gen.QToFloat(Packet.Reader.ReadUInt16(), 2);
                telem.Seconds = Packet.Reader.ReadUInt16();
                telem.Vout = GenFuncs.Gen.QToFloat(Packet.Reader.ReadUInt16(), 4);
                // The compact form carries no AccIin or record type, so they are fixed at 0 and
                // PANEL.
                telem.AccIin = 0f;
                telem.Type = Records.ERecordType.PANEL;
                // Timestamp comes from the local clock at parse time, not from the packet.
                telem.Timestamp = GenFuncs.Gen.DateToTimestamp1970(DateTime.Now);
            }
            else
            {
                // Longer payloads use full floats plus AccIin and a 16-bit record type, 28 bytes
                // for all fields (4+4+4+4+2+4+4+2).
                telem.Id = Packet.m_Src;
                telem.Iin = Packet.Reader.ReadSingle();
                telem.AccPower = Packet.Reader.ReadSingle();
                telem.Vin = Packet.Reader.ReadSingle();
                telem.Temperature = Packet.Reader.ReadSingle();
                telem.Seconds = Packet.Reader.ReadUInt16();
                telem.Vout = Packet.Reader.ReadSingle();
                telem.AccIin = Packet.Reader.ReadSingle();
                telem.Type = (Records.ERecordType) Packet.Reader.ReadUInt16();
                telem.Timestamp = GenFuncs.Gen.DateToTimestamp1970(DateTime.Now);
            }
            return telem;
        }

        public void SendTelem(uint Id, float Iin, float AccPower, float Vin, float Vout, float AvgTemp, ushort Seconds)
        {
            // Fills only the fields SendTelem transmits; AccIin, Type and Timestamp stay at their
            // defaults.
            Records.XTelem telem = new Records.XTelem();
            telem.Id = Id;
            telem.Iin = Iin;
            telem.AccPower = AccPower;
            telem.Vin = Vin;
            telem.Vout = Vout;
            telem.Temperature = AvgTemp;
            telem.Seconds = Seconds;
            this.SendTelem(telem);
        }

        public void SendTelem(Records.XTelem Telem)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x182;
            // The record's Id goes to SetAddr before the payload is written. The six fields are
            // then written as UInt16 values, Seconds directly and the rest scaled by FloatToQ. The
            // packet is sent through ExecuteCmdNoRespForceId with 0xffff and no reply wait.
            this.SetAddr(Telem.Id);
            this.m_Cmd.Writer.Write((ushort) GenFuncs.Gen.FloatToQ(Telem.Iin, 8));
            this.m_Cmd.Writer.Write((ushort) GenFuncs.Gen.FloatToQ(Telem.AccPower, 3));
            this.m_Cmd.Writer.Write((ushort) GenFuncs.Gen.FloatToQ(Telem.Vin, 4));
            this.m_Cmd.Writer.Write((ushort) GenFuncs.Gen.FloatToQ(Telem.Temperature, 2));
            this.m_Cmd.Writer.Write((ushort) Telem.Seconds);
            this.m_Cmd.Writer.Write((ushort) GenFuncs.Gen.FloatToQ(Telem.Vout, 4));
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmdNoRespForceId(this.m_Cmd, 0xffff);
        }

        /// <summary>
        /// Sends Vi as a 4-byte float under 0x104. SetVoMaxRef and SetVoMinRef below follow the
        /// same pattern with 0x105 and 0x106.
        /// </summary>
        public void SetViRef(float Vi)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x104;
            this.m_Cmd.Writer.Write(Vi);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        public void SetVoMaxRef(float Vo)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x105;
            this.m_Cmd.Writer.Write(Vo);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }

        public void SetVoMinRef(float Vo)
        {
            this.m_Cmd.Reset();
            this.m_Cmd.m_Code = 0x106;
            this.m_Cmd.Writer.Write(Vo);
            this.m_Cmd.Flush();
            this.m_Engine.ExecuteCmd(this.m_Cmd, this.m_Response, 0x80);
        }
    }
}
