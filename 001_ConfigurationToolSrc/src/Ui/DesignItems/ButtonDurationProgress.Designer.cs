namespace ConfigurationTool.Src.Ui.DesignItems
{
    partial class ButtonDurationProgress
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.lblLCDDuration = new System.Windows.Forms.Label();
            this.pbrLCDDuration = new ConfigurationTool.Src.Ui.DesignItems.SEVProgressBar(this.components);
            this.SuspendLayout();
            // 
            // lblLCDDuration
            // 
            this.lblLCDDuration.BackColor = System.Drawing.Color.Transparent;
            this.lblLCDDuration.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLCDDuration.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLCDDuration.ForeColor = System.Drawing.Color.Yellow;
            this.lblLCDDuration.Location = new System.Drawing.Point(0, 0);
            this.lblLCDDuration.Name = "lblLCDDuration";
            this.lblLCDDuration.Size = new System.Drawing.Size(51, 20);
            this.lblLCDDuration.TabIndex = 25;
            this.lblLCDDuration.Text = "Long";
            this.lblLCDDuration.Visible = false;
            // 
            // pbrLCDDuration
            // 
            this.pbrLCDDuration.Location = new System.Drawing.Point(13, 25);
            this.pbrLCDDuration.Name = "pbrLCDDuration";
            this.pbrLCDDuration.Size = new System.Drawing.Size(21, 104);
            this.pbrLCDDuration.TabIndex = 24;
            // 
            // ButtonDurationProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLCDDuration);
            this.Controls.Add(this.pbrLCDDuration);
            this.Name = "ButtonDurationProgress";
            this.Size = new System.Drawing.Size(51, 134);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLCDDuration;
        private SEVProgressBar pbrLCDDuration;

    }
}
