namespace ConfigurationTool.Src.Ui.Components
{
    using System.Windows.Forms;
    partial class CommissioningTestParamsTable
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDeviceDataToolsCommTestData = new System.Windows.Forms.DataGridView();
            this.colCommTestPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCommTestName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCommTestValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCommTestTripTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCommTestResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblDeviceDataToolsCommTestChecksHeader = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceDataToolsCommTestData)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDeviceDataToolsCommTestData
            // 
            this.dgvDeviceDataToolsCommTestData.AllowUserToAddRows = false;
            this.dgvDeviceDataToolsCommTestData.AllowUserToDeleteRows = false;
            this.dgvDeviceDataToolsCommTestData.AllowUserToResizeColumns = false;
            this.dgvDeviceDataToolsCommTestData.AllowUserToResizeRows = false;
            this.dgvDeviceDataToolsCommTestData.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.dgvDeviceDataToolsCommTestData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceDataToolsCommTestData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDeviceDataToolsCommTestData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeviceDataToolsCommTestData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCommTestPhase,
            this.colCommTestName,
            this.colCommTestValue,
            this.colCommTestTripTime,
            this.colCommTestResult});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeviceDataToolsCommTestData.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDeviceDataToolsCommTestData.Location = new System.Drawing.Point(4, 40);
            this.dgvDeviceDataToolsCommTestData.MultiSelect = false;
            this.dgvDeviceDataToolsCommTestData.Name = "dgvDeviceDataToolsCommTestData";
            this.dgvDeviceDataToolsCommTestData.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceDataToolsCommTestData.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDeviceDataToolsCommTestData.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDeviceDataToolsCommTestData.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDeviceDataToolsCommTestData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeviceDataToolsCommTestData.ShowCellErrors = false;
            this.dgvDeviceDataToolsCommTestData.ShowEditingIcon = false;
            this.dgvDeviceDataToolsCommTestData.ShowRowErrors = false;
            this.dgvDeviceDataToolsCommTestData.Size = new System.Drawing.Size(427, 259);
            this.dgvDeviceDataToolsCommTestData.TabIndex = 14;
            // 
            // colCommTestPhase
            // 
            this.colCommTestPhase.HeaderText = "";
            this.colCommTestPhase.Name = "colCommTestPhase";
            this.colCommTestPhase.ReadOnly = true;
            this.colCommTestPhase.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCommTestPhase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCommTestPhase.Width = 30;
            // 
            // colCommTestName
            // 
            this.colCommTestName.HeaderText = "Name";
            this.colCommTestName.Name = "colCommTestName";
            this.colCommTestName.ReadOnly = true;
            this.colCommTestName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCommTestName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCommTestValue
            // 
            this.colCommTestValue.HeaderText = "Value";
            this.colCommTestValue.Name = "colCommTestValue";
            this.colCommTestValue.ReadOnly = true;
            this.colCommTestValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCommTestValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCommTestValue.Width = 70;
            // 
            // colCommTestTripTime
            // 
            this.colCommTestTripTime.HeaderText = "Trip [ms]";
            this.colCommTestTripTime.Name = "colCommTestTripTime";
            this.colCommTestTripTime.ReadOnly = true;
            this.colCommTestTripTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCommTestTripTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCommTestTripTime.Width = 80;
            // 
            // colCommTestResult
            // 
            this.colCommTestResult.HeaderText = "Result";
            this.colCommTestResult.Name = "colCommTestResult";
            this.colCommTestResult.ReadOnly = true;
            this.colCommTestResult.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCommTestResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCommTestResult.Width = 128;
            // 
            // lblDeviceDataToolsCommTestChecksHeader
            // 
            this.lblDeviceDataToolsCommTestChecksHeader.AutoSize = true;
            this.lblDeviceDataToolsCommTestChecksHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataToolsCommTestChecksHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataToolsCommTestChecksHeader.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataToolsCommTestChecksHeader.Location = new System.Drawing.Point(6, 9);
            this.lblDeviceDataToolsCommTestChecksHeader.Name = "lblDeviceDataToolsCommTestChecksHeader";
            this.lblDeviceDataToolsCommTestChecksHeader.Size = new System.Drawing.Size(224, 20);
            this.lblDeviceDataToolsCommTestChecksHeader.TabIndex = 13;
            this.lblDeviceDataToolsCommTestChecksHeader.Text = "Commissioning Status Checks";
            // 
            // CommissioningTestParamsTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_CommTest_Status4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.dgvDeviceDataToolsCommTestData);
            this.Controls.Add(this.lblDeviceDataToolsCommTestChecksHeader);
            this.DoubleBuffered = true;
            this.Name = "CommissioningTestParamsTable";
            this.Size = new System.Drawing.Size(436, 306);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceDataToolsCommTestData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DataGridView dgvDeviceDataToolsCommTestData;
        private Label lblDeviceDataToolsCommTestChecksHeader;
        private DataGridViewTextBoxColumn colCommTestPhase;
        private DataGridViewTextBoxColumn colCommTestName;
        private DataGridViewTextBoxColumn colCommTestValue;
        private DataGridViewTextBoxColumn colCommTestTripTime;
        private DataGridViewTextBoxColumn colCommTestResult;
        #endregion
    }
}
