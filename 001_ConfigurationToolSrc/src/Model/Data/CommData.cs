/*
 * Holds a device's RS485 and ZigBee link settings, each created once with the object and never
 * replaced, and derives from their Master flags whether the device can lead a link and which link
 * type to report.
 */
using ConfigurationTool.Src.Model.Devices.Base;

namespace ConfigurationTool.Src.Model.Data
{
	public class CommData : DeviceData
	{
		public CommDataRS485 CommDataRS485 { get { return _commDataRS485; } }
		public CommDataZigBee CommDataZigBee { get { return _commDataZigBee; } }

		private readonly CommDataRS485 _commDataRS485 = new CommDataRS485();
		private readonly CommDataZigBee _commDataZigBee = new CommDataZigBee();

		public CommData( SEProduct product ) : base( product )
		{
		}

		public bool IsMasterCapable()
		{
			bool isMaster = false;
			if (_commDataRS485 == null || _commDataZigBee == null)
				return isMaster;
			isMaster = (_commDataRS485 != null && _commDataRS485.Master) || (_commDataZigBee != null && _commDataZigBee.Master);
			return isMaster;
		}

		public SEProduct.SlaveType GetSlaveType()
		{
			SEProduct.SlaveType type = SEProduct.SlaveType.NONE;
			// RS485 is checked first, so it is returned when both links are master; with neither,
			// NONE is returned.
			if (_commDataRS485 != null && _commDataRS485.Master)
				type = SEProduct.SlaveType.RS485;
			else if (_commDataZigBee != null && _commDataZigBee.Master)
				type = SEProduct.SlaveType.ZIGBEE;

			return type;
		}
	}
}
