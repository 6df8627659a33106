using System;
using System.Collections.Generic;
using SelvaVio.Devices;
using GalroMex.SDP;
using System.IO;
using BellaZa.Common;
using GalroMex.PLC;
using GalroMex;
using GalroMex.PLC.Packets.Base;
using GalroMex.SDP.Packets.Base;
using GalroMex.SDP.Packets;
using GalroMex.PLC.Packets;
using SelvaVio.Records.Parameter;

using ParamType = SelvaVio.Records.Parameter.ParamType;

namespace SelvaVio.Devices
{
	/// <summary>
	/// Mercury device.
	/// </summary>
	public class SEMercury : ObneViaDevice
	{
		public const ushort MERCURY_PARAM_ID = 0x0001;
		public const ushort MERCURY_PARAM_VER_MAJOR = 0x0002;
		public const ushort MERCURY_PARAM_VER_MINOR = 0x0003;
		public const ushort MERCURY_PARAM_VER_CHECKSUM = 0x0004;
		public const ushort MERCURY_PARAM_TELEM_AVG_TIME_SEC = 0x003D;
		
		private readonly PLCManager _plcManager;
		public PLCManager PLCManager
		{
			get
			{
				return _plcManager;
			}
		}

		private ISEPLCCommandable _plcCommandableOwner = null;
		public ISEPLCCommandable PLCCommandableOwner
		{
			get
			{
				return this._plcCommandableOwner;
			}
			set
			{
				this._plcCommandableOwner = value;
			}
		}

		/// <summary>
		/// Method to gets the device type as a <see cref="DeviceType"/> enum
		/// </summary>
		/// <returns>device tpye</returns>
        public override DeviceType DeviceType
        {
            get { return DeviceType.MERCURY; }
        }

		/// <summary>
		/// Gets the max data length an upgrade packet is able to contain.
		/// </summary>
		/// <returns> max data length </returns>
        public override uint DeviceMaxDataLength
        {
            get {
				return 20;
            }
        }

		public override uint DeviceResetDelay
		{
			get
			{
				return 100U;
			}
		}

        public SEMercury(uint address, CommManager commManager, ISEPLCCommandable plcCommandableOwner, ISECommDeviceOwnerable deviceOwner, SWVersion version, bool autoFill)
			: base(address, commManager, deviceOwner, version, autoFill)
		{
			this._plcCommandableOwner = plcCommandableOwner;
			this.DeviceDefaultTimeout = 10000U;
			if (this._plcCommandableOwner != null)
			{
				this._plcManager = new PLCManager(this._plcCommandableOwner, address);
			}
			if (this._plcManager != null)
			{
				this._plcManager.StartConnection();
			}
        }

		/// <summary>
		/// Compares the currently found device version to the minimum required for this class specification;
		/// WARNING: Device version must be retrieved first!
		/// </summary>
		/// <returns></returns>
		public override bool GetIsOkByMinimumDeviceSWVersion()
		{
			return DeviceSWVersion != null && DeviceSWVersion >= MINIMUM_MERCURY_VERSION;
		}

		/// <summary>
		/// Gets the Mercury device SW version as XX.XX format where the first XX is the device major
		/// and the second XX is the device minor.
		/// </summary>
		/// <returns>string in format XX.XX</returns>
		public override String GetSWVersionString(SWVersion version)
		{
			if (version == null)
			{
				return "";
			}
			return String.Format("{0}.{1}", version.Major, version.Minor);
		}

		/// <summary>
		/// Returns false since you do not need to set DeviceState before changing parameters
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSetParamRequireStop()
		{
			return false;
		}

		/// <summary>
		/// Parse the parameter get response
		/// </summary>
		/// <param name="indices">indices expected to be in the data</param>
		/// <param name="data">data received in response packet</param>
		/// <returns>list of the input params found in the response</returns>
		private SEParam[] ParseGetParameterResponse(List<ushort> indices, byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			List<SEParam> paramsList = null;
			// convert to a stream
			MemoryStream stream = new MemoryStream(data);
			// get a reader
			BinaryReader reader = new BinaryReader(stream);
			// length of data
			byte dataLength = reader.ReadByte();
			// type
			reader.ReadByte();
			// scale
			reader.ReadUInt32();

			// change
			reader.ReadUInt32();

			int counter = -1;
			// values - now start after the seek position to have the correct behavior
			while (stream.Position < dataLength)
			{
				// get the param value
				uint paramValue = reader.ReadUInt32();
				// get the param type
				Int16 paramType = reader.ReadInt16();
				// increment counter
				counter++;
				// param to create
				SEParam paramCreate = null;
				ushort index = (indices != null && counter < indices.Count) ? indices[counter] : (ushort)counter;
				switch (paramType)
				{
					case (short)ParamType.UINT32:
						paramCreate = new SEParam(
							index,
							paramValue);
						break;
					case (short)ParamType.FLOAT:
						paramCreate = new SEParam(
							index,
							Utils.ConvertUInt32ToFloat(paramValue));
						break;
					case (short)ParamType.INT:
						paramCreate = new SEParam(
							index,
							Utils.ConvertUInt32ToInt32(paramValue));
						break;
				}

				if (paramsList == null)
				{
					paramsList = new List<SEParam>(0);
				}
				paramsList.Add(paramCreate);
			}

			if (paramsList == null)
			{
				return null;
			}
			return paramsList.ToArray();
		}

