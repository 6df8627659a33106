namespace ConfigurationTool.Src.Ui.Screens
{
    partial class ConnectionForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionForm));
            this.lblConnectionFormHeader = new System.Windows.Forms.Label();
            this.btnConnectionFormConnect = new System.Windows.Forms.Button();
            this.btnConnectionFormCancel = new System.Windows.Forms.Button();
            this.lblConnectionFormSerialCOMPort = new System.Windows.Forms.Label();
            this.lblConnectionFormConnectionType = new System.Windows.Forms.Label();
            this.cmbConnectionFormConnectionType = new System.Windows.Forms.ComboBox();
            this.cmbConnectionFormSerialCOMPort = new System.Windows.Forms.ComboBox();
            this.pnlConnectionFormSerial = new System.Windows.Forms.Panel();
            this.dgvDetection = new System.Windows.Forms.DataGridView();
            this.dgvColAutoDetectDeviceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvColAutoDetectPortiaID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvColAutoDetectCOMPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvColAutoDetectDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlConnectionFormTCP = new System.Windows.Forms.Panel();
            this.txtConnectionFormTCPPort = new System.Windows.Forms.TextBox();
            this.txtConnectionFormTCPIPAddress = new System.Windows.Forms.TextBox();
            this.lblConnectionFormTCPPort = new System.Windows.Forms.Label();
            this.lblConnectionFormTCPIPAddress = new System.Windows.Forms.Label();
            this.chkConnectionFormDisplayAtStartup = new System.Windows.Forms.CheckBox();
            this.pnlConnectionFormPortReplicator = new System.Windows.Forms.Panel();
            this.txtConnectionFormPortReplicatorPortiaID = new System.Windows.Forms.TextBox();
            this.lblConnectionFormPortReplicatorPortiaID = new System.Windows.Forms.Label();
            this.txtConnectionFormPortReplicatorReplicatorPort = new System.Windows.Forms.TextBox();
            this.txtConnectionFormPortReplicatorReplicatorAddress = new System.Windows.Forms.TextBox();
            this.lblConnectionFormPortReplicatorReplicatorPort = new System.Windows.Forms.Label();
            this.lblConnectionFormPortReplicatorReplicatorAddress = new System.Windows.Forms.Label();
            this.chkConnectionFormSerialManual = new System.Windows.Forms.CheckBox();
            this.btnConnectionFormSerialAutoRefresh = new System.Windows.Forms.Button();
            this.lblConnectionFormConnectionTypeValue = new System.Windows.Forms.Label();
            this.pbrDetection = new ConfigurationTool.Src.Ui.DesignItems.SEProgressBar();
            this.pnlConnectionFormSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetection)).BeginInit();
            this.pnlConnectionFormTCP.SuspendLayout();
            this.pnlConnectionFormPortReplicator.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConnectionFormHeader
            // 
            this.lblConnectionFormHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormHeader.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormHeader.Location = new System.Drawing.Point(1, 2);
            this.lblConnectionFormHeader.Name = "lblConnectionFormHeader";
            this.lblConnectionFormHeader.Size = new System.Drawing.Size(374, 31);
            this.lblConnectionFormHeader.TabIndex = 0;
            this.lblConnectionFormHeader.Text = "Connect to Device";
            this.lblConnectionFormHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConnectionFormHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseDown);
            this.lblConnectionFormHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseMove);
            this.lblConnectionFormHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseUp);
            // 
            // btnConnectionFormConnect
            // 
            this.btnConnectionFormConnect.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnConnectionFormConnect.Location = new System.Drawing.Point(263, 206);
            this.btnConnectionFormConnect.Name = "btnConnectionFormConnect";
            this.btnConnectionFormConnect.Size = new System.Drawing.Size(101, 31);
            this.btnConnectionFormConnect.TabIndex = 1;
            this.btnConnectionFormConnect.Text = "Connect";
            this.btnConnectionFormConnect.UseVisualStyleBackColor = true;
            this.btnConnectionFormConnect.Click += new System.EventHandler(this.btnConnectionFormConnect_Click);
            // 
            // btnConnectionFormCancel
            // 
            this.btnConnectionFormCancel.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnConnectionFormCancel.Location = new System.Drawing.Point(12, 206);
            this.btnConnectionFormCancel.Name = "btnConnectionFormCancel";
            this.btnConnectionFormCancel.Size = new System.Drawing.Size(101, 31);
            this.btnConnectionFormCancel.TabIndex = 2;
            this.btnConnectionFormCancel.Text = "Cancel";
            this.btnConnectionFormCancel.UseVisualStyleBackColor = true;
            this.btnConnectionFormCancel.Click += new System.EventHandler(this.btnConnectionFormCancel_Click);
            // 
            // lblConnectionFormSerialCOMPort
            // 
            this.lblConnectionFormSerialCOMPort.AutoSize = true;
            this.lblConnectionFormSerialCOMPort.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormSerialCOMPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormSerialCOMPort.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormSerialCOMPort.Location = new System.Drawing.Point(10, 52);
            this.lblConnectionFormSerialCOMPort.Name = "lblConnectionFormSerialCOMPort";
            this.lblConnectionFormSerialCOMPort.Size = new System.Drawing.Size(68, 16);
            this.lblConnectionFormSerialCOMPort.TabIndex = 22;
            this.lblConnectionFormSerialCOMPort.Text = "COM Port:";
            this.lblConnectionFormSerialCOMPort.Visible = false;
            // 
            // lblConnectionFormConnectionType
            // 
            this.lblConnectionFormConnectionType.AutoSize = true;
            this.lblConnectionFormConnectionType.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormConnectionType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormConnectionType.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormConnectionType.Location = new System.Drawing.Point(10, 43);
            this.lblConnectionFormConnectionType.Name = "lblConnectionFormConnectionType";
            this.lblConnectionFormConnectionType.Size = new System.Drawing.Size(113, 16);
            this.lblConnectionFormConnectionType.TabIndex = 20;
            this.lblConnectionFormConnectionType.Text = "Connection Type:";
            // 
            // cmbConnectionFormConnectionType
            // 
            this.cmbConnectionFormConnectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectionFormConnectionType.FormattingEnabled = true;
            this.cmbConnectionFormConnectionType.Location = new System.Drawing.Point(206, 40);
            this.cmbConnectionFormConnectionType.Name = "cmbConnectionFormConnectionType";
            this.cmbConnectionFormConnectionType.Size = new System.Drawing.Size(162, 21);
            this.cmbConnectionFormConnectionType.TabIndex = 31;
            this.cmbConnectionFormConnectionType.SelectedIndexChanged += new System.EventHandler(this.cmbConnectionFormConnectionType_SelectedIndexChanged);
            // 
            // cmbConnectionFormSerialCOMPort
            // 
            this.cmbConnectionFormSerialCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectionFormSerialCOMPort.FormattingEnabled = true;
            this.cmbConnectionFormSerialCOMPort.Location = new System.Drawing.Point(206, 51);
            this.cmbConnectionFormSerialCOMPort.Name = "cmbConnectionFormSerialCOMPort";
            this.cmbConnectionFormSerialCOMPort.Size = new System.Drawing.Size(162, 21);
            this.cmbConnectionFormSerialCOMPort.TabIndex = 32;
            this.cmbConnectionFormSerialCOMPort.Visible = false;
            this.cmbConnectionFormSerialCOMPort.SelectedIndexChanged += new System.EventHandler(this.cmbConnectionFormSerialCOMPort_SelectedIndexChanged);
            // 
            // pnlConnectionFormSerial
            // 
            this.pnlConnectionFormSerial.BackColor = System.Drawing.Color.Transparent;
            this.pnlConnectionFormSerial.Controls.Add(this.pbrDetection);
            this.pnlConnectionFormSerial.Controls.Add(this.cmbConnectionFormSerialCOMPort);
            this.pnlConnectionFormSerial.Controls.Add(this.lblConnectionFormSerialCOMPort);
            this.pnlConnectionFormSerial.Controls.Add(this.dgvDetection);
            this.pnlConnectionFormSerial.Location = new System.Drawing.Point(0, 64);
            this.pnlConnectionFormSerial.Name = "pnlConnectionFormSerial";
            this.pnlConnectionFormSerial.Size = new System.Drawing.Size(375, 120);
            this.pnlConnectionFormSerial.TabIndex = 39;
            // 
            // dgvDetection
            // 
            this.dgvDetection.AllowUserToAddRows = false;
            this.dgvDetection.AllowUserToDeleteRows = false;
            this.dgvDetection.AllowUserToResizeColumns = false;
            this.dgvDetection.AllowUserToResizeRows = false;
            this.dgvDetection.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.dgvDetection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDetection.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetection.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvColAutoDetectDeviceType,
            this.dgvColAutoDetectPortiaID,
            this.dgvColAutoDetectCOMPort,
            this.dgvColAutoDetectDescription});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetection.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDetection.GridColor = System.Drawing.Color.DimGray;
            this.dgvDetection.Location = new System.Drawing.Point(3, 1);
            this.dgvDetection.MultiSelect = false;
            this.dgvDetection.Name = "dgvDetection";
            this.dgvDetection.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetection.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDetection.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetection.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDetection.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDetection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetection.ShowCellErrors = false;
            this.dgvDetection.ShowEditingIcon = false;
            this.dgvDetection.ShowRowErrors = false;
            this.dgvDetection.Size = new System.Drawing.Size(368, 118);
            this.dgvDetection.TabIndex = 55;
            this.dgvDetection.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetection_CellDoubleClick);
            // 
            // dgvColAutoDetectDeviceType
            // 
            this.dgvColAutoDetectDeviceType.HeaderText = "Product";
            this.dgvColAutoDetectDeviceType.Name = "dgvColAutoDetectDeviceType";
            this.dgvColAutoDetectDeviceType.ReadOnly = true;
            this.dgvColAutoDetectDeviceType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvColAutoDetectDeviceType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvColAutoDetectDeviceType.Width = 120;
            // 
            // dgvColAutoDetectPortiaID
            // 
            this.dgvColAutoDetectPortiaID.HeaderText = "ID";
            this.dgvColAutoDetectPortiaID.Name = "dgvColAutoDetectPortiaID";
            this.dgvColAutoDetectPortiaID.ReadOnly = true;
            this.dgvColAutoDetectPortiaID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvColAutoDetectPortiaID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvColAutoDetectPortiaID.Width = 80;
            // 
            // dgvColAutoDetectCOMPort
            // 
            this.dgvColAutoDetectCOMPort.HeaderText = "COM";
            this.dgvColAutoDetectCOMPort.Name = "dgvColAutoDetectCOMPort";
            this.dgvColAutoDetectCOMPort.ReadOnly = true;
            this.dgvColAutoDetectCOMPort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvColAutoDetectCOMPort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvColAutoDetectCOMPort.Width = 50;
            // 
            // dgvColAutoDetectDescription
            // 
            this.dgvColAutoDetectDescription.HeaderText = "Description";
            this.dgvColAutoDetectDescription.Name = "dgvColAutoDetectDescription";
            this.dgvColAutoDetectDescription.ReadOnly = true;
            this.dgvColAutoDetectDescription.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvColAutoDetectDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlConnectionFormTCP
            // 
            this.pnlConnectionFormTCP.BackColor = System.Drawing.Color.Transparent;
            this.pnlConnectionFormTCP.Controls.Add(this.txtConnectionFormTCPPort);
            this.pnlConnectionFormTCP.Controls.Add(this.txtConnectionFormTCPIPAddress);
            this.pnlConnectionFormTCP.Controls.Add(this.lblConnectionFormTCPPort);
            this.pnlConnectionFormTCP.Controls.Add(this.lblConnectionFormTCPIPAddress);
            this.pnlConnectionFormTCP.Location = new System.Drawing.Point(0, 64);
            this.pnlConnectionFormTCP.Name = "pnlConnectionFormTCP";
            this.pnlConnectionFormTCP.Size = new System.Drawing.Size(375, 120);
            this.pnlConnectionFormTCP.TabIndex = 40;
            // 
            // txtConnectionFormTCPPort
            // 
            this.txtConnectionFormTCPPort.Location = new System.Drawing.Point(205, 67);
            this.txtConnectionFormTCPPort.Name = "txtConnectionFormTCPPort";
            this.txtConnectionFormTCPPort.Size = new System.Drawing.Size(161, 20);
            this.txtConnectionFormTCPPort.TabIndex = 37;
            this.txtConnectionFormTCPPort.TextChanged += new System.EventHandler(this.txtConnectionForm_TextChanged);
            // 
            // txtConnectionFormTCPIPAddress
            // 
            this.txtConnectionFormTCPIPAddress.Location = new System.Drawing.Point(205, 32);
            this.txtConnectionFormTCPIPAddress.Name = "txtConnectionFormTCPIPAddress";
            this.txtConnectionFormTCPIPAddress.Size = new System.Drawing.Size(161, 20);
            this.txtConnectionFormTCPIPAddress.TabIndex = 36;
            this.txtConnectionFormTCPIPAddress.TextChanged += new System.EventHandler(this.txtConnectionForm_TextChanged);
            // 
            // lblConnectionFormTCPPort
            // 
            this.lblConnectionFormTCPPort.AutoSize = true;
            this.lblConnectionFormTCPPort.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormTCPPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormTCPPort.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormTCPPort.Location = new System.Drawing.Point(10, 68);
            this.lblConnectionFormTCPPort.Name = "lblConnectionFormTCPPort";
            this.lblConnectionFormTCPPort.Size = new System.Drawing.Size(35, 16);
            this.lblConnectionFormTCPPort.TabIndex = 35;
            this.lblConnectionFormTCPPort.Text = "Port:";
            // 
            // lblConnectionFormTCPIPAddress
            // 
            this.lblConnectionFormTCPIPAddress.AutoSize = true;
            this.lblConnectionFormTCPIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormTCPIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormTCPIPAddress.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormTCPIPAddress.Location = new System.Drawing.Point(10, 33);
            this.lblConnectionFormTCPIPAddress.Name = "lblConnectionFormTCPIPAddress";
            this.lblConnectionFormTCPIPAddress.Size = new System.Drawing.Size(77, 16);
            this.lblConnectionFormTCPIPAddress.TabIndex = 33;
            this.lblConnectionFormTCPIPAddress.Text = "IP Address:";
            // 
            // chkConnectionFormDisplayAtStartup
            // 
            this.chkConnectionFormDisplayAtStartup.AutoSize = true;
            this.chkConnectionFormDisplayAtStartup.BackColor = System.Drawing.Color.Transparent;
            this.chkConnectionFormDisplayAtStartup.Checked = true;
            this.chkConnectionFormDisplayAtStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConnectionFormDisplayAtStartup.Location = new System.Drawing.Point(255, 188);
            this.chkConnectionFormDisplayAtStartup.Name = "chkConnectionFormDisplayAtStartup";
            this.chkConnectionFormDisplayAtStartup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkConnectionFormDisplayAtStartup.Size = new System.Drawing.Size(107, 17);
            this.chkConnectionFormDisplayAtStartup.TabIndex = 51;
            this.chkConnectionFormDisplayAtStartup.Text = "Display at startup";
            this.chkConnectionFormDisplayAtStartup.UseVisualStyleBackColor = true;
            // 
            // pnlConnectionFormPortReplicator
            // 
            this.pnlConnectionFormPortReplicator.BackColor = System.Drawing.Color.Transparent;
            this.pnlConnectionFormPortReplicator.Controls.Add(this.txtConnectionFormPortReplicatorPortiaID);
            this.pnlConnectionFormPortReplicator.Controls.Add(this.lblConnectionFormPortReplicatorPortiaID);
            this.pnlConnectionFormPortReplicator.Controls.Add(this.txtConnectionFormPortReplicatorReplicatorPort);
            this.pnlConnectionFormPortReplicator.Controls.Add(this.txtConnectionFormPortReplicatorReplicatorAddress);
            this.pnlConnectionFormPortReplicator.Controls.Add(this.lblConnectionFormPortReplicatorReplicatorPort);
            this.pnlConnectionFormPortReplicator.Controls.Add(this.lblConnectionFormPortReplicatorReplicatorAddress);
            this.pnlConnectionFormPortReplicator.Location = new System.Drawing.Point(0, 64);
            this.pnlConnectionFormPortReplicator.Name = "pnlConnectionFormPortReplicator";
            this.pnlConnectionFormPortReplicator.Size = new System.Drawing.Size(375, 120);
            this.pnlConnectionFormPortReplicator.TabIndex = 53;
            // 
            // txtConnectionFormPortReplicatorPortiaID
            // 
            this.txtConnectionFormPortReplicatorPortiaID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtConnectionFormPortReplicatorPortiaID.Location = new System.Drawing.Point(205, 81);
            this.txtConnectionFormPortReplicatorPortiaID.Name = "txtConnectionFormPortReplicatorPortiaID";
            this.txtConnectionFormPortReplicatorPortiaID.Size = new System.Drawing.Size(161, 20);
            this.txtConnectionFormPortReplicatorPortiaID.TabIndex = 39;
            this.txtConnectionFormPortReplicatorPortiaID.TextChanged += new System.EventHandler(this.txtConnectionForm_TextChanged);
            // 
            // lblConnectionFormPortReplicatorPortiaID
            // 
            this.lblConnectionFormPortReplicatorPortiaID.AutoSize = true;
            this.lblConnectionFormPortReplicatorPortiaID.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormPortReplicatorPortiaID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormPortReplicatorPortiaID.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormPortReplicatorPortiaID.Location = new System.Drawing.Point(10, 82);
            this.lblConnectionFormPortReplicatorPortiaID.Name = "lblConnectionFormPortReplicatorPortiaID";
            this.lblConnectionFormPortReplicatorPortiaID.Size = new System.Drawing.Size(141, 16);
            this.lblConnectionFormPortReplicatorPortiaID.TabIndex = 38;
            this.lblConnectionFormPortReplicatorPortiaID.Text = "Comm. Board ID: (hex)";
            // 
            // txtConnectionFormPortReplicatorReplicatorPort
            // 
            this.txtConnectionFormPortReplicatorReplicatorPort.Location = new System.Drawing.Point(205, 49);
            this.txtConnectionFormPortReplicatorReplicatorPort.Name = "txtConnectionFormPortReplicatorReplicatorPort";
            this.txtConnectionFormPortReplicatorReplicatorPort.Size = new System.Drawing.Size(161, 20);
            this.txtConnectionFormPortReplicatorReplicatorPort.TabIndex = 37;
            this.txtConnectionFormPortReplicatorReplicatorPort.TextChanged += new System.EventHandler(this.txtConnectionForm_TextChanged);
            // 
            // txtConnectionFormPortReplicatorReplicatorAddress
            // 
            this.txtConnectionFormPortReplicatorReplicatorAddress.Location = new System.Drawing.Point(205, 17);
            this.txtConnectionFormPortReplicatorReplicatorAddress.Name = "txtConnectionFormPortReplicatorReplicatorAddress";
            this.txtConnectionFormPortReplicatorReplicatorAddress.Size = new System.Drawing.Size(161, 20);
            this.txtConnectionFormPortReplicatorReplicatorAddress.TabIndex = 36;
            this.txtConnectionFormPortReplicatorReplicatorAddress.TextChanged += new System.EventHandler(this.txtConnectionForm_TextChanged);
            // 
            // lblConnectionFormPortReplicatorReplicatorPort
            // 
            this.lblConnectionFormPortReplicatorReplicatorPort.AutoSize = true;
            this.lblConnectionFormPortReplicatorReplicatorPort.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormPortReplicatorReplicatorPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormPortReplicatorReplicatorPort.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormPortReplicatorReplicatorPort.Location = new System.Drawing.Point(10, 50);
            this.lblConnectionFormPortReplicatorReplicatorPort.Name = "lblConnectionFormPortReplicatorReplicatorPort";
            this.lblConnectionFormPortReplicatorReplicatorPort.Size = new System.Drawing.Size(100, 16);
            this.lblConnectionFormPortReplicatorReplicatorPort.TabIndex = 35;
            this.lblConnectionFormPortReplicatorReplicatorPort.Text = "Replicator Port:";
            // 
            // lblConnectionFormPortReplicatorReplicatorAddress
            // 
            this.lblConnectionFormPortReplicatorReplicatorAddress.AutoSize = true;
            this.lblConnectionFormPortReplicatorReplicatorAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormPortReplicatorReplicatorAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormPortReplicatorReplicatorAddress.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormPortReplicatorReplicatorAddress.Location = new System.Drawing.Point(10, 18);
            this.lblConnectionFormPortReplicatorReplicatorAddress.Name = "lblConnectionFormPortReplicatorReplicatorAddress";
            this.lblConnectionFormPortReplicatorReplicatorAddress.Size = new System.Drawing.Size(127, 16);
            this.lblConnectionFormPortReplicatorReplicatorAddress.TabIndex = 33;
            this.lblConnectionFormPortReplicatorReplicatorAddress.Text = "Replicator Address:";
            // 
            // chkConnectionFormSerialManual
            // 
            this.chkConnectionFormSerialManual.AutoSize = true;
            this.chkConnectionFormSerialManual.BackColor = System.Drawing.Color.Transparent;
            this.chkConnectionFormSerialManual.Location = new System.Drawing.Point(12, 188);
            this.chkConnectionFormSerialManual.Name = "chkConnectionFormSerialManual";
            this.chkConnectionFormSerialManual.Size = new System.Drawing.Size(61, 17);
            this.chkConnectionFormSerialManual.TabIndex = 56;
            this.chkConnectionFormSerialManual.Text = "Manual";
            this.chkConnectionFormSerialManual.UseVisualStyleBackColor = false;
            this.chkConnectionFormSerialManual.CheckedChanged += new System.EventHandler(this.chkConnectionFormSerialManual_CheckedChanged);
            // 
            // btnConnectionFormSerialAutoRefresh
            // 
            this.btnConnectionFormSerialAutoRefresh.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnConnectionFormSerialAutoRefresh.Location = new System.Drawing.Point(140, 206);
            this.btnConnectionFormSerialAutoRefresh.Name = "btnConnectionFormSerialAutoRefresh";
            this.btnConnectionFormSerialAutoRefresh.Size = new System.Drawing.Size(101, 31);
            this.btnConnectionFormSerialAutoRefresh.TabIndex = 57;
            this.btnConnectionFormSerialAutoRefresh.Text = "Refresh";
            this.btnConnectionFormSerialAutoRefresh.UseVisualStyleBackColor = true;
            this.btnConnectionFormSerialAutoRefresh.Click += new System.EventHandler(this.btnConnectionFormSerialAutoRefresh_Click);
            // 
            // lblConnectionFormConnectionTypeValue
            // 
            this.lblConnectionFormConnectionTypeValue.AutoSize = true;
            this.lblConnectionFormConnectionTypeValue.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionFormConnectionTypeValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConnectionFormConnectionTypeValue.ForeColor = System.Drawing.Color.Black;
            this.lblConnectionFormConnectionTypeValue.Location = new System.Drawing.Point(214, 42);
            this.lblConnectionFormConnectionTypeValue.Name = "lblConnectionFormConnectionTypeValue";
            this.lblConnectionFormConnectionTypeValue.Size = new System.Drawing.Size(113, 16);
            this.lblConnectionFormConnectionTypeValue.TabIndex = 58;
            this.lblConnectionFormConnectionTypeValue.Text = "Connection Type:";
            // 
            // pbrDetection
            // 
            this.pbrDetection.BackColor = System.Drawing.Color.Transparent;
            this.pbrDetection.BarText = "";
            this.pbrDetection.Location = new System.Drawing.Point(5, 48);
            this.pbrDetection.Maximum = 100;
            this.pbrDetection.Minimum = 0;
            this.pbrDetection.Name = "pbrDetection";
            this.pbrDetection.Size = new System.Drawing.Size(363, 24);
            this.pbrDetection.TabIndex = 58;
            this.pbrDetection.Value = 0;
            this.pbrDetection.Visible = false;
            // 
            // ConnectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(377, 243);
            this.Controls.Add(this.lblConnectionFormConnectionTypeValue);
            this.Controls.Add(this.chkConnectionFormSerialManual);
            this.Controls.Add(this.btnConnectionFormSerialAutoRefresh);
            this.Controls.Add(this.chkConnectionFormDisplayAtStartup);
            this.Controls.Add(this.cmbConnectionFormConnectionType);
            this.Controls.Add(this.lblConnectionFormConnectionType);
            this.Controls.Add(this.btnConnectionFormCancel);
            this.Controls.Add(this.btnConnectionFormConnect);
            this.Controls.Add(this.lblConnectionFormHeader);
            this.Controls.Add(this.pnlConnectionFormSerial);
            this.Controls.Add(this.pnlConnectionFormPortReplicator);
            this.Controls.Add(this.pnlConnectionFormTCP);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ConnectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConnectionForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(192, 192, 255);
            this.pnlConnectionFormSerial.ResumeLayout(false);
            this.pnlConnectionFormSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetection)).EndInit();
            this.pnlConnectionFormTCP.ResumeLayout(false);
            this.pnlConnectionFormTCP.PerformLayout();
            this.pnlConnectionFormPortReplicator.ResumeLayout(false);
            this.pnlConnectionFormPortReplicator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }				
		#endregion
		private System.Windows.Forms.Label lblConnectionFormHeader;
        private System.Windows.Forms.Button btnConnectionFormConnect;
        private System.Windows.Forms.Button btnConnectionFormCancel;
        private System.Windows.Forms.Label lblConnectionFormSerialCOMPort;
        private System.Windows.Forms.Label lblConnectionFormConnectionType;
        private System.Windows.Forms.ComboBox cmbConnectionFormConnectionType;
		private System.Windows.Forms.ComboBox cmbConnectionFormSerialCOMPort;
		private System.Windows.Forms.Panel pnlConnectionFormSerial;
		private System.Windows.Forms.Panel pnlConnectionFormTCP;
        private System.Windows.Forms.TextBox txtConnectionFormTCPPort;
		private System.Windows.Forms.TextBox txtConnectionFormTCPIPAddress;
		private System.Windows.Forms.Label lblConnectionFormTCPPort;
		private System.Windows.Forms.Label lblConnectionFormTCPIPAddress;
		private System.Windows.Forms.CheckBox chkConnectionFormDisplayAtStartup;
		private System.Windows.Forms.Panel pnlConnectionFormPortReplicator;
		private System.Windows.Forms.TextBox txtConnectionFormPortReplicatorPortiaID;
		private System.Windows.Forms.Label lblConnectionFormPortReplicatorPortiaID;
		private System.Windows.Forms.TextBox txtConnectionFormPortReplicatorReplicatorPort;
		private System.Windows.Forms.TextBox txtConnectionFormPortReplicatorReplicatorAddress;
		private System.Windows.Forms.Label lblConnectionFormPortReplicatorReplicatorPort;
		private System.Windows.Forms.Label lblConnectionFormPortReplicatorReplicatorAddress;
		private System.Windows.Forms.CheckBox chkConnectionFormSerialManual;
		private System.Windows.Forms.DataGridView dgvDetection;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvColAutoDetectDeviceType;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvColAutoDetectPortiaID;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvColAutoDetectCOMPort;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvColAutoDetectDescription;
		private System.Windows.Forms.Button btnConnectionFormSerialAutoRefresh;
        private DesignItems.SEProgressBar pbrDetection;
        private System.Windows.Forms.Label lblConnectionFormConnectionTypeValue;
    }
}
