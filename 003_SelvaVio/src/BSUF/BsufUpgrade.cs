using System;
using SelvaVio.Devices;
using System.Xml.Serialization;
using GalroMex.SDP;
using System.Runtime.CompilerServices;
using BellaZa.Common;

namespace SelvaVio.BSUF
{
	/// <summary>
	/// Class hold information for upgrade record.
	/// </summary>
	[Serializable]
	public class BsufUpgrade : BsufRecord
	{
		private ushort _deviceType;

		[XmlElement("DeviceType")]
		public ushort DeviceType
		{
			get { return _deviceType; }
			set { _deviceType = value; }
		}

		private BsufVersionData _versionData = new BsufVersionData(0,0,0);

		[XmlElement("VersionData")]
		public BsufVersionData VersionData
		{
			get { return _versionData; }
			set { _versionData = value; }
		}

		private uint _versionChecksum;

		[XmlElement("VersionChecksum")]
		public uint VersionChecksum
		{
			get { return _versionChecksum; }
			set { _versionChecksum = value; }
		}

		private byte[] _data;

		[XmlArray("Data")]
		public byte[] Data
		{
			get { return _data; }
			set { _data = value; }
		}
        
		/// <summary>
		/// Default constructor of BsufUpgrade.
		/// </summary>
		public BsufUpgrade()
			: base()
		{
        }

		/// <summary>
		/// Constructor of BsufUpgrade that takes in parameters.
		/// </summary>
		/// <param name="deviceType"> device type </param>
		/// <param name="versionData"> device version data </param>
		/// <param name="checkSum"> checksum </param>
		/// <param name="data"> data </param>
		/// <param name="size"> size </param>
		/// <param name="type"> record type </param>
		/// <param name="crc"> crc </param>
		public BsufUpgrade(ushort deviceType, BsufVersionData versionData, uint checkSum, byte[] data, uint size,
			RecordType type, ushort crc)
			: base(size, type, crc)
		{
			_deviceType = deviceType;
			_versionData = versionData;
			_versionChecksum = checkSum;
			_data = data;
		}

		/// <summary>
		/// Copy Constructor for Upgrade record.
		/// </summary>
		/// <param name="upgradeCommand"> upgrade command object </param>
		public BsufUpgrade(BsufUpgrade upgradeCommand)
			: base(upgradeCommand)
		{
			if (upgradeCommand != null)
			{
				_deviceType = upgradeCommand._deviceType;

				if (upgradeCommand._versionData != null) 
				{
					_versionData = new BsufVersionData(upgradeCommand._versionData);
				}

				_versionChecksum = upgradeCommand._versionChecksum;

				if (upgradeCommand._data != null) 
				{
					int dataLength = upgradeCommand._data.Length;
					_data = new byte[dataLength];
					Array.Copy(upgradeCommand._data, _data, dataLength);
				}
			}
		}

		/// <summary>
		/// Run an upgrade command
		/// </summary>
		/// <param name="commDevice"> device to send commands to </param>
		/// <param name="notifier"> notifier </param>
        public override void RunCommand(ObneViaDevice commDevice, ISEBSUFUpgradeNotifiable notifier)
        {
			if (commDevice == null) 
			{
				return;
			}
			// save old default timeout
			uint oldTimeout = commDevice.DeviceDefaultTimeout;
			// because this is an upgrade we want to set 2x the timeout
			commDevice.DeviceDefaultTimeout = oldTimeout * 2;
			// set it back to its default
			commDevice.DeviceDefaultTimeout = oldTimeout;
		}
	}
}
