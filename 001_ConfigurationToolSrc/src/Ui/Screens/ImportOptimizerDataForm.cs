/*
 * A borderless dialog asks whether optimizer data should come from a mapper file or from manual
 * entry. Each import button stores its choice in ImportChoice, sets DialogResult to OK and closes,
 * while Cancel sets DialogResult to Cancel. A caller shows the dialog and then reads ImportChoice.
 * Because there is no title bar, pressing inside the header band starts a drag. Each later mouse
 * move shifts the form by the cursor's offset from the press point, and releasing the button ends
 * the drag. On load, the texts are replaced with entries from the shared dictionary, keyed by
 * control Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ConfigurationTool.Src.Data;

namespace ConfigurationTool.Src.Ui.Screens
{
    public class ImportOptimizerDataForm : Form
    {
        #region Enums

        public enum ImportChoices
        {
            SEMapperFile,

            ManualEntry,

            /// <summary>
            /// Count is the value ImportChoice keeps when neither import button was pressed.
            /// </summary>
            Count
        }

        #endregion

        #region Class Members

        DataManager _dm = DataManager.Instance;

        /// <summary>
        /// The press point stays fixed for the whole drag, because moving the form brings the
        /// cursor back to the same client position.
        /// </summary>
        Point _touchPoint = new Point(0, 0);
        Point _endPoint = new Point(0, 0);

        private ImportChoices _importChoice = ImportChoices.Count;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblImportOptimizerDataFormHeader;
        private System.Windows.Forms.Button btnImportOptimizerDataFormCancel;
        private System.Windows.Forms.Button btnImportOptimizerDataFormImportByManualEntry;
        private System.Windows.Forms.Button btnImportOptimizerDataFormImportFromSEMapperFile;

        private bool _beginCapture = false;

        #endregion

        #region Constructors

        public ImportOptimizerDataForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Protected Functions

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
            this.lblImportOptimizerDataFormHeader = new System.Windows.Forms.Label();
            this.btnImportOptimizerDataFormCancel = new System.Windows.Forms.Button();
            this.btnImportOptimizerDataFormImportByManualEntry = new System.Windows.Forms.Button();
            this.btnImportOptimizerDataFormImportFromSEMapperFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblImportOptimizerDataFormHeader
            // 
            this.lblImportOptimizerDataFormHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblImportOptimizerDataFormHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblImportOptimizerDataFormHeader.ForeColor = System.Drawing.Color.Black;
            this.lblImportOptimizerDataFormHeader.Location = new System.Drawing.Point(4, 0);
            this.lblImportOptimizerDataFormHeader.Name = "lblImportOptimizerDataFormHeader";
            this.lblImportOptimizerDataFormHeader.Size = new System.Drawing.Size(293, 36);
            this.lblImportOptimizerDataFormHeader.TabIndex = 3;
            this.lblImportOptimizerDataFormHeader.Text = "Import Optimizer Data From:";
            this.lblImportOptimizerDataFormHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblImportOptimizerDataFormHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseDown);
            this.lblImportOptimizerDataFormHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseMove);
            this.lblImportOptimizerDataFormHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseUp);
            // 
            // btnImportOptimizerDataFormCancel
            // 
            this.btnImportOptimizerDataFormCancel.Location = new System.Drawing.Point(100, 86);
            this.btnImportOptimizerDataFormCancel.Name = "btnImportOptimizerDataFormCancel";
            this.btnImportOptimizerDataFormCancel.Size = new System.Drawing.Size(100, 30);
            this.btnImportOptimizerDataFormCancel.TabIndex = 10;
            this.btnImportOptimizerDataFormCancel.Text = "Cancel";
            this.btnImportOptimizerDataFormCancel.UseVisualStyleBackColor = true;
            this.btnImportOptimizerDataFormCancel.Click += new System.EventHandler(this.btnImportOptimizerDataFormCancel_Click);
            // 
            // btnImportOptimizerDataFormImportByManualEntry
            // 
            this.btnImportOptimizerDataFormImportByManualEntry.Location = new System.Drawing.Point(160, 47);
            this.btnImportOptimizerDataFormImportByManualEntry.Name = "btnImportOptimizerDataFormImportByManualEntry";
            this.btnImportOptimizerDataFormImportByManualEntry.Size = new System.Drawing.Size(80, 30);
            this.btnImportOptimizerDataFormImportByManualEntry.TabIndex = 9;
            this.btnImportOptimizerDataFormImportByManualEntry.Text = "Manual Entry";
            this.btnImportOptimizerDataFormImportByManualEntry.UseVisualStyleBackColor = true;
            this.btnImportOptimizerDataFormImportByManualEntry.Click += new System.EventHandler(this.btnImportOptimizerDataFormImportByManualEntry_Click);
            // 
            // btnImportOptimizerDataFormImportFromSEMapperFile
            // 
            this.btnImportOptimizerDataFormImportFromSEMapperFile.Location = new System.Drawing.Point(50, 47);
            this.btnImportOptimizerDataFormImportFromSEMapperFile.Name = "btnImportOptimizerDataFormImportFromSEMapperFile";
            this.btnImportOptimizerDataFormImportFromSEMapperFile.Size = new System.Drawing.Size(100, 30);
            this.btnImportOptimizerDataFormImportFromSEMapperFile.TabIndex = 8;
            this.btnImportOptimizerDataFormImportFromSEMapperFile.Text = "SE Mapper File";
            this.btnImportOptimizerDataFormImportFromSEMapperFile.UseVisualStyleBackColor = true;
            this.btnImportOptimizerDataFormImportFromSEMapperFile.Click += new System.EventHandler(this.btnImportOptimizerDataFormImportFromSEMapperFile_Click);
            // 
            // ImportOptimizerDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(192, 192, 255);
            this.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_CommTest_Info411;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(298, 125);
            this.Controls.Add(this.btnImportOptimizerDataFormCancel);
            this.Controls.Add(this.btnImportOptimizerDataFormImportByManualEntry);
            this.Controls.Add(this.btnImportOptimizerDataFormImportFromSEMapperFile);
            this.Controls.Add(this.lblImportOptimizerDataFormHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ImportOptimizerDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportOptimizerDataForm";
            this.TransparencyKey = Color.FromArgb(192, 192, 255);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Public Functions

        public ImportChoices ImportChoice
        {
            get { return _importChoice; }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Each control's Name is the dictionary key, so renaming a control changes which entry
        /// supplies its text.
        /// </summary>
        private void UpdateScreenTexts()
        {
            SEStorage.SEDictionary _dict = _dm.Dictionary;

            lblImportOptimizerDataFormHeader.Text = _dict[lblImportOptimizerDataFormHeader.Name];
            btnImportOptimizerDataFormImportFromSEMapperFile.Text = _dict[btnImportOptimizerDataFormImportFromSEMapperFile.Name];
            btnImportOptimizerDataFormImportByManualEntry.Text = _dict[btnImportOptimizerDataFormImportByManualEntry.Name];
            btnImportOptimizerDataFormCancel.Text = _dict[btnImportOptimizerDataFormCancel.Name];
        }

        private void HandleMouseDown(int x, int y, int maxY)
        {
            HandleMouseDown(x, y, 0, this.Width, 0, maxY);
        }

        /// <summary>
        /// Both bounds are inclusive. For example, with a header height of 36, a press at form y =
        /// 40 is ignored and no drag starts.
        /// </summary>
        private void HandleMouseDown(int x, int y, int minX, int maxX, int minY, int maxY)
        {
            if (x < minX) return;
            if (x > maxX) return;
            if (y < minY) return;
            if (y > maxY) return;
            _beginCapture = true;
            _touchPoint = new Point(x, y);
        }

        /// <summary>
        /// Press at (50,10), then move to (55,12): dX = 5 and dY = 2, so the form moves by (5,2).
        /// The cursor then sits at client (50,10) again, which is why _touchPoint is never updated.
        /// </summary>
        private void HandleMouseMove(int x, int y)
        {
            if (!_beginCapture) return;
            _endPoint = new Point(x, y);
            int dX = _endPoint.X - _touchPoint.X;
            int dY = _endPoint.Y - _touchPoint.Y;
            this.Location = new Point(this.Location.X + dX, this.Location.Y + dY);
        }

        /// <summary>
        /// The drag ends wherever the button is released.
        /// </summary>
        private void HandleMouseUp(int x, int y)
        {
            _beginCapture = false;
            _touchPoint = new Point(0, 0);
            _endPoint = new Point(0, 0);
        }

        #endregion

        #region Protected Event Handlers

        /// <summary>
        /// The texts are replaced before base.OnLoad raises Load, so Load handlers already see the
        /// dictionary texts.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            UpdateScreenTexts();

            base.OnLoad(e);
        }

        #endregion

        #region Public Event Handlers

        private void btnImportOptimizerDataFormImportFromSEMapperFile_Click(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            _importChoice = ImportChoices.SEMapperFile;
            Close();
        }

        private void btnImportOptimizerDataFormImportByManualEntry_Click(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            _importChoice = ImportChoices.ManualEntry;
            Close();
        }

        private void btnImportOptimizerDataFormCancel_Click(Object sender, EventArgs e)
        {
            // _importChoice is left untouched, so a freshly shown dialog reports Count.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Proteced Mouse Event Handlers

         protected override void OnMouseDown(MouseEventArgs e)
         {
            // Form coordinates are used here, so a drag can start only in the strip above the
            // header label's bottom edge.
            HandleMouseDown(e.X, e.Y, lblImportOptimizerDataFormHeader.Size.Height);
            base.OnMouseDown(e);
         }

         protected override void OnMouseMove(MouseEventArgs e)
         {
             HandleMouseMove(e.X, e.Y);
             base.OnMouseMove(e);
         }

         protected override void OnMouseUp(MouseEventArgs e)
         {
             HandleMouseUp(e.X, e.Y);
             base.OnMouseUp(e);
         }

        #endregion

        #region Private Mouse Event Handlers

        private void lblConnectionFormHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // The label reports coordinates relative to itself, and it sits at (4,0) in the form.
            HandleMouseDown(e.X, e.Y, lblImportOptimizerDataFormHeader.Size.Height);
        }

        private void lblConnectionFormHeader_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove(e.X, e.Y);
        }

        private void lblConnectionFormHeader_MouseUp(object sender, MouseEventArgs e)
        {
            HandleMouseUp(e.X, e.Y);
        }

        #endregion
    }
}
