/*
 * Field-only classes for one product's status telemetry: manager and power-stage measurement
 * groups, a global status that bundles a header with four such groups, a system status, and
 * records for a system error and a privileged event. Fields with initializers start at zero, while
 * enum and bool fields have none and start at their type's default. Every class that owns an
 * XTelemHeader creates it at construction.
 */
using System;
using TelemGeneral;
using System.Runtime.InteropServices;


namespace VenusTelemDef
{
    public class XVenusMngrStatus
    {
        public float Vin = 0;
        public float Vout = 0;
        public float Vamp = 0;
        public float VL1N = 0;
        public float VL2N = 0;
        public float IoutDc = 0;
        public float Fout = 0;
        public float Ircd = 0;
        public float Vref1 = 0;
        public float Vref2 = 0;
    }

    public class XVenusPwrStatus1
    {
        public float Vin = 0;
        public float Vout = 0;
        public float VL1N = 0;       // Now 1n,2n not needed because common Gnd
        public float VL2N = 0;
        public float Fout = 0;
        public float Iout = 0;
        public float BridgeTemp = 0;
        public float Ircd = 0;
        public float IoutDc = 0;   /* Out current DC */ 
        public float Pout = 0;     /* Vout*Iout */         
        /// <summary>
        /// No initializer, so InvMode starts at the enum's zero value until it is set.
        /// </summary>
        public VenusGeneral.EInvProtInverterMode InvMode;          /* Inverter mode */
        public ushort Reserved = 0;        
    }
    
    public class XVenusPwrStatus2
    {
            public float VfilterRms = 0;       /* Filter voltage L-L */
            public float AprntPwr = 0;         /* VfilterRms*Iout */
            public float ReactivePwr = 0;      /* VfilterRms*Iout*Sin(Alfa) */
            public float PowerFactor = 0;      /* VfilterRms * Iout * Cos(Alpha) / (VFilterRms*Iout) */
            public float RefVolt1V = 0;        /* Ref1 */
            public float RefVolt2V = 0;        /* Ref2 */
            public float GndFaultResist = 0;   /* Ground fault resist */
            /// <summary>
            /// The three phase flags are bools rather than numbers and default to false.
            /// </summary>
            public bool  PhaseIout;        /* Phase current */
            public bool  PhaseVfilter;     /* Phase voltage */
            public bool  PhaseVout;        /* Phase output voltage */   
            public ushort Reserved = 0;
    }
        
    /// <summary>
    /// Creates all five parts eagerly, so code can write into any of them without a null check.
    /// </summary>
    public class XVenusGlobalStatus
    {
            public XTelemHeader Header = new XTelemHeader();
            public XVenusMngrStatus MngrStatus = new XVenusMngrStatus();
            public XVenusMngrAccStatus MngrAccStatus = new XVenusMngrAccStatus();
            public XVenusPwrStatus1 PwrStatus1 = new XVenusPwrStatus1();
            public XVenusPwrStatus2 PwrStatus2 = new XVenusPwrStatus2();
    }

    /// <summary>
    /// Header comes last here but first in XVenusGlobalStatus; InvState, LastErr and ISEMode start
    /// at their enums' zero values.
    /// </summary>
    public class XVenusSysStatus
    {
        public float Vin = 0;
        public float Vout = 0;
        public float Power = 0;
        public float Freq = 0;
        public float Temp = 0;
        public uint Timer = 0;  
        public VenusGeneral.EInvProcessState InvState;
        public ushort OnOffSwitch = 0;       
        public VenusGeneral.EVenusEventCodes LastErr;
        public VenusGeneral.EInvProtInverterMode ISEMode;
        /// <summary>
        /// RelayStat and Rsvd are signed shorts, unlike the ushort OnOffSwitch beside them.
        /// </summary>
        public short RelayStat = 0;
        public short Rsvd = 0;      // Placeholder
        public float PowerFactor = 0;
        public float MaxPwr = 0;       
        public Int32 LMVGC_Config = 0;
        public float Pn = 0;
        public Int32 LockState = 0;
        public Int32 LMVGC_ReactConfig = 0;
        public float Q = 0;
        public float Qmeas = 0;
        public float PowerFactorMeas = 0;
        public float IsolationAlpha = 0;

        public XTelemHeader Header = new XTelemHeader();
    }

    /// <summary>
    /// Carries one error code with its TimeStamp; Error starts at the enum's zero value.
    /// </summary>
    public class XVTelemSysError
    {
        public uint TimeStamp = 0;                  
        public VenusGeneral.EVenusEventCodes Error;

        public XTelemHeader Header = new XTelemHeader();
    }

    public class XVTelemPrivilegedEvent
    {
        public uint TimeStamp = 0;
        public VenusGeneral.EVenusEventCodes Event; //the event itself
        /// <summary>
        /// NumOfEvents is a ushort, so it cannot hold a count above 65535.
        /// </summary>
        public ushort NumOfEvents = 0;

        public XTelemHeader Header = new XTelemHeader();
    }
}
