/*
 * Wraps the combiner, Jupiter and inverter commands of XProtocol as blocking request/reply calls.
 * Each method resets the shared m_Cmd, sets an XPCode and an optional payload, and passes it to
 * m_Engine.ExecuteCmd with m_Response and the status code the reply is expected to carry. It then
 * reads the reply fields one after another from m_Response.Reader. Because reading is sequential,
 * the order and width of each Read call is the wire layout: adding, dropping or reordering one
 * read shifts every later field. The private parsers at the end fill telemetry structures in place
 * and are shared by the single-measurement getters and by JGetTelem.
 */
using System;
using System.Linq;
using System.Threading;

namespace ProtocolManager
{
    public partial class XProtocol
    {
        #region PCB WRAPPER
        #region Combiner

        /// <summary>
        /// Fetches every combiner parameter in one reply. The reply is a run of blocks, each with a
        /// ushort start index, a ushort count and that many 6-byte records (UInt32 value, Int16
        /// type). The blocks are flattened into one array in reply order, and each record is given
        /// consecutive indices starting at the block's start index.
        /// </summary>
        public XParam[] CombiGetAllCombiParams()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XGET_ALL_PARAMS;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);

            ushort StartIndex;
            ushort ParamNum;
            ushort Offset;
            int Counter;

            // m_Len / 2 is only an upper bound on the record count, since each record takes 6
            // bytes plus a share of a 4-byte block header. The array is therefore usually longer
            // than the number of parameters received.
            XParam[] Params = new XParam[m_Response.m_Len / 2];

            // Init
            for (Counter = 0; Counter < Params.Length; Counter++)
            {
                Params[Counter] = new XParam();
                // An index of -1 marks a slot the reply never filled, so callers can tell unused
                // trailing slots from real parameters.
                Params[Counter].m_Index = -1;
            }

            // Offset is where the next block's records start in Params. ParamNum holds the
            // previous block's count and is added to Offset at the top of each pass, so the first
            // pass adds zero.
            Counter = 0;
            ParamNum = 0;
            Offset = 0;
            // Parsing continues until the reader's stream position reaches m_Len, so a reply whose
            // m_Len is 0 yields an array with no elements.
            while (m_Response.Reader.BaseStream.Position < m_Response.m_Len)
            {
                StartIndex = m_Response.Reader.ReadUInt16();
                Offset += ParamNum;
                // Example: blocks (start 10, count 2) and (start 40, count 1) take 16 + 10 = 26
                // bytes. That gives 13 slots. Params[0..1] get indices 10 and 11, Offset becomes
                // 2, Params[2] gets index 40, and Params[3..12] stay at -1.
                ParamNum = m_Response.Reader.ReadUInt16();
                for (Counter = Offset; Counter < (ParamNum + Offset); Counter++)
                {
                    // The post-increment gives consecutive parameters in a block consecutive
                    // indices without the reply having to repeat them.
                    Params[Counter].m_Index = StartIndex++;
                    Params[Counter].m_Val = m_Response.Reader.ReadUInt32();
                    Params[Counter].m_Type = m_Response.Reader.ReadInt16();
                }
            }

