/*
 * Per-phase flags of a 3-phase inverter, one for each line, as the Jupiter power stage reports
 * them in a bit field.
 */
namespace JupiterGeneral
{
    public class XBLines
    {
        /// <summary>Flag of line 1.</summary>
        public bool L1;
        /// <summary>Flag of line 2.</summary>
        public bool L2;
        /// <summary>Flag of line 3.</summary>
        public bool L3;
    }
}
