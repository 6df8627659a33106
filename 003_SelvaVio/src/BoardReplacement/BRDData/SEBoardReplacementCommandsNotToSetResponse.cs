/*
 * Plain data holder that pairs two 16-bit counters, commands retrieved and commands total, with a
 * list of parameter indices. It contains no logic.
 */
using System.Collections.Generic;

namespace SelvaVio.BoardReplacement.BRDData {
    public class SEBoardReplacementCommandsNotToSetResponse {
        /// <summary>
        /// Starts as an empty list, so readers never see null unless a caller assigns null through
        /// the setter.
        /// </summary>
        private List<ushort> _paramIDs = new List<ushort>(0);
        private ushort _numCommandsRetrieved;
        private ushort _numCommandsTotal;

        #region Properties

        public ushort NumberOfcommandsRetrieved {
            get { return _numCommandsRetrieved; }
            set { _numCommandsRetrieved = value; }
        }

        public ushort NumberOfcommandsTotal {
            get { return _numCommandsTotal; }
            set { _numCommandsTotal = value; }
        }

        public List<ushort> ParameterIndicesNotToSet {
            get { return _paramIDs; }
            set { _paramIDs = value; }
        }

        #endregion Properties

        public SEBoardReplacementCommandsNotToSetResponse() {
        }
    }
}
