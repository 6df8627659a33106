/*
 * Combines a progress bar and a caption in one control, and every update passes through Value,
 * which clamps the number to the bar's range before showing it. The caption is shown only while
 * the value equals the bar's maximum. ResetProgress and IsDone use the same Value, so the bar, the
 * caption and IsDone always agree.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.DesignItems
{
    public partial class ButtonDurationProgress : UserControl
    {
        private Color _color = Color.Yellow;
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // Recolours the caption at once, without waiting for the next value change.
                lblLCDDuration.ForeColor = _color;
            }
        }

        private string _lblText = "Long";
        public string LblText
        {
            get
            {
                return _lblText;
            }

            set
            {
                _lblText = value;
                lblLCDDuration.Text = _lblText;
            }
        }

        private int _value;
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // With a range of 0 to 100, 150 is stored as 100 and shows the caption, and -5 is
                // stored as 0.
                value = value < pbrLCDDuration.Minimum ? pbrLCDDuration.Minimum : value;
                value = value > pbrLCDDuration.Maximum ? pbrLCDDuration.Maximum : value;
                _value = value;
                // Because of the clamping, the bar only ever receives a value inside its own
                // range.
                pbrLCDDuration.Value = _value;
                lblLCDDuration.Visible = Value == pbrLCDDuration.Maximum;
            }
        }

        public ButtonDurationProgress()
        {
            InitializeComponent();
        }

        public void ResetProgress()
        {
            // Goes through the Value setter, so the caption is hidden again as well.
            Value = pbrLCDDuration.Minimum;
        }

        public bool IsDone()
        {
            // Also true after a value above the maximum is set, since the setter clamps it to the
            // maximum.
            return Value == pbrLCDDuration.Maximum;
        }

        private delegate void ResetProgressDelegate();
        private delegate void SetProgressValueDelegate(int value);
        private delegate void SetProgressVisibilityDelegate(bool isVisible);
    }
}
