namespace ConfigurationTool.Src.Ui.Components
{
    partial class SystemInformationVersionData
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoHeader;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoPowerVersionValue;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoPowerVersion;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoCommBoardVersion;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoInverterSerialNumber;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoInverterModelValue;
        private System.Windows.Forms.Label lblDeviceDataSystemInfoVersionInfoInverterModel;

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
            this.lblDeviceDataSystemInfoVersionInfoHeader = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoVersionInfoInverterModel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDeviceDataSystemInfoVersionInfoHeader
            // 
            this.lblDeviceDataSystemInfoVersionInfoHeader.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataSystemInfoVersionInfoHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoHeader.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoHeader.Location = new System.Drawing.Point(6, 9);
            this.lblDeviceDataSystemInfoVersionInfoHeader.Name = "lblDeviceDataSystemInfoVersionInfoHeader";
            this.lblDeviceDataSystemInfoVersionInfoHeader.Size = new System.Drawing.Size(95, 20);
            this.lblDeviceDataSystemInfoVersionInfoHeader.TabIndex = 9;
            this.lblDeviceDataSystemInfoVersionInfoHeader.Text = "Version Info";
            // 
            // lblDeviceDataSystemInfoVersionInfoPowerVersionValue
            // 
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Location = new System.Drawing.Point(188, 159);
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Name = "lblDeviceDataSystemInfoVersionInfoPowerVersionValue";
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Size = new System.Drawing.Size(32, 16);
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.TabIndex = 35;
            this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Text = "1.14";
            // 
            // lblDeviceDataSystemInfoVersionInfoPowerVersion
            // 
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.Location = new System.Drawing.Point(8, 159);
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.Name = "lblDeviceDataSystemInfoVersionInfoPowerVersion";
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.Size = new System.Drawing.Size(95, 16);
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.TabIndex = 34;
            this.lblDeviceDataSystemInfoVersionInfoPowerVersion.Text = "DSP2 Version:";
            // 
            // lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue
            // 
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Location = new System.Drawing.Point(188, 131);
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Name = "lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue";
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Size = new System.Drawing.Size(143, 16);
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.TabIndex = 33;
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Text = "1.210.160 (0x########)";
            // 
            // lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion
            // 
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Location = new System.Drawing.Point(8, 131);
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Name = "lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion";
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Size = new System.Drawing.Size(95, 16);
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.TabIndex = 32;
            this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Text = "DSP1 Version:";
            // 
            // lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue
            // 
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.Location = new System.Drawing.Point(188, 102);
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.Name = "lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue";
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.Size = new System.Drawing.Size(32, 16);
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.TabIndex = 31;
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.Text = "1.26";
            // 
            // lblDeviceDataSystemInfoVersionInfoCommBoardVersion
            // 
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.Location = new System.Drawing.Point(8, 102);
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.Name = "lblDeviceDataSystemInfoVersionInfoCommBoardVersion";
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.Size = new System.Drawing.Size(142, 16);
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.TabIndex = 30;
            this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion.Text = "Comm. Board Version:";
            // 
            // lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue
            // 
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.Location = new System.Drawing.Point(188, 75);
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.Name = "lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue";
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.Size = new System.Drawing.Size(131, 16);
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.TabIndex = 29;
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.Text = "SF####-########-##";
            // 
            // lblDeviceDataSystemInfoVersionInfoInverterSerialNumber
            // 
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.Location = new System.Drawing.Point(8, 75);
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.Name = "lblDeviceDataSystemInfoVersionInfoInverterSerialNumber";
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.Size = new System.Drawing.Size(71, 16);
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.TabIndex = 28;
            this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.Text = "Inverter ID:";
            // 
            // lblDeviceDataSystemInfoVersionInfoInverterModelValue
            // 
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.Location = new System.Drawing.Point(188, 48);
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.Name = "lblDeviceDataSystemInfoVersionInfoInverterModelValue";
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.Size = new System.Drawing.Size(57, 16);
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.TabIndex = 27;
            this.lblDeviceDataSystemInfoVersionInfoInverterModelValue.Text = "SE 5000";
            // 
            // lblDeviceDataSystemInfoVersionInfoInverterModel
            // 
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.AutoSize = true;
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.Location = new System.Drawing.Point(8, 48);
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.Name = "lblDeviceDataSystemInfoVersionInfoInverterModel";
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.Size = new System.Drawing.Size(96, 16);
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.TabIndex = 26;
            this.lblDeviceDataSystemInfoVersionInfoInverterModel.Text = "Inverter Model:";
            // 
            // SystemInformationVersionData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Status4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoPowerVersionValue);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoPowerVersion);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoCommBoardVersion);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoInverterSerialNumber);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoInverterModelValue);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoInverterModel);
            this.Controls.Add(this.lblDeviceDataSystemInfoVersionInfoHeader);
            this.DoubleBuffered = true;
            this.Name = "SystemInformationVersionData";
            this.Size = new System.Drawing.Size(350, 192);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
