/*
 * Record forms of per-string and whole-combiner telemetry that add Type, Timestamp, Seconds,
 * SecondsDelta and InitiatorId to the measured fields. Unlike the CombiTelemDefs classes, they
 * hold no header object and have no initializers, so every field starts at zero and Type at its
 * enum's zero value.
 */
using System;

namespace Records
{
    public class XGeminiCombiStringTelem
    {
        public ERecordType Type;
        public uint Id;
        public uint Timestamp;
        public uint Seconds;
        public uint SecondsDelta;
        public uint InitiatorId; // Added to MessageId in combi

        public ushort TrippedCode;
        public ushort Status;
        public ushort ErrorCode;
        /// <summary>
        /// Called StringIndex and GeminiStringIndex here, and ushort like the id fields of
        /// XCombiStringTelem.
        /// </summary>
        public ushort StringIndex;
        public ushort GeminiStringIndex;
        public ushort SwitchesStatus;

        public float ErrorMeasurement; // V error or mA error
        public float RCDCurrent;
        public float StringCurrent;
        public float StringVoltage;
        public float HSVoltage;
        public float LSVoltage;          
        public float EnergyDelta;
        public float Energy;        
    }

    /// <summary>
    /// Whole-combiner record carrying ActiveStrings and nine float measurements but no string
    /// index.
    /// </summary>
    public class XGeminiCombiTelem
    {
        public ERecordType Type;
        public uint Id;
        public uint Timestamp;
        public uint Seconds;
        public uint SecondsDelta;
        public uint InitiatorId; // Added to MessageId in combi

        public ushort TrippedCode;
        public ushort Status;
        public ushort ErrorCode;
        public ushort ActiveStrings;

        public float InverterVoltage;
        public float TotalSystemCurrent;
        public float Temperature;
        public float V_Supply;
        public float VCommon5;
        public float Vref1;            
        public float Vref2;            
        public float EnergyDelta;
        public float Energy;        
    }
}
