/*
 * Holds a parsed identity reply: product family and type codes, a declared controller-record
 * count, and the controller records themselves.
 */
using System.Collections.Generic;
using BellaZa.Common;
using GalroMex.PLC.Packets.Base;

namespace SelvaVio.Records.UnifiedControl
{
    public class SEGetIdentityResponse
    {
		private ushort _productFamily;

		public ushort ProductFamily
		{
			get { return _productFamily; }
			set { _productFamily = value; }
		}
		private ushort _productType;

		public ushort ProductType
		{
			get { return _productType; }
			set { _productType = value; }
		}
		/// <summary>
		/// The declared count is stored separately and is never checked against
		/// ControllerRecords.Count here, so the two can differ.
		/// </summary>
		private ushort _numControllerRecords;

		public ushort NumberOfControllerRecords
		{
			get { return _numControllerRecords; }
			set { _numControllerRecords = value; }
		}
		/// <summary>
		/// Starts as an empty list rather than null, but the setter accepts null.
		/// </summary>
		private List<SEControllerRecord> _controllerRecords = new List<SEControllerRecord>(0);

		public List<SEControllerRecord> ControllerRecords
		{
			get { return _controllerRecords; }
			set { _controllerRecords = value; }
		}
    }   
}
