/*
 * Runs a device's parameter table and firmware upgrades over two channels. One channel sends coded
 * requests through m_Engine using the shared m_Cmd and m_Response objects. The other sends
 * hand-built PLC frames through m_PlcCmd with ExecutePlcCmd or SendPlcCmd. Each request builder
 * clears and refills these shared objects, so calls on one instance share the same buffers and a
 * reply must be read before the next request reuses them. Parameter setters take text: they first
 * read each parameter's type from the device, convert the text to the device's 32-bit or string
 * form, then write it, optionally skipping unchanged values or re-reading to verify. Upgrade
 * routines load a raw, hex-text or BSuf image, send it in chunks between start and finish
 * commands, and update m_Progress and call CheckProgressCallback after each chunk.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace ProtocolManager
{
    public partial class XProtocol
    {
        #region Params
        public void ResetParams()
        {
            m_Cmd.Reset();
            // The (byte) cast keeps only the low eight bits of the enum value before it is widened
            // to the 16-bit command code. Most requests in this file build their code the same
            // way.
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_RESET_PARAMS;
            // The last argument is the reply code this request is expected to produce; here it is
            // the plain OK code, since the command returns no data.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
        }
        public void PartialResetParams()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_PARTIAL_RESET_PARAMS;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
        }
        public void PartialResetParams2()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_PARTIAL_RESET_PARAMS2;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
        }
        public void PartialResetParamsAsLevel()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_PARTIAL_RESET_PARAMS_AS_LEVEL;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
        }
        public void PartialResetParamsPcbLevel()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_PARTIAL_RESET_PARAMS_PCB_LEVEL;
            m_Engine.ExecuteCmd(m_Cmd,m_Response,(ushort)CMD_Errors.CM_CMD_ERR_OK);
        }
         public void ParamsSave()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_SAVE_PARAMS;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
        }
        public void SaveVolatile()
        {
            m_Cmd.Reset();
            // Unlike its neighbours, this code is widened straight to UInt16 without passing
            // through byte, so all 16 bits of the enum value are kept.
            m_Cmd.m_Code = (UInt16)CMD_Codes.CM_CMD_SAVE_VOLATILE;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
        }

        public XParamInfo GetParamInfo(int Index)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_PARAM_INFO;
            // The parameter index goes on the wire as 16 bits, so an int above 65535 wraps.
            m_Cmd.Writer.Write((UInt16)Index);
            m_Cmd.Flush();
            // Unlike the reset and save commands, this one expects a dedicated reply code whose
            // payload is read below.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Codes.CM_CMD_RESP_PARAM_INFO);
            XParamInfo PInfo = new XParamInfo();
            PInfo.Type = m_Response.Reader.ReadUInt16();
            // A type of 2 is read as three raw 32-bit integers. Any other type is read as three
            // floats. Both follow the order Default, Max, Min.
            if (PInfo.Type == 2)
            {
                PInfo.Default = m_Response.Reader.ReadUInt32();
                PInfo.Max = m_Response.Reader.ReadUInt32();
                PInfo.Min = m_Response.Reader.ReadUInt32();
            }
            else
            {
                PInfo.FDefault = m_Response.Reader.ReadSingle();
                PInfo.FMax = m_Response.Reader.ReadSingle();
                PInfo.FMin = m_Response.Reader.ReadSingle();
            }
            return PInfo;
        }
        public int GetNumParams()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_GET_PARAMS;
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Codes.CM_CMD_RESP_GET_PARAMS);
            // The parameter count is a 16-bit value, so it ranges from 0 to 65535.
            return m_Response.Reader.ReadUInt16();
        }
        public string GetParamName(int Index)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_PARAM_NAME;
            m_Cmd.Writer.Write((UInt16)Index);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Codes.CM_CMD_RESP_PARAM_NAME);
            string Name = "";
            // The reply payload is the bare name with no terminator. Its length comes from m_Len,
            // and each byte is widened to the char with the same code. An empty payload yields "".
            for (int i = 0; i < m_Response.m_Len; i++)
            {
                Name += (char)m_Response.m_Data[i];
            }
            return Name;
        }
        public bool SmartLoadParams(UInt16 Major, UInt16 Minor, UInt16 Build)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_SMART_LOAD;
            // The three version numbers go out as 16-bit fields in the order Major, Minor, Build.
            m_Cmd.Writer.Write(Major);
            m_Cmd.Writer.Write(Minor);
            m_Cmd.Writer.Write(Build);
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
            // Reports success by comparing the reply's own code with the OK code rather than
            // returning data.
            return m_Response.m_Code == (ushort)CMD_Errors.CM_CMD_ERR_OK;
        }

        public void SetParam(int Index, uint Val)
        {
            // The convenience overloads default to Commit = true, Verify = false, Conditional =
            // false and Volatile = false. Numeric values are turned into text here and parsed back
            // once the device reports the parameter's type.
            SetParam(Index, Val.ToString(), true, false, false, false);
        }
        public void SetParam(int Index, string Val)
        {
            SetParam(Index, Val, true, false, false, false);
        }
        public void SetParam(int Index, float Val)
        {
            SetParam(Index, Val.ToString(), true, false, false, false);
        }
        public void SetParam(int Index, uint Val, bool Commit)
        {
            SetParam(Index, Val.ToString(), Commit, false, false, false);
        }
        public void SetParam(int Index, string Val, bool Commit)
        {
            SetParam(Index, Val, Commit, false, false, false);
        }
        public void SetParam(int Index, float Val, bool Commit)
        {
            SetParam(Index, Val.ToString(), Commit, false, false, false);
        }
        public void SetParam(int Index, uint Val, bool Commit, bool Verify)
        {
            SetParam(Index, Val.ToString(), Commit, Verify, false, false);
        }
        public void SetParam(int Index, string Val, bool Commit, bool Verify)
        {
            SetParam(Index, Val, Commit, Verify, false, false);
        }
        public void SetParam(int Index, float Val, bool Commit, bool Verify)
        {
            SetParam(Index, Val.ToString(), Commit, Verify, false, false);
        }

        public void SetParam(int[] Index, uint[] Val)
        {
            SetParam(Index, NumericArrToStr(Val), true, false, false, false);
        }
        public void SetParam(int[] Index, string[] Val)
        {
            SetParam(Index, Val, true, false, false, false);
        }
        public void SetParam(int[] Index, float[] Val)
        {
            SetParam(Index, NumericArrToStr(Val), true, false, false, false);
        }
        public void SetParam(int[] Index, uint[] Val, bool Commit)
        {
            SetParam(Index, NumericArrToStr(Val), Commit, false, false, false);
        }
        public void SetParam(int[] Index, string[] Val, bool Commit)
        {
            SetParam(Index, Val, Commit, false, false, false);
        }
        public void SetParam(int[] Index, float[] Val, bool Commit)
        {
            SetParam(Index, NumericArrToStr(Val), Commit, false, false, false);
        }

        public void SetParamNoSave(int Index, uint Val)
        {
            // Passing Commit = false makes the write use CM_CMD_SET_PARAM_NOSAVE instead of
            // CM_CMD_SET_PARAM.
            SetParam(Index, Val, false);
        }
        public void SetParamNoSave(int Index, string Val)
        {
            SetParam(Index, Val, false);
        }
        public void SetParamNoSave(int Index, float Val)
        {
            SetParam(Index, Val, false);
        }
        public void SetParamNoSave(int[] Index, uint[] Val)
        {
            SetParam(Index, Val, false);
        }
        public void SetParamNoSave(int[] Index, string[] Val)
        {
            SetParam(Index, Val, false);
        }
        public void SetParamNoSave(int[] Index, float[] Val)
        {
            SetParam(Index, Val, false);
        }

        public void GetSetParam(int Index, uint Val)
        {
            // Conditional = true: the current device value is read and compared first, and nothing
            // is sent when every new value already matches.
            SetParam(Index, Val.ToString(), true, false, true, false);
        }
        public void GetSetParam(int Index, string Val)
        {
            SetParam(Index, Val, true, false, true, false);
        }
        public void GetSetParam(int Index, float Val)
        {
            SetParam(Index, Val.ToString(), true, false, true, false);
        }
        public void GetSetParam(int[] Index, uint[] Val)
        {
            SetParam(Index, NumericArrToStr(Val), true, false, true, false);
        }
        public void GetSetParam(int[] Index, string[] Val)
        {
            SetParam(Index, Val, true, false, true, false);
        }
        public void GetSetParam(int[] Index, float[] Val)
        {
            SetParam(Index, NumericArrToStr(Val), true, false, true, false);
        }

        /// <summary>
        /// Wraps one entry in one-element arrays so the array overload builds the frame.
        /// </summary>
        private void SetParamDirect(int Index, uint Val, string StrVal, bool Commit, bool Volatile)
        {
            int[] IndexArr=new int[1];
            uint[] ValArr=new uint[1];
            string[] StrValArr = new string[1];
            IndexArr[0] = Index;
            ValArr[0] = Val;
            StrValArr[0] = StrVal;
            SetParamDirect(IndexArr, ValArr, StrValArr, Commit, Volatile);
        }
        private void SetParamDirect(int[] Index, uint[] Val, string[] StrVal,  bool Commit, bool Volatile)
        {
            m_Cmd.Reset();
            // Volatile overrides Commit: a volatile write always uses the layer-edit code,
            // whatever Commit says.
            if (Volatile)
            {
				m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_LAYER_EDIT_PARAM;
			}
            else
            {
                if (Commit)
                {
                    m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_SET_PARAM;
                }
                else
                {
                    m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_SET_PARAM_NOSAVE;
                }
            }
            // Each entry is a 16-bit index followed by a 32-bit value. A string entry is then
            // followed by its characters and a '\0' terminator. Val, and StrVal when given, must
            // be at least as long as Index.
            for (int i = 0; i < Index.Length; i++)
            {
                m_Cmd.Writer.Write((UInt16)Index[i]);
                m_Cmd.Writer.Write(Val[i]);
                // Entries without text, including every numeric one built by the array SetParam,
                // carry only index and value.
                if (StrVal != null && StrVal[i] != null)
                {
                    for (int j = 0; j < StrVal[i].Length; j++)
                    {
                        m_Cmd.Writer.Write(StrVal[i][j]);
                    }
                    m_Cmd.Writer.Write('\0');
                }
            }
            m_Cmd.Flush();
            // All entries travel in one request, so one reply covers the whole batch.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
        }
        /// <summary>
        /// Routes a single value through the array version with one-element arrays.
        /// </summary>
        private void SetParam(int Index, string Val, bool Commit, bool Verify, bool Conditional, bool Volatile)
        {
            int[] IndexArr=new int[1];
            string[] ValArr=new string[1];
            IndexArr[0] = Index;
            ValArr[0] = Val;
            SetParam(IndexArr, ValArr, Commit, Verify, Conditional, Volatile);
        }
        private void SetParam(int[] Index, string[] Val, bool Commit, bool Verify, bool Conditional, bool Volatile)
        {
            uint[] ParamUintValues;
            int[] ParamTypes;
            string[] ParamStrValues;
            uint[] ValToValArr = new uint[Index.Length];
            string[] ValToStringVal = new string[Index.Length];
            // One read fetches the current value and the type of every parameter. The type decides
            // how each text value is converted, and the values feed the Conditional comparison.
            GetParamDirect(Index, out ParamUintValues,out ParamTypes,out ParamStrValues, Volatile);
            for (int i = 0; i < Index.Length; i++)
            {
                switch (ParamTypes[i])
                {
                    case 0: //uint32
                        // Text is parsed with the current culture's number rules, the same ones
                        // ToString used to produce it in the numeric overloads.
                        ValToValArr[i] = UInt32.Parse(Val[i]);
                        break;
                    case 1: //float
                        ValToValArr[i] = GenFuncs.Gen.FloatAsUInt32(float.Parse(Val[i]));
                        break;
                    case 2: //int32
                        // Signed text is stored as its two's-complement bit pattern; for example,
                        // "-1" becomes 4294967295.
                        ValToValArr[i] = (UInt32)Int32.Parse(Val[i]);
                        break;
                    case 3: //string
                        ValToStringVal[i] = Val[i];
                        // For a string parameter the numeric field is sent as 0 and the text
                        // travels separately. A type outside 0 to 3 leaves value 0 and no text.
                        ValToValArr[i] = 0;
                        break;
                }
            }

            if (Conditional)
            {
                bool ValueChanged = false;
                for (int i = 0; i < Index.Length; i++)
                {
                    // A single difference in any entry is enough to send the whole batch. For
                    // numeric entries both string sides are null, so only the 32-bit values
                    // decide.
                    if (ParamUintValues[i]!=ValToValArr[i] || ParamStrValues[i] != ValToStringVal[i]) //something changed
                    {
                        ValueChanged = true;
                    }
                }
                if (!ValueChanged) //nothing was changed
                {
                    return;
                }
            }

            //Set Param
            SetParamDirect(Index, ValToValArr, ValToStringVal, Commit, Volatile);

            if (Verify)
            {
                // The re-read uses the same Volatile layer that was written, and it compares the
                // device's answers with the converted values that were sent, not with the caller's
                // text.
                GetParamDirect(Index, out ParamUintValues, out ParamTypes, out ParamStrValues, Volatile);
                for (int i = 0; i < Index.Length; i++)
                {
                    // String parameters are compared by text, and every other type by its raw
                    // 32-bit word.
                    if (ParamTypes[i] == 3) //String
                    {
                        if (ParamStrValues[i] != ValToStringVal[i])
                        {
                            throw new Exception("Set Param Verify Failed");
                        }
                    }
                    else
                    {
                            if (ParamUintValues[i] != ValToValArr[i])
                            {
                                throw new Exception("Set Param  Verify Failed");
                            }
                    }
                }                    
            }
        }

        public uint GetParam(int Index)
        {
            uint Val;
            string strVal;
            int ParamType;
            GetParamDirect(Index,out Val,out ParamType,out strVal,false);
            // Returns the raw 32 bits, which for a float parameter is its encoded form. Use
            // GetParamFloat to convert it, or GetParamStr to get text.
            if (ParamType == 3) //string
            {
                throw new Exception("Parameter is string");
            }
            return Val;
        }
        public float GetParamFloat(int Index)
        {
            return GenFuncs.Gen.UInt32AsFloat(GetParam(Index));
        }
        public string GetParamStr(int Index)
        {
            int ParamType;
            return GetParamStr(Index, out ParamType);
        }
        public string[] GetParamStr(int[] Index)
        {
            int[] ParamType;
            return GetParamStr(Index, out ParamType);
        }
        /// <summary>
        /// Unwraps the one-element arrays filled by the array overload.
        /// </summary>
        private void GetParamDirect(int Index, out uint Val, out int ParamType, out string StrVal, bool Volatile)
        {
            int[] IndexArr=new int[1];
            IndexArr[0] = Index;
            uint[] ValArr;
            string[] StrValArr;
            int[] ParamTypeArr;
            GetParamDirect(IndexArr, out ValArr, out ParamTypeArr, out StrValArr, false);
            Val = ValArr[0];
            ParamType = ParamTypeArr[0];
            StrVal =  StrValArr[0];
        }
        /// <summary>
        /// Reads the parameters at Index in one request: the device answers each with its value,
        /// its type and, for a string, the text up to a terminating 0.
        /// </summary>
        private void GetParamDirect(int[] Index, out uint[] Val, out int[] ParamType, out string[] StrVal, bool Volatile)
        {
            m_Cmd.Reset();
            // Volatile selects the volatile-layer read command; otherwise the normal
            // single-parameter read is used. Both expect the same reply code.
            m_Cmd.m_Code = (UInt16)(Volatile ? ProtCodes.PROT_CMD_PARAMS_GET_VOLATILE : ProtCodes.PROT_CMD_PARAMS_GET_SINGLE);
            for (int i = 0; i < Index.Length; i++)
            {
                // All requested indices are packed into one request as 16-bit values, and the
                // reply lists the entries in the same order.
                m_Cmd.Writer.Write((UInt16)Index[i]);
            }
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)ProtCodes.PROT_RESP_PARAMS_SINGLE);

            Val = new uint[Index.Length];
            ParamType = new int[Index.Length];
            StrVal = new string[Index.Length];
            for (int i = 0; i < Index.Length; i++)
            {
                // Each reply entry starts with a 32-bit value followed by a 16-bit type, which is
                // stored as an int.
                Val[i] = m_Response.Reader.ReadUInt32();
                ParamType[i] = m_Response.Reader.ReadInt16();
                // Only string entries carry extra bytes. Non-string entries leave StrVal[i] null,
                // which the Conditional comparison in SetParam relies on.
                if (ParamType[i] == (int)XParamTypes.STRING)
                {
                    string Str = "";
                    // Reads bytes up to and including the zero terminator, which is consumed but
                    // not stored. Each byte is widened to the char with the same code.
                    for (byte c = m_Response.Reader.ReadByte(); c != 0; c = m_Response.Reader.ReadByte())
                    {
                        Str += (char)c;
                    }
                    StrVal[i] = Str;
                }
            }
        }
        /// <summary>
        /// Unwraps the one-element result of the array overload and also reports the parameter's
        /// type.
        /// </summary>
        public string GetParamStr(int Index,out int ParamType)
        {
            int[] IndexArr=new int[1];
            IndexArr[0] = Index;
            int[] ParamTypeArr;
            string[] StrVal;
            StrVal = GetParamStr(IndexArr, out ParamTypeArr);
            ParamType=ParamTypeArr[0];
            return StrVal[0];
        }
        public string[] GetParamStr(int[] Index, out int[] ParamType)
        {
            uint[] ParamUintVal;
            string[] ParamStrVal;
            string[] ReturnVal=new string[Index.Length];
            GetParamDirect(Index, out ParamUintVal, out ParamType, out ParamStrVal, false);
            for (int i = 0; i < Index.Length; i++)
            {
                // The type decides the text form: unsigned decimal, float, signed decimal or the
                // stored string. A type outside 0 to 3 leaves that entry null.
                switch (ParamType[i])
                {
                    case 0: //uint32
                        ReturnVal[i] = ParamUintVal[i].ToString();
                        break;
                    case 1: //float
                        ReturnVal[i] = GenFuncs.Gen.UInt32AsFloat(ParamUintVal[i]).ToString();
                        break;
                    case 2: //Int32
                        // The cast reads the stored bits as signed, so 4294967295 is shown as
                        // "-1", mirroring the parse in SetParam.
                        ReturnVal[i] = ((Int32)ParamUintVal[i]).ToString();
                        break;
                    case 3: //string
                        ReturnVal[i] = ParamStrVal[i];
                        break;
                }
            }
            return ReturnVal;
        }
        private string[] NumericArrToStr(uint[] Val)
        {
            string[] ValStr = new string[Val.Length];
            for (int i = 0; i < Val.Length; i++)
            {
                // Uses the current culture's formatting, which matches the parsing done later in
                // SetParam.
                ValStr[i] = Val[i].ToString();
            }
            return ValStr;
        }
        private string[] NumericArrToStr(float[] Val)
        {
            string[] ValStr = new string[Val.Length];
            for (int i = 0; i < Val.Length; i++)
            {
                ValStr[i] = Val[i].ToString();
            }
            return ValStr;
        }
        private void SetParamsFromText(string FileName)
        {
            System.IO.StreamReader Infile=null;
            try
            {
                Infile = new System.IO.StreamReader(FileName);

                while (!Infile.EndOfStream)
                {
                    // Each non-blank line has the form "index,value". Surrounding whitespace is
                    // trimmed from the line, but not around the value.
                    string Line = Infile.ReadLine().Trim();
                    if (Line == "") //empty line
                    {
                        continue;
                    }
                    string[] Splitted = Line.Split(',');
                    UInt16 Index = UInt16.Parse(Splitted[0]);
                    // Only the text between the first and second comma is used, so anything after
                    // a second comma is ignored.
                    string Val = Splitted[1];
                    // Writes without saving on each line; the single ParamsSave below commits the
                    // whole file at once.
                    SetParam(Index, Val, false);
                }
                Infile.Close();
                ParamsSave();
            }
            catch (Exception ex)
            {
                // On any failure the reader is closed and the exception is passed on. Lines
                // already applied stay set on the device but are not saved, because ParamsSave is
                // skipped.
                if(Infile!=null){
                    Infile.Close();
                }
                throw ex;
            }
        }
        #endregion

        #region RS485 Upgrade
        public void PlcStartUpgrade(byte Bank)
        {
            m_PlcCmd.ResetCmd();
            // A PLC frame starts with an opcode byte, then the source and destination addresses,
            // then the command fields.
            m_PlcCmd.Writer.Write((byte)KA_CHANGE_Q);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            m_PlcCmd.Writer.Write(Bank);
            m_PlcCmd.Flush();

            // A frame for one address waits for a reply with the default timeout and retries. A
            // broadcast frame is only sent, since no single device answers it, and a fixed 1500 ms
            // pause paces the next frame.
            if (m_PlcCmd.m_PlcDst != BROADCAST_ADDR)
            {
                ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 16, m_PlcDefaultTimeout, m_PlcDefaultRetries);
            }
            else
            {
                SendPlcCmd(m_PlcCmd.m_PlcData);
                System.Threading.Thread.Sleep(1500);
            }
        }
        public void PlcWriteUpgrade(byte[] Data, int DataOffset, int Offset, int Size)
        {
            m_PlcCmd.ResetCmd();
            // Opcode 15 carries a 32-bit device address, then Size bytes taken from Data starting
            // at DataOffset. Offset is the place in device memory, while DataOffset is the
            // position in the caller's buffer.
            m_PlcCmd.Writer.Write((byte)15);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            m_PlcCmd.Writer.Write((uint)Offset);
            m_PlcCmd.Writer.Write(Data, DataOffset, Size);
            m_PlcCmd.Flush();

            if (m_PlcCmd.m_PlcDst != BROADCAST_ADDR)
            {
                ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 16, m_PlcDefaultTimeout, m_PlcDefaultRetries);
            }
            else
            {
                SendPlcCmd(m_PlcCmd.m_PlcData);
                System.Threading.Thread.Sleep(1500);
            }
        }
        public void PlcFinishUpgrade(uint Checksum)
        {
            m_PlcCmd.ResetCmd();
            m_PlcCmd.Writer.Write((byte)16);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            m_PlcCmd.Writer.Write(Checksum);
            m_PlcCmd.Flush();
            
            // The finish frame is always sent without waiting for a reply, even when it is
            // addressed to one device.
            SendPlcCmd(m_PlcCmd.m_PlcData);
        }
        public void PlcUpgradeFailedPacket(int Offset, int ProgEnd, out uint FailedOffset, bool OldVerifyCmd)
        {
            m_PlcCmd.ResetCmd();
            // The older verify request, opcode 17, also carries the image end address. The newer
            // one, opcode 20, sends only the start address and the chunk size.
            if (OldVerifyCmd)
            {
                m_PlcCmd.Writer.Write((byte)17);
            }
            else
            {
                m_PlcCmd.Writer.Write((byte)20);
            }
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            m_PlcCmd.Writer.Write((uint)Offset);
            // The chunk size is sent as 16 bits, so a value above 65535 wraps.
            m_PlcCmd.Writer.Write((ushort)m_PlcChunkSize);
            if (OldVerifyCmd)
            {
                m_PlcCmd.Writer.Write((uint)ProgEnd);
            }
            m_PlcCmd.Flush();
            // The response is cleared first because the failed offset is read straight from it
            // afterwards.
            m_PlcResponse.ResetResp();
            ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 16, m_PlcDefaultTimeout, m_PlcDefaultRetries);
            // The reply's first 32 bits are the device address where checking found a mismatch.
            // PlcDoVerification treats any value at or past the image end as a complete match.
            FailedOffset=m_PlcResponse.Reader.ReadUInt32();
          

        }
        public void PlcUpgradeCopy(uint SrcOffset, uint DstOffset)
        {
            m_PlcCmd.ResetCmd();
            m_PlcCmd.Writer.Write((byte)18);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            // Opcode 18 carries 32-bit source and destination offsets. A broadcast copy is sent
            // with no pause, unlike the start and write frames.
            m_PlcCmd.Writer.Write(SrcOffset);
            m_PlcCmd.Writer.Write(DstOffset);
            m_PlcCmd.Flush();

            if (m_PlcCmd.m_PlcDst != BROADCAST_ADDR)
            {
                ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 16, m_PlcDefaultTimeout, m_PlcDefaultRetries);
            }
            else
            {
                SendPlcCmd(m_PlcCmd.m_PlcData);
            }
        }
        public void PlcUpgradeCopy_New(byte SrcOffset, byte DstOffset)
        {
            m_PlcCmd.ResetCmd();
            m_PlcCmd.Writer.Write((byte)35);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcSrc);
            m_PlcCmd.Writer.Write(m_PlcCmd.m_PlcDst);
            // Opcode 35 carries its two operands as single bytes rather than 32-bit offsets.
            m_PlcCmd.Writer.Write(SrcOffset);
            m_PlcCmd.Writer.Write(DstOffset);
            m_PlcCmd.Flush();

            if (m_PlcCmd.m_PlcDst != BROADCAST_ADDR)
            {
                ExecutePlcCmd(m_PlcCmd, ref m_PlcResponse, 16, m_PlcDefaultTimeout, m_PlcDefaultRetries);
            }
            else
            {
                SendPlcCmd(m_PlcCmd.m_PlcData);
            }
        }
 
        public void PlcDoUpgrade(byte [] ProgData, int ProgBytes, int ProgOffset, uint Checksum, byte Bank, float StartFromPercent)
        {
            int ProgOffsetA =0;
            // A positive StartFromPercent resumes without the start frame. For example, with
            // ProgBytes 10000 and 25%, ProgOffsetA is 2500 and progress begins at 25. The resume
            // point is not rounded to a chunk boundary.
            if(StartFromPercent>0){
                ProgOffsetA = (int)(StartFromPercent/100.0*ProgBytes);
                m_Progress=100*ProgOffsetA/ProgBytes;

            }else{
                PlcStartUpgrade(Bank);
            }
            while (ProgOffsetA < ProgBytes)
            {
                // The last chunk is shortened to what remains. For example, 1000 bytes with a
                // chunk size of 256 are sent as 256, 256, 256 and 232, and progress reads 25, 51,
                // 76 and 100.
                int WriteSize = Math.Min(ProgBytes - ProgOffsetA, m_PlcChunkSize);
                PlcWriteUpgrade(ProgData, ProgOffsetA, ProgOffset + ProgOffsetA, WriteSize);
                ProgOffsetA += WriteSize;
                m_Progress = 100 * ProgOffsetA / ProgBytes;
                CheckProgressCallback();
            }
        }
        public void PlcFullUpgrade(string FileName, int Bank)
        {
            PlcFullUpgrade(FileName, Bank, 0);
        }

        public void PlcFullUpgrade(string FileName, int Bank, float StartFromPercent)
        {
            // Bank -1 selects a raw image written at device address 0 with bank byte 0. Any other
            // bank selects a hex-text image placed at Bank times FLASH_SECTOR_BYTES.
            if (Bank == -1)
            {
                int ProgBytes;
                uint Checksum;
                byte[] ProgData = UpgradeReadRawFile(FileName, out ProgBytes, out Checksum);
                PlcDoUpgrade(ProgData, ProgBytes, 0, Checksum, 0, StartFromPercent);
            }
            else
            {
                int ProgBytes;
                byte[] ProgData=UpgradeReadHexFile(FileName,out ProgBytes);
                PlcDoUpgrade(ProgData, ProgBytes, Bank * FLASH_SECTOR_BYTES, 0, (byte)(Bank), StartFromPercent);
            }
        }
        public void PlcVerifyUpgrade(string FileName, int Bank, bool OldVerifyCmd)
        {
            if (Bank == -1)
            {
                int ProgBytes;
                uint Checksum;
                byte[] ProgData = UpgradeReadRawFile(FileName, out ProgBytes, out Checksum);
                // Verification uses the same file handling and address placement as
                // PlcFullUpgrade, so the two methods should be called with matching arguments.
                PlcDoVerification(ProgData, ProgBytes, 0, Checksum, 0, OldVerifyCmd);
            }
            else
            {
                int ProgBytes;
                byte[] ProgData = UpgradeReadHexFile(FileName, out ProgBytes);
                PlcDoVerification(ProgData, ProgBytes, Bank * FLASH_SECTOR_BYTES, 0, (byte)(Bank), OldVerifyCmd);
            }
        }
        public void PlcDoVerification(byte[] ProgData, int ProgBytes, int ProgOffset, uint Checksum, byte Bank, bool OldVerifyCmd)
        {
            int Offset = 0;
            while (Offset < ProgBytes)
            {
                // Skips bytes that read 0xFF. Reaching the end this way means only 0xFF bytes
                // remain, and nothing more is checked.
                while (ProgData[Offset] == 0xFF && Offset < ProgBytes)
                {
                    Offset++;
                }
                if (Offset == ProgBytes)
                {
                    return;
                }
                
                uint OffsetFailed;
                Offset = GenFuncs.Gen.RoundDown(Offset, m_PlcChunkSize);
                // The device compares memory from this chunk-aligned address onward and reports
                // the first address that differs.
                PlcUpgradeFailedPacket(ProgOffset + Offset, ProgOffset + ProgBytes, out OffsetFailed,OldVerifyCmd);
                // A failed address at or past the image end means everything from here on matches,
                // so progress is set to 100 and the method returns.
                if (OffsetFailed >= ProgOffset + ProgBytes)
                {
                    m_Progress = 100;
                    CheckProgressCallback();
                    return;
                }
                Offset = (int)OffsetFailed - ProgOffset;
                // When the reported address lies before this image's base, the base is moved down
                // by FLASH_SECTOR_WORDS and the buffer offset is recomputed against it, and the
                // end check is repeated with the new base.
                if (Offset < 0)
                {
                    ProgOffset -= FLASH_SECTOR_WORDS;
                    Offset = (int)OffsetFailed - ProgOffset;
                    if (OffsetFailed >= ProgOffset + ProgBytes)
                    {
                        m_Progress = 100;
                        CheckProgressCallback();
                        return;
                    }
                }
                bool Erased= true;
                // A chunk made only of 0xFF bytes is not rewritten. Any other chunk is resent to
                // the failed address, and the loop then continues from the next chunk.
                for(int i=0; i< m_PlcChunkSize; i++){
                    if(ProgData[Offset+i]!=0xFF){
                        Erased=false;
                        break;    
                    }
                }
                if(!Erased){
                    int WriteSize = Math.Min(ProgBytes - Offset, m_PlcChunkSize);
                    PlcWriteUpgrade(ProgData, Offset, (int)OffsetFailed, WriteSize);
                }

                
                m_Progress = 100*Offset/ProgBytes;
                CheckProgressCallback();

                Offset+=m_PlcChunkSize;
            }
        }
        #endregion

		#region PC Upgrade
        public void StartUpgrade(UInt16 Bank, int ProgBytes, uint Timeout)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_START_UPGRADE;

            // The bank is sent as 16 bits, and the Timeout value is passed to the engine for this
            // request.
            m_Cmd.Writer.Write(Bank);
            if (ProgBytes > 0) // For backward compatibility to support the older versions of bootloader & boot-sequencer
            { 
				m_Cmd.Writer.Write(ProgBytes);
            }
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK, Timeout);
        }


        public void StartUpgrade(UInt16 Bank, int ProgBytes)
        {
            // Fills in a timeout value of 20000. The overload below passes ProgBytes 0, so no size
            // field is sent.
            StartUpgrade(Bank, ProgBytes, 20000);
        }
        public void StartUpgrade(UInt16 Bank)
        {
            StartUpgrade(Bank, 0);
        }
        
        
        public void WriteUpgrade(byte[] Data, int DataOffset, int Offset, int Size)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_WRITE_RAW;
            // The header holds the device offset and the byte count, both as 32 bits, followed by
            // Size bytes from Data starting at DataOffset.
            m_Cmd.Writer.Write((uint)Offset);
            m_Cmd.Writer.Write((uint)Size);
			// This delay is for safety, so that drivers on PC and MCU are not too busy handling this command, when the payload arrives immediately after.
			System.Threading.Thread.Sleep(5);
            m_Cmd.Writer.Write(Data, DataOffset, Size);
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Errors.CM_CMD_ERR_OK);
        }


        public void FinishUpgrade(uint Checksum)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_FINISH_UPGRADE;
            m_Cmd.Writer.Write(Checksum);
            m_Cmd.Flush();
            // Sent without waiting for a reply; the 3 is passed to the engine unchanged.
            m_Engine.ExecuteCmdNoResp(m_Cmd,3);
        }
        /// <summary>
        /// Uses the same finish code as FinishUpgrade but with no checksum, and it waits for an OK
        /// reply instead of sending blind.
        /// </summary>
        public void FinishBSufUpgrade()
        { 
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_FINISH_UPGRADE;
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd,m_Response,(ushort)CMD_Errors.CM_CMD_ERR_OK);
        }
        public void FinishBLUpgrade(uint Checksum)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_FINISH_BL_UPGRADE;
            m_Cmd.Writer.Write(Checksum);
            m_Cmd.Flush();
            // Uses the bootloader finish code with the checksum and waits for no reply, like
            // FinishUpgrade.
            m_Engine.ExecuteCmdNoResp(m_Cmd, 3);
        }
        public void DoUpgrade(byte[] ProgData, int ProgBytes, int ProgOffset, uint Checksum, UInt16 Bank, bool SendFinishUpgrade)
        {
            int WrittenSize = 0;
            DoUpgrade(ProgData, ProgBytes, ProgOffset, Checksum, Bank, SendFinishUpgrade, false, ref WrittenSize);
        }
        public void DoUpgrade(byte[] ProgData, int ProgBytes, int ProgOffset, uint Checksum, UInt16 Bank, bool SendFinishUpgrade, bool Resume, ref int WrittenSize)
        {
            DoUpgrade(ProgData, ProgBytes, ProgOffset, Checksum, Bank, SendFinishUpgrade, Resume, ref WrittenSize, false);
        }
        public void DoUpgrade(byte[] ProgData, int ProgBytes, int ProgOffset, uint Checksum, UInt16 Bank, bool SendFinishUpgrade, bool Resume, ref int WrittenSize, bool EraseNext)
        {
            // A fresh run, or a resume from zero, first opens the bank. EraseNext also opens the
            // following bank. Resuming with a nonzero WrittenSize skips both and continues from
            // that byte.
            if (!Resume || WrittenSize == 0)
            {
                StartUpgrade(Bank);
                if (EraseNext)
                {
                    StartUpgrade((UInt16)(Bank+1));
                }
                WrittenSize = 0;
            }
            // WrittenSize is a ref value updated after every acknowledged chunk. If a write
            // throws, the caller holds the byte count that got through and can pass Resume = true
            // to continue from it.
            while (WrittenSize < ProgBytes)
            {
                int WriteSize = Math.Min(ProgBytes - WrittenSize, m_ChunkSize);
                WriteUpgrade(ProgData, WrittenSize, ProgOffset + WrittenSize, WriteSize);
                WrittenSize += WriteSize;
                // Progress is an integer percentage. For example, 300 of 1200 bytes gives 25.
                m_Progress = 100 * WrittenSize / ProgBytes;
                CheckProgressCallback();
            }
            if (SendFinishUpgrade)
            {
                FinishUpgrade(Checksum);
            }
            // Cleared after a complete run so a later resume call does not skip data.
            WrittenSize = 0;
        }
        public void FullUpgrade(string FileName, int Bank)
        {
            int WrittenSize = 0;
            FullUpgrade(FileName, Bank, true, false, ref WrittenSize);
        }
        public void FullUpgrade(string FileName, int Bank, bool SendFinishUpgrade, bool Resume, ref int WrittenSize)
        {
            FullUpgrade(FileName, Bank, SendFinishUpgrade, Resume, ref WrittenSize, false);
        }
        public void FullBLUpgrade(string FileName, int Bank, bool SendFinishUpgrade, bool Resume, ref int WrittenSize)
        {
            // Runs the upgrade without the normal finish, then reads the file again as a raw image
            // only to get its checksum for the bootloader finish command.
            FullUpgrade(FileName,Bank,false, Resume, ref WrittenSize);
            if (SendFinishUpgrade)
            {
                int ProgBytes;
                uint Checksum;
                UpgradeReadRawFile(FileName, out ProgBytes, out Checksum);
                FinishBLUpgrade(Checksum);
            }
        }
        public void FullUpgrade(string FileName, int Bank, bool SendFinishUpgrade, bool Resume, ref int WrittenSize, bool EraseNext)
        {
            // The bank checks run in order: -1, then FLASH_SECTOR_WORDS, then 0x10, then any other
            // value. Raw images carry a checksum, while BSuf and hex images are sent with checksum
            // 0.
            if (Bank == -1)
            {
                int ProgBytes;
                uint Checksum;
                byte[] ProgData = UpgradeReadRawFile(FileName, out ProgBytes, out Checksum);
                DoUpgrade(ProgData, ProgBytes, 0, Checksum, 0, SendFinishUpgrade, Resume, ref WrittenSize, EraseNext);
            }
            else if (Bank == XProtocol.FLASH_SECTOR_WORDS)
            {
                int ProgBytes;
                uint Checksum;
                byte[] ProgData = UpgradeReadRawFile(FileName, out ProgBytes, out Checksum);
                DoUpgrade(ProgData, ProgBytes, Bank * XProtocol.FLASH_SECTOR_BYTES, Checksum, (ushort)(Bank), SendFinishUpgrade, Resume, ref WrittenSize, EraseNext);
            }
            else if (Bank == 0x10)
            {
                int ProgBytes;
                byte[] ProgData = UpgradeReadBSufFile(FileName, out ProgBytes);
                // A BSuf image always starts at device offset 0, whatever the bank number.
                DoUpgrade(ProgData, ProgBytes, 0, 0, (ushort)(Bank), SendFinishUpgrade, Resume, ref WrittenSize, EraseNext);
            }
            else
            {
                int ProgBytes;
                byte[] ProgData = UpgradeReadHexFile(FileName, out ProgBytes);
                DoUpgrade(ProgData, ProgBytes, Bank * XProtocol.FLASH_SECTOR_BYTES, 0, (ushort)(Bank), SendFinishUpgrade, Resume, ref WrittenSize, EraseNext);
            }
        }
        public static byte[] UpgradeReadRawFile(string FileName, out int ProgBytes, out uint ProgChecksum)
        {
            System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
            System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
            // The returned array holds the whole file, including the 4-byte trailer. ProgBytes
            // excludes the trailer, so a file of 4 bytes or fewer throws.
            byte[] Progdata = br.ReadBytes((int)fs.Length);
            ProgBytes = Progdata.Length - 4;
            if (ProgBytes <= 0)
            {
                throw new Exception("Upgrade file size is illegal");
            }
            uint ProgChecksum2;
            ulong Checksum = 0;
            // make sure the content is valid
            for (int i = 0; i < Progdata.Length - 4; i += 2)
            {
                // Sums the body as little-endian 16-bit words. For example, the bytes 01 02 03 04
                // add 0x0201 and 0x0403 to give 0x0604. Only the low 32 bits of the sum are
                // compared.
                Checksum += ((uint)Progdata[i]) + (((uint)Progdata[i + 1]) << 8);
            }
            // After reading the whole file the stream sits at its end, so stepping back 4 reads
            // the trailer as a little-endian UInt32.
            fs.Position -= 4;
            ProgChecksum2 = br.ReadUInt32();
            fs.Close();
            if (ProgChecksum2 != (uint)Checksum)
            {
                throw new Exception("Upgrade file checksum is incorrect");

            }
            ProgChecksum = (uint)Checksum;
            return Progdata;
            }
            finally
            {
                fs.Close();
            }
        }
        public static byte[] UpgradeReadBSufFile(string FileName, out int ProgBytes)
        {
            System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
            // A BSuf image has no trailer or checksum: every byte is data, and only an empty file
            // is rejected.
            byte[] Progdata = br.ReadBytes((int)fs.Length);
            fs.Close();
            ProgBytes = Progdata.Length;
            if (ProgBytes <= 0)
            {
                throw new Exception("Upgrade file size is illegal");
            }
            return Progdata;
        }
        public static byte[] UpgradeReadBSufFile(System.IO.Stream s, out int ProgBytes)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(s);
            // Reads from the stream's current position up to its Length. The stream must support
            // Length, and it is left open for the caller.
            byte[] Progdata = br.ReadBytes((int)s.Length);
            ProgBytes = Progdata.Length;
            if (ProgBytes <= 0)
            {
                throw new Exception("Upgrade file size is illegal");
            }
            return Progdata;
        }
        public static byte[] UpgradeReadHexFile(string FileName, out int ProgBytes)
        {
            // Fixed 0x200000-byte buffer, with unused bytes left zero. A file with more lines than
            // that makes the store throw IndexOutOfRangeException.
            byte[] Progdata = new byte[0x200000]; //2m
            System.IO.StreamReader InFile = new System.IO.StreamReader(FileName);
            ProgBytes = 0;
            string line;
            try
            {
                while (null != (line = InFile.ReadLine()))
                {
                    // Each line is one byte written in hexadecimal; for example, "3F" becomes 63.
                    // ProgBytes counts the lines read.
                    Progdata[ProgBytes++] = Convert.ToByte(line, 16);
                }
            }
            finally
            {
                InFile.Close();
            }
            return Progdata;
        }
        public byte[] ReadUpgradeData(int Offset, int Size, UInt16 Bank)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_READ_RAW;
            m_Cmd.Writer.Write((uint)Offset);
            m_Cmd.Writer.Write((uint)Size);
            // Bank 0 omits the bank field entirely, matching requests that do not name a bank.
            if (Bank > 0)
            {
                m_Cmd.Writer.Write(Bank);
            }
            m_Cmd.Flush();
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Codes.CM_CMD_RESP_READ_RAW);
            byte[] Data = new byte[Size];
            // Copies exactly Size bytes from the reply buffer, so the device must return at least
            // that many.
            Array.Copy(m_Response.m_Data, Data, Size);
            return Data;
        }
        public byte[] ReadUpgradeData(int Offset, int Size)
        {
            return ReadUpgradeData(Offset, Size, 0);
        }
        public uint ReadUpgradeSize()
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_READ_UPGRADE_SIZE;
            // The reply to this first request is not read. The returned size comes from a second
            // request made by the Bank overload with bank 0.
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Codes.CM_CMD_RESP_UPGRADE_SIZE);
            return ReadUpgradeSize(0);
        }
        public uint ReadUpgradeSize(UInt16 Bank)
        {
            m_Cmd.Reset();
            m_Cmd.m_Code = (UInt16)(byte)CMD_Codes.CM_CMD_READ_UPGRADE_SIZE;
            // As in ReadUpgradeData, bank 0 sends no bank field.
            if (Bank > 0)
            {
                m_Cmd.Writer.Write(Bank);
            }
            m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)CMD_Codes.CM_CMD_RESP_UPGRADE_SIZE);
            return m_Response.Reader.ReadUInt32();
        }
        public byte[] ReadProgram(int Bank)
        {
            // The size is asked for without a bank, while the reads below shift their offsets by
            // Bank times FLASH_SECTOR_BYTES and also send no bank field.
            uint Size = ReadUpgradeSize();
            int Offset = 0;
            m_Progress = 0;
            byte[] Buffer = new byte[Size];
            // A size of 0 gives an empty buffer: no read is made and the progress callback is not
            // called.
            while (Offset < Buffer.Length)
            {
                int ReadSize = Math.Min(Buffer.Length - Offset, m_ChunkSize);
                ReadUpgradeData(Offset + Bank * XProtocol.FLASH_SECTOR_BYTES, ReadSize).CopyTo(Buffer, Offset);
                Offset += ReadSize;
                m_Progress = 100 * Offset / Buffer.Length;
                CheckProgressCallback();
            }
            return Buffer;
        }
        #endregion
    }
}
