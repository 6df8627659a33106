namespace ConfigurationTool.Src.Ui.Screens
{
    partial class ImportOptimizerListViewForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblImportOptimizerDataViewFormHeader;
        private System.Windows.Forms.Button btnImportOptimizerDataViewFormClose;

        private System.Windows.Forms.Label lblImportOptimizerDataViewFormInverterID;
        private System.Windows.Forms.Label lblImportOptimizerDataViewFormInverterIDValue;

        private System.Windows.Forms.DataGridView dgvImportOptimizerDataViewForm;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOptListIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOptListSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOptListResult;
        private System.Windows.Forms.DataGridViewButtonColumn colOptListDelete;
        private System.Windows.Forms.Button btnImportOptimizerDataViewFormClear;
        private System.Windows.Forms.Label lblImportOptimizerDataViewFormHelpText;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOptimizerListViewForm));
            this.lblImportOptimizerDataViewFormHeader = new System.Windows.Forms.Label();
            this.btnImportOptimizerDataViewFormClose = new System.Windows.Forms.Button();
            this.lblImportOptimizerDataViewFormInverterID = new System.Windows.Forms.Label();
            this.lblImportOptimizerDataViewFormInverterIDValue = new System.Windows.Forms.Label();
            this.dgvImportOptimizerDataViewForm = new System.Windows.Forms.DataGridView();
            this.colOptListIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOptListSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOptListResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOptListDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnImportOptimizerDataViewFormClear = new System.Windows.Forms.Button();
            this.lblImportOptimizerDataViewFormHelpText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImportOptimizerDataViewForm)).BeginInit();
            this.SuspendLayout();
            // 
            // lblImportOptimizerDataViewFormHeader
            // 
            this.lblImportOptimizerDataViewFormHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblImportOptimizerDataViewFormHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblImportOptimizerDataViewFormHeader.ForeColor = System.Drawing.Color.Black;
            this.lblImportOptimizerDataViewFormHeader.Location = new System.Drawing.Point(4, 1);
            this.lblImportOptimizerDataViewFormHeader.Name = "lblImportOptimizerDataViewFormHeader";
            this.lblImportOptimizerDataViewFormHeader.Size = new System.Drawing.Size(693, 35);
            this.lblImportOptimizerDataViewFormHeader.TabIndex = 4;
            this.lblImportOptimizerDataViewFormHeader.Text = "Review data:";
            this.lblImportOptimizerDataViewFormHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblImportOptimizerDataViewFormHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseDown);
            this.lblImportOptimizerDataViewFormHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseMove);
            this.lblImportOptimizerDataViewFormHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseUp);
            // 
            // btnImportOptimizerDataViewFormClose
            // 
            this.btnImportOptimizerDataViewFormClose.Location = new System.Drawing.Point(307, 406);
            this.btnImportOptimizerDataViewFormClose.Name = "btnImportOptimizerDataViewFormClose";
            this.btnImportOptimizerDataViewFormClose.Size = new System.Drawing.Size(100, 30);
            this.btnImportOptimizerDataViewFormClose.TabIndex = 11;
            this.btnImportOptimizerDataViewFormClose.Text = "Close";
            this.btnImportOptimizerDataViewFormClose.UseVisualStyleBackColor = true;
            this.btnImportOptimizerDataViewFormClose.Click += new System.EventHandler(this.btnImportOptimizerDataViewFormClose_Click);
            // 
            // lblImportOptimizerDataViewFormInverterID
            // 
            this.lblImportOptimizerDataViewFormInverterID.AutoSize = true;
            this.lblImportOptimizerDataViewFormInverterID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblImportOptimizerDataViewFormInverterID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblImportOptimizerDataViewFormInverterID.ForeColor = System.Drawing.Color.Black;
            this.lblImportOptimizerDataViewFormInverterID.Location = new System.Drawing.Point(237, 46);
            this.lblImportOptimizerDataViewFormInverterID.Name = "lblImportOptimizerDataViewFormInverterID";
            this.lblImportOptimizerDataViewFormInverterID.Size = new System.Drawing.Size(71, 16);
            this.lblImportOptimizerDataViewFormInverterID.TabIndex = 21;
            this.lblImportOptimizerDataViewFormInverterID.Text = "Inverter ID:";
            // 
            // lblImportOptimizerDataViewFormInverterIDValue
            // 
            this.lblImportOptimizerDataViewFormInverterIDValue.BackColor = System.Drawing.Color.White;
            this.lblImportOptimizerDataViewFormInverterIDValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblImportOptimizerDataViewFormInverterIDValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblImportOptimizerDataViewFormInverterIDValue.ForeColor = System.Drawing.Color.Black;
            this.lblImportOptimizerDataViewFormInverterIDValue.Location = new System.Drawing.Point(314, 45);
            this.lblImportOptimizerDataViewFormInverterIDValue.Name = "lblImportOptimizerDataViewFormInverterIDValue";
            this.lblImportOptimizerDataViewFormInverterIDValue.Size = new System.Drawing.Size(171, 20);
            this.lblImportOptimizerDataViewFormInverterIDValue.TabIndex = 22;
            this.lblImportOptimizerDataViewFormInverterIDValue.Text = "SF####-#########-##";
            // 
            // dgvImportOptimizerDataViewForm
            // 
            this.dgvImportOptimizerDataViewForm.AllowDrop = true;
            this.dgvImportOptimizerDataViewForm.AllowUserToDeleteRows = false;
            this.dgvImportOptimizerDataViewForm.AllowUserToResizeColumns = false;
            this.dgvImportOptimizerDataViewForm.AllowUserToResizeRows = false;
            this.dgvImportOptimizerDataViewForm.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvImportOptimizerDataViewForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvImportOptimizerDataViewForm.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvImportOptimizerDataViewForm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvImportOptimizerDataViewForm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOptListIndex,
            this.colOptListSerialNumber,
            this.colOptListResult,
            this.colOptListDelete});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvImportOptimizerDataViewForm.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvImportOptimizerDataViewForm.GridColor = System.Drawing.Color.DimGray;
            this.dgvImportOptimizerDataViewForm.Location = new System.Drawing.Point(12, 80);
            this.dgvImportOptimizerDataViewForm.MultiSelect = false;
            this.dgvImportOptimizerDataViewForm.Name = "dgvImportOptimizerDataViewForm";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvImportOptimizerDataViewForm.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvImportOptimizerDataViewForm.RowHeadersVisible = false;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvImportOptimizerDataViewForm.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvImportOptimizerDataViewForm.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvImportOptimizerDataViewForm.ShowCellErrors = false;
            this.dgvImportOptimizerDataViewForm.ShowEditingIcon = false;
            this.dgvImportOptimizerDataViewForm.ShowRowErrors = false;
            this.dgvImportOptimizerDataViewForm.Size = new System.Drawing.Size(395, 272);
            this.dgvImportOptimizerDataViewForm.TabIndex = 23;
            this.dgvImportOptimizerDataViewForm.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImportOptimizerDataViewForm_CellContentClick);
            this.dgvImportOptimizerDataViewForm.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImportOptimizerDataViewForm_CellEndEdit);
            this.dgvImportOptimizerDataViewForm.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvImportOptimizerDataViewForm_RowsAdded);
            this.dgvImportOptimizerDataViewForm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvImportOptimizerDataViewForm_KeyUp);
            // 
            // colOptListIndex
            // 
            this.colOptListIndex.HeaderText = "#";
            this.colOptListIndex.Name = "colOptListIndex";
            this.colOptListIndex.ReadOnly = true;
            this.colOptListIndex.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOptListIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOptListIndex.Width = 30;
            // 
            // colOptListSerialNumber
            // 
            this.colOptListSerialNumber.HeaderText = "Optimizer ID";
            this.colOptListSerialNumber.Name = "colOptListSerialNumber";
            this.colOptListSerialNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOptListSerialNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOptListSerialNumber.Width = 155;
            // 
            // colOptListResult
            // 
            this.colOptListResult.HeaderText = "Result";
            this.colOptListResult.Name = "colOptListResult";
            this.colOptListResult.ReadOnly = true;
            this.colOptListResult.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOptListResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colOptListResult.Width = 125;
            // 
            // colOptListDelete
            // 
            this.colOptListDelete.HeaderText = "Delete";
            this.colOptListDelete.Name = "colOptListDelete";
            this.colOptListDelete.ReadOnly = true;
            this.colOptListDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colOptListDelete.Text = "Delete";
            this.colOptListDelete.Width = 60;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Location = new System.Drawing.Point(9, 65);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(398, 10);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Location = new System.Drawing.Point(9, 390);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(398, 10);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            // 
            // btnImportOptimizerDataViewFormClear
            // 
            this.btnImportOptimizerDataViewFormClear.Location = new System.Drawing.Point(158, 358);
            this.btnImportOptimizerDataViewFormClear.Name = "btnImportOptimizerDataViewFormClear";
            this.btnImportOptimizerDataViewFormClear.Size = new System.Drawing.Size(100, 30);
            this.btnImportOptimizerDataViewFormClear.TabIndex = 33;
            this.btnImportOptimizerDataViewFormClear.Text = "Clear";
            this.btnImportOptimizerDataViewFormClear.UseVisualStyleBackColor = true;
            this.btnImportOptimizerDataViewFormClear.Click += new System.EventHandler(this.btnImportOptimizerDataViewFormClear_Click);
            // 
            // lblImportOptimizerDataViewFormHelpText
            // 
            this.lblImportOptimizerDataViewFormHelpText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblImportOptimizerDataViewFormHelpText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblImportOptimizerDataViewFormHelpText.ForeColor = System.Drawing.Color.Black;
            this.lblImportOptimizerDataViewFormHelpText.Location = new System.Drawing.Point(423, 80);
            this.lblImportOptimizerDataViewFormHelpText.Name = "lblImportOptimizerDataViewFormHelpText";
            this.lblImportOptimizerDataViewFormHelpText.Size = new System.Drawing.Size(264, 320);
            this.lblImportOptimizerDataViewFormHelpText.TabIndex = 34;
            this.lblImportOptimizerDataViewFormHelpText.Text = resources.GetString("lblImportOptimizerDataViewFormHelpText.Text");
            // 
            // ImportOptimizerListViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_List4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(699, 443);
            this.Controls.Add(this.lblImportOptimizerDataViewFormHelpText);
            this.Controls.Add(this.btnImportOptimizerDataViewFormClear);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblImportOptimizerDataViewFormInverterIDValue);
            this.Controls.Add(this.lblImportOptimizerDataViewFormInverterID);
            this.Controls.Add(this.btnImportOptimizerDataViewFormClose);
            this.Controls.Add(this.lblImportOptimizerDataViewFormHeader);
            this.Controls.Add(this.dgvImportOptimizerDataViewForm);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ImportOptimizerListViewForm";
            this.ShowInTaskbar = false;
            this.Text = "ImportOptimizerListViewForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            ((System.ComponentModel.ISupportInitialize)(this.dgvImportOptimizerDataViewForm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
