namespace ConfigurationTool.Src.Ui.Screens
{
    partial class ExportOptimizerDataForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblExportOptimizerDataFormHeader = new System.Windows.Forms.Label();
            this.btnExportOptimizerDataFormSaveToExcel = new System.Windows.Forms.Button();
            this.btnExportOptimizerDataFormSaveToDataFile = new System.Windows.Forms.Button();
            this.btnExportOptimizerDataFormSaveToTextFile = new System.Windows.Forms.Button();
            this.btnExportOptimizerDataFormCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblExportOptimizerDataFormHeader
            // 
            this.lblExportOptimizerDataFormHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblExportOptimizerDataFormHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblExportOptimizerDataFormHeader.ForeColor = System.Drawing.Color.Black;
            this.lblExportOptimizerDataFormHeader.Location = new System.Drawing.Point(4, 0);
            this.lblExportOptimizerDataFormHeader.Name = "lblExportOptimizerDataFormHeader";
            this.lblExportOptimizerDataFormHeader.Size = new System.Drawing.Size(293, 36);
            this.lblExportOptimizerDataFormHeader.TabIndex = 2;
            this.lblExportOptimizerDataFormHeader.Text = "Export Optimizer Data To:";
            this.lblExportOptimizerDataFormHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExportOptimizerDataFormHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseDown);
            this.lblExportOptimizerDataFormHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseMove);
            this.lblExportOptimizerDataFormHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseUp);
            // 
            // btnExportOptimizerDataFormSaveToExcel
            // 
            this.btnExportOptimizerDataFormSaveToExcel.Location = new System.Drawing.Point(9, 50);
            this.btnExportOptimizerDataFormSaveToExcel.Name = "btnExportOptimizerDataFormSaveToExcel";
            this.btnExportOptimizerDataFormSaveToExcel.Size = new System.Drawing.Size(80, 30);
            this.btnExportOptimizerDataFormSaveToExcel.TabIndex = 3;
            this.btnExportOptimizerDataFormSaveToExcel.Text = "Excel";
            this.btnExportOptimizerDataFormSaveToExcel.UseVisualStyleBackColor = true;
            this.btnExportOptimizerDataFormSaveToExcel.Click += new System.EventHandler(this.btnExportOptimizerDataFormSaveToExcel_Click);
            // 
            // btnExportOptimizerDataFormSaveToDataFile
            // 
            this.btnExportOptimizerDataFormSaveToDataFile.Location = new System.Drawing.Point(100, 50);
            this.btnExportOptimizerDataFormSaveToDataFile.Name = "btnExportOptimizerDataFormSaveToDataFile";
            this.btnExportOptimizerDataFormSaveToDataFile.Size = new System.Drawing.Size(100, 30);
            this.btnExportOptimizerDataFormSaveToDataFile.TabIndex = 4;
            this.btnExportOptimizerDataFormSaveToDataFile.Text = "Save to data file";
            this.btnExportOptimizerDataFormSaveToDataFile.UseVisualStyleBackColor = true;
            this.btnExportOptimizerDataFormSaveToDataFile.Click += new System.EventHandler(this.btnExportOptimizerDataFormSaveToDataFile_Click);
            // 
            // btnExportOptimizerDataFormSaveToTextFile
            // 
            this.btnExportOptimizerDataFormSaveToTextFile.Location = new System.Drawing.Point(210, 50);
            this.btnExportOptimizerDataFormSaveToTextFile.Name = "btnExportOptimizerDataFormSaveToTextFile";
            this.btnExportOptimizerDataFormSaveToTextFile.Size = new System.Drawing.Size(80, 30);
            this.btnExportOptimizerDataFormSaveToTextFile.TabIndex = 5;
            this.btnExportOptimizerDataFormSaveToTextFile.Text = "Text file";
            this.btnExportOptimizerDataFormSaveToTextFile.UseVisualStyleBackColor = true;
            this.btnExportOptimizerDataFormSaveToTextFile.Click += new System.EventHandler(this.btnExportOptimizerDataFormSaveToTextFile_Click);
            // 
            // btnExportOptimizerDataFormCancel
            // 
            this.btnExportOptimizerDataFormCancel.Location = new System.Drawing.Point(100, 89);
            this.btnExportOptimizerDataFormCancel.Name = "btnExportOptimizerDataFormCancel";
            this.btnExportOptimizerDataFormCancel.Size = new System.Drawing.Size(100, 30);
            this.btnExportOptimizerDataFormCancel.TabIndex = 6;
            this.btnExportOptimizerDataFormCancel.Text = "Cancel";
            this.btnExportOptimizerDataFormCancel.UseVisualStyleBackColor = true;
            this.btnExportOptimizerDataFormCancel.Click += new System.EventHandler(this.btnExportOptimizerDataFormCancel_Click);
            // 
            // ExportOptimizerDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_CommTest_Info411;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(298, 125);
            this.Controls.Add(this.btnExportOptimizerDataFormCancel);
            this.Controls.Add(this.btnExportOptimizerDataFormSaveToTextFile);
            this.Controls.Add(this.btnExportOptimizerDataFormSaveToDataFile);
            this.Controls.Add(this.btnExportOptimizerDataFormSaveToExcel);
            this.Controls.Add(this.lblExportOptimizerDataFormHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ExportOptimizerDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ExportOptimizerDataForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblExportOptimizerDataFormHeader;
        private System.Windows.Forms.Button btnExportOptimizerDataFormSaveToExcel;
        private System.Windows.Forms.Button btnExportOptimizerDataFormSaveToDataFile;
        private System.Windows.Forms.Button btnExportOptimizerDataFormSaveToTextFile;
        private System.Windows.Forms.Button btnExportOptimizerDataFormCancel;
    }
}
