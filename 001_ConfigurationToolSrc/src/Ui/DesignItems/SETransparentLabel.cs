/*
 * A label that lets the controls behind it show through. It is laid over a sibling (the bar of
 * SEProgressBar, the text box of SELCD2) and draws that sibling's picture as its own background
 * before its text, so only its text covers what lies beneath. Drawing the siblings itself works
 * where the window system gives child windows no transparency.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.DesignItems
{
    public class SETransparentLabel : Label
    {
        public SETransparentLabel()
            : base()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Paints the parent's background, then every visible sibling behind this label that it
        /// overlaps, from the back forwards.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (Parent == null)
            {
                return;
            }

            // A lower index is nearer the front, so the siblings behind this label follow it.
            int ownIndex = Parent.Controls.GetChildIndex(this);
            for (int index = Parent.Controls.Count - 1; index > ownIndex; index--)
            {
                Control sibling = Parent.Controls[index];
                if (!sibling.Visible || sibling.Width <= 0 || sibling.Height <= 0 || !sibling.Bounds.IntersectsWith(Bounds))
                {
                    continue;
                }
                using (Bitmap picture = new Bitmap(sibling.Width, sibling.Height))
                {
                    sibling.DrawToBitmap(picture, new Rectangle(0, 0, sibling.Width, sibling.Height));
                    e.Graphics.DrawImage(picture, sibling.Left - Left, sibling.Top - Top, sibling.Width, sibling.Height);
                }
            }
        }
    }
}
