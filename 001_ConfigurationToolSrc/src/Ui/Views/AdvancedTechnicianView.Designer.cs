using System;
using ConfigurationTool.Src.Ui.Components;
using ConfigurationTool.Src.Ui.Screens;
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.Records.Parameter;
using SelvaVio.Devices;
using System.Windows.Forms;
using SelvaVio.Exceptions;

namespace ConfigurationTool.Src.Ui.Views
{
    partial class AdvancedTechnicianView
    {
        #region Events

        public delegate void OnCommBoardIDChangedEventHandler(uint newId);

        public event OnStartProgressBarEventHandler OnStartProgressBar;

        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;

        public event OnEndProgressBarEventHandler OnEndProgressBar;

        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;

        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;

        public event OnNotifyNackHandler OnNotifyNack;

        public event OnCommBoardIDChangedEventHandler OnCommBoardIDChanged;

        public event OnNotifyRefreshRequiredEventHandler OnNotifyRefreshRequired;

        #endregion Events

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedTechnicianView));
            this.pnlToolsAdvTechDeviceInfo = new System.Windows.Forms.Panel();
            this.lblToolsAdvTechDeviceInfoSetNewDeviceModel = new System.Windows.Forms.Label();
            this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel = new System.Windows.Forms.ComboBox();
            this.txtToolsAdvTechDeviceInfoSetNewDeviceID = new System.Windows.Forms.TextBox();
            this.btnToolsAdvTechDeviceInfoSetNewDeviceModel = new System.Windows.Forms.Button();
            this.btnToolsAdvTechDeviceInfoSetNewDeviceID = new System.Windows.Forms.Button();
            this.lblToolsAdvTechDeviceInfoHeader = new System.Windows.Forms.Label();
            this.pnlToolsAdvTechEnergyStatistics = new System.Windows.Forms.Panel();
            this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy = new System.Windows.Forms.Button();
            this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy = new System.Windows.Forms.NumericUpDown();
            this.lblToolsAdvTechEnergyStatisticsHeader = new System.Windows.Forms.Label();
            this.pnlUI = new System.Windows.Forms.Panel();
            this.pnlUINoSupport = new System.Windows.Forms.Panel();
            this.lblToolsAdvTechVersionWarning = new System.Windows.Forms.Label();
            this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics = new System.Windows.Forms.Button();
            this.pnlToolsAdvTechDeviceInfo.SuspendLayout();
            this.pnlToolsAdvTechEnergyStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy)).BeginInit();
            this.pnlUI.SuspendLayout();
            this.pnlUINoSupport.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlToolsAdvTechDeviceInfo
            // 
            this.pnlToolsAdvTechDeviceInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlToolsAdvTechDeviceInfo.BackgroundImage")));
            this.pnlToolsAdvTechDeviceInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlToolsAdvTechDeviceInfo.Controls.Add(this.lblToolsAdvTechDeviceInfoSetNewDeviceModel);
            this.pnlToolsAdvTechDeviceInfo.Controls.Add(this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel);
            this.pnlToolsAdvTechDeviceInfo.Controls.Add(this.txtToolsAdvTechDeviceInfoSetNewDeviceID);
            this.pnlToolsAdvTechDeviceInfo.Controls.Add(this.btnToolsAdvTechDeviceInfoSetNewDeviceModel);
            this.pnlToolsAdvTechDeviceInfo.Controls.Add(this.btnToolsAdvTechDeviceInfoSetNewDeviceID);
            this.pnlToolsAdvTechDeviceInfo.Controls.Add(this.lblToolsAdvTechDeviceInfoHeader);
            this.pnlToolsAdvTechDeviceInfo.Location = new System.Drawing.Point(10, 9);
            this.pnlToolsAdvTechDeviceInfo.Name = "pnlToolsAdvTechDeviceInfo";
            this.pnlToolsAdvTechDeviceInfo.Size = new System.Drawing.Size(304, 172);
            this.pnlToolsAdvTechDeviceInfo.TabIndex = 11;
            // 
            // lblToolsAdvTechDeviceInfoSetNewDeviceModel
            // 
            this.lblToolsAdvTechDeviceInfoSetNewDeviceModel.AutoSize = true;
            this.lblToolsAdvTechDeviceInfoSetNewDeviceModel.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsAdvTechDeviceInfoSetNewDeviceModel.Location = new System.Drawing.Point(16, 153);
            this.lblToolsAdvTechDeviceInfoSetNewDeviceModel.Name = "lblToolsAdvTechDeviceInfoSetNewDeviceModel";
            this.lblToolsAdvTechDeviceInfoSetNewDeviceModel.Size = new System.Drawing.Size(231, 13);
            this.lblToolsAdvTechDeviceInfoSetNewDeviceModel.TabIndex = 15;
            this.lblToolsAdvTechDeviceInfoSetNewDeviceModel.Text = "Important: This is used for display purpsoes only";
            // 
            // cmbToolsAdvTechDeviceInfoSetNewDeviceModel
            // 
            this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel.FormattingEnabled = true;
            this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel.Location = new System.Drawing.Point(14, 125);
            this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel.Name = "cmbToolsAdvTechDeviceInfoSetNewDeviceModel";
            this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel.Size = new System.Drawing.Size(137, 21);
            this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel.TabIndex = 14;
            this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel.SelectedIndexChanged += new System.EventHandler(this.cmbToolsAdvTechDeviceInfoSetNewDeviceModel_SelectedIndexChanged);
            // 
            // txtToolsAdvTechDeviceInfoSetNewDeviceID
            // 
            this.txtToolsAdvTechDeviceInfoSetNewDeviceID.Location = new System.Drawing.Point(14, 54);
            this.txtToolsAdvTechDeviceInfoSetNewDeviceID.Name = "txtToolsAdvTechDeviceInfoSetNewDeviceID";
            this.txtToolsAdvTechDeviceInfoSetNewDeviceID.Size = new System.Drawing.Size(137, 20);
            this.txtToolsAdvTechDeviceInfoSetNewDeviceID.TabIndex = 13;
            this.txtToolsAdvTechDeviceInfoSetNewDeviceID.TextChanged += new System.EventHandler(this.txtToolsAdvTechDeviceInfoSetNewDeviceID_TextChanged);
            // 
            // btnToolsAdvTechDeviceInfoSetNewDeviceModel
            // 
            this.btnToolsAdvTechDeviceInfoSetNewDeviceModel.Location = new System.Drawing.Point(161, 122);
            this.btnToolsAdvTechDeviceInfoSetNewDeviceModel.Name = "btnToolsAdvTechDeviceInfoSetNewDeviceModel";
            this.btnToolsAdvTechDeviceInfoSetNewDeviceModel.Size = new System.Drawing.Size(128, 29);
            this.btnToolsAdvTechDeviceInfoSetNewDeviceModel.TabIndex = 11;
            this.btnToolsAdvTechDeviceInfoSetNewDeviceModel.Text = "Set new Device Model";
            this.btnToolsAdvTechDeviceInfoSetNewDeviceModel.UseVisualStyleBackColor = true;
            this.btnToolsAdvTechDeviceInfoSetNewDeviceModel.Click += new System.EventHandler(this.btnToolsAdvTechDeviceInfoSetNewDeviceModel_Click);
            // 
            // btnToolsAdvTechDeviceInfoSetNewDeviceID
            // 
            this.btnToolsAdvTechDeviceInfoSetNewDeviceID.Location = new System.Drawing.Point(161, 50);
            this.btnToolsAdvTechDeviceInfoSetNewDeviceID.Name = "btnToolsAdvTechDeviceInfoSetNewDeviceID";
            this.btnToolsAdvTechDeviceInfoSetNewDeviceID.Size = new System.Drawing.Size(128, 29);
            this.btnToolsAdvTechDeviceInfoSetNewDeviceID.TabIndex = 10;
            this.btnToolsAdvTechDeviceInfoSetNewDeviceID.Text = "Set new Device ID";
            this.btnToolsAdvTechDeviceInfoSetNewDeviceID.UseVisualStyleBackColor = true;
            this.btnToolsAdvTechDeviceInfoSetNewDeviceID.Click += new System.EventHandler(this.btnToolsAdvTechDeviceInfoSetNewDeviceID_Click);
            // 
            // lblToolsAdvTechDeviceInfoHeader
            // 
            this.lblToolsAdvTechDeviceInfoHeader.AutoSize = true;
            this.lblToolsAdvTechDeviceInfoHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsAdvTechDeviceInfoHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsAdvTechDeviceInfoHeader.ForeColor = System.Drawing.Color.Black;
            this.lblToolsAdvTechDeviceInfoHeader.Location = new System.Drawing.Point(4, 8);
            this.lblToolsAdvTechDeviceInfoHeader.Name = "lblToolsAdvTechDeviceInfoHeader";
            this.lblToolsAdvTechDeviceInfoHeader.Size = new System.Drawing.Size(142, 20);
            this.lblToolsAdvTechDeviceInfoHeader.TabIndex = 7;
            this.lblToolsAdvTechDeviceInfoHeader.Text = "Device Information";
            // 
            // pnlToolsAdvTechEnergyStatistics
            // 
            this.pnlToolsAdvTechEnergyStatistics.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlToolsAdvTechEnergyStatistics.BackgroundImage")));
            this.pnlToolsAdvTechEnergyStatistics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlToolsAdvTechEnergyStatistics.Controls.Add(this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics);
            this.pnlToolsAdvTechEnergyStatistics.Controls.Add(this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy);
            this.pnlToolsAdvTechEnergyStatistics.Controls.Add(this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy);
            this.pnlToolsAdvTechEnergyStatistics.Controls.Add(this.lblToolsAdvTechEnergyStatisticsHeader);
            this.pnlToolsAdvTechEnergyStatistics.Location = new System.Drawing.Point(423, 9);
            this.pnlToolsAdvTechEnergyStatistics.Name = "pnlToolsAdvTechEnergyStatistics";
            this.pnlToolsAdvTechEnergyStatistics.Size = new System.Drawing.Size(304, 172);
            this.pnlToolsAdvTechEnergyStatistics.TabIndex = 12;
            // 
            // btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy
            // 
            this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Location = new System.Drawing.Point(169, 50);
            this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Name = "btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy";
            this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Size = new System.Drawing.Size(122, 29);
            this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.TabIndex = 12;
            this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Text = "Set new Total Energy";
            this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.UseVisualStyleBackColor = true;
            this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Click += new System.EventHandler(this.btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy_Click);
            // 
            // nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy
            // 
            this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.DecimalPlaces = 2;
            this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Location = new System.Drawing.Point(12, 55);
            this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Maximum = new decimal(new int[] {
            -469762048,
            -590869294,
            5421010,
            0});
            this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Name = "nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy";
            this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Size = new System.Drawing.Size(151, 20);
            this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.TabIndex = 8;
            // 
            // lblToolsAdvTechEnergyStatisticsHeader
            // 
            this.lblToolsAdvTechEnergyStatisticsHeader.AutoSize = true;
            this.lblToolsAdvTechEnergyStatisticsHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsAdvTechEnergyStatisticsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsAdvTechEnergyStatisticsHeader.ForeColor = System.Drawing.Color.Black;
            this.lblToolsAdvTechEnergyStatisticsHeader.Location = new System.Drawing.Point(4, 8);
            this.lblToolsAdvTechEnergyStatisticsHeader.Name = "lblToolsAdvTechEnergyStatisticsHeader";
            this.lblToolsAdvTechEnergyStatisticsHeader.Size = new System.Drawing.Size(128, 20);
            this.lblToolsAdvTechEnergyStatisticsHeader.TabIndex = 7;
            this.lblToolsAdvTechEnergyStatisticsHeader.Text = "Energy Statistics";
            // 
            // pnlUI
            // 
            this.pnlUI.Controls.Add(this.pnlToolsAdvTechDeviceInfo);
            this.pnlUI.Controls.Add(this.pnlToolsAdvTechEnergyStatistics);
            this.pnlUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUI.Location = new System.Drawing.Point(0, 0);
            this.pnlUI.Name = "pnlUI";
            this.pnlUI.Size = new System.Drawing.Size(757, 346);
            this.pnlUI.TabIndex = 13;
            // 
            // pnlUINoSupport
            // 
            this.pnlUINoSupport.Controls.Add(this.lblToolsAdvTechVersionWarning);
            this.pnlUINoSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUINoSupport.Location = new System.Drawing.Point(0, 0);
            this.pnlUINoSupport.Name = "pnlUINoSupport";
            this.pnlUINoSupport.Size = new System.Drawing.Size(757, 346);
            this.pnlUINoSupport.TabIndex = 14;
            // 
            // lblToolsAdvTechVersionWarning
            // 
            this.lblToolsAdvTechVersionWarning.Location = new System.Drawing.Point(16, 17);
            this.lblToolsAdvTechVersionWarning.Name = "lblToolsAdvTechVersionWarning";
            this.lblToolsAdvTechVersionWarning.Size = new System.Drawing.Size(721, 312);
            this.lblToolsAdvTechVersionWarning.TabIndex = 0;
            this.lblToolsAdvTechVersionWarning.Text = "Version not supported";
            this.lblToolsAdvTechVersionWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnToolsAdvTechEnergyStatisticsEraseAllStatistics
            // 
            this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics.Location = new System.Drawing.Point(12, 86);
            this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics.Name = "btnToolsAdvTechEnergyStatisticsEraseAllStatistics";
            this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics.Size = new System.Drawing.Size(279, 29);
            this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics.TabIndex = 13;
            this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics.Text = "Erase all energy statistics";
            this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics.UseVisualStyleBackColor = true;
            this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics.Click += new System.EventHandler(this.btnToolsAdvTechEnergyStatisticsEraseAllStatistics_Click);
            // 
            // AdvancedTechnicianView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlUI);
            this.Controls.Add(this.pnlUINoSupport);
            this.Name = "AdvancedTechnicianView";
            this.Size = new System.Drawing.Size(757, 346);
            this.pnlToolsAdvTechDeviceInfo.ResumeLayout(false);
            this.pnlToolsAdvTechDeviceInfo.PerformLayout();
            this.pnlToolsAdvTechEnergyStatistics.ResumeLayout(false);
            this.pnlToolsAdvTechEnergyStatistics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy)).EndInit();
            this.pnlUI.ResumeLayout(false);
            this.pnlUINoSupport.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlToolsAdvTechDeviceInfo;
        private TextBox txtToolsAdvTechDeviceInfoSetNewDeviceID;
        private Button btnToolsAdvTechDeviceInfoSetNewDeviceModel;
        private Button btnToolsAdvTechDeviceInfoSetNewDeviceID;
        private Label lblToolsAdvTechDeviceInfoHeader;
        private Panel pnlToolsAdvTechEnergyStatistics;
        private Button btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy;
        private NumericUpDown nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy;
        private Label lblToolsAdvTechEnergyStatisticsHeader;
        private Panel pnlUI;
        private Panel pnlUINoSupport;
        private Label lblToolsAdvTechVersionWarning;
        private ComboBox cmbToolsAdvTechDeviceInfoSetNewDeviceModel;
        private Label lblToolsAdvTechDeviceInfoSetNewDeviceModel;
        private Button btnToolsAdvTechEnergyStatisticsEraseAllStatistics;
    }
}
