/*
 * The phase status bits of the Jupiter power stage (measurement 4): for each line, whether the
 * AC current, the capacitor voltage and the output voltage are in order.
 */
namespace JupiterTelemDef
{
    public class XJPhaseStatus
    {
        /// <summary>AC current per line.</summary>
        public JupiterGeneral.XBLines Iac = new JupiterGeneral.XBLines();
        /// <summary>Capacitor voltage per line.</summary>
        public JupiterGeneral.XBLines Vcapacitor = new JupiterGeneral.XBLines();
        /// <summary>Output voltage per line.</summary>
        public JupiterGeneral.XBLines Vout = new JupiterGeneral.XBLines();
    }
}
