/*
 * The jobs of the program's tabs, each run through its view as a user runs it, with the product
 * connected to the device stand-in, and the rules of the grid table beneath them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using ConfigurationTool.Src.Ui.DesignItems;
using ConfigurationTool.Src.Ui.Screens;
using ConfigurationTool.Src.Ui.Views;
using BellaZa.Common;
using SelvaVio.Data;
using SelvaVio.Devices;
using SelvaVio.UpgradeScript;
using SEStorage;
using Xunit;

namespace ConfigurationTool.Tests.UiTests
{
    [Collection("UiDevice")]
    public class UiJobTests
    {
        /// <summary>
        /// The grid table of the grid parameters view. Column 0 holds the parameter's index and
        /// column 3 its shown value.
        /// </summary>
        private const string GRID = "dgvDeviceDataGridParamsDeviceBoardParameters";
        private const int GRID_INDEX = 0;
        private const int GRID_VALUE = 3;

        /// <summary>
        /// xUnit injects the collection's single fixture, so every test here works on the same
        /// connected product, and changes one test makes to the device remain for the next.
        /// </summary>
        private readonly UiDeviceFixture _device;

        public UiJobTests(UiDeviceFixture device)
        {
            _device = device;
        }

        /// <summary>
        /// UI strings are looked up, so captions compare equal in the loaded language.
        /// </summary>
        private static string Text(string key)
        {
            return DataManager.Instance.Dictionary[key];
        }

        /// <summary>
        /// Moves the pointer onto a cell of the grid table's value column (which unlocks it for
        /// the user's level), types the text into it and ends the edit.
        /// </summary>
        private static List<string> Edit(DataGridView grid, DataGridViewRow row, string text)
        {
            return UiDeviceFixture.AnsweringDialogs(() =>
            {
                // OnCellMouseEnter is protected, so it is invoked by reflection; entering the
                // value cell is what unlocks it for editing.
                typeof(DataGridView).GetMethod("OnCellMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(GRID_VALUE, row.Index) });
                grid.CurrentCell = row.Cells[GRID_VALUE];
                // With true, the cell's text is all selected. EditingControl exists only after
                // BeginEdit.
                grid.BeginEdit(true);
                grid.EditingControl.Text = text;
                // EndEdit runs the grid's validation, and the captions of any boxes it shows are
                // returned through AnsweringDialogs.
                grid.EndEdit();
            });
        }

        private ParamData GridParameter(DataGridViewRow row)
        {
            // The index in column 0 is parsed as a ushort and looked up on the DSP with power. The
            // cast throws if the product is not an SEPLCAbleDevice.
            return ((SEPLCAbleDevice)_device.Product).GetDSPWithPower().GetGridParameter(ushort.Parse(row.Cells[GRID_INDEX].Value.ToString()));
        }

        private static string Display(ParamData param, string raw)
        {
            // Converts a raw value as the grid would show it, using the parameter's type, A, B and
            // rate. This lets Min and Max be compared with cell text.
            return ParamData.ConvertValue(raw, (ParamData.ParamType)param.Type, param.Info.A, param.Info.B, param.Info.Rate);
        }

        /// <summary>
        /// Edits one value, applies it, then opens a fresh view, which reads the parameters again,
        /// and expects the new text there.
        /// </summary>
        [Fact]
        public void GridParameterEditedAndAppliedReachesTheDevice()
        {
            string index;
            string newValue;
            GridParametersView view = new GridParametersView();
            using (UiDeviceFixture.Show(view, _device.Product))
            {
                DataGridView grid = UiDeviceFixture.Find<DataGridView>(view, GRID);
                // String parameters are skipped, so the Min and Max display values below are used
                // for a value the row can take.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => GridParameter(r).Type != (short)ParamData.ParamType.STRING);
                ParamData param = GridParameter(row);
                index = row.Cells[GRID_INDEX].Value.ToString();
                // Min is typed unless the cell already shows Min, in which case Max is typed. The
                // edit therefore always differs from the stored value whenever Min and Max differ.
                newValue = Display(param, param.Info.Min) == row.Cells[GRID_VALUE].Value.ToString() ? Display(param, param.Info.Max) : Display(param, param.Info.Min);

                Edit(grid, row, newValue);
                // Apply runs inside AnsweringDialogs so that any boxes it shows are answered.
                UiDeviceFixture.AnsweringDialogs(() => UiDeviceFixture.Find<Button>(view, "btnDeviceDataGridParamsApply").PerformClick());
            }

            GridParametersView reread = new GridParametersView();
            using (UiDeviceFixture.Show(reread, _device.Product))
            {
                // The row is found by its index text, not its position, in the newly read table.
                DataGridViewRow row = UiDeviceFixture.Find<DataGridView>(reread, GRID).Rows.Cast<DataGridViewRow>().First(r => r.Cells[GRID_INDEX].Value.ToString() == index);
                Assert.Equal(newValue, row.Cells[GRID_VALUE].Value.ToString());
            }
        }

        /// <summary>
        /// A refused edit must show its error box, leave the cell as it was and keep Apply
        /// disabled.
        /// </summary>
        [Fact]
        public void GridCellLeftEmptyOrOutOfRangeIsRefused()
        {
            GridParametersView view = new GridParametersView();
            using (UiDeviceFixture.Show(view, _device.Product))
            {
                DataGridView grid = UiDeviceFixture.Find<DataGridView>(view, GRID);
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => GridParameter(r).Type != (short)ParamData.ParamType.STRING);
                // The value is captured before the failed edits, for the check that follows them.
                string stored = row.Cells[GRID_VALUE].Value.ToString();

                // An empty entry shows the empty-value error box.
                Assert.Contains(Text("msgParamEmptyErrorTitle"), Edit(grid, row, ""));
                // 99999999 is expected to be refused with the entry-error box.
                Assert.Contains(Text("msgParamEntryErrorTitle"), Edit(grid, row, "99999999"));
                Assert.Equal(stored, row.Cells[GRID_VALUE].Value.ToString());
                // Apply stays disabled because no edit was accepted.
                Assert.False(UiDeviceFixture.Find<Button>(view, "btnDeviceDataGridParamsApply").Enabled);
            }
        }

        [Fact]
        public void BoardParametersReadByRangeAndOneSet()
        {
            BoardParametersView view = new BoardParametersView();
            using (UiDeviceFixture.Show(view, _device.Product))
            {
                // The range is inclusive: 0 to 4 yields 5 rows.
                UiDeviceFixture.Find<NumericUpDown>(view, "nudDeviceDataBoardParamsRangeMin").Value = 0;
                UiDeviceFixture.Find<NumericUpDown>(view, "nudDeviceDataBoardParamsRangeMax").Value = 4;
                UiDeviceFixture.AnsweringDialogs(() => UiDeviceFixture.Find<Button>(view, "btnDeviceDataBoardParamsGetParams").PerformClick());
                Assert.Equal(5, UiDeviceFixture.Find<DataGridView>(view, "dgvDeviceDataBoardParams").Rows.Count);

                TextBox value = UiDeviceFixture.Find<TextBox>(view, "txtDeviceDataBoardParamsParamDataWithValue");
                // Index 4 is set to 7. The "Param set info" caption is literal text, not a
                // dictionary entry.
                UiDeviceFixture.Find<NumericUpDown>(view, "nudDeviceDataBoardParamsParamDataSetIndex").Value = 4;
                value.Text = "7";
                Assert.Contains("Param set info", UiDeviceFixture.AnsweringDialogs(() => UiDeviceFixture.Find<Button>(view, "btnDeviceDataBoardParamsSetParams").PerformClick()));
                // The box is cleared, so the "7" seen afterwards can only come from the single
                // read.
                value.Text = "";
                UiDeviceFixture.AnsweringDialogs(() => UiDeviceFixture.Find<Button>(view, "btnDeviceDataBoardParamsGetParam").PerformClick());
                Assert.Equal("7", value.Text);
            }
        }

        [Fact]
        public void BoardParametersOfTheDspTabAreReadFromTheDsp()
        {
            BoardParametersView view = new BoardParametersView();
            using (UiDeviceFixture.Show(view, _device.Product))
            {
                TabControl tabs = UiDeviceFixture.Find<TabControl>(view, "tbcBoardParams");
                // The second tab is selected, and the controls are searched for inside that page,
                // because the first tab has controls of the same names.
                tabs.SelectedIndex = 1;
                TabPage dsp = tabs.TabPages[1];
                // Min and max both equal VENUS_PARAM_ID, so exactly one row is read.
                UiDeviceFixture.Find<NumericUpDown>(dsp, "nudDeviceDataBoardParamsRangeMin").Value = SEVenus.VENUS_PARAM_ID;
                UiDeviceFixture.Find<NumericUpDown>(dsp, "nudDeviceDataBoardParamsRangeMax").Value = SEVenus.VENUS_PARAM_ID;
                // Asking for names fills column 1 with each parameter's name.
                UiDeviceFixture.Find<CheckBox>(dsp, "chkDeviceDataBoardParamsGetName").Checked = true;
                UiDeviceFixture.AnsweringDialogs(() => UiDeviceFixture.Find<Button>(dsp, "btnDeviceDataBoardParamsGetParams").PerformClick());
                Assert.Equal("VENUS_PARAM_ID", UiDeviceFixture.Find<DataGridView>(dsp, "dgvDeviceDataBoardParams").Rows[0].Cells[1].Value);
            }
        }

        /// <summary>
        /// Waits up to 10 s for any non-blank LCD line, presses a button, and waits again for the
        /// text to change.
        /// </summary>
        [Fact]
        public void LcdPanelShowsTheDeviceTextAndAButtonPressChangesIt()
        {
            LCDPanel panel = new LCDPanel();
            using (UiDeviceFixture.Show(panel, _device.Product))
            {
                SELCD2 lcd = UiDeviceFixture.Find<SELCD2>(panel, "lcdItem");
                UiDeviceFixture.Find<CheckBox>(panel, "chkViewStatusLCDEnable").Checked = true;
                Assert.True(UiDeviceFixture.WaitFor(() => lcd.Lines.Any(line => line.Trim().Length > 0), 10000));
                // The joined lines are a snapshot to compare against after the press.
                string before = string.Join("\n", lcd.Lines);

                // A PictureBox has no PerformClick, so the mouse press and release are raised
                // directly.
                UiDeviceFixture.Click(UiDeviceFixture.Find<PictureBox>(panel, "pbLCDButtonSecDown"));
                Assert.True(UiDeviceFixture.WaitFor(() => string.Join("\n", lcd.Lines) != before, 10000));
                panel.FinalizeControl(_device.Product);
            }
        }

        /// <summary>
        /// Browses to the package at path in the firmware upgrade view, presses Start and waits for
        /// the upgrade to end; returns the captions of the boxes shown meanwhile.
        /// </summary>
        private List<string> UpgradeWith(string path)
        {
            FirmwareUpgradeView view = new FirmwareUpgradeView();
            using (UiDeviceFixture.Show(view, _device.Product))
            {
                // Browse opens a file dialog, which is answered with the package path.
                UiDeviceFixture.AnsweringDialogs(UiDeviceFixture.Find<Button>(view, "btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse").PerformClick, path);
                return UiDeviceFixture.AnsweringDialogs(() =>
                {
                    UiDeviceFixture.Find<Button>(view, "btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart").PerformClick();
                    // Waits up to 120 s for the upgrader to report that it is no longer running.
                    UiDeviceFixture.WaitFor(() => !DataManager.Instance.FirmwareScriptUpgrader.IsUpgradeRunning(), 120000);
                    // One more second of pumping lets the timer catch the box shown after the
                    // upgrade ends.
                    UiDeviceFixture.Pump(1000);
                });
            }
        }

        [Fact]
        public void FirmwareUpgradeRunsASmallSusToTheEnd()
        {
            // The script's single supported-version rule is Equal to the connected board's own
            // version, so the package matches the device.
            SWVersion version = _device.Product.CommBoard.DeviceSWVersion;
            SUSGenericCommand upgrade = new SUSGenericCommand(SUSCommandOpCode.SUS_CMD_UPGRADE, false);
            // One upgrade command carrying 256 zero bytes, "0" and the Binary DAT type as text.
            upgrade.CommandParams.AddRange(new object[] { new byte[256], "0", ((int)DATFile.DATType.Binary).ToString() });
            DeviceSoftwareUpgradeScript script = new DeviceSoftwareUpgradeScript(DeviceType.PORTIA, new List<SUSSupportedVersionData> { new SUSSupportedVersionData(DeviceType.PORTIA,
                new List<MatchingDeviceVersionType> { new MatchingDeviceVersionType(version, MatchingDeviceVersionType.RuleType.Equal) }) }, "test", Guid.NewGuid().ToString());
            script.GenericCommands.Add(upgrade);
            SUSFile sus = new SUSFile();
            sus.SoftwareUpgradeScripts.Add(script);
            // A unique temp name keeps runs from overwriting each other's packages.
            string path = Path.Combine(Path.GetTempPath(), "upgrade-" + Guid.NewGuid() + ".sus");
            SUSDataHandler.SaveSUSData(path, sus);

            // The upgrade-complete caption must appear among the boxes shown.
            Assert.Contains(Text("msgUpgradingCompleteHeader"), UpgradeWith(path));
        }

        [Fact]
        public void FirmwareUpgradeRefusesABsufWithARecordThatCannotBeParsed()
        {
            ProtocolManager.XScriptMaker maker = new ProtocolManager.XScriptMaker((ushort)ProtocolManager.XScriptMaker.ScriptEncrptionType.SCRIPT_ENCRYPTION_TYPE_NONE, 1, 0);
            // One well-formed upgrade record goes first.
            maker.AddUpgrade(0x300, 1, 2, 3, 0, new byte[256], 256);
            // An upgrade record whose body holds only a single ushort, shorter than the one
            // AddUpgrade writes; Flush is called before it is added.
            ProtocolManager.XScriptRecord broken = new ProtocolManager.XScriptRecord();
            broken.m_Code = (ushort)ProtocolManager.XScriptOpCode.OPCODE_UPGRADE;
            broken.Writer.Write((ushort)0x300);
            broken.Flush();
            maker.m_Records.Add(broken);
            string path = Path.Combine(Path.GetTempPath(), "upgrade-" + Guid.NewGuid() + ".bsuf");
            using (FileStream file = File.Create(path))
            {
                maker.Generate(file);
            }

            // The only box expected is the conversion error, spelled as the program shows it, so
            // no upgrade box follows.
            Assert.Equal(new[] { "BSuf convertion error" }, UpgradeWith(path));
        }

        [Fact]
        public void BoardReplacementSavedThenLoaded()
        {
            SEPLCAbleDevice product = (SEPLCAbleDevice)_device.Product;
            BoardReplacementView view = new BoardReplacementView();
            using (UiDeviceFixture.Show(view, product))
            {
                // The inverter is stopped before the save, and the test then waits up to 10 s for
                // Save to become enabled.
                product.GetDSPWithPower().Command_Device_Stop();
                Button save = UiDeviceFixture.Find<Button>(view, "btnToolsBoardReplacementControlAdvancedSaveData");
                Assert.True(UiDeviceFixture.WaitFor(() => save.Enabled, 10000));
                Assert.Contains(Text("brdProgressMessageDoneSaveHeader"), UiDeviceFixture.AnsweringDialogs(save.PerformClick));
                // A .brdf file must now exist in the board-replacement folder.
                Assert.NotEmpty(Directory.GetFiles(Paths.DATA_SOURCE_PATH_BOARD_REPLACEMENT, "*.brdf"));

                // The save ends with a reset, which turns the inverter on again.
                product.GetDSPWithPower().Command_Device_Stop();
                Button load = UiDeviceFixture.Find<Button>(view, "btnToolsBoardReplacementControlAdvancedLoadData");
                Assert.True(UiDeviceFixture.WaitFor(() => load.Enabled, 10000));
                Assert.Contains(Text("brdProgressMessageDoneLoadHeader"), UiDeviceFixture.AnsweringDialogs(load.PerformClick));
                // The view's FinalizeControl is called before the form is disposed.
                view.FinalizeControl(product);
            }
            // The shared device is reset after the view is gone, as later tests use it.
            product.GetDSPWithPower().Command_Device_Reset(true);
        }

        [Fact]
        public void CommissioningTestRunsToItsResultsAndTheReportHoldsThem()
        {
            // The report goes to a unique temp PDF, which is read back after the view is disposed.
            string pdf = Path.Combine(Path.GetTempPath(), "commissioning-" + Guid.NewGuid() + ".pdf");
            CommissioningTestView view = new CommissioningTestView();
            using (UiDeviceFixture.Show(view, _device.Product))
            {
                Button start = UiDeviceFixture.Find<Button>(view, "btnDeviceDataToolsCommTestStart");
                Assert.True(UiDeviceFixture.WaitFor(() => start.Enabled, 10000));
                List<string> captions = UiDeviceFixture.AnsweringDialogs(() =>
                {
                    start.PerformClick();
                    // Waits up to 180 s for the test to stop running, then pumps 500 ms so the
                    // done box is answered.
                    UiDeviceFixture.WaitFor(() => !DataManager.Instance.CommissioningTester.IsCommTestRunning(), 180000);
                    UiDeviceFixture.Pump(500);
                });
                Assert.Contains(Text("commTestDoneHeader"), captions);

                // The save dialog is answered with the PDF path as the file name.
                UiDeviceFixture.AnsweringDialogs(UiDeviceFixture.Find<Button>(view, "btnDeviceDataToolsCommTestSaveDataToReport").PerformClick, pdf);
                view.FinalizeControl(_device.Product);
            }

            // The report is read back as text, one line for each drawn string.
            string text = UiDeviceFixture.PdfText(pdf);
            Assert.Contains(_device.Product.DataSystemStatus.ProductSerialNumber, text);
            foreach (var result in DataManager.Instance.CommissioningTester.LastResultData.Results.Values)
            {
                // Each result line is built from the PDFTripValue format, taking the tripped
                // value, a space, the units, and the dictionary text keyed by the result's enum
                // name.
                Assert.Contains(string.Format(Text("PDFTripValue"), result.ValueTripped + " " + result.Units, Text(result.Result.ToString())), text);
            }
        }

        [Fact]
        public void OptimizerTelemetryExportedToEachFormat()
        {
            SEPLCAbleDevice product = (SEPLCAbleDevice)_device.Product;
            OptimizersView view = new OptimizersView();
            using (UiDeviceFixture.Show(view, product))
            {
                DataGridView table = UiDeviceFixture.Find<DataGridView>(view, "dgvOptimizersViewTelemetry");
                // The optimizers paired with the inverter, read when the view first updates.
                string optimizer = product.DataOptimizer.GetTelemetryData().First().GetOptimizerHexID(true);
                // Column 1 holds each optimizer's hex ID.
                Assert.Contains(table.Rows.Cast<DataGridViewRow>(), r => r.Cells[1].Value.ToString() == optimizer);

                string folder = Path.Combine(Path.GetTempPath(), "optimizers-" + Guid.NewGuid());
                Directory.CreateDirectory(folder);
                // Parallel arrays: the i-th export button writes the i-th file.
                string[] buttons = { "btnExportOptimizerDataFormSaveToExcel", "btnExportOptimizerDataFormSaveToDataFile", "btnExportOptimizerDataFormSaveToTextFile" };
                string[] files = { "telemetry.xls", "telemetry.xml", "telemetry.txt" };
                for (int i = 0; i < files.Length; i++)
                {
                    // Export opens a dialog answered by clicking the named button, then a file
                    // dialog answered with the path. The answers are used in that queue order.
                    UiDeviceFixture.AnsweringDialogs(UiDeviceFixture.Find<Button>(view, "btnOptimizersViewExport").PerformClick, buttons[i], Path.Combine(folder, files[i]));
                }

                // The Excel telemetry sheet's cell (1, 1) is expected to hold the ID.
                Assert.Equal(optimizer, new DBExcel(Path.Combine(folder, files[0]), FileTypes.XLS).GetCell(OptimizerDataExcel.WS_TELEM_NAME, 1, 1));
                Assert.Contains(optimizer, OptimizerDataXml.LoadOptimizerData(Path.Combine(folder, files[1])).OptimizerDataList.Select(o => o.OptimizerIDHex));
                Assert.Contains(optimizer, File.ReadAllText(Path.Combine(folder, files[2])));
            }
        }
    }
}