		/// <summary>
		/// Parses the response from a command
		/// </summary>
		/// <param name="response"></param>
		/// <returns></returns>
		private PLCPacket parseResponse(Packet response)
		{
			PLCPacket packet = null;
			if (response == null)
			{
				return packet;
			}
			byte[] data = response.Data;

			if (data == null)
			{
				return packet;
			}

			uint dataLength = (uint)response.Length;

			// get response details
			byte tries = response.RetrieveBytes(1)[0];
			// get file id
			byte type = response.RetrieveBytes(1)[0];

			// get transmition details
			ProtocolPLCResponses responseType = (ProtocolPLCResponses)type;
			switch (responseType)
			{
				case ProtocolPLCResponses.PLC_RESP_ACK:
					{
						break;
					}
				case ProtocolPLCResponses.PLC_RESP_NACK:
					{
						break;
					}
			}

			// get source address
			uint source = response.RetrieveUInt32();
			// get destination address
			uint destination = response.RetrieveUInt32();
			return packet;
		}

		/// <summary>
        /// Command for param get
        /// </summary>
		/// <param name="index"></param>
        /// <returns></returns>
		public SEParam Command_PLC_Params_Get(ushort index)
		{
			SEParam param = null;

			// get the response
			List<ushort> indices = new List<ushort>(0);
			indices.Add(index);
			// get the transmition
			PLCPacketParamGet packet = new PLCPacketParamGet(
				DeviceMaxDataLength,
				indices,
				0xFFFFFFFDu,
				this.Address
				);
			byte[] getBytes = this._plcManager.SendReceive(packet, DeviceDefaultTimeout, false);
			// parse the param request
			SEParam[] paramReceived = ParseGetParameterResponse(indices, getBytes);
			param = (paramReceived == null ? null : paramReceived[0]);

			return param;
		}

        /// <summary>
        /// Command for PLC param set 
        /// </summary>
		/// <param name="param"></param>
        public void Command_PLC_Params_Set(SEParam param, bool withSave)
		{
			if (param == null)
			{
				return;
			}
			if (!withSave)
			{
				Command_PLC_Params_Set_Volatile(param);
				return;
			}
			// get the response
			List<ushort> indices = new List<ushort>(0);
			List<uint> values = new List<uint>(0);
			indices.Add(param.Index);
			values.Add(param.ValueUInt32);
			PLCPacketParamSet packet = new PLCPacketParamSet(
				DeviceMaxDataLength,
				0xFFFFFFFDu,
				this.Address,
				indices,
				values
				);
			byte[] response = this._plcManager.SendReceive(packet, DeviceDefaultTimeout, false);
			// parse response
			ParseGetParameterResponse(indices, response);
        }

		/// <summary>
		/// Command for PLC param set 
		/// </summary>
		/// <param name="param"></param>
		public void Command_PLC_Params_Set_Volatile(SEParam param)
		{
			if (param == null)
			{
				return;
			}
			// get the response
			List<ushort> indices = new List<ushort>(0);
			List<uint> values = new List<uint>(0);
			indices.Add(param.Index);
			values.Add(param.ValueUInt32);
			PLCPacketParamSetVolatile packet = new PLCPacketParamSetVolatile(
				DeviceMaxDataLength,
				0xFFFFFFFDu,
				this.Address,
				indices,
				values
				);
			byte[] response = this._plcManager.SendReceive(packet, DeviceDefaultTimeout, false);
			// parse response
			ParseGetParameterResponse(indices, response);
		}

		public void Command_PLC_Device_Reset()
		{
			PLCPacket packet = new PLCPacketReset(
				DeviceMaxDataLength,
				this.Address
				);
			PLCCommandableOwner.Command_PLC_Transmit(packet.GetTransmition(), false);
		}

		/// <summary>
        /// Gets a working <see cref="SWVersion"/> object back from the Device. Also, informs
		/// you if caller wants the <see cref="ObneViaDevice"/> DeviceSWVersion overriden
        /// </summary>
        /// <param name="shouldOverride"></param>
        /// <returns></returns>
		public SWVersion Command_PLC_Device_Version(bool shouldOverride)
		{
			SWVersion version = this.Command_PLC_Device_Version();
			if (shouldOverride)
			{
				DeviceSWVersion = version;
			}
			return version;
		}

