/*
 * Carries three values that a caller sets and reads back through plain properties, with no checks
 * and no derived values. A new card holds zero active strings and zero in both float values.
 */
using BellaZa.Common;

namespace ConfigurationTool.Src.Model.Data {
    /// <summary>
    /// Holds the calculation results of a single inverter in the combi system.
    /// </summary>
    public class CombiDataCard {
        #region Properties

        private ushort _activeStrings;
        public ushort ActiveStrings {
            get { return _activeStrings; }
            set { _activeStrings = value; }
        }

        private float _viInv;
        public float ViInv {
            get { return _viInv; }
            set { _viInv = value; }
        }

        private float _totalCurrent;
        public float Total_I {
            get { return _totalCurrent; }
            set { _totalCurrent = value; }
        }

        #endregion Properties
    }
}
