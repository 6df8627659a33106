/*
 * Shows up to four lines of text on a read-only, borderless text box styled as the inverter's LCD,
 * with white text on dark blue. A second control is laid over the text box. Callers read or
 * replace the whole display through Lines and can change its font through TextFont.
 */
using System.Windows.Forms;
using System.Drawing;

using ConfigurationTool.Src.Data;

namespace ConfigurationTool.Src.Ui.DesignItems
{
    public class SELCD2 : UserControl
    {
        #region Class Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtScreen;

        #endregion

        #region Protected Functions

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtScreen = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtScreen
            // 
            this.txtScreen.BackColor = System.Drawing.Color.White;
            this.txtScreen.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtScreen.Font = new System.Drawing.Font("Miriam Fixed", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtScreen.Location = new System.Drawing.Point(0, 0);
            this.txtScreen.Multiline = true;
            this.txtScreen.Name = "txtScreen";
            this.txtScreen.ReadOnly = true;
            this.txtScreen.Size = new System.Drawing.Size(314, 102);
            this.txtScreen.TabIndex = 0;
            this.txtScreen.TabStop = false;
            this.txtScreen.Text = "RRRRRRRRRRRRRRRRRRRR" +
                "\r\nRRRRRRRRRRRRRRRRRRRR" +
                "\r\nRRRRRRRRRRRRRRRRRRRR" +
                "\r\nRRRRRRRRRRRRRRRRRRRR";
            // 
            // SELCD2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.txtScreen);
            this.Name = "SELCD2";
            this.Size = new System.Drawing.Size(314, 102);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

        /// <summary>
        /// Setting the array replaces all text on the screen, and each element becomes one display
        /// line. Null blanks the screen (Mono's text box refuses null lines).
        /// </summary>
        public string[] Lines
        {
            get { return txtScreen.Lines; }
            set { txtScreen.Lines = value ?? new string[0]; }
        }

        public System.Drawing.Font TextFont
        {
            get { return txtScreen.Font; }
            set { txtScreen.Font = value; }
        }

        #region Constructors

        public SELCD2()
        {
            InitializeComponent();

            // The control paints itself double-buffered and repaints fully on resize, and a double
            // click is not reported as a DoubleClick.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.UpdateStyles();

            // Docked to fill the control and brought to the front, this control covers the whole
            // text box in z-order.
            SETransparentLabel _transparentLabel = new SETransparentLabel();
            _transparentLabel.Size = new Size(txtScreen.Size.Width, txtScreen.Size.Height);
            _transparentLabel.Location = new Point(0, 0);
            _transparentLabel.Dock = DockStyle.Fill;

            Controls.Add(_transparentLabel);
            _transparentLabel.BringToFront();

            // These colours are set after InitializeComponent, so they override the designer's
            // white background.
            txtScreen.BackColor = Color.FromArgb(255, 29, 62, 107);
            txtScreen.ForeColor = Color.White;
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
