/*
 * Pairs a string-level telemetry record and a combined telemetry record under one version number,
 * as plain settable properties with no parsing or checks.
 */
using System;

namespace SelvaVio.Records.Telemetry
{
    /// <summary>
    /// The systems upper one after another telemetry records
    /// </summary>
    public class SETelemetryCombiDouble
    {
        private ushort _version;

        /// <summary>
        /// Telemetry record on string level
        /// </summary>
        private SETelemetryCombiString _combiStringTelem;

        /// <summary>        
        /// Telemetry record
        /// </summary>
        private SETelemetryCombi _combiTelem;
       

        public ushort Version
        {
            set
            {
                this._version = value;
            }
            get
            {
                return this._version;
            }
        }

        /// <summary>
        /// Neither record is created by this class, so both properties return null until they are
        /// assigned, while Version starts at 0.
        /// </summary>
        public SETelemetryCombiString Telemetry_CombiString
        {
            set 
            {
                _combiStringTelem = value;
            }
            get 
            {
                return _combiStringTelem;
            }
        }

        public SETelemetryCombi Telemetry_Combi
        {
            set 
            {
                _combiTelem = value;
            }
            get 
            {
                return _combiTelem;
            }
        }
    }
}
