namespace ConfigurationTool.Src.Ui.Views
{
    partial class SystemInformationView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemInformationView));
            this.lcdPanel = new ConfigurationTool.Src.Ui.Components.LCDPanel();
            this.systemInformationVersionData = new ConfigurationTool.Src.Ui.Components.SystemInformationVersionData();
            this.systemInformationConfigurationStatus = new ConfigurationTool.Src.Ui.Components.SystemInformationConfigurationStatus();
            this.SuspendLayout();
            // 
            // lcdPanel
            // 
            this.lcdPanel.BackColor = System.Drawing.Color.White;
            this.lcdPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lcdPanel.Location = new System.Drawing.Point(3, 197);
            this.lcdPanel.Name = "lcdPanel";
            this.lcdPanel.Size = new System.Drawing.Size(750, 148);
            this.lcdPanel.TabIndex = 2;
            this.lcdPanel.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.lcdPanel.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.lcdPanel.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.lcdPanel.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.seuc_OnNotifyTimeout);
            this.lcdPanel.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.seuc_OnNotifyAckNotReceived);
            this.lcdPanel.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.seuc_OnNotifyNack);
            // 
            // systemInformationVersionData
            // 
            this.systemInformationVersionData.BackColor = System.Drawing.Color.White;
            this.systemInformationVersionData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("systemInformationVersionData.BackgroundImage")));
            this.systemInformationVersionData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.systemInformationVersionData.Location = new System.Drawing.Point(5, -1);
            this.systemInformationVersionData.Name = "systemInformationVersionData";
            this.systemInformationVersionData.Size = new System.Drawing.Size(350, 192);
            this.systemInformationVersionData.TabIndex = 3;
            this.systemInformationVersionData.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.systemInformationVersionData.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.systemInformationVersionData.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.systemInformationVersionData.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.seuc_OnNotifyTimeout);
            this.systemInformationVersionData.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.seuc_OnNotifyAckNotReceived);
            this.systemInformationVersionData.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.seuc_OnNotifyNack);
            // 
            // systemInformationConfigurationStatus
            // 
            this.systemInformationConfigurationStatus.BackColor = System.Drawing.Color.White;
            this.systemInformationConfigurationStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("systemInformationConfigurationStatus.BackgroundImage")));
            this.systemInformationConfigurationStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.systemInformationConfigurationStatus.Location = new System.Drawing.Point(402, 0);
            this.systemInformationConfigurationStatus.Name = "systemInformationConfigurationStatus";
            this.systemInformationConfigurationStatus.Size = new System.Drawing.Size(350, 192);
            this.systemInformationConfigurationStatus.TabIndex = 4;
            this.systemInformationConfigurationStatus.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.systemInformationConfigurationStatus.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.systemInformationConfigurationStatus.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.systemInformationConfigurationStatus.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.seuc_OnNotifyTimeout);
            this.systemInformationConfigurationStatus.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.seuc_OnNotifyAckNotReceived);
            this.systemInformationConfigurationStatus.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.seuc_OnNotifyNack);
            // 
            // SystemInformationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.systemInformationConfigurationStatus);
            this.Controls.Add(this.systemInformationVersionData);
            this.Controls.Add(this.lcdPanel);
            this.Name = "SystemInformationView";
            this.Size = new System.Drawing.Size(757, 346);
            this.ResumeLayout(false);
        }

        #endregion

        private ConfigurationTool.Src.Ui.Components.LCDPanel lcdPanel;
        private ConfigurationTool.Src.Ui.Components.SystemInformationVersionData systemInformationVersionData;
        private ConfigurationTool.Src.Ui.Components.SystemInformationConfigurationStatus systemInformationConfigurationStatus;
    }
}
