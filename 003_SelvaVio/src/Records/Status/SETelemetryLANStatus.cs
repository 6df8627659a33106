/*
 * Holds four network addresses as 32-bit integers, namely IP, subnet mask, default gateway and
 * DNS, and exposes each one also as a string.
 */
using System;
using BellaZa.Common;

namespace SelvaVio.Records.Status
{
    public class SETelemetryLANStatus
    {
        UInt32 _statusIP;
        UInt32 _statusSubnetMask;
        UInt32 _statusDefaultGateway;
        UInt32 _statusDNSIP;

        #region Properties

        public uint IP
        {
            get { return _statusIP; }
            set { _statusIP = value; }
        }

        /// <summary>
        /// Computed on each read through Utils.ConvertToIPString, so the string always reflects the
        /// current integer; nothing is cached.
        /// </summary>
        public string IPStr
        {
            get { return Utils.ConvertToIPString(_statusIP); }
        }

        public uint SubnetMask
        {
            get { return _statusSubnetMask; }
            set { _statusSubnetMask = value; }
        }

        /// <summary>
        /// The string forms have no setters; an address changes only through its integer property.
        /// </summary>
        public string SubnetMaskStr
        {
            get { return Utils.ConvertToIPString(_statusSubnetMask); }
        }

        public uint DefaultGateway
        {
            get { return _statusDefaultGateway; }
            set { _statusDefaultGateway = value; }
        }

        public string DefaultGatewayStr
        {
            get { return Utils.ConvertToIPString(_statusDefaultGateway); }
        }

        public uint DNSIP
        {
            get { return _statusDNSIP; }
            set { _statusDNSIP = value; }
        }

        public string DNSIPStr
        {
            get { return Utils.ConvertToIPString(_statusDNSIP); }
        }
              

        #endregion

        public SETelemetryLANStatus() { }
    }
}
