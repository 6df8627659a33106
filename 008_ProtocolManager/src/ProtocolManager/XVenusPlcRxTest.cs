/*
 * The result of a PLC receive test on a Venus inverter: the maximum, minimum and average of the
 * two tone filters and of the energy, and the gain shift used.
 */
using System;

namespace ProtocolManager
{
    public class XVenusPlcRxTest
    {
        public Int32 G0ResMax;
        public Int32 G1ResMax;
        public Int32 EnergyOldMax;
        public Int32 G0ResMin;
        public Int32 G1ResMin;
        public Int32 EnergyOldMin;
        public Int32 G0ResAvg;
        public Int32 G1ResAvg;
        public Int32 EnergyOldAvg;
        public Int16 Shift;
    }
}
