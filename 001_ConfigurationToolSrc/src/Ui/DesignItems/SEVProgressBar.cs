/*
 * A progress bar that fills from the bottom up. It draws itself, so it looks the same on every
 * system, and repaints whenever Value, Minimum or Maximum change.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.DesignItems
{
    public class SEVProgressBar : ProgressBar
    {
        public SEVProgressBar()
            : base()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Adds the bar to the container, which disposes it with its owner.
        /// </summary>
        public SEVProgressBar(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public new int Value
        {
            get { return base.Value; }
            set
            {
                base.Value = value;
                Invalidate();
            }
        }

        public new int Minimum
        {
            get { return base.Minimum; }
            set
            {
                base.Minimum = value;
                Invalidate();
            }
        }

        public new int Maximum
        {
            get { return base.Maximum; }
            set
            {
                base.Maximum = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Fills the part of the height that Value covers of the range, from the bottom, inside a
        /// one-pixel border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            e.Graphics.Clear(BackColor);
            ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);

            int range = Maximum - Minimum;
            if (range <= 0)
            {
                return;
            }
            int fillHeight = (bounds.Height - 2) * (Value - Minimum) / range;
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.FillRectangle(brush, 1, bounds.Height - 1 - fillHeight, bounds.Width - 2, fillHeight);
            }
        }
    }
}
