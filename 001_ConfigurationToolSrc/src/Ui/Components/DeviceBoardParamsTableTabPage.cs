/*
 * Shows one tab per device board inside a single TabControl, each tab holding a
 * DeviceBoardParamsTable docked to fill it. Every lifecycle override first runs the base version,
 * then forwards the same call to the table on each tab, taking it as the tab's first control and
 * skipping any tab whose call throws. UpdateUI builds the tabs only on its first successful pass:
 * one for the product's comm board, plus one for the DSP from GetDSPWithPower when the product is
 * an SEPLCAbleDevice. Later passes only forward to the existing tables. Progress events from the
 * tables are raised again on this control's own events, and the ParamUpdate methods start and end
 * that same progress bar.
 */
using System;
using System.Windows.Forms;


using BellaZa.Common;
using SelvaVio.Devices;
using ConfigurationTool.Src.Model.Devices.Base;


namespace ConfigurationTool.Src.Ui.Components
{
    public class DeviceBoardParamsTableTabPage : SEUserControl
    {
        #region Events

        /// <summary>
        /// Raised both when a child table raises its own progress event and by the ParamUpdate
        /// methods below, so a listener sees one source for all tabs.
        /// </summary>
        public event OnStartProgressBarEventHandler OnStartProgressBar;
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event OnEndProgressBarEventHandler OnEndProgressBar;        

        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event OnNotifyNackHandler OnNotifyNack;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private TabControl tbcBoardParams;
        #endregion

        #region Constructor

        public DeviceBoardParamsTableTabPage()
        {
            InitializeComponent();

        }

        #endregion

        #region Overrides from Base Class

        protected override SWVersion GetMinimumVersionToUse()
        {
            return base.GetMinimumVersionToUse();
        }

        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            base.HandleMinimumVersionDisplay(isOkByVersion);
        }

        public override void SetupDataConnections()
        {
            base.SetupDataConnections();

            if (tbcBoardParams.TabPages.Count > 0)
            {
                foreach (TabPage tp in tbcBoardParams.TabPages)
                {
                    try
                    {
                        // The cast relies on AddTabPage placing the table as each tab's only
                        // control; a tab without controls or with another control throws here, and
                        // the empty catch skips just that tab.
                        DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                        ubpt.SetupDataConnections();
                    }
                    catch (Exception ex) { }
                }
            }
        }

        /// <summary>
        /// Only the tables' contents are cleared; the tabs themselves are not removed.
        /// </summary>
        public override void ClearUI()
        {
            base.ClearUI();

            if (tbcBoardParams.TabPages.Count > 0)
            {
                foreach (TabPage tp in tbcBoardParams.TabPages)
                {
                    try
                    {
                        DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                        ubpt.ClearUI();
                    }
                    catch (Exception ex) { }
                }
            }
        }

        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();

