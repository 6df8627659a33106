/*
 * Carries PLC receive test results as public fields: a maximum, a minimum and an average for each
 * of G0Res, G1Res and EnergyOld, plus a 16-bit Shift. It has no logic, and every field starts at
 * zero.
 */
namespace SelvaVio.Records.PLC
{
    #region Using Directives

    using System;

    #endregion

    public class SEPLCRxTest
    {
        #region Public Fields

        public int G0ResMax;
        public int G1ResMax;
        public int EnergyOldMax;
        public int G0ResMin;
        public int G1ResMin;
        public int EnergyOldMin;
        public int G0ResAvg;
        public int G1ResAvg;
        public int EnergyOldAvg;
        public System.Int16 Shift;

        #endregion //Public Fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SEPLCRxTest() { }

        #endregion //Constructors
    }
}
