/*
 * Field-only data classes for combiner telemetry: a header of version, length and id, a
 * whole-combiner record and a per-string record that each own a header, a class pairing one of
 * each, and two status snapshots holding a subset of the same measurements. There are no methods,
 * so nothing checks or fills the values; numeric fields start at zero and each Header is created
 * with its record.
 */
using System;

namespace CombiTelemDefs
{
    /// <summary>
    /// Header carried by both telemetry records; each record allocates its own instance when
    /// constructed.
    /// </summary>
    public class XCombiTelemHeader
    {
        public ushort Version = 0;
        public ushort Len = 0;
        public uint Id = 0;
    }

    /// <summary>
    /// Whole-combiner record: six ushort codes and counters, nine float measurements, then two uint
    /// time fields.
    /// </summary>
    public class XCombiTelem
    {
        public XCombiTelemHeader Header = new XCombiTelemHeader();

        public ushort EventType = 0;
        public ushort TrippedCode = 0;
        public ushort Status = 0;
        public ushort ErrorCode = 0;
        public ushort ActiveStrings = 0;
        public ushort Spare = 0;
        public float ViInv = 0;
        public float TotalCurrent = 0;
        public float Temp = 0;
        public float VSupply = 0;
        public float VCommon = 0;
        public float Vref1 = 0;
        public float Vref2 = 0;
        public float TotalEnergyDelta = 0;
        public float TotalEnergy = 0;
        ////// 64 BIT ALLIGMENT_START // required for arm linux (ubunty)
        public uint TimeDelta = 0;
        public uint Time = 0;
        ////// 64 BIT ALLIGMENT_END         
    }

    /// <summary>
    /// Per-string counterpart with the same first four ushort codes and time fields as XCombiTelem,
    /// plus string ids, SwitchesStatus and eight float per-string measurements.
    /// </summary>
    public class XCombiStringTelem
    {
        public XCombiTelemHeader Header = new XCombiTelemHeader();
        
        public ushort EventType = 0;
        public ushort TrippedCode = 0;
        public ushort Status = 0;
        public ushort ErrorCode = 0;
        public ushort StringId = 0;
        public ushort GeminiStringId = 0;
        public ushort SwitchesStatus = 0;
        public ushort Spare = 0;
        public float ErrorMeas = 0;
        public float RcdCurrent = 0;
        public float StringCurrent = 0;
        public float StringVoltage = 0;
        public float HSVoltage = 0;
        public float LSVoltage = 0;
        public float EnergyDelta = 0;
        public float Energy = 0;
        ////// 64 BIT ALLIGMENT_START // required for arm linux (ubunty)
        public uint TimeDelta = 0;
        public uint Time = 0;
        ////// 64 BIT ALLIGMENT_END 
    }

    public class XCombiDoubleTelem
    {
        public ushort Version = 0;
        /// <summary>
        /// Unlike Header in the other records, these two references have no initializer and stay
        /// null until a caller assigns them.
        /// </summary>
        public XCombiStringTelem CombiStringTelem;
        public XCombiTelem CombiTelem;
    }

    public class XCombiStringStatus
    {
        /// <summary>
        /// StringId and GeminiStringId are int here but ushort in XCombiStringTelem, so a copy from
        /// telemetry widens without loss.
        /// </summary>
        public int StringId = 0;
        public int GeminiStringId = 0;
        public ushort SwitchesState = 0;
        public float RcdCurrent = 0;
        public float StringCurrent = 0;
        public float StringVoltage = 0;
        public float HSVoltage = 0;
        public float LSVoltage = 0;
        public int TrippedTests = 0;
    }

    public class XCombiCombiStatus
    {
        public ushort ActiveStrings = 0;
        public float ViInv = 0;
        public float TotalCurrent = 0;
        public float Temp = 0;
        public float VSupply = 0;
        public float VCommon = 0;
        public float Vref1 = 0;
        public float Vref2 = 0;
    }
}
