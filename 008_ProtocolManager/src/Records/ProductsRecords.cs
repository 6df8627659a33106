/*
 * Field-only record classes for telemetry from several product kinds and for log entries; each
 * starts with Type and Id, and none has methods or initializers, so every field starts at its
 * default.
 */
using System;

namespace Records
{
    public class XInverter1PhaseTelem
    {
        public Records.ERecordType Type;
        public uint Id;
        public uint Seconds;
        public uint SecondsDelta;
        public float Temperature;

        public float AccPowerAC;
        public float AccPowerDeltaAC;
        public float VoltageAC;
        public float CurrentAC;
        public float FreqAC;

        public float AccPowerDC;
        public float AccPowerDeltaDC;
        public float VoltageDC;
        public float CurrentDC;
        public uint Timestamp;
    }
 
    /// <summary>
    /// Same layout as XInverter1PhaseTelem, except that AC voltage, current and frequency each come
    /// as three per-phase fields.
    /// </summary>
    public class XInverter3PhaseTelem
    {
        public Records.ERecordType Type;
        public uint Id;
        public uint Seconds;
        public uint SecondsDelta;
        public float Temperature;

        public float AccPowerAC;
        public float AccPowerDeltaAC;
        public float VoltageAC1;
        public float VoltageAC2;
        public float VoltageAC3;
        public float CurrentAC1;
        public float CurrentAC2;
        public float CurrentAC3;
        public float FreqAC1;
        public float FreqAC2;
        public float FreqAC3;

        public float AccPowerDC;
        public float AccPowerDeltaDC;
        public float VoltageDC;
        public float CurrentDC;
        public uint Timestamp;
    }

    /// <summary>
    /// Holds the shared time and temperature fields plus DC energy, voltage and current only, with
    /// no AC fields.
    /// </summary>
    public class XVegaTelem
    {
        public Records.ERecordType Type;
        public uint Id;
        public uint Seconds;
        public uint SecondsDelta;
        public float Temperature;

        public float EnergyDC;
        public float EnergyDeltaDC;
        public float VoltageDC;
        public float CurrentDC;
        public uint Timestamp;
    }

    /// <summary>
    /// Log entry: a uint ErrCode with five float parameters whose meaning this class does not fix.
    /// </summary>
    public class XLogTelem
    {
        public Records.ERecordType Type;
        public uint Id;
        public uint Timestamp;
        public uint ErrCode;
        public float Param0;
        public float Param1;
        public float Param2;
        public float Param3;
        public float Param4;
    }
}