            if (tbcBoardParams.TabPages.Count > 0)
            {
                foreach (TabPage tp in tbcBoardParams.TabPages)
                {
                    try
                    {
                        DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                        ubpt.UpdateScreenTexts();
                    }
                    catch (Exception ex) { }
                }
            }
        }

        /// <summary>
        /// The same version reaches every table, so all tabs follow one version check.
        /// </summary>
        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);

            if (tbcBoardParams.TabPages.Count > 0)
            {
                foreach (TabPage tp in tbcBoardParams.TabPages)
                {
                    try
                    {
                        DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                        ubpt.UpdateByVersion(version);
                    }
                    catch (Exception ex) { }
                }
            }
        }

        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // When the version check fails nothing is built or forwarded, though base.UpdateUI has
            // already run.
            if (!this.IsOkByVersion)
            {
                return;
            }

            // Tabs are built only while this flag is false; once it is set, later calls keep the
            // existing tabs and pass the product on to them.
            if (!WasScreenUpdatedOnce)
            {
                // Clearing first keeps a rebuild from adding a second set of tabs next to the old
                // ones.
                this.ClearTabPages();

                // The comm board tab is always added first; selectedProduct must not be null,
                // since CommBoard is read from it.
                this.AddTabPage(selectedProduct, selectedProduct.CommBoard);

                if (selectedProduct is SEPLCAbleDevice)
                {
                    SEPLCAbleDevice plcAbleDevice = (SEPLCAbleDevice)selectedProduct;
                    
                    // Only PLC-capable products get this second DSP tab; others show a single tab.
                    AddTabPage(plcAbleDevice, plcAbleDevice.GetDSPWithPower());

                }

                // Set only after both tabs are added, so if building throws the flag stays false
                // and the next call clears and rebuilds from the start.
                this.WasScreenUpdatedOnce = true;

            }
            else
            {
                if (tbcBoardParams.TabPages.Count > 0)
                {
                    foreach (TabPage tp in tbcBoardParams.TabPages)
                    {
                        try
                        {
                            DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                            ubpt.UpdateUI(selectedProduct);
                        }
                        catch (Exception ex) { }
                    }
                }
            }
        }

        public override void RefreshUI(SEProduct selectedProduct)
        {
            base.RefreshUI(selectedProduct);

            if (tbcBoardParams.TabPages.Count > 0)
            {
                foreach (TabPage tp in tbcBoardParams.TabPages)
                {
                    try
                    {
                        DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                        ubpt.RefreshUI(selectedProduct);
                    }
                    catch (Exception ex) { }
                }
            }
        }

        public override void FinalizeControl(SEProduct selectedProduct)
        {
            base.FinalizeControl(selectedProduct);

            if (tbcBoardParams.TabPages.Count > 0)
            {
                foreach (TabPage tp in tbcBoardParams.TabPages)
                {
                    try
                    {
                        DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                        ubpt.FinalizeControl(selectedProduct);
                    }
                    catch (Exception ex) { }
                }
            }
        }

        /// <summary>
        /// Shutting down forwards to each table but does not remove the tabs or unhook their
        /// progress handlers.
        /// </summary>
        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);

            if (tbcBoardParams.TabPages.Count > 0)
            {
                foreach (TabPage tp in tbcBoardParams.TabPages)
                {
                    try
                    {
                        DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                        ubpt.ShutDownControl(selectedProduct);
                    }
                    catch (Exception ex) { }
                }
            }
        }

        public override void ClearDataConnections()
        {
            base.ClearDataConnections();

            if (tbcBoardParams.TabPages.Count > 0)
            {
                foreach (TabPage tp in tbcBoardParams.TabPages)
                {
                    try
                    {
                        DeviceBoardParamsTable ubpt = (DeviceBoardParamsTable)tp.Controls[0];
                        ubpt.ClearDataConnections();
                    }
                    catch (Exception ex) { }
                }
            }
        }
        #endregion

        #region Private Methods

        private void AddTabPage(SEProduct selectedProduct, ObneViaDevice device)
        {
            TabPage tp = new TabPage();
            // The tab caption is the device type's name as ToString gives it.
            tp.Text = device.DeviceType.ToString();
            DeviceBoardParamsTable ubpt = new DeviceBoardParamsTable();

            // These subscriptions relay each table's progress to this control's events; they are
            // removed when ClearTabPages drops the tab.
            ubpt.OnStartProgressBar += new OnStartProgressBarEventHandler(seuc_OnStartProgressBar);
            ubpt.OnUpdateProgressBar += new OnUpdateProgressBarEventHandler(seuc_OnUpdateProgressBar);
            ubpt.OnEndProgressBar += new OnEndProgressBarEventHandler(seuc_OnEndProgressBar);
            // The board is assigned before the first UpdateUI call, so that call already has it.
            ubpt.ControlingBoardDevice = device;
            ubpt.UpdateUI(selectedProduct);
            tp.Controls.Add(ubpt);
            // Docking after adding to the tab makes the table fill the tab page.
            ubpt.Dock = DockStyle.Fill;
            tbcBoardParams.TabPages.Add(tp);
        }

        private void ClearTabPages()
        {
            // Removes every tab, together with the table it holds, from the tab control and
            // releases them.
            while (tbcBoardParams.TabPages.Count > 0)
            {
                TabPage tp = tbcBoardParams.TabPages[0];
                tbcBoardParams.TabPages.RemoveAt(0);
                foreach (Control c in tp.Controls)
                {
                    DeviceBoardParamsTable ubpt = c as DeviceBoardParamsTable;
                    if (ubpt != null)
                    {
                        ubpt.OnStartProgressBar -= new OnStartProgressBarEventHandler(seuc_OnStartProgressBar);
                        ubpt.OnUpdateProgressBar -= new OnUpdateProgressBarEventHandler(seuc_OnUpdateProgressBar);
                        ubpt.OnEndProgressBar -= new OnEndProgressBarEventHandler(seuc_OnEndProgressBar);
                    }
                }
                tp.Dispose();
            }
        }
        #endregion

        #region Parameter Update Handling

        /// <summary>
        /// The parameter list and board type are not used; the bar always starts with both lock
        /// flags true.
        /// </summary>
        public void ParamUpdateStarted(UInt16[] paramsToUpdate, DeviceType type)
        {
            if (OnStartProgressBar != null)
            {
                OnStartProgressBar(true, true);
            }
        }

        /// <summary>
        /// Per-parameter progress is ignored, so the bar is not advanced from this path.
        /// </summary>
        public void ParamUpdateDataRetrieved(UInt16 paramIndex, Int32 index, Int32 max, DeviceType type)
        {
        }
        
        public void ParamUpdateEnded(DeviceType type)
        {
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(true);
            }
        }

        /// <summary>
        /// An error ends the bar with unlock the same way a normal end does; errorKey and type are
        /// not used.
        /// </summary>
        public void ParamUpdateError(String errorKey, DeviceType type)
        {
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(true);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handler for a child table's start event; passes both lock flags through unchanged.
        /// </summary>
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            if (OnStartProgressBar != null)
            {
                OnStartProgressBar(withLockMain, withLockTabs);
            }
        }

        private void seuc_OnUpdateProgressBar(String text, int value)
        {
            if (OnUpdateProgressBar != null)
            {
                OnUpdateProgressBar(text, value);
            }
        }

        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(withUnLock);
            }
        }


        private void seuc_OnNotifyTimeout()
        {
            if (OnNotifyTimeout != null)
            {
                OnNotifyTimeout();
            }
        }

        private void seuc_OnNotifyAckNotReceived()
        {
            if (OnNotifyAckNotReceived != null)
            {
                OnNotifyAckNotReceived();
            }
        }

        private void seuc_OnNotifyNack()
        {
            if (OnNotifyNack != null)
            {
                OnNotifyNack();
            }
        }

        #endregion

        #region Initialization of Controls

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it exists; base.Dispose runs
            // in both cases.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbcBoardParams = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tbcBoardParams
            // 
            this.tbcBoardParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcBoardParams.Location = new System.Drawing.Point(0, 0);
            this.tbcBoardParams.Name = "tbcBoardParams";
            this.tbcBoardParams.SelectedIndex = 0;
            this.tbcBoardParams.Size = new System.Drawing.Size(749, 305);
            this.tbcBoardParams.TabIndex = 2;
            // 
            // DeviceBoardParamsTableTabPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tbcBoardParams);
            this.Name = "DeviceBoardParamsTableTabPage";
            this.Size = new System.Drawing.Size(749, 305);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
