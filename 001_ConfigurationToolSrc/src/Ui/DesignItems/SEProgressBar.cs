/*
 * A user control that stacks a docked progress bar beneath a docked label of the same size. Value,
 * Minimum and Maximum pass straight through to the bar. The caption is kept in a field and copied
 * into the label only when the control paints, so setting BarText repaints to show it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.DesignItems
{
    public class SEProgressBar : UserControl
    {
        public SEProgressBar()
        {
            InitializeComponent();
        }

        public string BarText
        {
            get { return _text; }
            set
            {
                _text = value;
                // Refresh repaints at once, and OnPaint then copies the new caption into the
                // label.
                Refresh();
            }
        }

        //progress bar value
        public int Value
        {
            get { return pbr.Value; }
            set
            {
                // The bar rejects values outside Minimum to Maximum, so set the range before the
                // value.
                pbr.Value = value;
            }
        }


        public int Minimum
        {
            get { return pbr.Minimum; }
            set
            {
                pbr.Minimum = value;
            }
        }


        public int Maximum
        {
            get { return pbr.Maximum; }
            set
            {
                pbr.Maximum = value;
            }
        }



        private string _text = "";

        protected override void OnPaint(PaintEventArgs e)
        {
            // Restores the z-order on every paint, so the label stays above the bar before its
            // text is updated.
            pbr.SendToBack();
            lblPbr.BringToFront();
            // Setting a changed text repaints the label. Invalidating it on every paint as well
            // kept the control repainting without end under Mono.
            lblPbr.Text = BarText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar pbr;
        private SETransparentLabel lblPbr;

        private void InitializeComponent()
        {
            this.pbr = new System.Windows.Forms.ProgressBar();
            this.lblPbr = new ConfigurationTool.Src.Ui.DesignItems.SETransparentLabel();
            this.SuspendLayout();
            // 
            // pbr
            // 
            this.pbr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbr.ForeColor = Color.FromArgb(231, 31, 38);
            this.pbr.Location = new System.Drawing.Point(0, 0);
            this.pbr.Name = "pbr";
            this.pbr.Size = new System.Drawing.Size(596, 24);
            this.pbr.TabIndex = 3;
            // 
            // lblPbr
            // 
            this.lblPbr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPbr.Location = new System.Drawing.Point(0, 0);
            this.lblPbr.Name = "lblPbr";
            this.lblPbr.Size = new System.Drawing.Size(596, 24);
            this.lblPbr.TabIndex = 4;
            this.lblPbr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SEProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblPbr);
            this.Controls.Add(this.pbr);
            this.Name = "SEProgressBar";
            this.Size = new System.Drawing.Size(596, 24);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
