/*
 * Shows an inverter ID with its checksum and a grid of optimizer IDs, each checked against the
 * detected optimizer list and coloured by its result. A caller first hands in data through
 * LoadInverterData, LoadEnteredOptimizerData and LoadDetectedOptimizerData. OnLoad then translates
 * texts, fills the inverter label and builds one grid row per entered ID. Edits, Ctrl+V pastes and
 * Delete clicks change only the grid, and every change ends in UpdateRowIndices, which renumbers
 * rows and recolours result cells from their text. The borderless form is dragged by its header
 * strip: mouse down sets a shared capture flag and touch point, mouse move uses them, and mouse up
 * resets them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using BellaZa.Common;
using SEStorage;

namespace ConfigurationTool.Src.Ui.Screens
{
    public partial class ImportOptimizerListViewForm : Form
    {
        #region Enum
        /// <summary>
        /// Positions of the grid columns. Each value is used as a column index, so the order must
        /// match the order the columns are added to the grid.
        /// </summary>
        private enum OptimizerViewColumn
        {
            Index,              // 0
            SerialNumber,       // etc...
            Result,
            DeleteButton,

            /// <summary>
            /// With four columns before it, its value is 4.
            /// </summary>
            Count               // always last: used to get enum size
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Shared data manager. Its Dictionary turns control names and result enum names into
        /// display text.
        /// </summary>
        private DataManager _dm = DataManager.Instance;

        /// <summary>
        /// Drag state: set by a mouse down inside the header strip, read by mouse move and cleared
        /// by mouse up. _touchPoint is the press position in the coordinates of the control that
        /// was pressed.
        /// </summary>
        private bool _beginCapture;
        private Point _touchPoint = new Point(0, 0);
        private Point _endPoint = new Point(0, 0);

        /// <summary>
        /// Held until OnLoad. A null or empty value leaves the inverter label blank.
        /// </summary>
        private string _inverterID;
        /// <summary>
        /// The loaded optimizer list. Clear rebuilds the grid from it, so grid edits never reach
        /// it.
        /// </summary>
        private List<OptimizerVerificationData> _optData;
        /// <summary>
        /// The IDs each entry is verified against. It is null until LoadDetectedOptimizerData is
        /// called.
        /// </summary>
        private List<string> _detectedOptimizerIDs;
        #endregion

        #region Constructors
        public ImportOptimizerListViewForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Replaces the fixed texts with dictionary entries looked up by each control's or column's
        /// Name, so renaming a control in the designer changes its lookup key.
        /// </summary>
        private void UpdateScreenTexts()
        {
            SEDictionary dic = _dm.Dictionary;

            lblImportOptimizerDataViewFormHeader.Text = dic[lblImportOptimizerDataViewFormHeader.Name];
            lblImportOptimizerDataViewFormInverterID.Text = dic[lblImportOptimizerDataViewFormInverterID.Name];
            lblImportOptimizerDataViewFormHelpText.Text = dic[lblImportOptimizerDataViewFormHelpText.Name];
            btnImportOptimizerDataViewFormClose.Text = dic[btnImportOptimizerDataViewFormClose.Name];

            dgvImportOptimizerDataViewForm.Columns[(int)OptimizerViewColumn.Index].HeaderText = dic[dgvImportOptimizerDataViewForm.Columns[(int)OptimizerViewColumn.Index].Name];
            dgvImportOptimizerDataViewForm.Columns[(int)OptimizerViewColumn.SerialNumber].HeaderText = dic[dgvImportOptimizerDataViewForm.Columns[(int)OptimizerViewColumn.SerialNumber].Name];
            dgvImportOptimizerDataViewForm.Columns[(int)OptimizerViewColumn.Result].HeaderText = dic[dgvImportOptimizerDataViewForm.Columns[(int)OptimizerViewColumn.Result].Name];
            dgvImportOptimizerDataViewForm.Columns[(int)OptimizerViewColumn.DeleteButton].HeaderText = dic[dgvImportOptimizerDataViewForm.Columns[(int)OptimizerViewColumn.DeleteButton].Name];
        }

        private void PopulateInverterData()
        {
            // Both parts fall back to empty. The label shows serial-checksum only when both are
            // non-empty; otherwise the designer's placeholder is replaced by empty text.
            string serialNumber = (!string.IsNullOrEmpty(_inverterID) ? _inverterID : "");
            string checkSum = (!string.IsNullOrEmpty(_inverterID) ? Utils.GetCheckSum(_inverterID) : "");

            lblImportOptimizerDataViewFormInverterIDValue.Text = (!string.IsNullOrEmpty(serialNumber) && !string.IsNullOrEmpty(checkSum) ? string.Format("{0}-{1}", serialNumber, checkSum) : "");
        }

        private void PopulateEnteredOptimizerData()
        {
            // Clears first so that a second call (the Clear button makes one) does not append
            // another copy of the list.
            dgvImportOptimizerDataViewForm.Rows.Clear();

            if (_optData != null)
            {
                foreach (OptimizerVerificationData data in _optData)
                {
                    UpdateOptimizerToList(data);
                }
            }
        }

        private void UpdateOptimizerToList(OptimizerVerificationData data)
        {
            string optSN = data.SerialNumber;

            // Verifies against the detected IDs only. No list of grid serials and a row index of
            // -1 are passed, unlike in HandleSerialNumberEntered.
            OptimizerVerificationErrorResult result = data.VerifyData(_detectedOptimizerIDs, null, -1);

            string resultString = _dm.Dictionary[result.ToString()];

            // The 0 in the index column is a placeholder; UpdateRowIndices writes the real 1-based
            // number. Adding the row also raises RowsAdded, which runs UpdateRowIndices as well.
            int newIdx = dgvImportOptimizerDataViewForm.Rows.Add(0, optSN, resultString, "");
            DataGridViewRow newRow = dgvImportOptimizerDataViewForm.Rows[newIdx];

            // Update row indices
            UpdateRowIndices();

            // Colours the result cell from the enum directly: white for OK, salmon for MISSING and
            // NOT_HEX, orange for DUPLICATE, and gold for SN_EMPTY and ID_CHECKSUM_MISMATCH. Any
            // other result stays white.
            Color backColor = Color.White;
            switch (result)
            {
                case OptimizerVerificationErrorResult.OK:
                    backColor = Color.White;
                    break;
                case OptimizerVerificationErrorResult.MISSING:
                case OptimizerVerificationErrorResult.NOT_HEX:
                    backColor = Color.Salmon;
                    break;
                case OptimizerVerificationErrorResult.DUPLICATE:
                    backColor = Color.Orange;
                    break;
                case OptimizerVerificationErrorResult.SN_EMPTY:
                case OptimizerVerificationErrorResult.ID_CHECKSUM_MISMATCH:
                    backColor = Color.Gold;
                    break;
            }

            newRow.Cells[(int)OptimizerViewColumn.Result].Style.BackColor = backColor;
        }

        /// <summary>
        /// Ignores out-of-range indexes, then renumbers so the remaining rows stay 1..n. For
        /// example, deleting the second of rows 1, 2, 3 leaves 1, 2.
        /// </summary>
        private void DeleteRow(int rowIndex)
        {
            if (rowIndex > -1 && rowIndex < dgvImportOptimizerDataViewForm.Rows.Count)
            {
                dgvImportOptimizerDataViewForm.Rows.RemoveAt(rowIndex);
                UpdateRowIndices();
            }
        }

        /// <summary>
        /// Walks every row, including the grid's new-row placeholder, and rewrites each row's index
        /// and colours. The colour is recovered by comparing the result text case-insensitively
        /// with each result's dictionary text, so it depends on the displayed text and not on a
        /// stored enum. Text that matches none of them gives white.
        /// </summary>
        private void UpdateRowIndices()
        {
            int rowCount = dgvImportOptimizerDataViewForm.Rows.Count;

            for (int i = 0; i < rowCount; i++)
            {
                DataGridViewRow row = dgvImportOptimizerDataViewForm.Rows[i];

                string resultString = ((row.Cells[(int)OptimizerViewColumn.Result].Value != null) ? row.Cells[(int)OptimizerViewColumn.Result].Value.ToString() : null);
                string okString = _dm.Dictionary[OptimizerVerificationErrorResult.OK.ToString()];
                string missingString = _dm.Dictionary[OptimizerVerificationErrorResult.MISSING.ToString()];
                string emptyString = _dm.Dictionary[OptimizerVerificationErrorResult.SN_EMPTY.ToString()];
                string checksumMismatchString = _dm.Dictionary[OptimizerVerificationErrorResult.ID_CHECKSUM_MISMATCH.ToString()];
                string duplicateString = _dm.Dictionary[OptimizerVerificationErrorResult.DUPLICATE.ToString()];
                string notHexString = _dm.Dictionary[OptimizerVerificationErrorResult.NOT_HEX.ToString()];

                // A null result, as in a row added but not yet verified, makes every flag false.
                bool resultOk = (resultString != null ? resultString.ToUpper().Equals(okString.ToUpper()) : false);
                bool resultMissing = (resultString != null ? (resultString.ToUpper().Equals(missingString.ToUpper()) || resultString.ToUpper().Equals(notHexString.ToUpper())) : false);
                bool resultEmpty = (resultString != null ? (resultString.ToUpper().Equals(emptyString.ToUpper()) || resultString.ToUpper().Equals(checksumMismatchString.ToUpper())) : false);
                bool resultDuplicate = (resultString != null ? resultString.ToUpper().Equals(duplicateString.ToUpper()) : false);

                if (!row.IsNewRow)
                {
                    row.Cells[(int)OptimizerViewColumn.Index].Value = i + 1;
                    row.Cells[(int)OptimizerViewColumn.Index].Style.BackColor = Color.White;
                    row.Cells[(int)OptimizerViewColumn.SerialNumber].Style.BackColor = Color.White;
                    // Duplicate wins over missing or not-hex, which win over empty or checksum
                    // mismatch; those last two share gold.
                    row.Cells[(int)OptimizerViewColumn.Result].Style.BackColor = (resultDuplicate ? Color.Orange : (resultMissing ? Color.Salmon : (resultEmpty ? Color.Gold : Color.White)));
                    row.Cells[(int)OptimizerViewColumn.DeleteButton].Style.BackColor = Color.White;
                }
                else
                {
                    // The placeholder row for typing a new entry is marked yellow and gets a blank
                    // index.
                    row.Cells[(int)OptimizerViewColumn.Index].Value = "";
                    row.Cells[(int)OptimizerViewColumn.Index].Style.BackColor = Color.Yellow;
                    row.Cells[(int)OptimizerViewColumn.SerialNumber].Style.BackColor = Color.Yellow;
                    row.Cells[(int)OptimizerViewColumn.Result].Style.BackColor = Color.Yellow;
                    row.Cells[(int)OptimizerViewColumn.DeleteButton].Style.BackColor = Color.Yellow;
                }
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Only stores the ID. It must be called before the form loads, since OnLoad reads it once.
        /// </summary>
        public void LoadInverterData(string inverterID)
        {
            _inverterID = inverterID;
        }

        /// <summary>
        /// Replaces any previous list, and a null array leaves it empty. Each ID becomes a new
        /// verification entry in array order, which is also the grid's row order.
        /// </summary>
        public void LoadEnteredOptimizerData(string[] optimizerIDs)
        {
            if(_optData == null)
            {
                _optData = new List<OptimizerVerificationData>(0);
            }

            if (_optData != null)
            {
                _optData.Clear();
            }

            if(optimizerIDs == null)
            {
                return;
            }

            foreach(string optID in optimizerIDs)
            {
                OptimizerVerificationData data = new OptimizerVerificationData(optID);
                _optData.Add(data);
            }
        }

        public void LoadDetectedOptimizerData(List<string> optimizerIDs)
        {
            _detectedOptimizerIDs = optimizerIDs;
        }

        /// <summary>
        /// Verifies the serial in the given row, writes its result text and recolours the grid.
        /// Returns true when the cell is empty (nothing to check) or the result is anything but
        /// DUPLICATE, so callers treat only duplicates as rejected.
        /// </summary>
        private bool HandleSerialNumberEntered(int rowIndex)
        {
            DataGridViewRow row = dgvImportOptimizerDataViewForm.Rows[rowIndex];
            object cellValue = row.Cells[(int)OptimizerViewColumn.SerialNumber].Value;
            string serialNumber = "";

            // Check for empty
            if (cellValue != null)
            {
                serialNumber = cellValue.ToString();
            }

            if (String.IsNullOrEmpty(serialNumber))
            {
                return true;
            }

            // Collects every non-null serial in the grid, including the checked row's own.
            // rowIndex is passed alongside so VerifyData knows which entry is the one being
            // checked.
            List<string> sNumbers = new List<string>(0);
            // Build a list of current SN's
            foreach (DataGridViewRow r in dgvImportOptimizerDataViewForm.Rows)
            {
                if (r.Cells[(int)OptimizerViewColumn.SerialNumber].Value != null)
                {
                    sNumbers.Add(r.Cells[(int)OptimizerViewColumn.SerialNumber].Value.ToString());
                }
            }

            OptimizerVerificationData optData = new OptimizerVerificationData(serialNumber);
            OptimizerVerificationErrorResult result = optData.VerifyData(_detectedOptimizerIDs, sNumbers, rowIndex);

            row.Cells[(int)OptimizerViewColumn.Result].Value = _dm.Dictionary[result.ToString()];

            UpdateRowIndices();

            return (result != OptimizerVerificationErrorResult.DUPLICATE);
        }

        /// <summary>
        /// Limits the drag zone to the full form width and to the strip from the top down to maxY,
        /// the header label height.
        /// </summary>
        private void HandleMouseDown(int x, int y, int maxY)
        {
            HandleMouseDown(x, y, 0, this.Width, 0, maxY);
        }

        /// <summary>
        /// Overload method for MouseDown event. Checks if mouse is inside the header panel.
        /// </summary>
        /// <param name="x">Mouse X coordinate</param>
        /// <param name="y">Mouse Y coordinate</param>
        /// <param name="minX">Header panel parent minimum X</param>
        /// <param name="maxX">Header panel parent maximum X</param>
        /// <param name="minY">Header panel parent minimum Y</param>
        /// <param name="maxY">Header panel parent maximum Y</param>
        private void HandleMouseDown(int x, int y, int minX, int maxX, int minY, int maxY)
        {
            // Check X bounds
            if (x < minX) return;
            if (x > maxX) return;

            // Check Y bounds
            if (y < minY) return;
            if (y > maxY) return;

            _beginCapture = true;
            _touchPoint = new Point(x, y);
        }

        /// <summary>
        /// The pressed control moves with the form, so the pointer's offset from _touchPoint is the
        /// distance still to move. For example, a touch at (100,10) with the pointer now at
        /// (105,12) moves the form 5 right and 2 down, after which the pointer is again at (100,10)
        /// in the control's coordinates.
        /// </summary>
        private void HandleMouseMove(int x, int y)
        {
            if (!_beginCapture)
            {
                return;
            }

            _endPoint = new Point(x, y);
            int diffX = _endPoint.X - _touchPoint.X;
            int diffY = _endPoint.Y - _touchPoint.Y;

            this.Location = new Point(this.Location.X + diffX, this.Location.Y + diffY);
        }

        private void HandleMouseUp(int x, int y)
        {
            _beginCapture = false;
            _touchPoint = new Point(0, 0);
            _endPoint = new Point(0, 0);
        }
        #endregion

        #region Control Event Handlers
        /// <summary>
        /// Fills the screen before base.OnLoad raises the Load event, so all Load* calls must
        /// happen before the form is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            UpdateScreenTexts();
            PopulateInverterData();
            PopulateEnteredOptimizerData();

            base.OnLoad(e);
        }

        /// <summary>
        /// Focuses the grid so that Ctrl+V reaches its KeyUp handler without a click first.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Focus the data grid
            dgvImportOptimizerDataViewForm.Select();
            dgvImportOptimizerDataViewForm.Focus();
        }

        /// <summary>
        /// Resets the grid to the list from LoadEnteredOptimizerData, dropping edits, pastes and
        /// deletions.
        /// </summary>
        private void btnImportOptimizerDataViewFormClear_Click(object sender, EventArgs e)
        {
            dgvImportOptimizerDataViewForm.Rows.Clear();
            PopulateEnteredOptimizerData();
        }

        /// <summary>
        /// Always closes with OK; the grid contents are not copied anywhere here.
        /// </summary>
        private void btnImportOptimizerDataViewFormClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Only finished edits in the serial column of a real row are verified. The return value is
        /// ignored, so an edited duplicate stays in the grid with its result shown.
        /// </summary>
        private void dgvImportOptimizerDataViewForm_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex != (int)OptimizerViewColumn.SerialNumber)
            {
                return;
            }

            HandleSerialNumberEntered(e.RowIndex);
        }

        private void dgvImportOptimizerDataViewForm_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIdx = e.RowIndex;
            int colIdx = e.ColumnIndex;

            if (rowIdx < 0)
            {
                return;
            }

            DataGridViewRow row = dgvImportOptimizerDataViewForm.Rows[rowIdx];

            // A click on the placeholder row's button does nothing; other rows are removed on a
            // click in the Delete column.
            if (!row.IsNewRow)
            {
                //Verify that it is on the delete cell
                if ((colIdx == (int)OptimizerViewColumn.DeleteButton) && (rowIdx >= 0))
                {
                    DeleteRow(rowIdx);
                }
            }
        }

        private void dgvImportOptimizerDataViewForm_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            UpdateRowIndices();
        }

        /// <summary>
        /// On Ctrl+V with clipboard text, adds one row per non-blank line and drops rows that
        /// verify as duplicates. Text without any newline adds no rows here.
        /// </summary>
        private void dgvImportOptimizerDataViewForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.V) && Clipboard.ContainsText(TextDataFormat.Text))
            {
                string textData = Clipboard.GetText(TextDataFormat.Text);

                if (!string.IsNullOrEmpty(textData))
                {
                    if (textData.Contains("\n"))
                    {
                        string[] lines = null;
                        string newLineChar = "\n";

                        if (textData.Contains(newLineChar))
                        {
                            // Any carriage return switches the separator to CRLF. For example,
                            // "A\r\nB\r\n" splits into A, B and an empty string, and the empty one
                            // is skipped after Trim.
                            if (textData.Contains("\r"))
                            {
                                newLineChar = "\r\n";
                            }
                        }

                        lines = textData.Split(new string[] { newLineChar }, StringSplitOptions.None);

                        if (lines != null)
                        {
                            // Get serial numbers from each line
                            foreach (string line in lines)
                            {
                                string trimmedLine = line.Trim();

                                // Rows.Add places the row above the new-row placeholder and raises
                                // RowsAdded, so the row is numbered before it is verified.
                                if (!string.IsNullOrEmpty(trimmedLine))
                                {
                                    // Add to grid (at bottom)
                                    int rowIdx = dgvImportOptimizerDataViewForm.Rows.Add("", trimmedLine, "");

                                    // Validate/Check row
                                    bool result = this.HandleSerialNumberEntered(rowIdx);

                                    // Remove the invalid row
                                    if (result == false)
                                    {
                                        // Only the rejected row is removed; rows already pasted
                                        // from earlier lines stay.
                                        dgvImportOptimizerDataViewForm.Rows.RemoveAt(rowIdx);
                                        UpdateRowIndices();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Header Events
        /// <summary>
        /// The form and the header label both start a drag. Their e.X and e.Y are relative to
        /// themselves, and both use the header height as the vertical limit.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HandleMouseDown(e.X, e.Y, lblImportOptimizerDataViewFormHeader.Size.Height);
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

        /// <summary>
        /// The header label covers most of the top strip, so its own mouse events must start the
        /// drag too; without them only the uncovered edges would respond.
        /// </summary>
        private void lblConnectionFormHeader_MouseDown(object sender, MouseEventArgs e)
        {
            HandleMouseDown(e.X, e.Y, lblImportOptimizerDataViewFormHeader.Size.Height);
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
