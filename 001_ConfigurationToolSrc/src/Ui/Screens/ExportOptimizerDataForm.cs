/*
 * Shows a borderless dialog that returns the user's export choice and can be dragged by its header
 * strip. Each export button sets DialogResult to OK, records its choice and closes the form, so
 * the caller reads ExportChoice after the dialog returns. Cancel sets only DialogResult. On load,
 * every visible text is replaced by a dictionary lookup keyed by the control's Name. Dragging uses
 * three steps: a press inside the header band starts capture, each move shifts Location by the
 * pointer's offset from the press point, and release ends capture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;

namespace ConfigurationTool.Src.Ui.Screens
{
    public partial class ExportOptimizerDataForm : Form
    {               
        public enum ExportChoices
        {
            Excel,
            DataFile,
            TextFile,
            /// <summary>
            /// Count is not an export target; it marks that no export button was clicked.
            /// </summary>
            Count
        }

        private DataManager _dm = DataManager.Instance;
        /// <summary>
        /// Still holds Count after Cancel or after the window is closed without a button, so
        /// callers should check DialogResult first.
        /// </summary>
        public ExportChoices ExportChoice
        {
            get { return _exportChoice; }
        }

        public ExportOptimizerDataForm()
        {
            InitializeComponent();
        }

        #region Properties

        private Point _touchPoint = new Point(0, 0), _endPoint = new Point(0, 0);
        private ExportChoices _exportChoice = ExportChoices.Count;
        private bool _beginCapture;
        #endregion

        #region GetScreenText Methods
        /// <summary>
        /// The designer texts are overwritten here, so a renamed control needs a matching
        /// dictionary key.
        /// </summary>
        private void UpdateScreenTexts()
        {
            SEStorage.SEDictionary sd = _dm.Dictionary;
            lblExportOptimizerDataFormHeader.Text = sd[lblExportOptimizerDataFormHeader.Name];
            btnExportOptimizerDataFormSaveToExcel.Text = sd[btnExportOptimizerDataFormSaveToExcel.Name];
            btnExportOptimizerDataFormSaveToDataFile.Text = sd[btnExportOptimizerDataFormSaveToDataFile.Name];
            btnExportOptimizerDataFormSaveToTextFile.Text = sd[btnExportOptimizerDataFormSaveToTextFile.Name];
            btnExportOptimizerDataFormCancel.Text = sd[btnExportOptimizerDataFormCancel.Name];
        }
        #endregion

        #region Mouse Handling

        /// <summary>
        /// Limits a drag start to the band from the top edge down to the header's height, across
        /// the full form width.
        /// </summary>
        private void HandleMouseDown(int x, int y, int maxY)
        {
            HandleMouseDown(x, y, 0, this.Width, 0, maxY);
        }
        /// <summary>
        /// All bounds are inclusive, and a press outside them leaves any current capture state as
        /// it is.
        /// </summary>
        private void HandleMouseDown(int x, int y, int minX, int maxX, int minY, int maxY)
        {
            if (x < minX)
                return;
            if (x > maxX) 
                return;
            if (y < minY) 
                return;
            if (y > maxY)
                return;
            _beginCapture = true;
            _touchPoint = new Point(x, y);

        }
        /// <summary>
        /// The touch point is never updated because the form moves with the pointer. For example,
        /// with a press at (50,10), a move to (55,12) shifts the form by (5,2). The pointer is then
        /// at (50,10) relative to the form again.
        /// </summary>
        private void HandleMouseMove(int x, int y)
        {
            if (!_beginCapture)
                return;
            _endPoint = new Point(x, y);
            int dx = (_endPoint.X - _touchPoint.X);
            int dy = (_endPoint.Y - _touchPoint.Y);
            Location = new Point(Location.X + dx, Location.Y + dy);
        }
        private void HandleMouseUp(int x, int y)
        {
            _beginCapture = false;
            _touchPoint = new Point(0, 0);
            _endPoint = new Point(0, 0);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Texts are set before base.OnLoad raises Load, so Load handlers already see the
        /// translated strings.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            UpdateScreenTexts();
            base.OnLoad(e);
        }

        private void btnExportOptimizerDataFormSaveToExcel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            _exportChoice = ExportChoices.Excel;
            this.Close();
        }

        private void btnExportOptimizerDataFormSaveToDataFile_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            _exportChoice = ExportChoices.DataFile;
            this.Close();
        }

        private void btnExportOptimizerDataFormSaveToTextFile_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            _exportChoice = ExportChoices.TextFile;
            this.Close();
        }

        /// <summary>
        /// Leaves _exportChoice unchanged, so ExportChoice stays Count.
        /// </summary>
        private void btnExportOptimizerDataFormCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HandleMouseDown(e.X, e.Y, lblExportOptimizerDataFormHeader.Size.Height);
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
              
        /// <summary>
        /// Pointer coordinates here are relative to the header label, not the form, but they are
        /// passed through the same band test.
        /// </summary>
        private void lblConnectionFormHeader_MouseDown(object sender, MouseEventArgs e)
        {
            HandleMouseDown(e.X, e.Y, lblExportOptimizerDataFormHeader.Size.Height);
        }

        private void lblConnectionFormHeader_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove(e.X, e.Y);
        }

        private void lblConnectionFormHeader_MouseUp(object sender, MouseEventArgs e)
        {
            HandleMouseUp(e.X, e.Y);
        }

        

    }
}
