/*
 * Builds request packets for an inverter and its combiner board, sends them through the packet
 * engine, and decodes the binary replies into version, telemetry, switch-test and parameter
 * objects. Nearly every command method follows one sequence on the shared m_Cmd buffer: Reset, set
 * the packet code, write any payload, Flush, then call ExecuteCmd with the reply code it will
 * accept. After that call, fields are read from m_Response.Reader in exact wire order. Because
 * m_Cmd and m_Response are reused by every call, a reply must be fully read before the next
 * command is issued. A separate PLC path sends raw PLC frames as KA data, waits for COMMUNICATION
 * packets, checks their length and CRC, matches command code and addresses, and retries on
 * timeout.
 */
using System;
using System.IO;
using GenFuncs;
using GalroMex.Utils;

namespace ProtocolManager
{
	public partial class XProtocol
	{

		/// <summary>
		/// Fixed number of raw bytes GetTelem reads for a PLCTELEM_GENERAL record, whatever the
		/// header's DataSize says.
		/// </summary>
		public const int MAX_PLC_PACKET_BYTES = 32;	// defined in communication.h

		// Constants for communication.c in the inverter code
		public const int PLC_DEFAULT_TIMEOUT = 5000;		// total timeout [milli sec] waiting for an ack for a plc command
		public const int PLC_DEFAULT_RETRIES = 4;			// # of times to resend the plc packet if no ack was rececived

		// Misc param defines
		public const int SIZEOF_PARAM = 4;			// in bytes

		// Constants for the frash utility
		public const int FLASH_SECTOR_WORDS = 32768;									
		/// <summary>
		/// Twice FLASH_SECTOR_WORDS, so the sector size in words counts 16-bit words.
		/// </summary>
		public const int FLASH_SECTOR_BYTES = 65536;		
		public const int FLASH_SECTORS = 5;												
		/// <summary>
		/// Evaluates to 32768 * 5 = 163840 words.
		/// </summary>
		public const int FLASH_WORDS = FLASH_SECTOR_WORDS * FLASH_SECTORS;				
		/// <summary>
		/// Written as a literal; it equals FLASH_SECTOR_BYTES * FLASH_SECTORS = 65536 * 5, so it
		/// must be edited by hand if either of those changes.
		/// </summary>
		public const int FLASH_BYTES = 327680;
		// We will start flash programming from the last sector and decrement until the first sector
		public const int FLASH_LAST_SECTOR = 2;		
		public const int FLASH_FIRST_SECTOR = 6;

		// KA_CHANGE_Q  - do not use 14 in a packet!!!
		public const int KA_CHANGE_Q = 14;		// KA packet is used to change Q while conf tool is connected. 

		// Associates
		public const uint BROADCAST_ADDR = 0xffffffff;
		public const uint SINGLECAST_ADDR = 0xfffffffc;
		public const uint SERVER_ADDR = 0xfffffffe;
		public const uint CONFTOOL_ADDR = 0xfffffffd;

		/// <summary>
		/// Performs every request/reply exchange in this class; ExecuteCmd is given the code of the
		/// only reply it should accept.
		/// </summary>
		public XPacketEngine m_Engine;
		private int m_Progress;
		// progress callback
		private ProgressCallback m_ProgressCallback;
		private Object m_ProgressCallbackParam;


		//
		// venus 1
		//
		public void VenusSetCountry(uint Country)
		{
			// Reset clears the previous command before the new code and the 4-byte country value
			// are written. Flush follows the last write, as in every command here that carries a
			// payload.
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_V_SET_COUNTRY;
			m_Cmd.Writer.Write(Country);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	// let's detect	only correct ack
		}

		public uint VenusGetCountry()
		{
			uint	Country; 
	
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_V_GET_COUNTRY;
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_V_GET_COUNTRY_RESP);	// let's detect	only correct ack

			// The reply is read immediately, because the next command will reuse m_Response.
			Country = m_Response.Reader.ReadUInt32();

			return Country;
		}