            return Params;
        }

        /// <summary>
        /// Runs CombiGetAllCombiParams and adds a display string for each numeric parameter, chosen
        /// by its m_Type. The raw m_Val is left unchanged beside the new m_StrVal.
        /// </summary>
        public XParam[] CombiGetAllCombiParamStr()
        {
            int i;
            XParam[] Params = CombiGetAllCombiParams();

            for (i = 0; i < Params.Length; i++)
            {
                switch (Params[i].m_Type)
                {
                    case (int)XParamTypes.INT:
                        Params[i].m_StrVal = Params[i].m_Val.ToString();
                        break;

                    case (int)XParamTypes.FLOAT:
                        // The 32 raw bits are reinterpreted as an IEEE single rather than
                        // converted numerically, so 0x3F800000 shows as "1".
                        Params[i].m_StrVal = (GenFuncs.Gen.UInt32AsFloat(Params[i].m_Val)).ToString();
                        break;

                    case (int)XParamTypes.SIGNED_INT:
                        // The cast reads the same bits as two's complement, so a raw 0xFFFFFFFF
                        // shows as "-1" instead of "4294967295".
                        Params[i].m_StrVal = ((Int32)Params[i].m_Val).ToString();
                        break;

                    default:
                        // STRING parameters, any other type code, and the unfilled -1 slots all
                        // get a null string here.
                        Params[i].m_StrVal = null;
                        break;
                }
            }
            return Params;
        }


        /// <summary>
        /// Sends one parameter write. The payload is the index as a ushort, the raw 32-bit value
        /// and, only when StrVal is not null, its characters followed by a zero char as a
        /// terminator.
        /// </summary>
        public void SetCombiParam(int Index, UInt32 Val, String StrVal, bool Commit)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XSET_PARAM;
            // Only the low 16 bits of Index are sent, so 70000 would go out as 4464.
            m_Cmd.Writer.Write((ushort)Index);
            m_Cmd.Writer.Write(Val);

            // With StrVal null the payload is exactly 6 bytes. An empty StrVal still adds the zero
            // terminator.
            if (StrVal != null)
            {
                for (int i = 0; i < StrVal.Length; i++)
                {
                    m_Cmd.Writer.Write(StrVal[i]);
                }
                m_Cmd.Writer.Write((char)0);
            }

            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        /// <summary>
        /// Sets a parameter from text. It first reads the parameter back to learn its type, parses
        /// Val into the raw form that type uses, and sends it through SetCombiParam. When Verify is
        /// true it reads the value again and throws if it differs from what was sent.
        /// </summary>
        public void CombiSetCombiParam(int Index, string Val, bool Verify, bool Commit)
        {
            uint RawVal = 0;
            string CurStrVal = null;
            uint RawVal2 = 0;
            string Val2 = null;

            int Type = (int)XParamTypes.INT;
            // The current value and string read here are not used again. Only Type is needed, to
            // choose the parse below.
            GetParamDirect(Index, out RawVal, out Type, out CurStrVal, false); // Get Param type

            // A parse failure throws before anything is sent to the device. A type outside these
            // four cases sends a raw 0 with no string.
            switch (Type)
            {
                case (int)XParamTypes.INT:
                    RawVal2 = UInt32.Parse(Val);
                    break;
                case (int)XParamTypes.FLOAT:
                    // float.Parse uses the current culture, so the decimal separator Val must use
                    // depends on the machine's settings. The parsed float is sent as its bit
                    // pattern.
                    RawVal2 = GenFuncs.Gen.FloatAsUInt32(float.Parse(Val));
                    break;
                case (int)XParamTypes.SIGNED_INT:
                    // A negative value keeps its two's-complement bits, so "-1" is sent as
                    // 0xFFFFFFFF.
                    RawVal2 = (UInt32)Int32.Parse(Val);
                    break;
                case (int)XParamTypes.STRING:
                    // For strings the raw value is 0 and the text goes in the string part of the
                    // payload.
                    Val2 = Val; RawVal2 = 0;
                    break;
            }
                    
            SetCombiParam(Index, RawVal2, Val2, Commit);

            // If "Verify" is marked, then check that the value is loaded correctly. 
            if (Verify == true)
            {
                String RawStringVal = null;
				UInt32 RawRawVal = 0;
                int RawType = 0;
                // The read-back reports its own type, and that type, not the one read before the
                // write, decides which comparison runs.
                GetParamDirect(Index, out RawRawVal, out RawType, out RawStringVal, false);


                // Check if pramam is a string
				if (RawType == (int)XParamTypes.STRING)
				{
					// String parameters are checked by comparing the returned text with Val2.
					// Their raw values are ignored.
					if (RawStringVal != Val2)
						throw new Exception("Set Param Failed");
				}
				else
				{
					// Other types are checked bit for bit against the sent raw value. For FLOAT
					// this compares bit patterns, not numeric closeness.
					if (RawRawVal != RawVal2)
						throw new Exception("Set Param Failed");
				}
            }
        }

        // String status 
        // Send a serial command to the combiner to get the string status.
        public CombiTelemDefs.XCombiStringStatus CombiGetStringStatus(ushort String)
        {
            // Requests the status of a single string by id, expecting a STATUS_TELEM_STRING reply.
            CombiTelemDefs.XCombiStringStatus CombiStrStatus = new CombiTelemDefs.XCombiStringStatus();

            // Build packet
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_STRING_STATUS;
            m_Cmd.Writer.Write(String);
            m_Cmd.Flush();

            // Send packet and wait for response
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_TELEM_STRING);

            // Read String Info from Response
            CombiStrStatus.StringId = m_Response.Reader.ReadInt16();
            // Each status record is 28 bytes: Int16 StringId, Int16 GeminiStringId, UInt16
            // SwitchesState, five singles and UInt16 TrippedTests. The multi-string and unified
            // readers below use the same layout.
            CombiStrStatus.GeminiStringId = m_Response.Reader.ReadInt16();

            CombiStrStatus.SwitchesState = m_Response.Reader.ReadUInt16();
            CombiStrStatus.RcdCurrent = m_Response.Reader.ReadSingle();
            CombiStrStatus.StringCurrent = m_Response.Reader.ReadSingle();
            CombiStrStatus.StringVoltage = m_Response.Reader.ReadSingle();
            CombiStrStatus.HSVoltage = m_Response.Reader.ReadSingle();
            CombiStrStatus.LSVoltage = m_Response.Reader.ReadSingle();
            CombiStrStatus.TrippedTests = m_Response.Reader.ReadUInt16();

            return CombiStrStatus;
        }

        // Send a serial command to the combiner to get the string status of multiple strings.
        public CombiTelemDefs.XCombiStringStatus[] CombiGetStringStatus(ushort[] String)
        {
            // Batch form of CombiGetStringStatus. All ids go in one command and one reply is
            // parsed as consecutive 28-byte records.
            CombiTelemDefs.XCombiStringStatus[] CombiStrStatus = new CombiTelemDefs.XCombiStringStatus[String.Length];

            // Build packet
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_STRING_STATUS;
            // The ids are written back to back as ushorts, so the payload is 2 bytes per id. An
            // empty array sends no ids.
            for (int i = 0; i < String.Length; i++ )
            {
                m_Cmd.Writer.Write(String[i]);
            }
            m_Cmd.Flush();

            // Send packet and wait for response
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_TELEM_STRING);

            // Exactly one record is read per requested id, in request order. The result array
            // therefore lines up with the input array, and an empty input reads nothing.
            for (int i = 0; i < String.Length; i++)
            {
                CombiStrStatus[i] = new CombiTelemDefs.XCombiStringStatus();
                // Read String Info from Response
                CombiStrStatus[i].StringId = m_Response.Reader.ReadInt16();
                CombiStrStatus[i].GeminiStringId = m_Response.Reader.ReadInt16();
                CombiStrStatus[i].SwitchesState = m_Response.Reader.ReadUInt16();
                CombiStrStatus[i].RcdCurrent = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].StringCurrent = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].StringVoltage = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].HSVoltage = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].LSVoltage = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].TrippedTests = m_Response.Reader.ReadUInt16();
            }

            return CombiStrStatus;
        }


        // Combiner status 
        // Send a serial command to the combiner to get the combiner status.
        public CombiTelemDefs.XCombiCombiStatus CombiGetCombiStatus()
        {
            // Reads the combiner-wide status: a UInt16 active-string value followed by seven
            // singles, 30 bytes in all. The unified variant below reads the same layout.
            CombiTelemDefs.XCombiCombiStatus CombiCombStatus = new CombiTelemDefs.XCombiCombiStatus();

            // Build packet
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_COMBI_STATUS;
            m_Cmd.Flush();

            // Send packet and wait for response
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_TELEM_COMBINER);

            // Read String Info from Response
            CombiCombStatus.ActiveStrings = m_Response.Reader.ReadUInt16();
            CombiCombStatus.ViInv = m_Response.Reader.ReadSingle();
            CombiCombStatus.TotalCurrent = m_Response.Reader.ReadSingle();		
            CombiCombStatus.Temp = m_Response.Reader.ReadSingle();		
            CombiCombStatus.VSupply  = m_Response.Reader.ReadSingle();	
            CombiCombStatus.VCommon = m_Response.Reader.ReadSingle();	
            CombiCombStatus.Vref1 = m_Response.Reader.ReadSingle();
            CombiCombStatus.Vref2 = m_Response.Reader.ReadSingle();
		
            return CombiCombStatus;
        }

        //String unified status - contains both status and param data
        // String status 
        // Send a serial command to the combiner to get the string status.
        public CombiTelemDefs.XCombiStringStatus CombiGetStringUnifiedStatus(ushort String)
        {
            // Same single-string request and 28-byte parse as CombiGetStringStatus, but sent with
            // the unified-status command code and expecting STATUS_TELEM_STRING_UNIFIED.
            CombiTelemDefs.XCombiStringStatus CombiStrStatus = new CombiTelemDefs.XCombiStringStatus();

            // Build packet
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_STRING_UNIFIED_STATUS;
            m_Cmd.Writer.Write(String);
            m_Cmd.Flush();

            // Send packet and wait for response
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_TELEM_STRING_UNIFIED);
            

            // Read String Info from Response
            CombiStrStatus.StringId = m_Response.Reader.ReadInt16();
            CombiStrStatus.GeminiStringId = m_Response.Reader.ReadInt16();

            CombiStrStatus.SwitchesState = m_Response.Reader.ReadUInt16();
            CombiStrStatus.RcdCurrent = m_Response.Reader.ReadSingle();
            CombiStrStatus.StringCurrent = m_Response.Reader.ReadSingle();
            CombiStrStatus.StringVoltage = m_Response.Reader.ReadSingle();
            CombiStrStatus.HSVoltage = m_Response.Reader.ReadSingle();
            CombiStrStatus.LSVoltage = m_Response.Reader.ReadSingle();
            CombiStrStatus.TrippedTests = m_Response.Reader.ReadUInt16();
            

            return CombiStrStatus;
        }

        // Send a serial command to the combiner to get the string status of multiple strings.
        public CombiTelemDefs.XCombiStringStatus[] CombiGetStringUnifiedStatus(ushort[] String)
        {
            // Batch unified request. It writes all ids in one command and reads one 28-byte record
            // per id, in order.
            CombiTelemDefs.XCombiStringStatus[] CombiStrStatus = new CombiTelemDefs.XCombiStringStatus[String.Length];

            // Build packet
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_STRING_UNIFIED_STATUS;
            for (int i = 0; i < String.Length; i++)
            {
                m_Cmd.Writer.Write(String[i]);
            }
            m_Cmd.Flush();

            // Send packet and wait for response
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_TELEM_STRING_UNIFIED);
            for (int i = 0; i < String.Length; i++)
            {
                CombiStrStatus[i] = new CombiTelemDefs.XCombiStringStatus();
                // Read String Info from Response
                CombiStrStatus[i].StringId = m_Response.Reader.ReadInt16();
                CombiStrStatus[i].GeminiStringId = m_Response.Reader.ReadInt16();
                CombiStrStatus[i].SwitchesState = m_Response.Reader.ReadUInt16();
                CombiStrStatus[i].RcdCurrent = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].StringCurrent = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].StringVoltage = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].HSVoltage = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].LSVoltage = m_Response.Reader.ReadSingle();
                CombiStrStatus[i].TrippedTests = m_Response.Reader.ReadUInt16();
            }
            return CombiStrStatus;
        }


        // Combiner status 
        // Send a serial command to the combiner to get the combiner status.
        public CombiTelemDefs.XCombiCombiStatus CombiGetCombiUnifiedStatus()
        {
            // Same 30-byte combiner layout as CombiGetCombiStatus, requested with the unified
            // command and expecting STATUS_TELEM_COMBINER_UNIFIED.
            CombiTelemDefs.XCombiCombiStatus CombiCombStatus = new CombiTelemDefs.XCombiCombiStatus();

            // Build packet
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_COMBI_UNIFIED_STATUS;
            m_Cmd.Flush();

            // Send packet and wait for response
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_TELEM_COMBINER_UNIFIED);

            // Read String Info from Response
            CombiCombStatus.ActiveStrings = m_Response.Reader.ReadUInt16();
            CombiCombStatus.ViInv = m_Response.Reader.ReadSingle();
            CombiCombStatus.TotalCurrent = m_Response.Reader.ReadSingle();
            CombiCombStatus.Temp = m_Response.Reader.ReadSingle();
            CombiCombStatus.VSupply = m_Response.Reader.ReadSingle();
            CombiCombStatus.VCommon = m_Response.Reader.ReadSingle();
            CombiCombStatus.Vref1 = m_Response.Reader.ReadSingle();
            CombiCombStatus.Vref2 = m_Response.Reader.ReadSingle();

            return CombiCombStatus;
        }

        /// <summary>
        /// Sends a payload-free check command and reports whether the reply code in m_Response is
        /// STATUS_OK.
        /// </summary>
        public bool CombiCheckInnerProtocol()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCHECK_INNER_PROTOCOL;
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);

            if (m_Response.m_Code == (ushort)PStatus.STATUS_OK)
                return true;

            return false;
        }

        /// <summary>
        /// The payload is Resume as a ushort followed by Timeout as a UInt32, 6 bytes in total.
        /// </summary>
        public void CombiPauseMonitoring(ushort Resume, UInt32 Timeout)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XPAUSE_MONITORING;
            m_Cmd.Writer.Write(Resume);
            m_Cmd.Writer.Write(Timeout);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        /// <summary>
        /// Returns the single UInt16 carried by a STATUS_TELEM_ACTIVE_STRINGS reply.
        /// </summary>
        public ushort CombiGetActiveStrings()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_ACTIVE_STRINGS;
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_TELEM_ACTIVE_STRINGS);

            ushort ActiveStrings = m_Response.Reader.ReadUInt16();
            return ActiveStrings;
        }

        /// <summary>
        /// The reply is read as exactly 16 UInt16 values, widened into a new int array that
        /// replaces whatever the caller passed.
        /// </summary>
        public void CombiGetGeminiStringIds(out int[] GeminiList)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_GEMINI_STRING_IDS;
            m_Cmd.Flush();
            
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_TELEM_GEMINI_STRING_MAPPING);

            GeminiList = new int[16];
            for (int i = 0; i < 16; i++ )
            {
                GeminiList[i] = m_Response.Reader.ReadUInt16();
            }
        }

        /// <summary>
        /// Sends CircuitMask as a ushort and returns the UInt16 the device replies with.
        /// </summary>
        public ushort CombiSetRcdTestPin(ushort CircuitMask)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_SET_RCD_TEST;
            m_Cmd.Writer.Write(CircuitMask);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);

            ushort TrippedTest = m_Response.Reader.ReadUInt16();

            return TrippedTest;
        }

        /// <summary>
        /// Sends a payload-free request and returns the single UInt16 in the reply.
        /// </summary>
        public ushort CombiGetStringsStatus()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XCOMBI_GET_STRINGS_STATUS;
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);

            ushort StringsStatus = m_Response.Reader.ReadUInt16();

            return StringsStatus;
        }

        #endregion

        #region Manager

        /// <summary>
        /// Sends the manager-measurement request with no payload. The 88-byte reply is parsed by
        /// ReadMngrmeasFromResponse, the same parser JGetTelem uses for the first part of an
        /// all-status reply.
        /// </summary>
        public JupiterTelemDef.XJTelemInvMngrStatus JupiterGetMngrMeas()
        {
            JupiterTelemDef.XJTelemInvMngrStatus MngrMeas = new JupiterTelemDef.XJTelemInvMngrStatus();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_MNGR_MEASUREMENTS;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JTELEM_MNGR_STAT);

            ReadMngrmeasFromResponse(ref MngrMeas);

            return MngrMeas;
        }

        /// <summary>
        /// Parsed by ReadPwrMeas1FromResponse, whose 48-byte layout includes the three Vc values.
        /// The all-status form in JGetTelem uses a shorter layout.
        /// </summary>
        public JupiterTelemDef.XJTelemInvPwrStatus1 JupiterGetPwrMeas1()
        {
            JupiterTelemDef.XJTelemInvPwrStatus1 PwrMeas1 = new JupiterTelemDef.XJTelemInvPwrStatus1();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_PWR_MEASUREMENTS1;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JTELEM_PWR_STAT_1);

            ReadPwrMeas1FromResponse(ref PwrMeas1);

            return PwrMeas1;
        }

        /// <summary>
        /// The second to fifth power-measurement getters follow the same request-then-parse
        /// pattern, each with its own command code, expected status and parser.
        /// </summary>
        public JupiterTelemDef.XJTelemInvPwrStatus2 JupiterGetPwrMeas2()
        {
            JupiterTelemDef.XJTelemInvPwrStatus2 PwrMeas2 = new JupiterTelemDef.XJTelemInvPwrStatus2();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_PWR_MEASUREMENTS2;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JTELEM_PWR_STAT_2);

            ReadPwrMeas2FromResponse(ref PwrMeas2);

            return PwrMeas2;
        }

        public JupiterTelemDef.XJTelemInvPwrStatus3 JupiterGetPwrMeas3()
        {
            JupiterTelemDef.XJTelemInvPwrStatus3 PwrMeas3 = new JupiterTelemDef.XJTelemInvPwrStatus3();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_PWR_MEASUREMENTS3;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JTELEM_PWR_STAT_3);

            ReadPwrMeas3FromResponse(ref PwrMeas3);

            return PwrMeas3;
        }

        public JupiterTelemDef.XJTelemInvPwrStatus4 JupiterGetPwrMeas4()
        {
            JupiterTelemDef.XJTelemInvPwrStatus4 PwrMeas4 = new JupiterTelemDef.XJTelemInvPwrStatus4();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_PWR_MEASUREMENTS4;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JTELEM_PWR_STAT_4);

            ReadPwrMeas4FromResponse(ref PwrMeas4);

            return PwrMeas4;
        }

        public JupiterTelemDef.XJTelemInvPwrStatus5 JupiterGetPwrMeas5()
        {
            JupiterTelemDef.XJTelemInvPwrStatus5 PwrMeas5 = new JupiterTelemDef.XJTelemInvPwrStatus5();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_PWR_MEASUREMENTS5;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JTELEM_PWR_STAT_5);

            ReadPwrMeas5FromResponse(ref PwrMeas5);

            return PwrMeas5;
        }

        /// <summary>
        /// The system-status reply is parsed by ReadMngrSysStatusFromResponse, which JGetTelem also
        /// uses for JTELEM_SYS_STATUS replies.
        /// </summary>
        public JupiterTelemDef.XJTelemSysStatus JupiterGetSysStatus()
        {
            JupiterTelemDef.XJTelemSysStatus SysStatus = new JupiterTelemDef.XJTelemSysStatus();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_SYS_STATUS;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JTELEM_SYS_STAT);

            ReadMngrSysStatusFromResponse(ref SysStatus);

            return SysStatus;
        }

        /// <summary>
        /// Polls for one telemetry item. The request names JTELEM_ALL_STATUS, but the reply
        /// header's code decides which of the four ref structures is filled. That code is returned
        /// so the caller knows which one to use.
        /// </summary>
        public TelemGeneral.ETelemCodes JGetTelem(ref JupiterTelemDef.XJTelemAllStatus JTelemAll, 
                                                   ref JupiterTelemDef.XJTelemSysStatus JTelemSysStat, 
                                                   ref JupiterTelemDef.XJTelemSysEvent JTelemSysEvent, 
                                                    ref PlcTelem.XPlcTelemGeneral PlcTelem)
        {
            TelemGeneral.XTelemHeader Header = new TelemGeneral.XTelemHeader();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_TELEM;
            m_Cmd.Writer.Write((ushort)TelemGeneral.ETelemCodes.JTELEM_ALL_STATUS);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JTELEM);
            
            // An empty reply returns NO_TELEM straight away, before the DataSize resets below, so
            // the ref structures keep whatever they held from the previous call.
            if (m_Response.m_Len == 0)
                return TelemGeneral.ETelemCodes.NO_TELEM;

            // The 8-byte header is a UInt16 code, a UInt16 data size and a UInt32 id. All payload
            // parsing below starts right after it.
            Header.Code = (TelemGeneral.ETelemCodes)m_Response.Reader.ReadUInt16();
            Header.DataSize = m_Response.Reader.ReadUInt16();
            Header.Id = m_Response.Reader.ReadUInt32();

            // Init (in case the datasize is 0)
            JTelemAll.Header.DataSize = 0;
            JTelemSysStat.Header.DataSize = 0;
            JTelemSysEvent.Header.DataSize = 0;
            PlcTelem.Header.DataSize = 0;

            // Only the case matching Header.Code copies the header, and with it a DataSize, into
            // its structure. The others stay at DataSize 0. An unknown code fills nothing and is
            // still returned.
            switch (Header.Code)
            {
                // All Telem
                case TelemGeneral.ETelemCodes.JTELEM_ALL_STATUS:
                    {
                        // The all-status payload is these seven blocks back to back, in this
                        // order. The order of the parser calls must match the wire order.
                        JTelemAll.Header = Header;
                        ReadMngrmeasFromResponse(ref JTelemAll.InvMngrStat);
                        ReadMngrAccStatusFromResponse(ref JTelemAll.InvMngrAccStatus);
                        // This variant reads 36 bytes without the Vc values, unlike the 48-byte
                        // ReadPwrMeas1FromResponse used by JupiterGetPwrMeas1.
                        ReadPwrMeas1FromAllStatusResponse(ref JTelemAll.InvPwrStat1);
                        ReadPwrMeas2FromResponse(ref JTelemAll.InvPwrStat2);
                        ReadPwrMeas3FromResponse(ref JTelemAll.InvPwrStat3);
                        ReadPwrMeas4FromResponse(ref JTelemAll.InvPwrStat4);
                        ReadPwrMeas5FromResponse(ref JTelemAll.InvPwrStat5);
                    }
                    break;

                // Sys Status
                case TelemGeneral.ETelemCodes.JTELEM_SYS_STATUS:
                    {
                        JTelemSysStat.Header = Header;
                        ReadMngrSysStatusFromResponse(ref JTelemSysStat);
                    }
                    break;

                //Sys Event
                case TelemGeneral.ETelemCodes.JTELEM_SYS_EVENT:
                    {
                        // Read Header
                        JupiterGeneral.EventAndErros EventErrObj = new JupiterGeneral.EventAndErros();
                        // The event payload is a UInt32 timestamp, UInt16 EventId, UInt16
                        // EventType and five singles. The singles go into the existing Param
                        // array, which must already hold at least five elements.
                        JupiterGeneral.XCountry Country = new JupiterGeneral.XCountry();

                        JTelemSysEvent.Header = Header;

                        // Read Data
                        JTelemSysEvent.TimeStamp = m_Response.Reader.ReadUInt32();
                        JTelemSysEvent.EventId = (JupiterGeneral.EventAndErros.EInvSysEventAndErrors)m_Response.Reader.ReadUInt16();
                        JTelemSysEvent.EventType = (JupiterGeneral.EventAndErros.EEventType)m_Response.Reader.ReadUInt16();

                        for (int i = 0; i < 5; i++)
                        {
                            JTelemSysEvent.Param[i] = m_Response.Reader.ReadSingle();
                        }

                        // Get Event Name
                        if (((JTelemSysEvent.EventId >= JupiterGeneral.EventAndErros.EInvSysEventAndErrors.INVPWR_FAULT_POST_START_UP_OV_ERROR) && (JTelemSysEvent.EventId <= JupiterGeneral.EventAndErros.EInvSysEventAndErrors.INVPWR_FAULT_SOFTWARE_INCOMPATIBILITY)) || (JTelemSysEvent.EventId == JupiterGeneral.EventAndErros.EInvSysEventAndErrors.INVMNGR_ERROR_SYNC_TIMEOUT))
                            JTelemSysEvent.EventName = (JTelemSysEvent.Param[0] == 0) ? "JM-" : "JP-";
                        else if (JTelemSysEvent.EventId == JupiterGeneral.EventAndErros.EInvSysEventAndErrors.INVMNGR_COUNTRY_SELECTED)
                            JTelemSysEvent.EventName = Country.GetCountryName((JupiterGeneral.XCountry.ECountry)((int)(JTelemSysEvent.Param[0])))+" ";
                        else
                            JTelemSysEvent.EventName = "";

                        // The name is an optional prefix plus the event's own name. Power-fault
                        // range events and the sync timeout get "JM-" when Param[0] is 0 and "JP-"
                        // otherwise. A country-selected event gets the country name for Param[0]
                        // and a space.
                        JTelemSysEvent.EventName += EventErrObj.GetEventName(JTelemSysEvent.EventId);

                        if (JTelemSysEvent.EventId == JupiterGeneral.EventAndErros.EInvSysEventAndErrors.INVMNGR_SWITCH)
                        {
                            // For the switch event, Param[0] of 0 appends " OFF" and any other
                            // value appends " ON", so the name becomes the event name followed by
                            // " ON" or " OFF".
                            JTelemSysEvent.EventName += (JTelemSysEvent.Param[0] == 0) ? " OFF" : " ON";
                        }
                    }
                    break;

                // PLC Telem
                case TelemGeneral.ETelemCodes.PLCTELEM_GENERAL:
                    PlcTelem.Header = Header;
                    // The PLC payload is taken as 13 raw bytes with no further parsing.
                    PlcTelem.Data = m_Response.Reader.ReadBytes(13);
                    break;

            }

            return Header.Code;
              
        }

        public void JupiterSetCountry(UInt32 Country)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_SET_COUNTRY;
            // The country is sent as a UInt32. JupiterGetCountryCode reads it back as a UInt32.
            m_Cmd.Writer.Write(Country);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        /// <summary>
        /// Sends the gain-and-switch-position command with no payload and only waits for STATUS_OK.
        /// </summary>
        public void SetGain()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_SET_GAIN_AND_SWITCH_POS;
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        public UInt32 JupiterGetCountryCode()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_COUNTRY_CODE;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JUPITER_COUNTRY_CODE);

            return (m_Response.Reader.ReadUInt32());
        }

        /// <summary>
        /// The model is sent and read back as a ushort.
        /// </summary>
        public void JupiterSetModel(ushort Model)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_SET_MODEL;
            m_Cmd.Writer.Write(Model);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
                      
        }

        public ushort JupiterGetModel()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_MODEL;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JUPITER_MODEL);

            return (m_Response.Reader.ReadUInt16());
        }

        /// <summary>
        /// This overload sends the country as a 2-byte ushort and reads exactly ParamNum UInt32
        /// values into the caller's array. That array must hold at least ParamNum elements.
        /// </summary>
        public void JupiterGetCountryDefaults(ushort Country, ref uint[] GridParams, uint ParamNum)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_COUNTRY_PARAMS;
            m_Cmd.Writer.Write(Country);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JUPITER_COUNTRY_PARAMS);

            for (int i = 0; i < ParamNum; i++)
            {
                GridParams[i] = m_Response.Reader.ReadUInt32();
            }
        }
        /// <summary>
        /// This overload sends the country as a 4-byte uint, unlike the ushort overload above. It
        /// sizes its result from the reply length instead of a count supplied by the caller.
        /// </summary>
        public uint[] JupiterGetCountryDefaults(uint Country)
        {
            int Remainder;
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XJUPITER_GET_COUNTRY_PARAMS;
            m_Cmd.Writer.Write(Country);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_JUPITER_COUNTRY_PARAMS);

            // The reply length is divided into 4-byte values and any remainder is dropped unread.
            // For example, m_Len 42 gives 10 values and leaves 2 bytes.
            int size = Math.DivRem((int)(m_Response.m_Len), 4, out Remainder);

            uint[] GridParams = new uint[size];

            for (int i = 0; i < size; i++)
            {
                GridParams[i] = m_Response.Reader.ReadUInt32();
            }

            return GridParams;
        }

        #endregion

        #region Common

        /// <summary>
        /// The 15V and relay commands send only a code and wait for STATUS_OK. Nothing is read from
        /// the reply.
        /// </summary>
        public void Turn15V_On()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XTURN_15V_ON;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        public void Turn15V_Off()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XTURN_15V_OFF;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        public void EnableRelays()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XENABLE_ALL_RELAYS;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        public void DisableRelays()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XDISABLE_ALL_RELAYS;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }
        #endregion

        #region Versions

        public XJupiterVersions GetJupiterVersions()
        {
            XJupiterVersions Versions = new XJupiterVersions();

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XGET_BOTH_VER;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_GET_BOTH_VER);

            // The reply is nine UInt16 values, 18 bytes: major, minor and build for the JM
            // version, then for the JP version, then for the JP protocol version.
            Versions.JMVerMajor = m_Response.Reader.ReadUInt16();
            Versions.JMVerMinor = m_Response.Reader.ReadUInt16();
            Versions.JMVerBuild = m_Response.Reader.ReadUInt16();
            Versions.JPVerMajor = m_Response.Reader.ReadUInt16();
            Versions.JPVerMinor = m_Response.Reader.ReadUInt16();
            Versions.JPVerBuild = m_Response.Reader.ReadUInt16();
            Versions.JPProtVerMajor = m_Response.Reader.ReadUInt16();
            Versions.JPProtVerMinor = m_Response.Reader.ReadUInt16();
            Versions.JPPrtoVerBuild = m_Response.Reader.ReadUInt16();

            return Versions;

        }

        #endregion

        /// <summary>
        /// Sends a float parameter as its IEEE bit pattern through the UInt32 overload, so 1.0f
        /// goes out as 0x3F800000.
        /// </summary>
        public void DynamicSetInvPwrParam(ushort Index, float Param)
        {
            UInt32 RawParam;
            RawParam = GenFuncs.Gen.FloatAsUInt32(Param);

            DynamicSetInvPwrParam(Index, RawParam);
        }


        /// <summary>
        /// The payload is a ushort index and a UInt32 value. Unlike the other calls here,
        /// ExecuteCmd is also given 10000 as an extra argument.
        /// </summary>
        public void DynamicSetInvPwrParam(ushort Index, UInt32 Param)
        {

            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.INVPWR_SET_PARAM;
            m_Cmd.Writer.Write(Index);
            m_Cmd.Writer.Write(Param);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK, 10000);
        }

        /// <summary>
        /// Returns the UInt16 type code the device reports for the given power-parameter index.
        /// </summary>
        public ushort GetInvPwrParamType(ushort Index)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.INVPWR_GET_PARAM_TYPE;
            m_Cmd.Writer.Write(Index);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_INVPWR_PARAM_TYPE);
            return m_Response.Reader.ReadUInt16();
        }

        /// <summary>
        /// Both sample values are cast to ushort, so only their low 16 bits are sent.
        /// </summary>
        public void RecMeas(int Sample1, int Sample2)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XREC_MEAS;
            m_Cmd.Writer.Write((ushort)Sample1);
            m_Cmd.Writer.Write((ushort)Sample2);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);

        }


        /// <summary>
        /// Fetches one packet of recorded samples and renders each line as CSV ending in ",\r\n".
        /// With Sample2 nonzero, values are paired two to a line.
        /// </summary>
        public string GetRec(int PacketSize, Int16 offset, int Sample2)
        {
            string rec = "";
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.XREC_MEAS_GET;
            m_Cmd.Writer.Write((ushort)PacketSize);
            m_Cmd.Writer.Write((ushort)offset);
            m_Cmd.Flush();

            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);

            // The loop counts Int16 values (m_Len / 2). The paired branch reads a second value and
            // advances i again, so each pass still consumes what i counts.
            for (int i = 0; i < (m_Response.m_Len / 2); i++)
            {
                Int16 val;
                val = m_Response.Reader.ReadInt16();
                rec = rec + val;
                // Example: with values 5, -3, 7, 2 and Sample2 nonzero the result is
                // "5,-3,\r\n7,2,\r\n". With Sample2 0 the result is "5,\r\n-3,\r\n7,\r\n2,\r\n".
                if (Sample2 != 0)
                {
                    val = m_Response.Reader.ReadInt16();
                    rec = rec + "," + val;
                    i++;
                }
                rec = rec + ",\r\n";
            }
            return rec;
       }


        #region INV_LOCK_OUT - Lock out the inverter safely

        public void InvLockIn()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.INV_LOCK_IN;
            // The only payload is the PLC_DEFAULT_TIMEOUT constant, written at the width of its
            // declared type. InvLockOut below sends the same payload.
            m_Cmd.Writer.Write(PLC_DEFAULT_TIMEOUT);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        public void InvLockOut()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.INV_LOCK_OUT;
            m_Cmd.Writer.Write(PLC_DEFAULT_TIMEOUT);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);
        }

        /// <summary>
        /// Returns the single float carried by the reply.
        /// </summary>
        public float InvGetVdc()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.INV_GET_VDC;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_OK);

            return (m_Response.Reader.ReadSingle());
        }

        public int InvGetLockState()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (ushort)XPCode.INVPWR_GET_OPERATING;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)PStatus.STATUS_INVPWR_OPERATING);

            // Skip the fields that precede the lock state
            m_Response.Reader.ReadInt16();
            // The skipped fields take 2+2+4, 20, 8, 8 and 16 bytes, so the lock state is the Int32
            // at byte offset 60. Every read in this list must keep its width for that offset to
            // hold.
            m_Response.Reader.ReadUInt16();
            m_Response.Reader.ReadUInt32();

            m_Response.Reader.ReadSingle();
            m_Response.Reader.ReadSingle();
            m_Response.Reader.ReadSingle();
            m_Response.Reader.ReadSingle();
            m_Response.Reader.ReadSingle();

            m_Response.Reader.ReadUInt32();
            m_Response.Reader.ReadInt16();
            m_Response.Reader.ReadUInt16();

            m_Response.Reader.ReadInt16();
            m_Response.Reader.ReadInt16();
            m_Response.Reader.ReadInt16();
            m_Response.Reader.ReadInt16();

            m_Response.Reader.ReadSingle();
            m_Response.Reader.ReadSingle();
            m_Response.Reader.ReadInt32();
            m_Response.Reader.ReadSingle();

            return m_Response.Reader.ReadInt32();
        }
        #endregion
        #endregion

        #region PCB RESPONSE PARSING
        /// <summary>
        /// Reads 22 singles, 88 bytes, into the caller's structure in place. It serves both
        /// JupiterGetMngrMeas and the first block of the JGetTelem all-status reply, so changing it
        /// changes both.
        /// </summary>
        private void ReadMngrmeasFromResponse(ref JupiterTelemDef.XJTelemInvMngrStatus MngrMeas)
        {
            MngrMeas.Vin = m_Response.Reader.ReadSingle();	 
            MngrMeas.VdcP = m_Response.Reader.ReadSingle();	 
            MngrMeas.VdcM = m_Response.Reader.ReadSingle();	 
            MngrMeas.VNN = m_Response.Reader.ReadSingle();	 
            MngrMeas.Vout.L1 = m_Response.Reader.ReadSingle(); 
            MngrMeas.Vout.L2 = m_Response.Reader.ReadSingle(); 
            MngrMeas.Vout.L3 = m_Response.Reader.ReadSingle();
            MngrMeas.Fout.L1 = m_Response.Reader.ReadSingle(); 
            MngrMeas.Fout.L2 = m_Response.Reader.ReadSingle(); 
            MngrMeas.Fout.L3 = m_Response.Reader.ReadSingle(); 
            MngrMeas.Iacdc.L1 = m_Response.Reader.ReadSingle();
            MngrMeas.Iacdc.L2 = m_Response.Reader.ReadSingle();
            MngrMeas.Iacdc.L3 = m_Response.Reader.ReadSingle();
            MngrMeas.VL1L2 = m_Response.Reader.ReadSingle();
            MngrMeas.VL2L3 = m_Response.Reader.ReadSingle();
            MngrMeas.VL3L1 = m_Response.Reader.ReadSingle();
            MngrMeas.Ircd = m_Response.Reader.ReadSingle();
            MngrMeas.IrcdAc = m_Response.Reader.ReadSingle();
            MngrMeas.IrcdDc = m_Response.Reader.ReadSingle();
            MngrMeas.Vref1V = m_Response.Reader.ReadSingle();
            MngrMeas.Vref2V = m_Response.Reader.ReadSingle();
            MngrMeas.Temp = m_Response.Reader.ReadSingle();
        }

        /// <summary>
        /// Reads eleven singles and two UInt16 values, 48 bytes, in place. Here InverterMode comes
        /// after the three Vc values.
        /// </summary>
        private void ReadPwrMeas1FromResponse(ref JupiterTelemDef.XJTelemInvPwrStatus1 PwrMeas1)
        {
            PwrMeas1.VdcP          = m_Response.Reader.ReadSingle();
            PwrMeas1.VdcM          = m_Response.Reader.ReadSingle();
            PwrMeas1.VRms.L1       = m_Response.Reader.ReadSingle();
            PwrMeas1.VRms.L2       = m_Response.Reader.ReadSingle();
            PwrMeas1.VRms.L3       = m_Response.Reader.ReadSingle();
            PwrMeas1.VL1L2         = m_Response.Reader.ReadSingle();
            PwrMeas1.VL2L3         = m_Response.Reader.ReadSingle();
            PwrMeas1.VL3L1         = m_Response.Reader.ReadSingle();
            PwrMeas1.Vc.L1         = m_Response.Reader.ReadSingle();
            PwrMeas1.Vc.L2         = m_Response.Reader.ReadSingle();
            PwrMeas1.Vc.L3         = m_Response.Reader.ReadSingle();
            PwrMeas1.InverterMode  = m_Response.Reader.ReadUInt16();
            PwrMeas1.Reserved      = m_Response.Reader.ReadUInt16();
        }

        /// <summary>
        /// The all-status layout has no Vc values: eight singles then InverterMode and Reserved, 36
        /// bytes. Its reads stay in step with the blocks that follow it in JGetTelem.
        /// </summary>
        private void ReadPwrMeas1FromAllStatusResponse(ref JupiterTelemDef.XJTelemAllTelemInvPwrStatus1 PwrMeas1)
        {
            PwrMeas1.VdcP = m_Response.Reader.ReadSingle();
            PwrMeas1.VdcM = m_Response.Reader.ReadSingle();
            PwrMeas1.VRms.L1 = m_Response.Reader.ReadSingle();
            PwrMeas1.VRms.L2 = m_Response.Reader.ReadSingle();
            PwrMeas1.VRms.L3 = m_Response.Reader.ReadSingle();
            PwrMeas1.VL1L2 = m_Response.Reader.ReadSingle();
            PwrMeas1.VL2L3 = m_Response.Reader.ReadSingle();
            PwrMeas1.VL3L1 = m_Response.Reader.ReadSingle();
            PwrMeas1.InverterMode = m_Response.Reader.ReadUInt16();
            PwrMeas1.Reserved = m_Response.Reader.ReadUInt16();
        }

        #endregion
    }
}
