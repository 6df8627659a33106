/*
 * Holds per-setting flags and text as plain read-write properties with no validation or links
 * between them, so callers must set each flag themselves.
 */
using System.Windows.Forms;


namespace ConfigurationTool.Src.Ui.Components
{
    public class ParamInfo
    {
        private bool _isEmpty = false;
        private bool _isOutOfRange = false;
        private string _revertedData = "";
        private bool _isDataChanged = false;
        private string _strMin = "";
        private string _strMax = "";

        public bool IsEmpty { get => _isEmpty; set => _isEmpty = value; }
        public bool IsOutOfRange { get => _isOutOfRange; set => _isOutOfRange = value; }
        public bool IsDataChanged { get => _isDataChanged; set => _isDataChanged = value; }
        /// <summary>
        /// Backed by the revert field; setting it leaves IsDataChanged unchanged.
        /// </summary>
        public string ValueStored { get => _revertedData; set => _revertedData = value; }
        /// <summary>
        /// Min and Max stay text and are never parsed or compared here, so callers must work out
        /// IsOutOfRange.
        /// </summary>
        public string Min { get => _strMin; set => _strMin = value; }
        public string Max { get => _strMax; set => _strMax = value; }
    }
}
