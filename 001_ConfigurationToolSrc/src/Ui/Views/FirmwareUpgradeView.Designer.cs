namespace ConfigurationTool.Src.Ui.Views
{
    partial class FirmwareUpgradeView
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
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus = new System.Windows.Forms.Panel();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader = new System.Windows.Forms.Label();
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress = new System.Windows.Forms.Panel();
            this.lblToolsFirmwareUpgradeProgressDataCopy = new System.Windows.Forms.Label();
            this.lblToolsFirmwareUpgradeProgressOverall = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus = new System.Windows.Forms.Label();
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart = new System.Windows.Forms.Button();
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse = new System.Windows.Forms.Button();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy = new System.Windows.Forms.Label();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall = new System.Windows.Forms.Label();
            this.prgBrToolsFirmwareUpgradeProgressDataCopy = new System.Windows.Forms.ProgressBar();
            this.prgBrToolsFirmwareUpgradeProgressOverall = new System.Windows.Forms.ProgressBar();
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader = new System.Windows.Forms.Label();
            this.pnlUI = new System.Windows.Forms.Panel();
            this.lblFirmwareUpgradeViewWarning = new System.Windows.Forms.Label();
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.SuspendLayout();
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.SuspendLayout();
            this.pnlUI.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus
            // 
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_FirmUpgrade_Bars4;
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Location = new System.Drawing.Point(3, 183);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Name = "pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus";
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.Size = new System.Drawing.Size(735, 119);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.TabIndex = 6;
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Location = new System.Drawing.Point(201, 94);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Size = new System.Drawing.Size(32, 16);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.TabIndex = 31;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Text = "1.14";
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Location = new System.Drawing.Point(8, 94);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Size = new System.Drawing.Size(95, 16);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.TabIndex = 30;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Text = "DSP2 Version:";
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Location = new System.Drawing.Point(201, 69);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Size = new System.Drawing.Size(143, 16);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.TabIndex = 29;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Text = "1.210.160 (0x########)";
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Location = new System.Drawing.Point(8, 69);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Size = new System.Drawing.Size(95, 16);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.TabIndex = 28;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Text = "DSP1 Version:";
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.Location = new System.Drawing.Point(201, 43);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.Size = new System.Drawing.Size(32, 16);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.TabIndex = 27;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.Text = "1.26";
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.Location = new System.Drawing.Point(8, 43);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.Size = new System.Drawing.Size(142, 16);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.TabIndex = 26;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.Text = "Comm. Board Version:";
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Location = new System.Drawing.Point(552, 8);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Size = new System.Drawing.Size(175, 20);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.TabIndex = 20;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Text = "(Upgrade in progress...)";
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.Location = new System.Drawing.Point(4, 8);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.Size = new System.Drawing.Size(122, 20);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.TabIndex = 7;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.Text = "Upgrade Status";
            // 
            // pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress
            // 
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_FirmUpgrade_Status4;
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.lblToolsFirmwareUpgradeProgressDataCopy);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.lblToolsFirmwareUpgradeProgressOverall);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.prgBrToolsFirmwareUpgradeProgressDataCopy);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.prgBrToolsFirmwareUpgradeProgressOverall);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Controls.Add(this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Location = new System.Drawing.Point(3, 4);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Name = "pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress";
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.Size = new System.Drawing.Size(735, 173);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.TabIndex = 5;
            // 
            // lblToolsFirmwareUpgradeProgressDataCopy
            // 
            this.lblToolsFirmwareUpgradeProgressDataCopy.AutoSize = true;
            this.lblToolsFirmwareUpgradeProgressDataCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblToolsFirmwareUpgradeProgressDataCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsFirmwareUpgradeProgressDataCopy.ForeColor = System.Drawing.Color.Black;
            this.lblToolsFirmwareUpgradeProgressDataCopy.Location = new System.Drawing.Point(683, 135);
            this.lblToolsFirmwareUpgradeProgressDataCopy.Name = "lblToolsFirmwareUpgradeProgressDataCopy";
            this.lblToolsFirmwareUpgradeProgressDataCopy.Size = new System.Drawing.Size(27, 16);
            this.lblToolsFirmwareUpgradeProgressDataCopy.TabIndex = 21;
            this.lblToolsFirmwareUpgradeProgressDataCopy.Text = "0%";
            this.lblToolsFirmwareUpgradeProgressDataCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblToolsFirmwareUpgradeProgressOverall
            // 
            this.lblToolsFirmwareUpgradeProgressOverall.AutoSize = true;
            this.lblToolsFirmwareUpgradeProgressOverall.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblToolsFirmwareUpgradeProgressOverall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsFirmwareUpgradeProgressOverall.ForeColor = System.Drawing.Color.Black;
            this.lblToolsFirmwareUpgradeProgressOverall.Location = new System.Drawing.Point(683, 102);
            this.lblToolsFirmwareUpgradeProgressOverall.Name = "lblToolsFirmwareUpgradeProgressOverall";
            this.lblToolsFirmwareUpgradeProgressOverall.Size = new System.Drawing.Size(27, 16);
            this.lblToolsFirmwareUpgradeProgressOverall.TabIndex = 20;
            this.lblToolsFirmwareUpgradeProgressOverall.Text = "0%";
            this.lblToolsFirmwareUpgradeProgressOverall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.Location = new System.Drawing.Point(601, 7);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.Size = new System.Drawing.Size(126, 20);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.TabIndex = 19;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.Text = "(No File Loaded)";
            // 
            // btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart
            // 
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Location = new System.Drawing.Point(385, 54);
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Name = "btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart";
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Size = new System.Drawing.Size(111, 29);
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.TabIndex = 18;
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Text = "Begin Upgrade";
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.UseVisualStyleBackColor = true;
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Click += new System.EventHandler(this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart_Click);
            // 
            // btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse
            // 
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Location = new System.Drawing.Point(268, 54);
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Name = "btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse";
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Size = new System.Drawing.Size(111, 29);
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.TabIndex = 17;
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Text = "Browse...";
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.UseVisualStyleBackColor = true;
            this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Click += new System.EventHandler(this.btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse_Click);
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.Location = new System.Drawing.Point(8, 135);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.Size = new System.Drawing.Size(84, 16);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.TabIndex = 16;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.Text = "Writing Data:";
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.Location = new System.Drawing.Point(8, 102);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.Size = new System.Drawing.Size(100, 16);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.TabIndex = 15;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.Text = "Total Progress:";
            // 
            // prgBrToolsFirmwareUpgradeProgressDataCopy
            // 
            this.prgBrToolsFirmwareUpgradeProgressDataCopy.Location = new System.Drawing.Point(139, 132);
            this.prgBrToolsFirmwareUpgradeProgressDataCopy.Name = "prgBrToolsFirmwareUpgradeProgressDataCopy";
            this.prgBrToolsFirmwareUpgradeProgressDataCopy.Size = new System.Drawing.Size(538, 23);
            this.prgBrToolsFirmwareUpgradeProgressDataCopy.TabIndex = 9;
            // 
            // prgBrToolsFirmwareUpgradeProgressOverall
            // 
            this.prgBrToolsFirmwareUpgradeProgressOverall.Location = new System.Drawing.Point(139, 99);
            this.prgBrToolsFirmwareUpgradeProgressOverall.Name = "prgBrToolsFirmwareUpgradeProgressOverall";
            this.prgBrToolsFirmwareUpgradeProgressOverall.Size = new System.Drawing.Size(538, 23);
            this.prgBrToolsFirmwareUpgradeProgressOverall.TabIndex = 8;
            // 
            // lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader
            // 
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.AutoSize = true;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.Location = new System.Drawing.Point(4, 8);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.Name = "lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader";
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.Size = new System.Drawing.Size(138, 20);
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.TabIndex = 7;
            this.lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.Text = "Upgrade Progress";
            // 
            // pnlUI
            // 
            this.pnlUI.Controls.Add(this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress);
            this.pnlUI.Controls.Add(this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus);
            this.pnlUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUI.Location = new System.Drawing.Point(0, 0);
            this.pnlUI.Name = "pnlUI";
            this.pnlUI.Size = new System.Drawing.Size(747, 315);
            this.pnlUI.TabIndex = 7;
            // 
            // lblFirmwareUpgradeViewWarning
            // 
            this.lblFirmwareUpgradeViewWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFirmwareUpgradeViewWarning.Location = new System.Drawing.Point(0, 0);
            this.lblFirmwareUpgradeViewWarning.Name = "lblFirmwareUpgradeViewWarning";
            this.lblFirmwareUpgradeViewWarning.Size = new System.Drawing.Size(747, 315);
            this.lblFirmwareUpgradeViewWarning.TabIndex = 8;
            this.lblFirmwareUpgradeViewWarning.Text = "label1";
            this.lblFirmwareUpgradeViewWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FirmwareUpgradeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlUI);
            this.Controls.Add(this.lblFirmwareUpgradeViewWarning);
            this.Name = "FirmwareUpgradeView";
            this.Size = new System.Drawing.Size(747, 315);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.ResumeLayout(false);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus.PerformLayout();
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.ResumeLayout(false);
            this.pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress.PerformLayout();
            this.pnlUI.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDeviceDataToolsFirmwareUpgradeUpgradeStatus;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader;
        private System.Windows.Forms.Panel pnlDeviceDataToolsFirmwareUpgradeUpgradeProgress;
        private System.Windows.Forms.Label lblToolsFirmwareUpgradeProgressDataCopy;
        private System.Windows.Forms.Label lblToolsFirmwareUpgradeProgressOverall;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus;
        private System.Windows.Forms.Button btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart;
        private System.Windows.Forms.Button btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall;
        private System.Windows.Forms.ProgressBar prgBrToolsFirmwareUpgradeProgressDataCopy;
        private System.Windows.Forms.ProgressBar prgBrToolsFirmwareUpgradeProgressOverall;
        private System.Windows.Forms.Label lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader;
        private System.Windows.Forms.Panel pnlUI;
        private System.Windows.Forms.Label lblFirmwareUpgradeViewWarning;
    }
}
