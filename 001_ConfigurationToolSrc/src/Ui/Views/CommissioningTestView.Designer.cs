namespace ConfigurationTool.Src.Ui.Views
{
    partial class CommissioningTestView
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommissioningTestView));
            this.pnlDeviceDataToolsCommTestControl = new System.Windows.Forms.Panel();
            this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsCommTestControlLastTestEndTime = new System.Windows.Forms.Label();
            this.btnDeviceDataToolsCommTestSaveDataToReport = new System.Windows.Forms.Button();
            this.btnDeviceDataToolsCommTestStart = new System.Windows.Forms.Button();
            this.lblDeviceDataToolsCommTestControlHeader = new System.Windows.Forms.Label();
            this.pnlDeviceDataToolsCommTestProductionStatus = new System.Windows.Forms.Panel();
            this.lblDeviceDataToolsCommTestProductionStatusStatus = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsCommTestProductionStatusHeader = new System.Windows.Forms.Label();
            this.pnlUI = new System.Windows.Forms.Panel();
            this.commissioningTestParamsTable = new ConfigurationTool.Src.Ui.Components.CommissioningTestParamsTable();
            this.lblCommissioningTestViewWarning = new System.Windows.Forms.Label();
            this.pbrCommTestPerTest = new ConfigurationTool.Src.Ui.DesignItems.SEProgressBar();
            this.pnlDeviceDataToolsCommTestControl.SuspendLayout();
            this.pnlDeviceDataToolsCommTestProductionStatus.SuspendLayout();
            this.pnlUI.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDeviceDataToolsCommTestControl
            // 
            this.pnlDeviceDataToolsCommTestControl.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_CommTest_Control4;
            this.pnlDeviceDataToolsCommTestControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDeviceDataToolsCommTestControl.Controls.Add(this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue);
            this.pnlDeviceDataToolsCommTestControl.Controls.Add(this.lblDeviceDataToolsCommTestControlLastTestEndTime);
            this.pnlDeviceDataToolsCommTestControl.Controls.Add(this.btnDeviceDataToolsCommTestSaveDataToReport);
            this.pnlDeviceDataToolsCommTestControl.Controls.Add(this.btnDeviceDataToolsCommTestStart);
            this.pnlDeviceDataToolsCommTestControl.Controls.Add(this.lblDeviceDataToolsCommTestControlHeader);
            this.pnlDeviceDataToolsCommTestControl.Location = new System.Drawing.Point(443, 136);
            this.pnlDeviceDataToolsCommTestControl.Name = "pnlDeviceDataToolsCommTestControl";
            this.pnlDeviceDataToolsCommTestControl.Size = new System.Drawing.Size(294, 171);
            this.pnlDeviceDataToolsCommTestControl.TabIndex = 8;
            // 
            // lblDeviceDataToolsCommTestControlLastTestEndTimeValue
            // 
            this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue.AutoSize = true;
            this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue.Location = new System.Drawing.Point(150, 98);
            this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue.Name = "lblDeviceDataToolsCommTestControlLastTestEndTimeValue";
            this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue.Size = new System.Drawing.Size(110, 13);
            this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue.TabIndex = 22;
            this.lblDeviceDataToolsCommTestControlLastTestEndTimeValue.Text = "##/##/## ##:##:##";
            // 
            // lblDeviceDataToolsCommTestControlLastTestEndTime
            // 
            this.lblDeviceDataToolsCommTestControlLastTestEndTime.AutoSize = true;
            this.lblDeviceDataToolsCommTestControlLastTestEndTime.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsCommTestControlLastTestEndTime.Location = new System.Drawing.Point(33, 98);
            this.lblDeviceDataToolsCommTestControlLastTestEndTime.Name = "lblDeviceDataToolsCommTestControlLastTestEndTime";
            this.lblDeviceDataToolsCommTestControlLastTestEndTime.Size = new System.Drawing.Size(103, 13);
            this.lblDeviceDataToolsCommTestControlLastTestEndTime.TabIndex = 21;
            this.lblDeviceDataToolsCommTestControlLastTestEndTime.Text = "Last successful test:";
            // 
            // btnDeviceDataToolsCommTestSaveDataToReport
            // 
            this.btnDeviceDataToolsCommTestSaveDataToReport.Enabled = false;
            this.btnDeviceDataToolsCommTestSaveDataToReport.Location = new System.Drawing.Point(84, 130);
            this.btnDeviceDataToolsCommTestSaveDataToReport.Name = "btnDeviceDataToolsCommTestSaveDataToReport";
            this.btnDeviceDataToolsCommTestSaveDataToReport.Size = new System.Drawing.Size(127, 29);
            this.btnDeviceDataToolsCommTestSaveDataToReport.TabIndex = 20;
            this.btnDeviceDataToolsCommTestSaveDataToReport.Text = "Save Data to Report";
            this.btnDeviceDataToolsCommTestSaveDataToReport.UseVisualStyleBackColor = true;
            this.btnDeviceDataToolsCommTestSaveDataToReport.Click += new System.EventHandler(this.btnDeviceDataToolsCommTestSaveDataToReport_Click);
            // 
            // btnDeviceDataToolsCommTestStart
            // 
            this.btnDeviceDataToolsCommTestStart.Enabled = false;
            this.btnDeviceDataToolsCommTestStart.Location = new System.Drawing.Point(84, 48);
            this.btnDeviceDataToolsCommTestStart.Name = "btnDeviceDataToolsCommTestStart";
            this.btnDeviceDataToolsCommTestStart.Size = new System.Drawing.Size(127, 29);
            this.btnDeviceDataToolsCommTestStart.TabIndex = 19;
            this.btnDeviceDataToolsCommTestStart.Text = "Start Test";
            this.btnDeviceDataToolsCommTestStart.UseVisualStyleBackColor = true;
            this.btnDeviceDataToolsCommTestStart.Click += new System.EventHandler(this.btnDeviceDataToolsCommTestStart_Click);
            // 
            // lblDeviceDataToolsCommTestControlHeader
            // 
            this.lblDeviceDataToolsCommTestControlHeader.AutoSize = true;
            this.lblDeviceDataToolsCommTestControlHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsCommTestControlHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsCommTestControlHeader.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsCommTestControlHeader.Location = new System.Drawing.Point(4, 8);
            this.lblDeviceDataToolsCommTestControlHeader.Name = "lblDeviceDataToolsCommTestControlHeader";
            this.lblDeviceDataToolsCommTestControlHeader.Size = new System.Drawing.Size(171, 20);
            this.lblDeviceDataToolsCommTestControlHeader.TabIndex = 7;
            this.lblDeviceDataToolsCommTestControlHeader.Text = "Commissioning Control";
            // 
            // pnlDeviceDataToolsCommTestProductionStatus
            // 
            this.pnlDeviceDataToolsCommTestProductionStatus.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_CommTest_Info411;
            this.pnlDeviceDataToolsCommTestProductionStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDeviceDataToolsCommTestProductionStatus.Controls.Add(this.lblDeviceDataToolsCommTestProductionStatusStatus);
            this.pnlDeviceDataToolsCommTestProductionStatus.Controls.Add(this.lblDeviceDataToolsCommTestProductionStatusHeader);
            this.pnlDeviceDataToolsCommTestProductionStatus.Location = new System.Drawing.Point(443, 3);
            this.pnlDeviceDataToolsCommTestProductionStatus.Name = "pnlDeviceDataToolsCommTestProductionStatus";
            this.pnlDeviceDataToolsCommTestProductionStatus.Size = new System.Drawing.Size(294, 114);
            this.pnlDeviceDataToolsCommTestProductionStatus.TabIndex = 7;
            // 
            // lblDeviceDataToolsCommTestProductionStatusStatus
            // 
            this.lblDeviceDataToolsCommTestProductionStatusStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsCommTestProductionStatusStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsCommTestProductionStatusStatus.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.lblDeviceDataToolsCommTestProductionStatusStatus.Location = new System.Drawing.Point(5, 34);
            this.lblDeviceDataToolsCommTestProductionStatusStatus.Name = "lblDeviceDataToolsCommTestProductionStatusStatus";
            this.lblDeviceDataToolsCommTestProductionStatusStatus.Size = new System.Drawing.Size(283, 78);
            this.lblDeviceDataToolsCommTestProductionStatusStatus.TabIndex = 8;
            this.lblDeviceDataToolsCommTestProductionStatusStatus.Text = "Inverter is Producing";
            this.lblDeviceDataToolsCommTestProductionStatusStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeviceDataToolsCommTestProductionStatusHeader
            // 
            this.lblDeviceDataToolsCommTestProductionStatusHeader.AutoSize = true;
            this.lblDeviceDataToolsCommTestProductionStatusHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsCommTestProductionStatusHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsCommTestProductionStatusHeader.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsCommTestProductionStatusHeader.Location = new System.Drawing.Point(4, 8);
            this.lblDeviceDataToolsCommTestProductionStatusHeader.Name = "lblDeviceDataToolsCommTestProductionStatusHeader";
            this.lblDeviceDataToolsCommTestProductionStatusHeader.Size = new System.Drawing.Size(136, 20);
            this.lblDeviceDataToolsCommTestProductionStatusHeader.TabIndex = 7;
            this.lblDeviceDataToolsCommTestProductionStatusHeader.Text = "Production Status";
            // 
            // pnlUI
            // 
            this.pnlUI.Controls.Add(this.pbrCommTestPerTest);
            this.pnlUI.Controls.Add(this.commissioningTestParamsTable);
            this.pnlUI.Controls.Add(this.pnlDeviceDataToolsCommTestControl);
            this.pnlUI.Controls.Add(this.pnlDeviceDataToolsCommTestProductionStatus);
            this.pnlUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUI.Location = new System.Drawing.Point(0, 0);
            this.pnlUI.Name = "pnlUI";
            this.pnlUI.Size = new System.Drawing.Size(747, 315);
            this.pnlUI.TabIndex = 10;
            // 
            // commissioningTestParamsTable
            // 
            this.commissioningTestParamsTable.BackColor = System.Drawing.Color.White;
            this.commissioningTestParamsTable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("commissioningTestParamsTable.BackgroundImage")));
            this.commissioningTestParamsTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.commissioningTestParamsTable.Location = new System.Drawing.Point(2, 2);
            this.commissioningTestParamsTable.Name = "commissioningTestParamsTable";
            this.commissioningTestParamsTable.Size = new System.Drawing.Size(436, 306);
            this.commissioningTestParamsTable.TabIndex = 10;
            this.commissioningTestParamsTable.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.commissioningTestParamsTable.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.commissioningTestParamsTable.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.commissioningTestParamsTable.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.seuc_OnNotifyTimeout);
            this.commissioningTestParamsTable.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.seuc_OnNotifyAckNotReceived);
            this.commissioningTestParamsTable.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.seuc_OnNotifyNack);
            // 
            // lblCommissioningTestViewWarning
            // 
            this.lblCommissioningTestViewWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCommissioningTestViewWarning.Location = new System.Drawing.Point(0, 0);
            this.lblCommissioningTestViewWarning.Name = "lblCommissioningTestViewWarning";
            this.lblCommissioningTestViewWarning.Size = new System.Drawing.Size(747, 315);
            this.lblCommissioningTestViewWarning.TabIndex = 11;
            this.lblCommissioningTestViewWarning.Text = "label1";
            this.lblCommissioningTestViewWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbrCommTestPerTest
            // 
            this.pbrCommTestPerTest.BackColor = System.Drawing.Color.Transparent;
            this.pbrCommTestPerTest.BarText = "";
            this.pbrCommTestPerTest.Location = new System.Drawing.Point(241, 9);
            this.pbrCommTestPerTest.Maximum = 100;
            this.pbrCommTestPerTest.Minimum = 0;
            this.pbrCommTestPerTest.Name = "pbrCommTestPerTest";
            this.pbrCommTestPerTest.Size = new System.Drawing.Size(186, 24);
            this.pbrCommTestPerTest.TabIndex = 11;
            this.pbrCommTestPerTest.Value = 0;
            this.pbrCommTestPerTest.Visible = false;
            // 
            // CommissioningTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlUI);
            this.Controls.Add(this.lblCommissioningTestViewWarning);
            this.Name = "CommissioningTestView";
            this.Size = new System.Drawing.Size(747, 315);
            this.pnlDeviceDataToolsCommTestControl.ResumeLayout(false);
            this.pnlDeviceDataToolsCommTestControl.PerformLayout();
            this.pnlDeviceDataToolsCommTestProductionStatus.ResumeLayout(false);
            this.pnlDeviceDataToolsCommTestProductionStatus.PerformLayout();
            this.pnlUI.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlDeviceDataToolsCommTestControl;
        private System.Windows.Forms.Button btnDeviceDataToolsCommTestSaveDataToReport;
        private System.Windows.Forms.Button btnDeviceDataToolsCommTestStart;
        private System.Windows.Forms.Label lblDeviceDataToolsCommTestControlHeader;
        private System.Windows.Forms.Panel pnlDeviceDataToolsCommTestProductionStatus;
        private System.Windows.Forms.Label lblDeviceDataToolsCommTestProductionStatusStatus;
        private System.Windows.Forms.Label lblDeviceDataToolsCommTestProductionStatusHeader;
        private System.Windows.Forms.Label lblDeviceDataToolsCommTestControlLastTestEndTimeValue;
        private System.Windows.Forms.Label lblDeviceDataToolsCommTestControlLastTestEndTime;
        private System.Windows.Forms.Panel pnlUI;
        private System.Windows.Forms.Label lblCommissioningTestViewWarning;
        private ConfigurationTool.Src.Ui.Components.CommissioningTestParamsTable commissioningTestParamsTable;
        private ConfigurationTool.Src.Ui.DesignItems.SEProgressBar pbrCommTestPerTest;
    }
}