		/// <summary>
		/// Retrieves device version from Mercury using PLC command
		/// </summary>
		/// <returns>device version</returns>
        public SWVersion Command_PLC_Device_Version()
        {
			SEParam param1 = this.Command_PLC_Params_Get(MERCURY_PARAM_VER_MAJOR);
			SEParam param2 = this.Command_PLC_Params_Get(MERCURY_PARAM_VER_MINOR);

			uint major = (param1 == null? 0 : param1.ValueUInt32);
			uint minor = (param2 == null ? 0 : param2.ValueUInt32);

			SWVersion version = new SWVersion(major, minor);

			return version;
		}

		/// <summary>
		/// Command to start a pairing session
		/// </summary>
		/// <param name="src">DSN of radioless sending device</param>
		/// <param name="freqs">frequencies to use</param>
		public void Command_PLC_Pairing_Start(
			uint src,
			byte freqs)
		{
			PLCPacketPairingStart packet = new PLCPacketPairingStart(
				DeviceDefaultRetries,
				src,
				this.Address,
				freqs
				);
			this._plcManager.SendReceive(packet, DeviceDefaultTimeout, (packet.ExpectedResponse == null));
		}

		/// <summary>
		/// Command to get pairing data
		/// </summary>
		/// <param name="src">DSN of radioless sending device</param>
		public void Command_PLC_Pairing_Data(
			uint src)
		{
			PLCPacketPairingData packet = new PLCPacketPairingData(
				DeviceDefaultRetries,
				src
				);
			this._plcManager.SendReceive(packet, DeviceDefaultTimeout, (packet.ExpectedResponse == null));
		}

		/// <summary>
		/// Command to force a telemetry
		/// </summary>
		public void Command_PLC_Force_Telemetry()
		{
			PLCPacketForceTelem packet = new PLCPacketForceTelem(
				DeviceMaxDataLength,
				this.Address
				);
			this._plcManager.SendReceive(packet, DeviceDefaultTimeout, (packet.ExpectedResponse == null));
		}

		public static void Command_PLC_Set_Telem_Speed(uint seconds, ISEPLCCommandable plcCommandableDevice, uint numOfTimesToSend)
		{
			if (plcCommandableDevice == null)
			{
				return;
			}
			PLCManager pLCManager = plcCommandableDevice.GetPLCBroadcastManager();
			if (pLCManager == null)
			{
				return;
			}

			try
			{
				List<ushort> indices = new List<ushort>(0);
				List<uint> values = new List<uint>(0);
				indices.Add(MERCURY_PARAM_TELEM_AVG_TIME_SEC);
				values.Add(seconds);
				PLCPacketParamSetVolatile packet = new PLCPacketParamSetVolatile(
					20,
					plcCommandableDevice.GetAddress(),
					UInt32.MaxValue,
					indices,
					values
					);
				for (int i = 0; i < numOfTimesToSend; i++)
				{
					pLCManager.SendReceive(packet, 10000U, true);
				}
			}
			catch (Exception) {  }
		}

		public static int[] Command_PLC_Test_Broadcast(
			SEMercury mercuryToTestOn,
			ISEPLCCommandable plcCommandableDevice)
		{
			mercuryToTestOn.Command_Params_Get(MERCURY_PARAM_TELEM_AVG_TIME_SEC);

			uint dsn = UInt32.MaxValue;

			PLCManager broadcastManager = new PLCManager(
				plcCommandableDevice,
				dsn);

			// send a param set for seconds between heartbeat to 5 minutes
			List<ushort> indices = new List<ushort>(0);
			List<uint> values = new List<uint>(0);
			indices.Add(MERCURY_PARAM_TELEM_AVG_TIME_SEC);
			// 5 mins
			uint param_value = 300;
			values.Add(param_value);
			PLCPacketParamSet packet = new PLCPacketParamSet(
				20,
				plcCommandableDevice.GetAddress(),
				dsn,
				indices,
				values
				);

			broadcastManager.StartConnection();
			try
			{
				broadcastManager.SendReceive(packet, 10000, true);
			}
			finally
			{
				broadcastManager.CloseConnection();
			}

			mercuryToTestOn.Command_Params_Get(MERCURY_PARAM_TELEM_AVG_TIME_SEC);

			return null;
		}
		
		public override SWVersion Command_Device_Version()
		{
			return null;
		}

		public static readonly SWVersion MINIMUM_MERCURY_VERSION = new SWVersion(0, 0, 0);

		private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE = new SWVersion(0, 0, 0);

		public override SWVersion GetDeviceReplacerMinimumVersionForSave()
		{
			return MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE;
		}

		private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD = new SWVersion(0, 0, 0);

		public override SWVersion GetDeviceReplacerMinimumVersionForLoad()
		{
			return MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD;
		}

		public override ushort GetDeviceParamToCheckForBoardReplacementCompatability()
		{
			return 0;
		}

		public override ushort GetDeviceParamToStorePortiaIDForBoardReplacement()
		{
			return 0;
		}
	}

}