		public ushort[] GetVersions()
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_VERSIONS;
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_VERSIONS_RESP);	// let's detect	only correct ack
			// The reply holds only 16-bit values, so the count is m_Len / 2. For example, m_Len =
			// 12 gives 6 entries, and an odd trailing byte is ignored.
			ushort[] ver = new ushort[m_Response.m_Len / 2];
			for (int i=0; i<(m_Response.m_Len / 2); i++ )
			{
				ver[i] = m_Response.Reader.ReadUInt16();    //Versions
			}
			return ver;
		}

		public XVenusVersions GetVenusVersions()
		{ 
            // Same request as GetVersions, but the first five words are mapped to named fields
            // instead of being returned as a raw array.
            XVenusVersions Ver=new XVenusVersions();

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_VERSIONS;
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_VERSIONS_RESP);	// let's detect	only correct ack

            Ver.SeVerMajor = m_Response.Reader.ReadUInt16();    //SeVerMajor
            Ver.SeVerMinor = m_Response.Reader.ReadUInt16();    //SeVerMinor
            Ver.IseVerMajor = m_Response.Reader.ReadUInt16();    //IseVerMajor
            Ver.IseVerMinor = m_Response.Reader.ReadUInt16();    //IseVerMinor
			Ver.SeVerBuild = m_Response.Reader.ReadUInt16();    //SeVerBuild
			// The power build word is optional. It is read only when the reply holds more words
			// than the index VERSION_DATA_VENUS_PWR_BUILD; shorter replies leave PwrVerbuild at 0,
			// so older units still parse.
			if ((m_Response.m_Len/2)>(int)EVenusVersions.VERSION_DATA_VENUS_PWR_BUILD) {
				Ver.PwrVerbuild = m_Response.Reader.ReadUInt16();    //PwrVerbuild
			}
			else {
				Ver.PwrVerbuild = 0;
			}
            return Ver;
		}

		public void InvTravel(float Vdc)
		{ 
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_SE_INV_TRAVEL;
			// The voltage goes out as a 4-byte float payload.
			m_Cmd.Writer.Write(Vdc);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	// let's detect	only correct ack
		}

		public void InvIVTraceStart()
		{ 
			// Only XPacketEngineException is swallowed, so a missing or wrong reply does not reach
			// the caller. Any other exception type still propagates.
			try{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_SE_INV_IV_TRACE;
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	// let's detect	only correct ack
			}
			catch (XPacketEngineException)
			{
			 //exception of packet format not detected here. 
			}
		}

		//Venus Telemetry

		//read functions of venus telmetry fields
		private void VenusParseMngrStatus(ref VenusTelemDef.XVenusMngrStatus SeMeas)	//D2 Global Status	
		{
			// Ten 4-byte floats (40 bytes) in wire order. GetTelem also calls this in the middle
			// of a larger record, so adding or reordering reads shifts every field after it.
			SeMeas.Vin=m_Response.Reader.ReadSingle(); 
			SeMeas.Vout=m_Response.Reader.ReadSingle(); 
			SeMeas.Vamp=m_Response.Reader.ReadSingle(); 
			SeMeas.VL1N=m_Response.Reader.ReadSingle(); 
			SeMeas.VL2N=m_Response.Reader.ReadSingle(); 
			SeMeas.IoutDc=m_Response.Reader.ReadSingle(); 
			SeMeas.Fout=m_Response.Reader.ReadSingle(); 
			SeMeas.Ircd=m_Response.Reader.ReadSingle(); 
			SeMeas.Vref1=m_Response.Reader.ReadSingle(); 
			SeMeas.Vref2=m_Response.Reader.ReadSingle(); 
		}

		public VenusTelemDef.XVenusMngrStatus VenusGetMngrStatus()
		{ 
			VenusTelemDef.XVenusMngrStatus	SeMeas=new VenusTelemDef.XVenusMngrStatus();

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_V_MNGR_STATUS;
			// The accepted reply code is the request code with bit 0x80 set. The same convention
			// is used for the two power status requests.
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_V_MNGR_STATUS | 0x80);	// let's detect	only correct ack
			
			VenusParseMngrStatus(ref SeMeas);

			return SeMeas;
		}

		private void VenusParsePwrSatus1(ref VenusTelemDef.XVenusPwrStatus1 ISeMeas1)	//D3
		{ 
			ISeMeas1.Vin=m_Response.Reader.ReadSingle(); 
			ISeMeas1.Vout=m_Response.Reader.ReadSingle(); 
			ISeMeas1.VL1N=m_Response.Reader.ReadSingle(); 
			ISeMeas1.VL2N=m_Response.Reader.ReadSingle(); 
			ISeMeas1.Fout=m_Response.Reader.ReadSingle(); 
			ISeMeas1.Iout=m_Response.Reader.ReadSingle(); 
			ISeMeas1.BridgeTemp=m_Response.Reader.ReadSingle(); 
			ISeMeas1.Ircd=m_Response.Reader.ReadSingle(); 
			ISeMeas1.IoutDc=m_Response.Reader.ReadSingle(); 
			ISeMeas1.Pout=m_Response.Reader.ReadSingle(); 
			// After ten floats come two 16-bit words, the mode and a reserved word, for 44 bytes
			// in all.
			ISeMeas1.InvMode=(VenusGeneral.EInvProtInverterMode)m_Response.Reader.ReadUInt16(); 
			ISeMeas1.Reserved=m_Response.Reader.ReadUInt16(); 
		}

		public VenusTelemDef.XVenusPwrStatus1 VenusGetPwrStatus1()
		{ 
			VenusTelemDef.XVenusPwrStatus1	ISeMeas1=new VenusTelemDef.XVenusPwrStatus1();

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_V_PWR_STATUS_1;
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_V_PWR_STATUS_1 | 0x80);	// let's detect	only correct ack
			
			VenusParsePwrSatus1(ref ISeMeas1);

			return ISeMeas1;
		}

		private void VenusParsePwrSatus2(ref VenusTelemDef.XVenusPwrStatus2 ISeMeas2)	//D4
		{ 
			ushort phaseShiftMeas;

			ISeMeas2.VfilterRms=m_Response.Reader.ReadSingle(); 
			ISeMeas2.AprntPwr=m_Response.Reader.ReadSingle(); 
			ISeMeas2.ReactivePwr=m_Response.Reader.ReadSingle(); 
			ISeMeas2.PowerFactor=m_Response.Reader.ReadSingle(); 
			ISeMeas2.RefVolt1V=m_Response.Reader.ReadSingle(); 
			ISeMeas2.RefVolt2V=m_Response.Reader.ReadSingle(); 
			ISeMeas2.GndFaultResist=m_Response.Reader.ReadSingle(); 

			// One 16-bit word carries three flags: bit 0 for Iout, bit 1 for Vfilter, bit 2 for
			// Vout. For example, 5 sets PhaseIout and PhaseVout; higher bits are ignored.
			phaseShiftMeas=m_Response.Reader.ReadUInt16(); 
			ISeMeas2.PhaseIout=((phaseShiftMeas & 1)==1);
			ISeMeas2.PhaseVfilter=((phaseShiftMeas & 2)==2);
			ISeMeas2.PhaseVout=((phaseShiftMeas & 4)==4);
			ISeMeas2.Reserved=m_Response.Reader.ReadUInt16(); 
		}

		public VenusTelemDef.XVenusPwrStatus2 VenusGetPwrStatus2()
		{ 
			VenusTelemDef.XVenusPwrStatus2	ISeMeas2=new VenusTelemDef.XVenusPwrStatus2();

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_V_PWR_STATUS_2;
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_V_PWR_STATUS_2 | 0x80);	// let's detect	only correct ack

			VenusParsePwrSatus2(ref ISeMeas2);
			return ISeMeas2;
		}

		public VenusTelemDef.XVenusSysStatus VenusGetSysStatus()
		{ 
			VenusTelemDef.XVenusSysStatus Stat=new VenusTelemDef.XVenusSysStatus();

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_V_SYS_STATUS;
			// The extra 8000 argument is passed to ExecuteCmd for this request only. The reply
			// starts with an 8-byte telemetry header (code, size, id) before the measurements.
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_V_SYS_STATUS_RESP, 8000);	// let's detect	only correct ack

			Stat.Header.Code = (TelemGeneral.ETelemCodes)m_Response.Reader.ReadUInt16();
			Stat.Header.DataSize = m_Response.Reader.ReadUInt16();
			Stat.Header.Id = m_Response.Reader.ReadUInt32();

			Stat.Vin=m_Response.Reader.ReadSingle(); 
			Stat.Vout=m_Response.Reader.ReadSingle(); 
			Stat.Power=m_Response.Reader.ReadSingle(); 
			Stat.Freq=m_Response.Reader.ReadSingle(); 
			Stat.Temp=m_Response.Reader.ReadSingle(); 				
			Stat.Timer=m_Response.Reader.ReadUInt32(); 

			Stat.InvState=(VenusGeneral.EInvProcessState)m_Response.Reader.ReadUInt16(); 
			Stat.OnOffSwitch=m_Response.Reader.ReadUInt16(); 

			// These four fields are read as signed 16-bit values before casting, unlike the
			// unsigned InvState and OnOffSwitch words just above.
			Stat.LastErr=(VenusGeneral.EVenusEventCodes)m_Response.Reader.ReadInt16(); 
			Stat.ISEMode=(VenusGeneral.EInvProtInverterMode)m_Response.Reader.ReadInt16(); 
			Stat.RelayStat=m_Response.Reader.ReadInt16(); 
			Stat.Rsvd=m_Response.Reader.ReadInt16(); 

			Stat.PowerFactor=m_Response.Reader.ReadSingle(); 			
			Stat.MaxPwr=m_Response.Reader.ReadSingle(); 
			Stat.LMVGC_Config=m_Response.Reader.ReadInt32(); 
			Stat.Pn=m_Response.Reader.ReadSingle(); 
			Stat.LockState=m_Response.Reader.ReadInt32(); 
			Stat.LMVGC_ReactConfig=m_Response.Reader.ReadInt32();

			Stat.Q=m_Response.Reader.ReadSingle(); 			
			Stat.Qmeas=m_Response.Reader.ReadSingle(); 
			Stat.PowerFactorMeas=m_Response.Reader.ReadSingle(); 			
			Stat.IsolationAlpha=m_Response.Reader.ReadSingle(); 
	

			return Stat;
		}

		private void VenusParseMngrAccStatus(ref VenusTelemDef.XVenusMngrAccStatus AccStatus)	//D5
		{
			// 8 bytes: a 32-bit seconds counter followed by a float energy total. GetTelem reads
			// it between the manager and power status blocks.
			AccStatus.Seconds=m_Response.Reader.ReadUInt32(); 
			AccStatus.AccWattHour=m_Response.Reader.ReadSingle(); 
		}

		/// <summary>
		/// Fetches one queued telemetry record and decodes it into whichever of the four ref
		/// structs matches its header code. The code is returned so the caller knows which struct
		/// was filled; the other three keep their old contents except for a zeroed DataSize.
		/// </summary>
		public TelemGeneral.ETelemCodes GetTelem(ref VenusTelemDef.XVenusGlobalStatus VTelemAll,
													ref VenusTelemDef.XVenusSysStatus VTelemSysStat,
													ref VenusTelemDef.XVTelemSysError VTelemSysErr,
													ref PlcTelem.XPlcTelemGeneral PlcTelem)
		{ 
			TelemGeneral.XTelemHeader  Header=new TelemGeneral.XTelemHeader();

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_TELEM_3;
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_TELEM_3_RESP);	// let's detect	only correct ack
			// An empty reply means nothing is queued. This return happens before the DataSize
			// resets below, so in that case all four structs are left untouched.
			if (m_Response.m_Len==0)
				return TelemGeneral.ETelemCodes.NO_TELEM;

			Header.Code=(TelemGeneral.ETelemCodes)m_Response.Reader.ReadUInt16();
			Header.DataSize=m_Response.Reader.ReadUInt16();
			Header.Id =m_Response.Reader.ReadUInt32();
			
			// All four sizes are cleared first so that only the struct matching this record ends
			// up with a nonzero header size.
			VTelemAll.Header.DataSize=0x0000;
			VTelemSysStat.Header.DataSize=0x0000;
			VTelemSysErr.Header.DataSize=0x0000;
			PlcTelem.Header.DataSize=0x0000;

			// An unknown code matches no case; the record body is left unread and the code is
			// still returned.
			switch (Header.Code)
			{
				case (TelemGeneral.ETelemCodes.VTELEM_ALL_STATUS):
				{
					VTelemAll.Header = Header;
					// VTELEM_ALL_STATUS is the four sub-blocks back to back in this fixed order:
					// manager status, accumulated energy, power status 1, power status 2.
					VenusParseMngrStatus(ref (VTelemAll.MngrStatus));
					VenusParseMngrAccStatus(ref (VTelemAll.MngrAccStatus));
					VenusParsePwrSatus1(ref (VTelemAll.PwrStatus1));
					VenusParsePwrSatus2(ref (VTelemAll.PwrStatus2));				
					break;
				}
				case (TelemGeneral.ETelemCodes.VTELEM_SYS_STATUS):
				{
					VTelemSysStat.Header = Header;
					VTelemSysStat.Vin=m_Response.Reader.ReadSingle(); 
					VTelemSysStat.Vout=m_Response.Reader.ReadSingle(); 
					VTelemSysStat.Power=m_Response.Reader.ReadSingle(); 
					VTelemSysStat.Timer=m_Response.Reader.ReadUInt32(); 
					VTelemSysStat.InvState=(VenusGeneral.EInvProcessState)m_Response.Reader.ReadUInt16();
					VTelemSysStat.OnOffSwitch=m_Response.Reader.ReadUInt16(); 
					break;
				}
				case (TelemGeneral.ETelemCodes.VTELEM_SYS_EVENT):
				{
					VTelemSysErr.Header = Header;
					VTelemSysErr.TimeStamp=m_Response.Reader.ReadUInt32(); 
					VTelemSysErr.Error=(VenusGeneral.EVenusEventCodes)m_Response.Reader.ReadUInt16(); 
					break;
				}
                case (TelemGeneral.ETelemCodes.PLCTELEM_GENERAL):
                {
                    PlcTelem.Header = Header;
					// Always reads MAX_PLC_PACKET_BYTES (32). BinaryReader.ReadBytes returns a
					// shorter array if the reply ends first.
					PlcTelem.Data=m_Response.Reader.ReadBytes(XProtocol.MAX_PLC_PACKET_BYTES); 
					break;
                }
			}	
			return Header.Code;
		}

        public void StartSupervise()
        {
            m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_START_SUPERVISION;
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	// let's detect	only correct ack
        }

		public void ReadA2DMeas(ref ushort[] A2DSamples)
		{ 

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_READ_ADC;
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_READ_ADC_RESP);	// let's detect	only correct ack
			// Reads exactly 16 words (32 bytes) into the caller's array, which must already hold
			// at least 16 elements.
			for (int i=0; i<16; i++)
			{
				A2DSamples[i] = m_Response.Reader.ReadUInt16(); 
			}
		}

        public void VenusSetModel(ushort Model)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_V_SET_MODEL;
			m_Cmd.Writer.Write(Model);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	// let's detect	only correct ack
		}

        public ushort VenusGetModel()
		{
         
            m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_V_GET_MODEL;
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_V_GET_MODEL_RESP);	// let's detect	only correct ack

            return m_Response.Reader.ReadUInt16();
		}

        /// <summary>
        /// This overload writes the country as a 2-byte ushort and reads exactly ParamNum 32-bit
        /// values into a caller-supplied array of at least that length.
        /// </summary>
        public void GetCountryDefaults(ushort Country, ref uint[] GridParams, uint ParamNum)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_GET_COUNTRY_DEFAULTS;
			m_Cmd.Writer.Write(Country);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_GET_COUNTRY_DEFAULTS_RESP);	
            for (int i = 0; i < ParamNum; i++)
            {
			    GridParams[i] = m_Response.Reader.ReadUInt32(); 
            }
		}
        public uint[] GetCountryDefaults(uint Country)
        {
            int vals;
            uint[] GridParams;

            m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_GET_COUNTRY_DEFAULTS;
			// Unlike the overload above, the country goes out as a 4-byte uint, so the two
			// overloads send payloads of different sizes with the same code.
			m_Cmd.Writer.Write(Country);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_GET_COUNTRY_DEFAULTS_RESP);	
            // The array is sized from the reply: m_Len / 4 values. For example, m_Len = 40 gives
            // 10 parameters, and trailing bytes under 4 are dropped.
            vals = m_Response.m_Len / 4;
            GridParams = new uint[vals];

            for (int i = 0; i < ((m_Response.m_Len / 4)); i++)
            {
			    GridParams[i] = m_Response.Reader.ReadUInt32(); 
            }

            return GridParams;
        }

        public ESChangeDcState SetDynamicIseParam(ushort ParamIdx, ushort ParamVal)
		{
			// The initial value is always overwritten by the status word in the reply.
			ESChangeDcState Status=ESChangeDcState.CHNGDC_IDLE; 
            
            m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_SET_DYNAMIC_PARAM;
			m_Cmd.Writer.Write(ParamIdx);
			m_Cmd.Writer.Write(ParamVal);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_SET_DYNAMIC_PARAM_RESP);	
            
            Status = (ESChangeDcState)m_Response.Reader.ReadUInt16();
			return Status;
		}
        
        public ESChangeDcState SetDcVoltFixedRef(float fReference)
		{
            // The reference is sent in tenths. Convert.ToUInt16 rounds to nearest with ties to
            // even, so 380.5 becomes 3805 and 38.25 becomes 382. Negative values or values above
            // 6553.5 throw OverflowException.
            ushort usParamValueInRawUnits = Convert.ToUInt16(fReference*10);
            return SetDynamicIseParam((ushort)EDCParams.PARAM_DC_MANAGER_FIXED_REF, usParamValueInRawUnits);
		}

        public void VenusIseUpgradeMode(ushort Ch1, ushort Ch2)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_ISE_UPGRADE_MODE;
			m_Cmd.Writer.Write(Ch1);
			m_Cmd.Writer.Write(Ch2);
			m_Cmd.Flush();
			// No reply is awaited here; the command is sent with ExecuteCmdNoResp instead.
			m_Engine.ExecuteCmdNoResp(m_Cmd, 1);
		}

		//
		// PLC communication
		//
		public void SetDefaultPlcTimeOut(uint Timeout)
		{
			// The value is stored without any range check.
			m_PlcDefaultTimeout = Timeout;
		}

		public void SetDefaultPlcRetries(int Retries)
		{
			m_PlcDefaultRetries = Retries;
		}

		public uint GetDefaultPlcTimeOut()
		{
			return m_PlcDefaultTimeout;
		}

		public int GetDefaultPlcRetries()
		{
			return m_PlcDefaultRetries;
		}

		/// <summary>
		/// Checks a PLC frame from a COMMUNICATION packet: byte 0 is a declared length, and the
		/// 16-bit CRC sits at PLC_TELEM_DATA_FIELD + Data[0] - 2. Null, empty, short or
		/// CRC-mismatched frames return false and are never parsed further.
		/// </summary>
		private bool PlcCheckTelem(byte[] Data)
		{
			UInt16 RecCrc;
			UInt16 CalcCrc;
			MemoryStream msPacket;
			BinaryReader br;


			if (Data == null || Data.Length < 1)
				return false;

			// A declared length under 3 cannot hold even the 2 CRC bytes plus content, so the
			// frame is rejected before any offset arithmetic.
			if (Data[0] < 3)	// malformed packet
				return false;

			// Checking that the declared length fits in the array keeps the CRC read below inside
			// the buffer.
			if (Data.Length < (int)EPlcTelemOffsets.PLC_TELEM_DATA_FIELD + Data[0])	// declared length exceeds received data
				return false;

			msPacket = new MemoryStream(Data);
			br = new BinaryReader(msPacket);

			// skip container & tlv
			msPacket.Position = (Int64)(EPlcTelemOffsets.PLC_TELEM_DATA_FIELD + Data[0] - (byte)2);
			RecCrc = br.ReadUInt16();
			// calc crc
			CalcCrc = (UInt16)ECrcIniVal.inv_pwr_crc_ini_val;
			// Starts from the inv_pwr_crc_ini_val seed and folds in bytes from index
			// PLC_TELEM_DATA_FIELD up to and including index Data[0] - 2, one byte per
			// Crc16.CalcByte call.
			for (int j = (int)EPlcTelemOffsets.PLC_TELEM_DATA_FIELD; j < (Data[0] - 2 + 1); j++)
			{
				CalcCrc = Crc16.CalcByte(CalcCrc, Data[j]);
			}

			if (RecCrc != CalcCrc)
				return false;
			return true;
		}

		// Wait for a telem from the inverter
		public byte[] WaitPlcPacket(uint Time)
		{
			uint timeout = Gen.TickCount;	// tick count in milliseconds since midnight

			// Elapsed time is t - timeout in unsigned arithmetic, and each WaitPacket call gets
			// only what remains. For example, with Time = 5000 and 1200 ms gone, the next wait is
			// 3800 ms. Packets that are not COMMUNICATION or fail the CRC check are dropped, and
			// the loop waits again.
			for (uint t = timeout; (t - timeout) < Time; t=Gen.TickCount) 
			{
				// ignore messages not destined to us
				XPacket Res = WaitPacket(Time - (t - timeout));
				// A null from WaitPacket ends the whole wait at once instead of retrying for the
				// remaining time.
				if (Res == null)
					return null;
				if ((Res.m_Code == (ushort)EPacketCodes.PACKET_CODE_COMMUNICATION) &&
					PlcCheckTelem(Res.m_Data)) 
				{
						return Res.m_Data;
				}
			}
			return null;
		}


		/// <summary>
		/// Parses a checked PLC frame laid out as length byte, command byte, 32-bit source, 32-bit
		/// destination, payload, then 2 CRC bytes. Returns the payload only when command and both
		/// addresses match. A NACK or incorrect-password command throws, and any other mismatch
		/// returns null so the caller keeps waiting.
		/// </summary>
		private byte[] ExpectedPlcPacket(byte[] RawPlcData, byte ExpectedCode, uint ExpectedSrc, uint ExpectedDst)
		{
			if (RawPlcData == null)
				return null;

			MemoryStream MsPlcPacket = new MemoryStream(RawPlcData);
			BinaryReader BrPlcPacket = new BinaryReader(MsPlcPacket);

			byte	PacketLen = BrPlcPacket.ReadByte();	// len of entire plc packet		
			byte	Cmd		  = BrPlcPacket.ReadByte();	// plc command		
			if (Cmd != ExpectedCode)
			{		
				if (Cmd == (byte)EPlcCommandCodes.PLC_STATUS_CODE_NACK)
					throw new Exception("NACK");
				else if (Cmd == (byte)EPlcCommandCodes.PLC_STATUS_CODE_INCORRECT_PASSWORD)
					throw new Exception("Incorrect Password");
				else
					return null;
			}
			UInt32	Src	= BrPlcPacket.ReadUInt32();	// source address of plc packet
			if (Src != ExpectedSrc)
				return null;
			UInt32	Dst	= BrPlcPacket.ReadUInt32();	// destination address of plc packet
			if (Dst != ExpectedDst)
				return null;

			// The declared length must cover the 11 bytes of command, addresses and CRC before the
			// payload size is derived from it.
			if (PacketLen < 1+4+4+2)	// too short to hold cmd, src, dst and crc
				return null;

			// Payload size is PacketLen - 11. For example, PacketLen = 15 leaves 4 payload bytes;
			// the CRC bytes after them are not read.
			byte [] Data = new byte [PacketLen-1-4-4-2];	// minus crc and cmd and src and dst
			BrPlcPacket.Read(Data, 0, Data.Length);
			return Data;
		}

		/// <summary>
		/// Sends the PLC frame up to Retries times. After each send it waits up to Time ms for a
		/// matching reply, then copies the payload into PlcResponse. If every attempt times out it
		/// throws; with Retries = 0 it throws without sending anything.
		/// </summary>
		private void ExecutePlcCmd(XPlcPacket PlcPacket, ref XPlcPacket PlcResponse, byte ExpectedCode, uint Time, int Retries)
		{
			PlcResponse.ResetResp();	
			for (int i = 0; i < Retries; i++)
			{
				SendPlcCmd(PlcPacket.m_PlcData);
				uint Timeout = Gen.TickCount;	// tick count in milliseconds since midnight
				// The remaining time is recomputed from the send moment on each pass (Timeout +
				// Time - now), so frames that are ignored do not extend the window. The loop ends
				// once the value reaches 0 or below.
				for (int t = (int)Time; t > 0; t = (int)(Timeout + Time - Gen.TickCount) )
				{			
					// ignore messages not destined to us
					byte [] InPacket = WaitPlcPacket((uint)t);	
					if (InPacket != null)
					{
						byte [] Data;
						// A reply must come from the command's destination and be addressed to its
						// source, so the two addresses are passed swapped. A NACK or bad-password
						// exception from this call escapes and skips any remaining retries.
						if ((Data = ExpectedPlcPacket(InPacket, ExpectedCode, PlcPacket.m_PlcDst, PlcPacket.m_PlcSrc)) != null)
						{
							PlcResponse.CopyData(Data);
							PlcResponse.m_PlcSize = (ushort)Data.Length;
							return;
						}
					}
				}
			}
			// Reached only after every retry has timed out without a matching frame.
			throw new Exception("Plc Command Failed");
		}

		/// <summary>
		/// Fire-and-forget: the frame is sent Retries times with a blocking Time-ms sleep after
		/// each send. For example, 4 retries at 5000 ms block the caller for about 20 s, and no
		/// reply is examined.
		/// </summary>
		private void ExecutePlcCmdNoResp(byte[] PlcCmd, uint Time, int Retries)
		{
			for (int i = 0; i < Retries; i++)
			{
				SendPlcCmd(PlcCmd);
				System.Threading.Thread.Sleep((int)Time);
			}
		}

		private void SendPlcCmd(byte[] PlcCmd)
		{
			// For example, with PlcCmd[0] = 15 the KA payload is 16 bytes: the length byte plus
			// the 15 bytes it counts.
			KaDataSend((ushort)(PlcCmd[0] + 1), PlcCmd);	// plc command includes everything but first preamble or Container or Tlv header byte or crc; KA command includes len byte
		}
				 
		public void CombiSetTimeStamp(uint Time)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_SET_CURR_TIME_STAMP;
			m_Cmd.Writer.Write(Time);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	// let's detect	only correct ack
		}


		/// <summary>
		/// Returns null for an empty reply. Otherwise the leading version word selects one of two
		/// record layouts, and exactly one of CombiTelem or CombiStringTelem is created.
		/// </summary>
		public CombiTelemDefs.XCombiDoubleTelem CombiGetCombiTelem()
		{
			CombiTelemDefs.XCombiDoubleTelem Telem = new CombiTelemDefs.XCombiDoubleTelem();

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_GET_COMBI_TELEM;
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_COMBI_GET_COMBI_TELEM_RESP);

			if (m_Response.m_Len == 0)
				return null;

			Telem.Version=m_Response.Reader.ReadUInt16();
			// These five version values select the whole-combiner layout; any other version,
			// including unknown ones, is parsed with the per-string layout in the else branch.
			if ((Telem.Version == (ushort)CombiTelemDefs.EInvComConts.CONF_VER_CTT10) || (Telem.Version == (ushort)CombiTelemDefs.EInvComConts.MONITORING_TELEM_VER_MMTT10C) ||
							(Telem.Version == (ushort)CombiTelemDefs.EInvComConts.MONITORING_TELEM_VER_MMTT10WH) || 
							(Telem.Version == (ushort)CombiTelemDefs.EInvComConts.MONITORING_TELEM_VER_MMTT10HQ) ||
                            (Telem.Version == (ushort)CombiTelemDefs.EInvComConts.MONITORING_TELEM_VER_MMTT10)) 
			{
				Telem.CombiTelem=new CombiTelemDefs.XCombiTelem();
				Telem.CombiTelem.Header.Version=Telem.Version;
				Telem.CombiTelem.Header.Len=m_Response.Reader.ReadUInt16();
				Telem.CombiTelem.Header.Id=m_Response.Reader.ReadUInt32();
				Telem.CombiTelem.EventType=m_Response.Reader.ReadUInt16();
				Telem.CombiTelem.TrippedCode=m_Response.Reader.ReadUInt16();
				Telem.CombiTelem.Status=m_Response.Reader.ReadUInt16();
				Telem.CombiTelem.ErrorCode=m_Response.Reader.ReadUInt16();
				Telem.CombiTelem.ActiveStrings=m_Response.Reader.ReadUInt16();
				Telem.CombiTelem.Spare=m_Response.Reader.ReadUInt16();
				Telem.CombiTelem.ViInv=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.TotalCurrent=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.Temp=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.VSupply=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.VCommon=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.Vref1=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.Vref2=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.TotalEnergyDelta=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.TotalEnergy=m_Response.Reader.ReadSingle();
				Telem.CombiTelem.TimeDelta=m_Response.Reader.ReadUInt32();
				Telem.CombiTelem.Time=m_Response.Reader.ReadUInt32();
			}
			else
			{
				// The per-string layout has four 16-bit words where the combiner layout has two,
				// so its float fields start 4 bytes later.
				Telem.CombiStringTelem=new CombiTelemDefs.XCombiStringTelem();
				Telem.CombiStringTelem.Header.Version=Telem.Version;
				Telem.CombiStringTelem.Header.Len=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.Header.Id=m_Response.Reader.ReadUInt32();
				Telem.CombiStringTelem.EventType=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.TrippedCode=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.Status=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.ErrorCode=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.StringId=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.GeminiStringId=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.SwitchesStatus=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.Spare=m_Response.Reader.ReadUInt16();
				Telem.CombiStringTelem.ErrorMeas=m_Response.Reader.ReadSingle();
				Telem.CombiStringTelem.RcdCurrent=m_Response.Reader.ReadSingle();
				Telem.CombiStringTelem.StringCurrent=m_Response.Reader.ReadSingle();
				Telem.CombiStringTelem.StringVoltage=m_Response.Reader.ReadSingle();
				Telem.CombiStringTelem.HSVoltage=m_Response.Reader.ReadSingle();
				Telem.CombiStringTelem.LSVoltage=m_Response.Reader.ReadSingle();
				Telem.CombiStringTelem.EnergyDelta=m_Response.Reader.ReadSingle();
				Telem.CombiStringTelem.Energy=m_Response.Reader.ReadSingle();
				Telem.CombiStringTelem.TimeDelta=m_Response.Reader.ReadUInt32();
				Telem.CombiStringTelem.Time=m_Response.Reader.ReadUInt32();
			}

			// The trailing reserved word is read and discarded, so the reader ends at the end of
			// the record.
			m_Response.Reader.ReadUInt16();	// reserved

			return Telem;
		}

		public void CombiForceTelem(int Index, int Type)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_FORCE_TELEM;
			m_Cmd.Writer.Write((ushort)Index);
			m_Cmd.Writer.Write((ushort)Type);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}
		public void CombiSwitchesConnect(ushort String)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_SW_CONNECT;
			m_Cmd.Writer.Write(String);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}

		public void CombiSwitchesConnect(ushort[] String)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_SW_CONNECT;
			// Each string id is written as 2 bytes in array order. An empty array sends the code
			// with no payload.
			for (int i = 0; i < String.Length; i++)
			{
				m_Cmd.Writer.Write(String[i]);
			}
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}

		public void CombiSwitchesDisconnect(ushort String)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_SW_DISCONNECT;
			m_Cmd.Writer.Write(String);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}

		public void CombiSwitchesDisconnect(ushort[] String)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_SW_DISCONNECT;
			for (int i = 0; i < String.Length; i++)
			{
				m_Cmd.Writer.Write(String[i]);
			}
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}

		public void CombiSwitchesConnectRelay(ushort String, ushort Relay) 
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_RELAY_CONNECT;
			m_Cmd.Writer.Write(String);
			m_Cmd.Writer.Write(Relay);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}
		public void CombiSwitchesDisconnectRelay(ushort String, ushort Relay)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_RELAY_DISCONNECT;
			m_Cmd.Writer.Write(String);
			m_Cmd.Writer.Write(Relay);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}
		public void CombiConnectAll()
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_SW_CONNECT_ALL;
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}
		public void CombiDisconnectAll()
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_SW_DISCONNECT_ALL;
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}

		public void CombiRcdCalibrationExecute(ushort String)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_EXEC_RCD_CALIB;
			m_Cmd.Writer.Write(String);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);	
		}

		public ushort CombiRcdTestExecute()
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_EXEC_RCD_TEST;
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);

			// Although the accepted reply code is ACK, this command's ACK carries a 16-bit result
			// word in its payload.
			ushort TestResult = m_Response.Reader.ReadUInt16();

			return TestResult;
		}

		public ushort CombiRelaysTestExecute(ushort String, ushort HS)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_EXEC_RELAY_TEST;
			m_Cmd.Writer.Write(String);
			m_Cmd.Writer.Write(HS);
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);

			ushort TestResult = m_Response.Reader.ReadUInt16();

			return TestResult;
		}

		public void CombiReadAvgSample(ushort String, ushort Sample, ushort Times, out float Avg, out float Min, out float Max)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_GET_STRING_SAMPLES;
			m_Cmd.Writer.Write(String); 
			m_Cmd.Writer.Write(Sample); 
			m_Cmd.Writer.Write(Times); 
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);

			// Three floats in this order: average, minimum, maximum.
			Avg = m_Response.Reader.ReadSingle();
			Min = m_Response.Reader.ReadSingle();
			Max = m_Response.Reader.ReadSingle();
		}

		public XParam[] CombiGetCombiStringParam(int Index)
		{
			// The table size is fixed by SIZE_OF_STRING_DEF_PARAM_TABLE, not by the reply length,
			// so a shorter reply cannot shrink the array.
			XParam [] Params=new XParam[(int)CombiTelemDefs.ECombiConsts.SIZE_OF_STRING_DEF_PARAM_TABLE];

			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_GET_STR_PARAM;
			m_Cmd.Writer.Write((ushort)Index); 
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);

			// One type word comes first and applies to every entry; each entry that follows is a
			// 16-bit index and a 32-bit raw value, 6 bytes each.
			int Type=m_Response.Reader.ReadInt16();
			for (int i=0;i<(int)CombiTelemDefs.ECombiConsts.SIZE_OF_STRING_DEF_PARAM_TABLE;i++)
			{
				Params[i]=new XParam();
				Params[i].m_Index=m_Response.Reader.ReadInt16();
				Params[i].m_Val=m_Response.Reader.ReadUInt32();
				Params[i].m_Type=Type;
			}
			return Params;
		}

		public XParam[] CombiGetCombiStringParamStr(int Index)
		{
			int i;
			XParam[] Params=CombiGetCombiStringParam(Index);

			for (i=0; i<(int)CombiTelemDefs.ECombiConsts.SIZE_OF_STRING_DEF_PARAM_TABLE;i++)
			{
				// The raw 32-bit value is formatted by type: PARAM_INT as unsigned decimal,
				// PARAM_FLOAT through Gen.UInt32AsFloat, PARAM_SCALED as signed, so 0xFFFFFFFF
				// shows as "-1". Any other type gets a null string.
				switch (Params[i].m_Type)
				{
				case (int)VenusGeneral.ECommonConvParamTypes.PARAM_INT:
					Params[i].m_StrVal=Params[i].m_Val.ToString();
					break;
				case (int)VenusGeneral.ECommonConvParamTypes.PARAM_FLOAT:
					Params[i].m_StrVal=Gen.UInt32AsFloat(Params[i].m_Val).ToString();
					break;
				case (int)VenusGeneral.ECommonConvParamTypes.PARAM_SCALED:
					Params[i].m_StrVal=((Int32)Params[i].m_Val).ToString();
					break;
				default:
					Params[i].m_StrVal=null;
					break;
				}
			}
			return Params;
		}

		public XParam [] CombiGetAllCombiStringParams(int String)
		{
			m_Cmd.Reset();
			m_Cmd.m_Code =  (ushort)EPacketCodes.PACKET_CODE_COMBI_GET_ALL_STR_PARAM;
			m_Cmd.Writer.Write((ushort)String); 
			m_Cmd.Flush();
			m_Engine.ExecuteCmd(m_Cmd, m_Response, (ushort)EPacketCodes.PACKET_CODE_ACK);

			// Each record is 8 bytes (16-bit index, 32-bit value, 16-bit type), so the count is
			// m_Len / 8. For example, m_Len = 40 gives 5 parameters, and a partial record at the
			// end is ignored.
			int num_of_params = m_Response.m_Len/(2+4+2);
			XParam [] Params = new XParam[num_of_params];
			for (int j=0;j<num_of_params;j++)
			{
                Params[j] = new XParam();
                Params[j].m_Index = m_Response.Reader.ReadInt16();
                Params[j].m_Val = m_Response.Reader.ReadUInt32();
                Params[j].m_Type = m_Response.Reader.ReadInt16();
			}
			return Params;
		}

		public XParam [] CombiGetAllCombiStringParamStr(int String)
		{
			int i;
			XParam[] Params=CombiGetAllCombiStringParams(String);

			for (i=0; i<Params.Length;i++)
			{
				// Uses the same formatting rules as CombiGetCombiStringParamStr, except that each
				// parameter carries its own type here instead of one shared type.
				switch (Params[i].m_Type)
				{
					case (int)VenusGeneral.ECommonConvParamTypes.PARAM_INT:
						Params[i].m_StrVal=Params[i].m_Val.ToString();
						break;
					case (int)VenusGeneral.ECommonConvParamTypes.PARAM_FLOAT:
						Params[i].m_StrVal=Gen.UInt32AsFloat(Params[i].m_Val).ToString();
						break;
					case (int)VenusGeneral.ECommonConvParamTypes.PARAM_SCALED:
						Params[i].m_StrVal=((Int32)Params[i].m_Val).ToString();
						break;
					default:
						Params[i].m_StrVal=null;
						break;
				}
			}
			return Params;
		}
	}
}
