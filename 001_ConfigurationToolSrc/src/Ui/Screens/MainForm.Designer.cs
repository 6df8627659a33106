namespace ConfigurationTool.Src.Ui.Screens
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTopBar = new System.Windows.Forms.Panel();
            this.pnlTopBarMiddle = new System.Windows.Forms.Panel();
            this.pnlTopBarMiddleMain = new System.Windows.Forms.Panel();
            this.lblTopBarMiddleMainStatusConnectionDetails = new System.Windows.Forms.Label();
            this.lblTopBarMiddleMainStatusValue = new System.Windows.Forms.Label();
            this.lblTopBarMiddleMainStatus = new System.Windows.Forms.Label();
            this.lblTopBarMiddleMainExit = new System.Windows.Forms.Label();
            this.pbTopBarMiddleMainExit = new System.Windows.Forms.PictureBox();
            this.lblTopBarMiddleMainPrefrences = new System.Windows.Forms.Label();
            this.pbTopBarMiddleMainPrefrences = new System.Windows.Forms.PictureBox();
            this.lblTopBarMiddleMainSupport = new System.Windows.Forms.Label();
            this.pbTopBarMiddleMainSupport = new System.Windows.Forms.PictureBox();
            this.lblTopBarMiddleMainRefresh = new System.Windows.Forms.Label();
            this.pbTopBarMiddleMainRefresh = new System.Windows.Forms.PictureBox();
            this.lblTopBarMiddleMainConnect = new System.Windows.Forms.Label();
            this.pbTopBarMiddleMainLogo = new System.Windows.Forms.PictureBox();
            this.pbTopBarMiddleMainConnect = new System.Windows.Forms.PictureBox();
            this.pnlTopBarMiddleBottom = new System.Windows.Forms.Panel();
            this.pnlTopBarRight = new System.Windows.Forms.Panel();
            this.pnlTopBarLeft = new System.Windows.Forms.Panel();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlBodyMain = new System.Windows.Forms.Panel();
            this.pnlBodyMainMiddle = new System.Windows.Forms.Panel();
            this.pnlBodyMainMiddleViews = new System.Windows.Forms.Panel();
            this.pnlBodyMainMiddleViewsMain = new System.Windows.Forms.Panel();
            this.lblStatusDeviceDataHeader = new System.Windows.Forms.Label();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tpDeviceDataSystemInfo = new System.Windows.Forms.TabPage();
            this.tpDeviceDataBoardParams = new System.Windows.Forms.TabPage();
            this.tpDeviceDataUnifiedAccessControl = new System.Windows.Forms.TabPage();
            this.tpDeviceDataGridParams = new System.Windows.Forms.TabPage();
            this.tpDeviceDataOptimizerData = new System.Windows.Forms.TabPage();
            this.tpDeviceDataTools = new System.Windows.Forms.TabPage();
            this.tbcTools = new System.Windows.Forms.TabControl();
            this.tpDeviceDataToolsFirmwareUpgrade = new System.Windows.Forms.TabPage();
            this.tpDeviceDataToolsCommTest = new System.Windows.Forms.TabPage();
            this.tpDeviceDataToolsBoardReplacement = new System.Windows.Forms.TabPage();
            this.tpDeviceDataToolsAdvancedTechTools = new System.Windows.Forms.TabPage();
            this.pnlBodyMainMiddleViewsLeft = new System.Windows.Forms.Panel();
            this.pnlBodyMainMiddleDeviceList = new System.Windows.Forms.Panel();
            this.btnStatusDeviceListRefresh = new System.Windows.Forms.Button();
            this.lblStatusDeviceListHeader = new System.Windows.Forms.Label();
            this.dgvDeviceList = new System.Windows.Forms.DataGridView();
            this.colDevListImgAct = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDevListImg = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDevListName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevListType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBodyMainBottom = new System.Windows.Forms.Panel();
            this.pnlBodyRight = new System.Windows.Forms.Panel();
            this.pnlBodyLeft = new System.Windows.Forms.Panel();
            this.progressBar = new ConfigurationTool.Src.Ui.DesignItems.SEProgressBar();
            this.systemInformationView = new ConfigurationTool.Src.Ui.Views.SystemInformationView();
            this.boardParametersView = new ConfigurationTool.Src.Ui.Views.BoardParametersView();
            this.unifiedAccessView = new ConfigurationTool.Src.Ui.Views.UnifiedAccessView();
            this.gridParametersView = new ConfigurationTool.Src.Ui.Views.GridParametersView();
            this.optimizersView = new ConfigurationTool.Src.Ui.Views.OptimizersView();
            this.firmwareUpgradeView = new ConfigurationTool.Src.Ui.Views.FirmwareUpgradeView();
            this.commissioningTestView = new ConfigurationTool.Src.Ui.Views.CommissioningTestView();
            this.boardReplacementView = new ConfigurationTool.Src.Ui.Views.BoardReplacementView();
            this.advancedTechnicianView = new ConfigurationTool.Src.Ui.Views.AdvancedTechnicianView();
            this.pnlTopBar.SuspendLayout();
            this.pnlTopBarMiddle.SuspendLayout();
            this.pnlTopBarMiddleMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainPrefrences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainSupport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainConnect)).BeginInit();
            this.pnlBody.SuspendLayout();
            this.pnlBodyMain.SuspendLayout();
            this.pnlBodyMainMiddle.SuspendLayout();
            this.pnlBodyMainMiddleViews.SuspendLayout();
            this.pnlBodyMainMiddleViewsMain.SuspendLayout();
            this.tbcMain.SuspendLayout();
            this.tpDeviceDataSystemInfo.SuspendLayout();
            this.tpDeviceDataBoardParams.SuspendLayout();
            this.tpDeviceDataUnifiedAccessControl.SuspendLayout();
            this.tpDeviceDataGridParams.SuspendLayout();
            this.tpDeviceDataOptimizerData.SuspendLayout();
            this.tpDeviceDataTools.SuspendLayout();
            this.tbcTools.SuspendLayout();
            this.tpDeviceDataToolsFirmwareUpgrade.SuspendLayout();
            this.tpDeviceDataToolsCommTest.SuspendLayout();
            this.tpDeviceDataToolsBoardReplacement.SuspendLayout();
            this.tpDeviceDataToolsAdvancedTechTools.SuspendLayout();
            this.pnlBodyMainMiddleDeviceList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTopBar
            // 
            this.pnlTopBar.Controls.Add(this.pnlTopBarMiddle);
            this.pnlTopBar.Controls.Add(this.pnlTopBarRight);
            this.pnlTopBar.Controls.Add(this.pnlTopBarLeft);
            this.pnlTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopBar.Location = new System.Drawing.Point(0, 0);
            this.pnlTopBar.Name = "pnlTopBar";
            this.pnlTopBar.Size = new System.Drawing.Size(990, 65);
            this.pnlTopBar.TabIndex = 0;
            // 
            // pnlTopBarMiddle
            // 
            this.pnlTopBarMiddle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlTopBarMiddle.Controls.Add(this.pnlTopBarMiddleMain);
            this.pnlTopBarMiddle.Controls.Add(this.pnlTopBarMiddleBottom);
            this.pnlTopBarMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopBarMiddle.Location = new System.Drawing.Point(10, 0);
            this.pnlTopBarMiddle.Name = "pnlTopBarMiddle";
            this.pnlTopBarMiddle.Size = new System.Drawing.Size(970, 65);
            this.pnlTopBarMiddle.TabIndex = 2;
            // 
            // pnlTopBarMiddleMain
            // 
            this.pnlTopBarMiddleMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTopBarMiddleMain.BackgroundImage")));
            this.pnlTopBarMiddleMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTopBarMiddleMain.Controls.Add(this.lblTopBarMiddleMainStatusConnectionDetails);
            this.pnlTopBarMiddleMain.Controls.Add(this.lblTopBarMiddleMainStatusValue);
            this.pnlTopBarMiddleMain.Controls.Add(this.lblTopBarMiddleMainStatus);
            this.pnlTopBarMiddleMain.Controls.Add(this.lblTopBarMiddleMainExit);
            this.pnlTopBarMiddleMain.Controls.Add(this.pbTopBarMiddleMainExit);
            this.pnlTopBarMiddleMain.Controls.Add(this.lblTopBarMiddleMainPrefrences);
            this.pnlTopBarMiddleMain.Controls.Add(this.pbTopBarMiddleMainPrefrences);
            this.pnlTopBarMiddleMain.Controls.Add(this.lblTopBarMiddleMainSupport);
            this.pnlTopBarMiddleMain.Controls.Add(this.pbTopBarMiddleMainSupport);
            this.pnlTopBarMiddleMain.Controls.Add(this.lblTopBarMiddleMainRefresh);
            this.pnlTopBarMiddleMain.Controls.Add(this.pbTopBarMiddleMainRefresh);
            this.pnlTopBarMiddleMain.Controls.Add(this.lblTopBarMiddleMainConnect);
            this.pnlTopBarMiddleMain.Controls.Add(this.pbTopBarMiddleMainLogo);
            this.pnlTopBarMiddleMain.Controls.Add(this.pbTopBarMiddleMainConnect);
            this.pnlTopBarMiddleMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopBarMiddleMain.Location = new System.Drawing.Point(0, 0);
            this.pnlTopBarMiddleMain.Name = "pnlTopBarMiddleMain";
            this.pnlTopBarMiddleMain.Size = new System.Drawing.Size(970, 55);
            this.pnlTopBarMiddleMain.TabIndex = 1;
            // 
            // lblTopBarMiddleMainStatusConnectionDetails
            // 
            this.lblTopBarMiddleMainStatusConnectionDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTopBarMiddleMainStatusConnectionDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblTopBarMiddleMainStatusConnectionDetails.ForeColor = System.Drawing.Color.Black;
            this.lblTopBarMiddleMainStatusConnectionDetails.Location = new System.Drawing.Point(421, 1);
            this.lblTopBarMiddleMainStatusConnectionDetails.Name = "lblTopBarMiddleMainStatusConnectionDetails";
            this.lblTopBarMiddleMainStatusConnectionDetails.Size = new System.Drawing.Size(177, 53);
            this.lblTopBarMiddleMainStatusConnectionDetails.TabIndex = 16;
            this.lblTopBarMiddleMainStatusConnectionDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTopBarMiddleMainStatusValue
            // 
            this.lblTopBarMiddleMainStatusValue.AutoSize = true;
            this.lblTopBarMiddleMainStatusValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTopBarMiddleMainStatusValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblTopBarMiddleMainStatusValue.ForeColor = System.Drawing.Color.Black;
            this.lblTopBarMiddleMainStatusValue.Location = new System.Drawing.Point(314, 19);
            this.lblTopBarMiddleMainStatusValue.Name = "lblTopBarMiddleMainStatusValue";
            this.lblTopBarMiddleMainStatusValue.Size = new System.Drawing.Size(45, 16);
            this.lblTopBarMiddleMainStatusValue.TabIndex = 15;
            this.lblTopBarMiddleMainStatusValue.Text = "Offline";
            // 
            // lblTopBarMiddleMainStatus
            // 
            this.lblTopBarMiddleMainStatus.AutoSize = true;
            this.lblTopBarMiddleMainStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTopBarMiddleMainStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblTopBarMiddleMainStatus.ForeColor = System.Drawing.Color.Black;
            this.lblTopBarMiddleMainStatus.Location = new System.Drawing.Point(184, 19);
            this.lblTopBarMiddleMainStatus.Name = "lblTopBarMiddleMainStatus";
            this.lblTopBarMiddleMainStatus.Size = new System.Drawing.Size(118, 16);
            this.lblTopBarMiddleMainStatus.TabIndex = 14;
            this.lblTopBarMiddleMainStatus.Text = "Connection Status:";
            // 
            // lblTopBarMiddleMainExit
            // 
            this.lblTopBarMiddleMainExit.AutoSize = true;
            this.lblTopBarMiddleMainExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTopBarMiddleMainExit.ForeColor = System.Drawing.Color.Black;
            this.lblTopBarMiddleMainExit.Location = new System.Drawing.Point(922, 41);
            this.lblTopBarMiddleMainExit.Name = "lblTopBarMiddleMainExit";
            this.lblTopBarMiddleMainExit.Size = new System.Drawing.Size(24, 13);
            this.lblTopBarMiddleMainExit.TabIndex = 13;
            this.lblTopBarMiddleMainExit.Text = "Exit";
            // 
            // pbTopBarMiddleMainExit
            // 
            this.pbTopBarMiddleMainExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pbTopBarMiddleMainExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbTopBarMiddleMainExit.BackgroundImage")));
            this.pbTopBarMiddleMainExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbTopBarMiddleMainExit.Location = new System.Drawing.Point(915, 1);
            this.pbTopBarMiddleMainExit.Name = "pbTopBarMiddleMainExit";
            this.pbTopBarMiddleMainExit.Size = new System.Drawing.Size(40, 40);
            this.pbTopBarMiddleMainExit.TabIndex = 12;
            this.pbTopBarMiddleMainExit.TabStop = false;
            this.pbTopBarMiddleMainExit.Click += new System.EventHandler(this.pbTopBarMiddleMainExit_Click);
            this.pbTopBarMiddleMainExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainExit_MouseDown);
            this.pbTopBarMiddleMainExit.MouseEnter += new System.EventHandler(this.pbTopBarMiddleMainExit_MouseEnter);
            this.pbTopBarMiddleMainExit.MouseLeave += new System.EventHandler(this.pbTopBarMiddleMainExit_MouseLeave);
            this.pbTopBarMiddleMainExit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainExit_MouseUp);
            // 
            // lblTopBarMiddleMainPrefrences
            // 
            this.lblTopBarMiddleMainPrefrences.AutoSize = true;
            this.lblTopBarMiddleMainPrefrences.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTopBarMiddleMainPrefrences.ForeColor = System.Drawing.Color.Black;
            this.lblTopBarMiddleMainPrefrences.Location = new System.Drawing.Point(837, 41);
            this.lblTopBarMiddleMainPrefrences.Name = "lblTopBarMiddleMainPrefrences";
            this.lblTopBarMiddleMainPrefrences.Size = new System.Drawing.Size(58, 13);
            this.lblTopBarMiddleMainPrefrences.TabIndex = 11;
            this.lblTopBarMiddleMainPrefrences.Text = "Prefrences";
            // 
            // pbTopBarMiddleMainPrefrences
            // 
            this.pbTopBarMiddleMainPrefrences.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pbTopBarMiddleMainPrefrences.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbTopBarMiddleMainPrefrences.BackgroundImage")));
            this.pbTopBarMiddleMainPrefrences.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbTopBarMiddleMainPrefrences.Location = new System.Drawing.Point(846, 1);
            this.pbTopBarMiddleMainPrefrences.Name = "pbTopBarMiddleMainPrefrences";
            this.pbTopBarMiddleMainPrefrences.Size = new System.Drawing.Size(40, 40);
            this.pbTopBarMiddleMainPrefrences.TabIndex = 10;
            this.pbTopBarMiddleMainPrefrences.TabStop = false;
            this.pbTopBarMiddleMainPrefrences.Click += new System.EventHandler(this.pbTopBarMiddleMainPrefrences_Click);
            this.pbTopBarMiddleMainPrefrences.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainPrefrences_MouseDown);
            this.pbTopBarMiddleMainPrefrences.MouseEnter += new System.EventHandler(this.pbTopBarMiddleMainPrefrences_MouseEnter);
            this.pbTopBarMiddleMainPrefrences.MouseLeave += new System.EventHandler(this.pbTopBarMiddleMainPrefrences_MouseLeave);
            this.pbTopBarMiddleMainPrefrences.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainPrefrences_MouseUp);
            // 
            // lblTopBarMiddleMainSupport
            // 
            this.lblTopBarMiddleMainSupport.AutoSize = true;
            this.lblTopBarMiddleMainSupport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTopBarMiddleMainSupport.ForeColor = System.Drawing.Color.Black;
            this.lblTopBarMiddleMainSupport.Location = new System.Drawing.Point(775, 41);
            this.lblTopBarMiddleMainSupport.Name = "lblTopBarMiddleMainSupport";
            this.lblTopBarMiddleMainSupport.Size = new System.Drawing.Size(44, 13);
            this.lblTopBarMiddleMainSupport.TabIndex = 9;
            this.lblTopBarMiddleMainSupport.Text = "Support";
            // 
            // pbTopBarMiddleMainSupport
            // 
            this.pbTopBarMiddleMainSupport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pbTopBarMiddleMainSupport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbTopBarMiddleMainSupport.BackgroundImage")));
            this.pbTopBarMiddleMainSupport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbTopBarMiddleMainSupport.Location = new System.Drawing.Point(776, 1);
            this.pbTopBarMiddleMainSupport.Name = "pbTopBarMiddleMainSupport";
            this.pbTopBarMiddleMainSupport.Size = new System.Drawing.Size(40, 40);
            this.pbTopBarMiddleMainSupport.TabIndex = 8;
            this.pbTopBarMiddleMainSupport.TabStop = false;
            this.pbTopBarMiddleMainSupport.Click += new System.EventHandler(this.pbTopBarMiddleMainSupport_Click);
            this.pbTopBarMiddleMainSupport.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainSupport_MouseDown);
            this.pbTopBarMiddleMainSupport.MouseEnter += new System.EventHandler(this.pbTopBarMiddleMainSupport_MouseEnter);
            this.pbTopBarMiddleMainSupport.MouseLeave += new System.EventHandler(this.pbTopBarMiddleMainSupport_MouseLeave);
            this.pbTopBarMiddleMainSupport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainSupport_MouseUp);
            // 
            // lblTopBarMiddleMainRefresh
            // 
            this.lblTopBarMiddleMainRefresh.AutoSize = true;
            this.lblTopBarMiddleMainRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTopBarMiddleMainRefresh.ForeColor = System.Drawing.Color.Black;
            this.lblTopBarMiddleMainRefresh.Location = new System.Drawing.Point(700, 41);
            this.lblTopBarMiddleMainRefresh.Name = "lblTopBarMiddleMainRefresh";
            this.lblTopBarMiddleMainRefresh.Size = new System.Drawing.Size(44, 13);
            this.lblTopBarMiddleMainRefresh.TabIndex = 7;
            this.lblTopBarMiddleMainRefresh.Text = "Refresh";
            // 
            // pbTopBarMiddleMainRefresh
            // 
            this.pbTopBarMiddleMainRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pbTopBarMiddleMainRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbTopBarMiddleMainRefresh.BackgroundImage")));
            this.pbTopBarMiddleMainRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbTopBarMiddleMainRefresh.Location = new System.Drawing.Point(704, 1);
            this.pbTopBarMiddleMainRefresh.Name = "pbTopBarMiddleMainRefresh";
            this.pbTopBarMiddleMainRefresh.Size = new System.Drawing.Size(40, 40);
            this.pbTopBarMiddleMainRefresh.TabIndex = 6;
            this.pbTopBarMiddleMainRefresh.TabStop = false;
            this.pbTopBarMiddleMainRefresh.Click += new System.EventHandler(this.pbTopBarMiddleMainRefresh_Click);
            this.pbTopBarMiddleMainRefresh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainRefresh_MouseDown);
            this.pbTopBarMiddleMainRefresh.MouseEnter += new System.EventHandler(this.pbTopBarMiddleMainRefresh_MouseEnter);
            this.pbTopBarMiddleMainRefresh.MouseLeave += new System.EventHandler(this.pbTopBarMiddleMainRefresh_MouseLeave);
            this.pbTopBarMiddleMainRefresh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainRefresh_MouseUp);
            // 
            // lblTopBarMiddleMainConnect
            // 
            this.lblTopBarMiddleMainConnect.AutoSize = true;
            this.lblTopBarMiddleMainConnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblTopBarMiddleMainConnect.ForeColor = System.Drawing.Color.Black;
            this.lblTopBarMiddleMainConnect.Location = new System.Drawing.Point(630, 41);
            this.lblTopBarMiddleMainConnect.Name = "lblTopBarMiddleMainConnect";
            this.lblTopBarMiddleMainConnect.Size = new System.Drawing.Size(47, 13);
            this.lblTopBarMiddleMainConnect.TabIndex = 5;
            this.lblTopBarMiddleMainConnect.Text = "Connect";
            // 
            // pbTopBarMiddleMainLogo
            // 
            this.pbTopBarMiddleMainLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pbTopBarMiddleMainLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbTopBarMiddleMainLogo.BackgroundImage")));
            this.pbTopBarMiddleMainLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbTopBarMiddleMainLogo.Location = new System.Drawing.Point(7, 4);
            this.pbTopBarMiddleMainLogo.Name = "pbTopBarMiddleMainLogo";
            this.pbTopBarMiddleMainLogo.Size = new System.Drawing.Size(167, 47);
            this.pbTopBarMiddleMainLogo.TabIndex = 0;
            this.pbTopBarMiddleMainLogo.TabStop = false;
            // 
            // pbTopBarMiddleMainConnect
            // 
            this.pbTopBarMiddleMainConnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pbTopBarMiddleMainConnect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbTopBarMiddleMainConnect.BackgroundImage")));
            this.pbTopBarMiddleMainConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbTopBarMiddleMainConnect.Location = new System.Drawing.Point(633, 1);
            this.pbTopBarMiddleMainConnect.Name = "pbTopBarMiddleMainConnect";
            this.pbTopBarMiddleMainConnect.Size = new System.Drawing.Size(40, 40);
            this.pbTopBarMiddleMainConnect.TabIndex = 1;
            this.pbTopBarMiddleMainConnect.TabStop = false;
            this.pbTopBarMiddleMainConnect.Click += new System.EventHandler(this.pbTopBarMiddleMainConnect_Click);
            this.pbTopBarMiddleMainConnect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainConnect_MouseDown);
            this.pbTopBarMiddleMainConnect.MouseEnter += new System.EventHandler(this.pbTopBarMiddleMainConnect_MouseEnter);
            this.pbTopBarMiddleMainConnect.MouseLeave += new System.EventHandler(this.pbTopBarMiddleMainConnect_MouseLeave);
            this.pbTopBarMiddleMainConnect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbTopBarMiddleMainConnect_MouseUp);
            // 
            // pnlTopBarMiddleBottom
            // 
            this.pnlTopBarMiddleBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTopBarMiddleBottom.Location = new System.Drawing.Point(0, 55);
            this.pnlTopBarMiddleBottom.Name = "pnlTopBarMiddleBottom";
            this.pnlTopBarMiddleBottom.Size = new System.Drawing.Size(970, 10);
            this.pnlTopBarMiddleBottom.TabIndex = 0;
            // 
            // pnlTopBarRight
            // 
            this.pnlTopBarRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopBarRight.Location = new System.Drawing.Point(980, 0);
            this.pnlTopBarRight.Name = "pnlTopBarRight";
            this.pnlTopBarRight.Size = new System.Drawing.Size(10, 65);
            this.pnlTopBarRight.TabIndex = 1;
            // 
            // pnlTopBarLeft
            // 
            this.pnlTopBarLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTopBarLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlTopBarLeft.Name = "pnlTopBarLeft";
            this.pnlTopBarLeft.Size = new System.Drawing.Size(10, 65);
            this.pnlTopBarLeft.TabIndex = 0;
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.pnlBodyMain);
            this.pnlBody.Controls.Add(this.pnlBodyRight);
            this.pnlBody.Controls.Add(this.pnlBodyLeft);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 65);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(990, 431);
            this.pnlBody.TabIndex = 1;
            // 
            // pnlBodyMain
            // 
            this.pnlBodyMain.Controls.Add(this.pnlBodyMainMiddle);
            this.pnlBodyMain.Controls.Add(this.pnlBodyMainBottom);
            this.pnlBodyMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyMain.Location = new System.Drawing.Point(10, 0);
            this.pnlBodyMain.Name = "pnlBodyMain";
            this.pnlBodyMain.Size = new System.Drawing.Size(970, 431);
            this.pnlBodyMain.TabIndex = 2;
            // 
            // pnlBodyMainMiddle
            // 
            this.pnlBodyMainMiddle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlBodyMainMiddle.Controls.Add(this.pnlBodyMainMiddleViews);
            this.pnlBodyMainMiddle.Controls.Add(this.pnlBodyMainMiddleDeviceList);
            this.pnlBodyMainMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyMainMiddle.Location = new System.Drawing.Point(0, 0);
            this.pnlBodyMainMiddle.Name = "pnlBodyMainMiddle";
            this.pnlBodyMainMiddle.Size = new System.Drawing.Size(970, 421);
            this.pnlBodyMainMiddle.TabIndex = 1;
            // 
            // pnlBodyMainMiddleViews
            // 
            this.pnlBodyMainMiddleViews.Controls.Add(this.pnlBodyMainMiddleViewsMain);
            this.pnlBodyMainMiddleViews.Controls.Add(this.pnlBodyMainMiddleViewsLeft);
            this.pnlBodyMainMiddleViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyMainMiddleViews.Location = new System.Drawing.Point(180, 0);
            this.pnlBodyMainMiddleViews.Name = "pnlBodyMainMiddleViews";
            this.pnlBodyMainMiddleViews.Size = new System.Drawing.Size(790, 421);
            this.pnlBodyMainMiddleViews.TabIndex = 1;
            // 
            // pnlBodyMainMiddleViewsMain
            // 
            this.pnlBodyMainMiddleViewsMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBodyMainMiddleViewsMain.BackgroundImage")));
            this.pnlBodyMainMiddleViewsMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBodyMainMiddleViewsMain.Controls.Add(this.progressBar);
            this.pnlBodyMainMiddleViewsMain.Controls.Add(this.lblStatusDeviceDataHeader);
            this.pnlBodyMainMiddleViewsMain.Controls.Add(this.tbcMain);
            this.pnlBodyMainMiddleViewsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyMainMiddleViewsMain.Location = new System.Drawing.Point(10, 0);
            this.pnlBodyMainMiddleViewsMain.Name = "pnlBodyMainMiddleViewsMain";
            this.pnlBodyMainMiddleViewsMain.Size = new System.Drawing.Size(780, 421);
            this.pnlBodyMainMiddleViewsMain.TabIndex = 2;
            // 
            // lblStatusDeviceDataHeader
            // 
            this.lblStatusDeviceDataHeader.AutoSize = true;
            this.lblStatusDeviceDataHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblStatusDeviceDataHeader.ForeColor = System.Drawing.Color.Black;
            this.lblStatusDeviceDataHeader.Location = new System.Drawing.Point(3, 10);
            this.lblStatusDeviceDataHeader.Name = "lblStatusDeviceDataHeader";
            this.lblStatusDeviceDataHeader.Size = new System.Drawing.Size(96, 20);
            this.lblStatusDeviceDataHeader.TabIndex = 2;
            this.lblStatusDeviceDataHeader.Text = "Device Data";
            // 
            // tbcMain
            // 
            this.tbcMain.Controls.Add(this.tpDeviceDataSystemInfo);
            this.tbcMain.Controls.Add(this.tpDeviceDataBoardParams);
            this.tbcMain.Controls.Add(this.tpDeviceDataUnifiedAccessControl);
            this.tbcMain.Controls.Add(this.tpDeviceDataGridParams);
            this.tbcMain.Controls.Add(this.tpDeviceDataOptimizerData);
            this.tbcMain.Controls.Add(this.tpDeviceDataTools);
            this.tbcMain.ItemSize = new System.Drawing.Size(42, 18);
            this.tbcMain.Location = new System.Drawing.Point(5, 40);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(769, 376);
            this.tbcMain.TabIndex = 0;
            this.tbcMain.Visible = false;
            this.tbcMain.SelectedIndexChanged += new System.EventHandler(this.tbcMain_SelectedIndexChanged);
            // 
            // tpDeviceDataSystemInfo
            // 
            this.tpDeviceDataSystemInfo.Controls.Add(this.systemInformationView);
            this.tpDeviceDataSystemInfo.Location = new System.Drawing.Point(4, 22);
            this.tpDeviceDataSystemInfo.Name = "tpDeviceDataSystemInfo";
            this.tpDeviceDataSystemInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataSystemInfo.Size = new System.Drawing.Size(761, 350);
            this.tpDeviceDataSystemInfo.TabIndex = 0;
            this.tpDeviceDataSystemInfo.Text = "System Information";
            this.tpDeviceDataSystemInfo.UseVisualStyleBackColor = true;
            // 
            // tpDeviceDataBoardParams
            // 
            this.tpDeviceDataBoardParams.Controls.Add(this.boardParametersView);
            this.tpDeviceDataBoardParams.Location = new System.Drawing.Point(4, 22);
            this.tpDeviceDataBoardParams.Name = "tpDeviceDataBoardParams";
            this.tpDeviceDataBoardParams.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataBoardParams.Size = new System.Drawing.Size(761, 350);
            this.tpDeviceDataBoardParams.TabIndex = 4;
            this.tpDeviceDataBoardParams.Text = "Board Parameters";
            this.tpDeviceDataBoardParams.UseVisualStyleBackColor = true;
            // 
            // tpDeviceDataUnifiedAccessControl
            // 
            this.tpDeviceDataUnifiedAccessControl.Controls.Add(this.unifiedAccessView);
            this.tpDeviceDataUnifiedAccessControl.Location = new System.Drawing.Point(4, 22);
            this.tpDeviceDataUnifiedAccessControl.Name = "tpDeviceDataUnifiedAccessControl";
            this.tpDeviceDataUnifiedAccessControl.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataUnifiedAccessControl.Size = new System.Drawing.Size(761, 350);
            this.tpDeviceDataUnifiedAccessControl.TabIndex = 5;
            this.tpDeviceDataUnifiedAccessControl.Text = "Unified Access";
            this.tpDeviceDataUnifiedAccessControl.UseVisualStyleBackColor = true;
            // 
            // tpDeviceDataGridParams
            // 
            this.tpDeviceDataGridParams.Controls.Add(this.gridParametersView);
            this.tpDeviceDataGridParams.Location = new System.Drawing.Point(4, 22);
            this.tpDeviceDataGridParams.Name = "tpDeviceDataGridParams";
            this.tpDeviceDataGridParams.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataGridParams.Size = new System.Drawing.Size(761, 350);
            this.tpDeviceDataGridParams.TabIndex = 1;
            this.tpDeviceDataGridParams.Text = "Grid Parameters";
            this.tpDeviceDataGridParams.UseVisualStyleBackColor = true;
            // 
            // tpDeviceDataOptimizerData
            // 
            this.tpDeviceDataOptimizerData.Controls.Add(this.optimizersView);
            this.tpDeviceDataOptimizerData.Location = new System.Drawing.Point(4, 22);
            this.tpDeviceDataOptimizerData.Name = "tpDeviceDataOptimizerData";
            this.tpDeviceDataOptimizerData.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataOptimizerData.Size = new System.Drawing.Size(761, 350);
            this.tpDeviceDataOptimizerData.TabIndex = 2;
            this.tpDeviceDataOptimizerData.Text = "Power Optimizers Data";
            this.tpDeviceDataOptimizerData.UseVisualStyleBackColor = true;
            // 
            // tpDeviceDataTools
            // 
            this.tpDeviceDataTools.Controls.Add(this.tbcTools);
            this.tpDeviceDataTools.Location = new System.Drawing.Point(4, 22);
            this.tpDeviceDataTools.Name = "tpDeviceDataTools";
            this.tpDeviceDataTools.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataTools.Size = new System.Drawing.Size(761, 350);
            this.tpDeviceDataTools.TabIndex = 3;
            this.tpDeviceDataTools.Text = "Tools";
            this.tpDeviceDataTools.UseVisualStyleBackColor = true;
            // 
            // tbcTools
            // 
            this.tbcTools.Controls.Add(this.tpDeviceDataToolsFirmwareUpgrade);
            this.tbcTools.Controls.Add(this.tpDeviceDataToolsCommTest);
            this.tbcTools.Controls.Add(this.tpDeviceDataToolsBoardReplacement);
            this.tbcTools.Controls.Add(this.tpDeviceDataToolsAdvancedTechTools);
            this.tbcTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcTools.ItemSize = new System.Drawing.Size(300, 21);
            this.tbcTools.Location = new System.Drawing.Point(3, 3);
            this.tbcTools.Name = "tbcTools";
            this.tbcTools.SelectedIndex = 0;
            this.tbcTools.Size = new System.Drawing.Size(755, 344);
            this.tbcTools.TabIndex = 2;
            this.tbcTools.SelectedIndexChanged += new System.EventHandler(this.tbcTools_SelectedIndexChanged);
            // 
            // tpDeviceDataToolsFirmwareUpgrade
            // 
            this.tpDeviceDataToolsFirmwareUpgrade.Controls.Add(this.firmwareUpgradeView);
            this.tpDeviceDataToolsFirmwareUpgrade.Location = new System.Drawing.Point(4, 25);
            this.tpDeviceDataToolsFirmwareUpgrade.Name = "tpDeviceDataToolsFirmwareUpgrade";
            this.tpDeviceDataToolsFirmwareUpgrade.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataToolsFirmwareUpgrade.Size = new System.Drawing.Size(747, 315);
            this.tpDeviceDataToolsFirmwareUpgrade.TabIndex = 0;
            this.tpDeviceDataToolsFirmwareUpgrade.Text = "Firmware Upgrade";
            this.tpDeviceDataToolsFirmwareUpgrade.UseVisualStyleBackColor = true;
            // 
            // tpDeviceDataToolsCommTest
            // 
            this.tpDeviceDataToolsCommTest.Controls.Add(this.commissioningTestView);
            this.tpDeviceDataToolsCommTest.Location = new System.Drawing.Point(4, 25);
            this.tpDeviceDataToolsCommTest.Name = "tpDeviceDataToolsCommTest";
            this.tpDeviceDataToolsCommTest.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataToolsCommTest.Size = new System.Drawing.Size(747, 315);
            this.tpDeviceDataToolsCommTest.TabIndex = 1;
            this.tpDeviceDataToolsCommTest.Text = "Commissioning Test";
            this.tpDeviceDataToolsCommTest.UseVisualStyleBackColor = true;
            // 
            // tpDeviceDataToolsBoardReplacement
            // 
            this.tpDeviceDataToolsBoardReplacement.Controls.Add(this.boardReplacementView);
            this.tpDeviceDataToolsBoardReplacement.Location = new System.Drawing.Point(4, 25);
            this.tpDeviceDataToolsBoardReplacement.Name = "tpDeviceDataToolsBoardReplacement";
            this.tpDeviceDataToolsBoardReplacement.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataToolsBoardReplacement.Size = new System.Drawing.Size(747, 315);
            this.tpDeviceDataToolsBoardReplacement.TabIndex = 2;
            this.tpDeviceDataToolsBoardReplacement.Text = "Board Replacement";
            this.tpDeviceDataToolsBoardReplacement.UseVisualStyleBackColor = true;
            // 
            // tpDeviceDataToolsAdvancedTechTools
            // 
            this.tpDeviceDataToolsAdvancedTechTools.Controls.Add(this.advancedTechnicianView);
            this.tpDeviceDataToolsAdvancedTechTools.Location = new System.Drawing.Point(4, 25);
            this.tpDeviceDataToolsAdvancedTechTools.Name = "tpDeviceDataToolsAdvancedTechTools";
            this.tpDeviceDataToolsAdvancedTechTools.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeviceDataToolsAdvancedTechTools.Size = new System.Drawing.Size(747, 315);
            this.tpDeviceDataToolsAdvancedTechTools.TabIndex = 3;
            this.tpDeviceDataToolsAdvancedTechTools.Text = "Advanced Technician";
            this.tpDeviceDataToolsAdvancedTechTools.UseVisualStyleBackColor = true;
            // 
            // pnlBodyMainMiddleViewsLeft
            // 
            this.pnlBodyMainMiddleViewsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBodyMainMiddleViewsLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlBodyMainMiddleViewsLeft.Name = "pnlBodyMainMiddleViewsLeft";
            this.pnlBodyMainMiddleViewsLeft.Size = new System.Drawing.Size(10, 421);
            this.pnlBodyMainMiddleViewsLeft.TabIndex = 0;
            // 
            // pnlBodyMainMiddleDeviceList
            // 
            this.pnlBodyMainMiddleDeviceList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBodyMainMiddleDeviceList.BackgroundImage")));
            this.pnlBodyMainMiddleDeviceList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBodyMainMiddleDeviceList.Controls.Add(this.btnStatusDeviceListRefresh);
            this.pnlBodyMainMiddleDeviceList.Controls.Add(this.lblStatusDeviceListHeader);
            this.pnlBodyMainMiddleDeviceList.Controls.Add(this.dgvDeviceList);
            this.pnlBodyMainMiddleDeviceList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBodyMainMiddleDeviceList.Location = new System.Drawing.Point(0, 0);
            this.pnlBodyMainMiddleDeviceList.Name = "pnlBodyMainMiddleDeviceList";
            this.pnlBodyMainMiddleDeviceList.Size = new System.Drawing.Size(180, 421);
            this.pnlBodyMainMiddleDeviceList.TabIndex = 0;
            // 
            // btnStatusDeviceListRefresh
            // 
            this.btnStatusDeviceListRefresh.Enabled = false;
            this.btnStatusDeviceListRefresh.Location = new System.Drawing.Point(112, 8);
            this.btnStatusDeviceListRefresh.Name = "btnStatusDeviceListRefresh";
            this.btnStatusDeviceListRefresh.Size = new System.Drawing.Size(59, 23);
            this.btnStatusDeviceListRefresh.TabIndex = 2;
            this.btnStatusDeviceListRefresh.Text = "Refresh";
            this.btnStatusDeviceListRefresh.UseVisualStyleBackColor = true;
            this.btnStatusDeviceListRefresh.Click += new System.EventHandler(this.btnStatusDeviceListRefresh_Click);
            // 
            // lblStatusDeviceListHeader
            // 
            this.lblStatusDeviceListHeader.AutoSize = true;
            this.lblStatusDeviceListHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblStatusDeviceListHeader.ForeColor = System.Drawing.Color.Black;
            this.lblStatusDeviceListHeader.Location = new System.Drawing.Point(3, 10);
            this.lblStatusDeviceListHeader.Name = "lblStatusDeviceListHeader";
            this.lblStatusDeviceListHeader.Size = new System.Drawing.Size(93, 20);
            this.lblStatusDeviceListHeader.TabIndex = 1;
            this.lblStatusDeviceListHeader.Text = "Product List";
            // 
            // dgvDeviceList
            // 
            this.dgvDeviceList.AllowUserToAddRows = false;
            this.dgvDeviceList.AllowUserToDeleteRows = false;
            this.dgvDeviceList.AllowUserToResizeColumns = false;
            this.dgvDeviceList.AllowUserToResizeRows = false;
            this.dgvDeviceList.BackgroundColor = System.Drawing.Color.White;
            this.dgvDeviceList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDeviceList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeviceList.ColumnHeadersVisible = false;
            this.dgvDeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevListImgAct,
            this.colDevListImg,
            this.colDevListName,
            this.colDevListType});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeviceList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDeviceList.GridColor = System.Drawing.Color.DimGray;
            this.dgvDeviceList.Location = new System.Drawing.Point(5, 40);
            this.dgvDeviceList.MultiSelect = false;
            this.dgvDeviceList.Name = "dgvDeviceList";
            this.dgvDeviceList.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDeviceList.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDeviceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeviceList.ShowCellErrors = false;
            this.dgvDeviceList.ShowEditingIcon = false;
            this.dgvDeviceList.ShowRowErrors = false;
            this.dgvDeviceList.Size = new System.Drawing.Size(169, 374);
            this.dgvDeviceList.TabIndex = 0;
            // 
            // colDevListImgAct
            // 
            this.colDevListImgAct.HeaderText = "ImageAct";
            this.colDevListImgAct.Name = "colDevListImgAct";
            this.colDevListImgAct.ReadOnly = true;
            this.colDevListImgAct.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevListImgAct.Width = 20;
            // 
            // colDevListImg
            // 
            this.colDevListImg.HeaderText = "Image";
            this.colDevListImg.Name = "colDevListImg";
            this.colDevListImg.ReadOnly = true;
            this.colDevListImg.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevListImg.Width = 50;
            // 
            // colDevListName
            // 
            this.colDevListName.HeaderText = "Name";
            this.colDevListName.Name = "colDevListName";
            this.colDevListName.ReadOnly = true;
            this.colDevListName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevListName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevListName.Width = 85;
            // 
            // colDevListType
            // 
            this.colDevListType.HeaderText = "";
            this.colDevListType.Name = "colDevListType";
            this.colDevListType.ReadOnly = true;
            this.colDevListType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevListType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevListType.Visible = false;
            this.colDevListType.Width = 5;
            // 
            // pnlBodyMainBottom
            // 
            this.pnlBodyMainBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBodyMainBottom.Location = new System.Drawing.Point(0, 421);
            this.pnlBodyMainBottom.Name = "pnlBodyMainBottom";
            this.pnlBodyMainBottom.Size = new System.Drawing.Size(970, 10);
            this.pnlBodyMainBottom.TabIndex = 0;
            // 
            // pnlBodyRight
            // 
            this.pnlBodyRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBodyRight.Location = new System.Drawing.Point(980, 0);
            this.pnlBodyRight.Name = "pnlBodyRight";
            this.pnlBodyRight.Size = new System.Drawing.Size(10, 431);
            this.pnlBodyRight.TabIndex = 1;
            // 
            // pnlBodyLeft
            // 
            this.pnlBodyLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBodyLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlBodyLeft.Name = "pnlBodyLeft";
            this.pnlBodyLeft.Size = new System.Drawing.Size(10, 431);
            this.pnlBodyLeft.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.BarText = "";
            this.progressBar.Location = new System.Drawing.Point(175, 8);
            this.progressBar.Maximum = 100;
            this.progressBar.Minimum = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(596, 24);
            this.progressBar.TabIndex = 3;
            this.progressBar.Value = 0;
            this.progressBar.Visible = false;
            // 
            // systemInformationView
            // 
            this.systemInformationView.BackColor = System.Drawing.Color.White;
            this.systemInformationView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemInformationView.Location = new System.Drawing.Point(3, 3);
            this.systemInformationView.Name = "systemInformationView";
            this.systemInformationView.Size = new System.Drawing.Size(755, 344);
            this.systemInformationView.TabIndex = 0;
            this.systemInformationView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.systemInformationView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.systemInformationView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.systemInformationView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.systemInformationView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.systemInformationView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            // 
            // boardParametersView
            // 
            this.boardParametersView.BackColor = System.Drawing.Color.White;
            this.boardParametersView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boardParametersView.Location = new System.Drawing.Point(3, 3);
            this.boardParametersView.Name = "boardParametersView";
            this.boardParametersView.Size = new System.Drawing.Size(755, 344);
            this.boardParametersView.TabIndex = 0;
            this.boardParametersView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.boardParametersView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.boardParametersView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.boardParametersView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.boardParametersView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.boardParametersView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            // 
            // unifiedAccessView
            // 
            this.unifiedAccessView.BackColor = System.Drawing.Color.White;
            this.unifiedAccessView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unifiedAccessView.Location = new System.Drawing.Point(3, 3);
            this.unifiedAccessView.Name = "unifiedAccessView";
            this.unifiedAccessView.Size = new System.Drawing.Size(755, 344);
            this.unifiedAccessView.TabIndex = 0;
            this.unifiedAccessView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.unifiedAccessView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.unifiedAccessView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.unifiedAccessView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.unifiedAccessView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.unifiedAccessView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            // 
            // gridParametersView
            // 
            this.gridParametersView.BackColor = System.Drawing.Color.White;
            this.gridParametersView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParametersView.Location = new System.Drawing.Point(3, 3);
            this.gridParametersView.Name = "gridParametersView";
            this.gridParametersView.Size = new System.Drawing.Size(755, 344);
            this.gridParametersView.TabIndex = 0;
            this.gridParametersView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.gridParametersView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.gridParametersView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.gridParametersView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.gridParametersView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.gridParametersView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            this.gridParametersView.OnNotifyConnectionLost += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyConnectionLostEventHandler(this.seuc_OnNotifyConnectionLost);
            // 
            // optimizersView
            // 
            this.optimizersView.BackColor = System.Drawing.Color.White;
            this.optimizersView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optimizersView.Location = new System.Drawing.Point(3, 3);
            this.optimizersView.Name = "optimizersView";
            this.optimizersView.Size = new System.Drawing.Size(755, 344);
            this.optimizersView.TabIndex = 0;
            this.optimizersView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.optimizersView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.optimizersView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.optimizersView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.optimizersView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.optimizersView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            this.optimizersView.OnUpdateTelemProgress += new ConfigurationTool.Src.Ui.Views.OptimizersView.OnUpdateTelemProgressEventHandler(this.optView_OnUpdateTelemProgress);
            // 
            // firmwareUpgradeView
            // 
            this.firmwareUpgradeView.BackColor = System.Drawing.Color.White;
            this.firmwareUpgradeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmwareUpgradeView.Location = new System.Drawing.Point(3, 3);
            this.firmwareUpgradeView.Name = "firmwareUpgradeView";
            this.firmwareUpgradeView.Size = new System.Drawing.Size(741, 309);
            this.firmwareUpgradeView.TabIndex = 0;
            this.firmwareUpgradeView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.firmwareUpgradeView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.firmwareUpgradeView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.firmwareUpgradeView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.firmwareUpgradeView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.firmwareUpgradeView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            this.firmwareUpgradeView.OnNotifyUpgradeStatusStart += new ConfigurationTool.Src.Ui.Views.FirmwareUpgradeView.OnNotifyUpgradeStatusStartEventHandler(this.firmwareUpgradeView_OnNotifyUpgradeStatusStart);
            this.firmwareUpgradeView.OnNotifyUpgradeStatusEnd += new ConfigurationTool.Src.Ui.Views.FirmwareUpgradeView.OnNotifyUpgradeStatusEndEventHandler(this.firmwareUpgradeView_OnNotifyUpgradeStatusEnd);
            this.firmwareUpgradeView.NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk += new ConfigurationTool.Src.Ui.Views.FirmwareUpgradeView.NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOkEventHandler(this.seuc_OnNotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk);
            this.firmwareUpgradeView.NotifyFullUpdateRequired += new ConfigurationTool.Src.Ui.Views.FirmwareUpgradeView.NotifyFullUpdateRequiredEventHandler(this.seuc_OnNotifyFullUpdateRequired);
            this.firmwareUpgradeView.OnNotifyConnectionLost += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyConnectionLostEventHandler(this.seuc_OnNotifyConnectionLost);
            // 
            // commissioningTestView
            // 
            this.commissioningTestView.BackColor = System.Drawing.Color.White;
            this.commissioningTestView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commissioningTestView.Location = new System.Drawing.Point(3, 3);
            this.commissioningTestView.Name = "commissioningTestView";
            this.commissioningTestView.Size = new System.Drawing.Size(741, 309);
            this.commissioningTestView.TabIndex = 0;
            this.commissioningTestView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.commissioningTestView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.commissioningTestView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.commissioningTestView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.commissioningTestView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.commissioningTestView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            // 
            // boardReplacementView
            // 
            this.boardReplacementView.BackColor = System.Drawing.Color.White;
            this.boardReplacementView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boardReplacementView.Location = new System.Drawing.Point(3, 3);
            this.boardReplacementView.Name = "boardReplacementView";
            this.boardReplacementView.Size = new System.Drawing.Size(741, 309);
            this.boardReplacementView.TabIndex = 0;
            this.boardReplacementView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.boardReplacementView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.boardReplacementView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.boardReplacementView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.boardReplacementView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.boardReplacementView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            this.boardReplacementView.OnCommBoardIDChanged += new ConfigurationTool.Src.Ui.Views.BoardReplacementView.OnCommBoardIDChangedEventHandler(this.boardReplacementView_OnCommBoardIDChanged);
            this.boardReplacementView.OnNotifyRefreshRequired += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyRefreshRequiredEventHandler(this.boardReplacementView_OnNotifyRefreshRequired);
            // 
            // advancedTechnicianView
            // 
            this.advancedTechnicianView.BackColor = System.Drawing.Color.White;
            this.advancedTechnicianView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedTechnicianView.Location = new System.Drawing.Point(3, 3);
            this.advancedTechnicianView.Name = "advancedTechnicianView";
            this.advancedTechnicianView.Size = new System.Drawing.Size(741, 309);
            this.advancedTechnicianView.TabIndex = 0;
            this.advancedTechnicianView.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.advancedTechnicianView.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.advancedTechnicianView.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.advancedTechnicianView.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.dm_NotifyTimeout);
            this.advancedTechnicianView.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.dm_NotifyAckNotReceived);
            this.advancedTechnicianView.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.dm_NotifyNack);
            this.advancedTechnicianView.OnCommBoardIDChanged += new ConfigurationTool.Src.Ui.Views.AdvancedTechnicianView.OnCommBoardIDChangedEventHandler(this.boardReplacementView_OnCommBoardIDChanged);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(990, 496);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlTopBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZalbeRa Inverter Configuration Tool v2.0";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.pnlTopBar.ResumeLayout(false);
            this.pnlTopBarMiddle.ResumeLayout(false);
            this.pnlTopBarMiddleMain.ResumeLayout(false);
            this.pnlTopBarMiddleMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainPrefrences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainSupport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopBarMiddleMainConnect)).EndInit();
            this.pnlBody.ResumeLayout(false);
            this.pnlBodyMain.ResumeLayout(false);
            this.pnlBodyMainMiddle.ResumeLayout(false);
            this.pnlBodyMainMiddleViews.ResumeLayout(false);
            this.pnlBodyMainMiddleViewsMain.ResumeLayout(false);
            this.pnlBodyMainMiddleViewsMain.PerformLayout();
            this.tbcMain.ResumeLayout(false);
            this.tpDeviceDataSystemInfo.ResumeLayout(false);
            this.tpDeviceDataBoardParams.ResumeLayout(false);
            this.tpDeviceDataUnifiedAccessControl.ResumeLayout(false);
            this.tpDeviceDataGridParams.ResumeLayout(false);
            this.tpDeviceDataOptimizerData.ResumeLayout(false);
            this.tpDeviceDataTools.ResumeLayout(false);
            this.tbcTools.ResumeLayout(false);
            this.tpDeviceDataToolsFirmwareUpgrade.ResumeLayout(false);
            this.tpDeviceDataToolsCommTest.ResumeLayout(false);
            this.tpDeviceDataToolsBoardReplacement.ResumeLayout(false);
            this.tpDeviceDataToolsAdvancedTechTools.ResumeLayout(false);
            this.pnlBodyMainMiddleDeviceList.ResumeLayout(false);
            this.pnlBodyMainMiddleDeviceList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTopBar;
        private System.Windows.Forms.Panel pnlTopBarLeft;
        private System.Windows.Forms.Panel pnlTopBarMiddle;
        private System.Windows.Forms.Panel pnlTopBarRight;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.Panel pnlBodyMain;
        private System.Windows.Forms.Panel pnlBodyRight;
        private System.Windows.Forms.Panel pnlBodyLeft;
        private System.Windows.Forms.Panel pnlTopBarMiddleMain;
        private System.Windows.Forms.Panel pnlTopBarMiddleBottom;
        private System.Windows.Forms.Panel pnlBodyMainMiddle;
        private System.Windows.Forms.Panel pnlBodyMainMiddleDeviceList;
        private System.Windows.Forms.Panel pnlBodyMainBottom;
        private System.Windows.Forms.Panel pnlBodyMainMiddleViews;
        private System.Windows.Forms.Panel pnlBodyMainMiddleViewsMain;
        private System.Windows.Forms.Panel pnlBodyMainMiddleViewsLeft;
        private System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tpDeviceDataSystemInfo;
        private System.Windows.Forms.TabPage tpDeviceDataGridParams;
        private System.Windows.Forms.DataGridView dgvDeviceList;
        private System.Windows.Forms.TabPage tpDeviceDataOptimizerData;
        private System.Windows.Forms.TabPage tpDeviceDataTools;
        private System.Windows.Forms.Label lblStatusDeviceDataHeader;
        private System.Windows.Forms.Label lblStatusDeviceListHeader;
        private System.Windows.Forms.PictureBox pbTopBarMiddleMainConnect;
        private System.Windows.Forms.PictureBox pbTopBarMiddleMainLogo;
        private System.Windows.Forms.Label lblTopBarMiddleMainExit;
        private System.Windows.Forms.PictureBox pbTopBarMiddleMainExit;
        private System.Windows.Forms.Label lblTopBarMiddleMainPrefrences;
        private System.Windows.Forms.PictureBox pbTopBarMiddleMainPrefrences;
        private System.Windows.Forms.Label lblTopBarMiddleMainSupport;
        private System.Windows.Forms.PictureBox pbTopBarMiddleMainSupport;
        private System.Windows.Forms.Label lblTopBarMiddleMainRefresh;
        private System.Windows.Forms.PictureBox pbTopBarMiddleMainRefresh;
        private System.Windows.Forms.Label lblTopBarMiddleMainConnect;
        private System.Windows.Forms.Label lblTopBarMiddleMainStatusValue;
        private System.Windows.Forms.Label lblTopBarMiddleMainStatus;
        private ConfigurationTool.Src.Ui.DesignItems.SEProgressBar progressBar;
        private System.Windows.Forms.Label lblTopBarMiddleMainStatusConnectionDetails;
        private System.Windows.Forms.TabPage tpDeviceDataBoardParams;
        private ConfigurationTool.Src.Ui.Views.SystemInformationView systemInformationView;
        private ConfigurationTool.Src.Ui.Views.GridParametersView gridParametersView;
        private ConfigurationTool.Src.Ui.Views.BoardParametersView boardParametersView;
        private ConfigurationTool.Src.Ui.Views.OptimizersView optimizersView;
        private System.Windows.Forms.DataGridViewImageColumn colDevListImgAct;
        private System.Windows.Forms.DataGridViewImageColumn colDevListImg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevListName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevListType;
        private System.Windows.Forms.TabControl tbcTools;
        private System.Windows.Forms.TabPage tpDeviceDataToolsFirmwareUpgrade;
        private System.Windows.Forms.TabPage tpDeviceDataToolsCommTest;
        private System.Windows.Forms.TabPage tpDeviceDataToolsBoardReplacement;
        private ConfigurationTool.Src.Ui.Views.FirmwareUpgradeView firmwareUpgradeView;
        private ConfigurationTool.Src.Ui.Views.CommissioningTestView commissioningTestView;
        private ConfigurationTool.Src.Ui.Views.BoardReplacementView boardReplacementView;
        private System.Windows.Forms.Button btnStatusDeviceListRefresh;
        private System.Windows.Forms.TabPage tpDeviceDataUnifiedAccessControl;
        private ConfigurationTool.Src.Ui.Views.UnifiedAccessView unifiedAccessView;
        private System.Windows.Forms.TabPage tpDeviceDataToolsAdvancedTechTools;
        private ConfigurationTool.Src.Ui.Views.AdvancedTechnicianView advancedTechnicianView;
    }
}
