/*
 * Keeps, for each optimizer ID, the latest telemetry sample and an SEMercury object used to send
 * power-line commands to that optimizer. The two dictionaries share keys and are changed together
 * under one lock, so an ID is in both or in neither. The owning PLC-capable device supplies the
 * communication manager, the DSP with power and the fast and slow telemetry intervals. Without an
 * owner, SEMercury objects get null links and speed changes are skipped. Readers get copies
 * through GetTelemetryData rather than the live entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelvaVio.Devices;
using ConfigurationTool.Src.Model.Devices;
using ConfigurationTool.Src.Model.Devices.Base;
using BellaZa.Common;


namespace ConfigurationTool.Src.Model.Data
{
    /// <summary>
    /// Class for Optimizers telemetry/Power Meter data.
    /// </summary>
    public class OptimizerData : DeviceData
    {
        private ConfigurationTool.Src.Model.Devices.Base.SEPLCAbleDevice PLCOwner
        {
            get
            {
                if (this.Owner == null)
                {
                    return null;
                }
                else
                {
                    // The cast goes through object, so an Owner of another type throws
                    // InvalidCastException here.
                    return (SEPLCAbleDevice)(object)this.Owner;
                }
            }
        }

        /// <summary>
        /// Passed as the repeat argument of SEMercury.Command_PLC_Set_Telem_Speed.
        /// </summary>
        uint NUM_TIMES_TO_SEND_TELEM_SPEED_SET = 3;
        public enum InverterTelemetrySpeedType
        {
            SLOW,
            NORMAL,
            FAST
        }

        /// <summary>
        /// Guards both dictionaries below; adds, removes and copies all take it.
        /// </summary>
        private object _optimizerTelemDataListSyncObj = new object();
        private Dictionary<uint, OptimizerTelemetryData> _optimizerTelemData = new Dictionary<uint, OptimizerTelemetryData>(0);
        private Dictionary<uint, SEMercury> _optimizerData = new Dictionary<uint, SEMercury>(0);

        public enum PowerBoxColumns
        {
            COL_INDEX,
            COL_POWER_BOX_PANEL_SERIAL_NUMBER,
            COL_VIN,
            COL_VOUT,
            COL_IIN,
            COL_TELEM_TIME,
            COUNT
        }

        private DateTime _lastTelemUpdateTime = DateTime.Now;
        public delegate void NotifyFastTelemTimeEventHandler(DateTime time);
        public event NotifyFastTelemTimeEventHandler NotifyFastTelemTime;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OptimizerData(SEPLCAbleDevice plcAbleDevice) : base(plcAbleDevice)
        {
        }

        public void AddTelemetry(uint optimizerId)
        {
            lock (_optimizerTelemDataListSyncObj)
            {
                if (!(_optimizerTelemData.ContainsKey(optimizerId)))
                {
                    // Adds a zeroed placeholder stamped with DateTime.MinValue, and only for an
                    // unknown ID; the nested AddTelemetry takes the same lock again, which Monitor
                    // allows on the same thread.
                    this.AddTelemetry(optimizerId, 0.0F, 0.0F, 0.0F, 0.0F, new DateTime(1, 1, 1, 0, 0, 0));
                }
            }
        }

        public void AddTelemetry(uint optimizerId, float power, float vIn, float vOut, float iIn, DateTime telemTime)
        {
            OptimizerTelemetryData optimizerTelemData =
                            new OptimizerTelemetryData(optimizerId, power, vIn, vOut, iIn, telemTime);

            AddTelemetry(optimizerTelemData);
        }

        public void AddTelemetry(OptimizerTelemetryData optimizerTelemData)
        {
            lock (_optimizerTelemDataListSyncObj)
            {
                // A known ID only has its sample replaced, and it keeps its existing SEMercury
                // object.
                if (_optimizerTelemData.ContainsKey(optimizerTelemData.OptimizerId))
                {
                    _optimizerTelemData[optimizerTelemData.OptimizerId] = optimizerTelemData;
                }
                else
                {
                    // For a new ID, the owner's DSP and communication manager are captured once
                    // here; without an owner, both are passed as null.
                    SEDSPWithPower seDev = (this.PLCOwner != null) ? this.PLCOwner.GetDSPWithPower() : null;
                    _optimizerTelemData.Add(optimizerTelemData.OptimizerId, optimizerTelemData);
                    SEMercury mercury = new SEMercury(optimizerTelemData.OptimizerId,
                        (this.PLCOwner != null) ? this.PLCOwner.CommManager : null,
                        (GalroMex.PLC.ISEPLCCommandable)seDev,
                        (ISECommDeviceOwnerable)null,
                        new BellaZa.Common.SWVersion(), 
                        false);
                    _optimizerData.Add(optimizerTelemData.OptimizerId, mercury);
                }
            }
        }

        public bool RemoveTelemetry(string optimizerId)
        {
            bool retVal = false;
            // IDs without a dash are rejected; otherwise the first non-empty dash-separated part
            // is parsed as hex, so "1A2B3C4D-5E" removes 0x1A2B3C4D, and non-hex text makes
            // Convert.ToUInt32 throw FormatException.
            if(String.IsNullOrEmpty(optimizerId) || (optimizerId.IndexOf("-") == -1)){
                return retVal;
            }

            UInt32 pid = 0;

            string[] strArr = optimizerId.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

            if(strArr == null){
                return retVal;
            }

            if(strArr.Length >= 1){ //if we have less than both it means somehow we did not receive a full optimizerId. Skip this case.
                string pidString = strArr[0];
                pid = Convert.ToUInt32(pidString, 16);
            }
            else{
                return retVal;
            }

            return this.RemoveTelemetry(pid);
        }

        public bool RemoveTelemetry(UInt32 optimizerId){
            bool retVal = false;

            lock (_optimizerTelemDataListSyncObj)
            {
                // Returns true only when the ID existed; the sample and its SEMercury object are
                // removed together.
                if (_optimizerTelemData.ContainsKey(optimizerId))
                {
                    _optimizerTelemData.Remove(optimizerId);
                    _optimizerData.Remove(optimizerId);
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Clone list and return.
        /// </summary>
        /// <returns></returns>
        public List<OptimizerTelemetryData> GetTelemetryData()
        {
            List<OptimizerTelemetryData> optimizerTelemDataList = null;
            lock (_optimizerTelemDataListSyncObj)
            {
                List<uint> indexList = _optimizerTelemData.Keys.ToList();
                optimizerTelemDataList = new List<OptimizerTelemetryData>(0);
                for (int i = 0, count = indexList.Count; i < count; i++)
                {
                    uint key = indexList[i];
                    OptimizerTelemetryData obj = _optimizerTelemData[key];
                    // Each entry is copied through the OptimizerTelemetryData constructor while
                    // the lock is held, so the caller can use the list without locking.
                    optimizerTelemDataList.Add(new OptimizerTelemetryData(obj));
                }
            }
            return optimizerTelemDataList;
        }

        public void ForceTelemetry(uint optimizerId)
        {
            // An unknown ID does nothing; the command goes through that optimizer's own SEMercury
            // object.
            SEMercury mercury = null;
            lock (_optimizerTelemDataListSyncObj)
            {
                mercury = ((_optimizerData != null) && (_optimizerData.ContainsKey(optimizerId)))
                    ? _optimizerData[optimizerId] : null;
            }
            if (mercury == null)
            {
                return;
            }

            mercury.Command_PLC_Force_Telemetry();

        }

        public void SetTelemSpeed(Boolean isFast)
        {
            if (this.PLCOwner == null)
            {
                return;
            }

            // The interval in seconds comes from the owner, fast or slow, and is sent through the
            // owner's PLC-commandable device.
            uint time = isFast ? this.PLCOwner.GetNumberOfSecondsForFastPLCTelem() : 
                                    this.PLCOwner.GetNumberOfSecondsForSlowPLCTelem();
            
            SEMercury.Command_PLC_Set_Telem_Speed(time,
                                        this.PLCOwner.PLCCommandableDevice,
                                        NUM_TIMES_TO_SEND_TELEM_SPEED_SET);
        }
    }
}
