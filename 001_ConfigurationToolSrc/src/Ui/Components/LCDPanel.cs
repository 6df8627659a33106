/*
 * Mirrors a connected device's four-line LCD and relays presses of its five front-panel buttons.
 * Ticking the Enable box turns on the backlight and starts LCD updates on the selected product.
 * After that, text pushed by the data manager arrives through an event and is marshalled onto the
 * UI thread before it is drawn. Each mouse press starts a 250 ms timer that fills a progress bar,
 * and on release the bar's state decides whether a short or long press is sent. A version check
 * shows either the LCD panel or a warning panel in the same place, naming the minimum firmware
 * needed.
 */
using ConfigurationTool.Properties;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.DesignItems;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.Components
{
    public  class LCDPanel : SEUserControl
    {
        /// <summary>
        /// Maps each on-screen picture box to a device button. COUNT is the number of buttons, not
        /// a button, so no switch below has a case for it.
        /// </summary>
        private enum LCDButton
        {
            LCDMAIN = 0,
            UP,
            DOWN,
            ENTER,
            ESC,

            COUNT
        }

        /// <summary>
        /// Hold time treated as 100 percent on the duration bar. For example, a 1500 ms hold gives
        /// 1500 / 3000 * 100 = 50.
        /// </summary>
        private const int TIME_TO_PRESS_LCD_LONG_IN_MS = 3000;
        /// <summary>
        /// Presses shorter than this never show the duration bar, so quick taps do not flash it.
        /// </summary>
        private const int TIME_TO_PRESS_DELAY_IN_MS = 700;
        IContainer components = null;

        /// <summary>
        /// Environment.TickCount captured on mouse down and reset to -1 on release. UpdateTimer
        /// measures the elapsed hold from it.
        /// </summary>
        private int _lastLCDButtonPressedTime;
        /// <summary>
        /// Created lazily in UpdateUI and dropped in FinalizeControl, so TimerStart and TimerStop
        /// only work between those two calls.
        /// </summary>
        private Timer _timerLCDPress;

        public LCDPanel()
            : base()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels sit at (0,0) with the same 750x148 size and overlap completely.
        /// HandleMinimumVersionDisplay chooses which one is visible and in front. All button
        /// picture boxes start disabled and the duration bar starts hidden until the Enable box and
        /// a press change them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LCDPanel));
            this.pnlViewStatusLCDWarning = new System.Windows.Forms.Panel();
            this.lblViewStatusLCDWarning = new System.Windows.Forms.Label();
            this.pnlViewStatusLCD = new System.Windows.Forms.Panel();
            this.pbrButtonDuration = new ConfigurationTool.Src.Ui.DesignItems.ButtonDurationProgress();
            this.chkViewStatusLCDEnable = new System.Windows.Forms.CheckBox();
            this.pbLCDButtonMain = new System.Windows.Forms.PictureBox();
            this.pbLCDButtonSecDown = new System.Windows.Forms.PictureBox();
            this.pbLCDButtonSecUp = new System.Windows.Forms.PictureBox();
            this.pbLCDButtonSecEnter = new System.Windows.Forms.PictureBox();
            this.pbLCDButtonSecEsc = new System.Windows.Forms.PictureBox();
            this.lcdItem = new ConfigurationTool.Src.Ui.DesignItems.SELCD2();
            this.pnlViewStatusLCDWarning.SuspendLayout();
            this.pnlViewStatusLCD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonSecDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonSecUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonSecEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonSecEsc)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlViewStatusLCDWarning
            // 
            this.pnlViewStatusLCDWarning.Controls.Add(this.lblViewStatusLCDWarning);
            this.pnlViewStatusLCDWarning.Location = new System.Drawing.Point(0, 0);
            this.pnlViewStatusLCDWarning.Name = "pnlViewStatusLCDWarning";
            this.pnlViewStatusLCDWarning.Size = new System.Drawing.Size(750, 148);
            this.pnlViewStatusLCDWarning.TabIndex = 16;
            // 
            // lblViewStatusLCDWarning
            // 
            this.lblViewStatusLCDWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblViewStatusLCDWarning.Location = new System.Drawing.Point(0, 0);
            this.lblViewStatusLCDWarning.Name = "lblViewStatusLCDWarning";
            this.lblViewStatusLCDWarning.Size = new System.Drawing.Size(750, 148);
            this.lblViewStatusLCDWarning.TabIndex = 0;
            this.lblViewStatusLCDWarning.Text = "label1";
            this.lblViewStatusLCDWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlViewStatusLCD
            // 
            this.pnlViewStatusLCD.BackgroundImage = ConfigurationTool.Properties.Resources.LCDInvPanel_Blue2;
            this.pnlViewStatusLCD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlViewStatusLCD.Controls.Add(this.lcdItem);
            this.pnlViewStatusLCD.Controls.Add(this.pbrButtonDuration);
            this.pnlViewStatusLCD.Controls.Add(this.chkViewStatusLCDEnable);
            this.pnlViewStatusLCD.Controls.Add(this.pbLCDButtonMain);
            this.pnlViewStatusLCD.Controls.Add(this.pbLCDButtonSecDown);
            this.pnlViewStatusLCD.Controls.Add(this.pbLCDButtonSecUp);
            this.pnlViewStatusLCD.Controls.Add(this.pbLCDButtonSecEnter);
            this.pnlViewStatusLCD.Controls.Add(this.pbLCDButtonSecEsc);
            this.pnlViewStatusLCD.Location = new System.Drawing.Point(0, 0);
            this.pnlViewStatusLCD.Name = "pnlViewStatusLCD";
            this.pnlViewStatusLCD.Size = new System.Drawing.Size(750, 148);
            this.pnlViewStatusLCD.TabIndex = 15;
            // 
            // pbrButtonDuration
            // 
            this.pbrButtonDuration.BackColor = System.Drawing.Color.Transparent;
            this.pbrButtonDuration.Color = System.Drawing.Color.Yellow;
            this.pbrButtonDuration.LblText = "Long";
            this.pbrButtonDuration.Location = new System.Drawing.Point(691, 9);
            this.pbrButtonDuration.Name = "pbrButtonDuration";
            this.pbrButtonDuration.Size = new System.Drawing.Size(51, 134);
            this.pbrButtonDuration.TabIndex = 22;
            this.pbrButtonDuration.Value = 0;
            this.pbrButtonDuration.Visible = false;
            // 
            // chkViewStatusLCDEnable
            // 
            this.chkViewStatusLCDEnable.AutoSize = true;
            this.chkViewStatusLCDEnable.BackColor = System.Drawing.Color.Transparent;
            this.chkViewStatusLCDEnable.ForeColor = System.Drawing.Color.White;
            this.chkViewStatusLCDEnable.Location = new System.Drawing.Point(13, 12);
            this.chkViewStatusLCDEnable.Name = "chkViewStatusLCDEnable";
            this.chkViewStatusLCDEnable.Size = new System.Drawing.Size(59, 17);
            this.chkViewStatusLCDEnable.TabIndex = 21;
            this.chkViewStatusLCDEnable.Text = "Enable";
            this.chkViewStatusLCDEnable.UseVisualStyleBackColor = false;
            this.chkViewStatusLCDEnable.CheckedChanged += new System.EventHandler(this.chkViewStatusLCDEnable_CheckedChanged);
            // 
            // pbLCDButtonMain
            // 
            this.pbLCDButtonMain.BackColor = System.Drawing.Color.Transparent;
            this.pbLCDButtonMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbLCDButtonMain.BackgroundImage")));
            this.pbLCDButtonMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLCDButtonMain.Enabled = false;
            this.pbLCDButtonMain.Location = new System.Drawing.Point(113, 35);
            this.pbLCDButtonMain.Name = "pbLCDButtonMain";
            this.pbLCDButtonMain.Size = new System.Drawing.Size(74, 78);
            this.pbLCDButtonMain.TabIndex = 20;
            this.pbLCDButtonMain.TabStop = false;
            this.pbLCDButtonMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonMain_MouseDown);
            this.pbLCDButtonMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonMain_MouseUp);
            // 
            // pbLCDButtonSecDown
            // 
            this.pbLCDButtonSecDown.BackColor = System.Drawing.Color.Transparent;
            this.pbLCDButtonSecDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbLCDButtonSecDown.BackgroundImage")));
            this.pbLCDButtonSecDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLCDButtonSecDown.Enabled = false;
            this.pbLCDButtonSecDown.Location = new System.Drawing.Point(626, 79);
            this.pbLCDButtonSecDown.Name = "pbLCDButtonSecDown";
            this.pbLCDButtonSecDown.Size = new System.Drawing.Size(60, 60);
            this.pbLCDButtonSecDown.TabIndex = 19;
            this.pbLCDButtonSecDown.TabStop = false;
            this.pbLCDButtonSecDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonSecDown_MouseDown);
            this.pbLCDButtonSecDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonSecDown_MouseUp);
            // 
            // pbLCDButtonSecUp
            // 
            this.pbLCDButtonSecUp.BackColor = System.Drawing.Color.Transparent;
            this.pbLCDButtonSecUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbLCDButtonSecUp.BackgroundImage")));
            this.pbLCDButtonSecUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLCDButtonSecUp.Enabled = false;
            this.pbLCDButtonSecUp.Location = new System.Drawing.Point(626, 13);
            this.pbLCDButtonSecUp.Name = "pbLCDButtonSecUp";
            this.pbLCDButtonSecUp.Size = new System.Drawing.Size(60, 60);
            this.pbLCDButtonSecUp.TabIndex = 18;
            this.pbLCDButtonSecUp.TabStop = false;
            this.pbLCDButtonSecUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonSecUp_MouseDown);
            this.pbLCDButtonSecUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonSecUp_MouseUp);
            // 
            // pbLCDButtonSecEnter
            // 
            this.pbLCDButtonSecEnter.BackColor = System.Drawing.Color.Transparent;
            this.pbLCDButtonSecEnter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbLCDButtonSecEnter.BackgroundImage")));
            this.pbLCDButtonSecEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLCDButtonSecEnter.Enabled = false;
            this.pbLCDButtonSecEnter.Location = new System.Drawing.Point(559, 79);
            this.pbLCDButtonSecEnter.Name = "pbLCDButtonSecEnter";
            this.pbLCDButtonSecEnter.Size = new System.Drawing.Size(60, 60);
            this.pbLCDButtonSecEnter.TabIndex = 17;
            this.pbLCDButtonSecEnter.TabStop = false;
            this.pbLCDButtonSecEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonSecEnter_MouseDown);
            this.pbLCDButtonSecEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonSecEnter_MouseUp);
            // 
            // pbLCDButtonSecEsc
            // 
            this.pbLCDButtonSecEsc.BackColor = System.Drawing.Color.Transparent;
            this.pbLCDButtonSecEsc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbLCDButtonSecEsc.BackgroundImage")));
            this.pbLCDButtonSecEsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLCDButtonSecEsc.Enabled = false;
            this.pbLCDButtonSecEsc.Location = new System.Drawing.Point(559, 13);
            this.pbLCDButtonSecEsc.Name = "pbLCDButtonSecEsc";
            this.pbLCDButtonSecEsc.Size = new System.Drawing.Size(60, 60);
            this.pbLCDButtonSecEsc.TabIndex = 16;
            this.pbLCDButtonSecEsc.TabStop = false;
            this.pbLCDButtonSecEsc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonSecEsc_MouseDown);
            this.pbLCDButtonSecEsc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbLCDButtonSecEsc_MouseUp);
            // 
            // lcdItem
            // 
            this.lcdItem.BackColor = System.Drawing.Color.Transparent;
            this.lcdItem.Lines = new string[] {
        "RRRRRRRRRRRRRRRRRRRR",
        "RRRRRRRRRRRRRRRRRRRR",
        "RRRRRRRRRRRRRRRRRRRR",
        "RRRRRRRRRRRRRRRRRRRR"};
            this.lcdItem.Location = new System.Drawing.Point(213, 28);
            this.lcdItem.Name = "lcdItem";
            this.lcdItem.Size = new System.Drawing.Size(287, 98);
            this.lcdItem.TabIndex = 23;
            this.lcdItem.TextFont = new System.Drawing.Font("Miriam Fixed", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            // 
            // LCDPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlViewStatusLCD);
            this.Controls.Add(this.pnlViewStatusLCDWarning);
            this.DoubleBuffered = true;
            this.Name = "LCDPanel";
            this.Size = new System.Drawing.Size(750, 148);
            this.pnlViewStatusLCDWarning.ResumeLayout(false);
            this.pnlViewStatusLCD.ResumeLayout(false);
            this.pnlViewStatusLCD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonSecDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonSecUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonSecEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDButtonSecEsc)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Warning panel and label shown in place of the LCD panel when the firmware is too old.
        /// </summary>
        private System.Windows.Forms.Panel pnlViewStatusLCDWarning;
        private System.Windows.Forms.Label lblViewStatusLCDWarning;
        private System.Windows.Forms.PictureBox pbLCDButtonSecEsc;
        private System.Windows.Forms.PictureBox pbLCDButtonSecEnter;
        private System.Windows.Forms.PictureBox pbLCDButtonSecUp;
        private System.Windows.Forms.PictureBox pbLCDButtonSecDown;
        private System.Windows.Forms.PictureBox pbLCDButtonMain;
        private System.Windows.Forms.CheckBox chkViewStatusLCDEnable;
        private System.Windows.Forms.Panel pnlViewStatusLCD;
        private ConfigurationTool.Src.Ui.DesignItems.ButtonDurationProgress pbrButtonDuration;
        private ConfigurationTool.Src.Ui.DesignItems.SELCD2 lcdItem;

        #endregion

        #region Minimum version definitions

        /// <summary>
        /// Returns whichever of the two minimum-version constants compares greater. When they
        /// compare equal, the else branch returns the _NEW constant.
        /// </summary>
        protected override BellaZa.Common.SWVersion GetMinimumVersionToUse()
        {
            BellaZa.Common.SWVersion swVersionToCompareTo = null;

            if (SelvaVio.Devices.SEPortia.MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS > SelvaVio.Devices.SEPortia.MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS_NEW)
            {
                swVersionToCompareTo = SelvaVio.Devices.SEPortia.MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS;
            }
            else
            {
                swVersionToCompareTo = SelvaVio.Devices.SEPortia.MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS_NEW;
            }

            return swVersionToCompareTo;
        }

        /// <summary>
        /// Visibility and z-order are both set, because the two panels overlap exactly and only the
        /// front one should be seen.
        /// </summary>
        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            base.HandleMinimumVersionDisplay(isOkByVersion);

            pnlViewStatusLCD.Visible = isOkByVersion;

            pnlViewStatusLCDWarning.Visible = !isOkByVersion;

            BellaZa.Common.SWVersion swVersionToCompareTo = GetMinimumVersionToUse();

            // Uses the label's current text as the dictionary key. It fills Major, Minor and Build
            // into the resulting format string, so the label must hold a valid key when this runs.
            lblViewStatusLCDWarning.Text = string.Format(Dm.Dictionary[lblViewStatusLCDWarning.Text], swVersionToCompareTo.Major, swVersionToCompareTo.Minor, swVersionToCompareTo.Build);

            if (isOkByVersion)
            {
                pnlViewStatusLCD.BringToFront();
                pnlViewStatusLCDWarning.SendToBack();
            }
            else
            {
                pnlViewStatusLCD.SendToBack();
                pnlViewStatusLCDWarning.BringToFront();
            }
        }

        #endregion

        #region Connect / DataManager

        /// <summary>
        /// Subscribes to LCD text updates. Each call must be matched by one ClearDataConnections
        /// call, or the handler will be attached more than once.
        /// </summary>
        public override void SetupDataConnections()
        {
            base.SetupDataConnections();
            Dm.NotifyDeviceOnLCDDataUpdated += dm_NotifyDeviceOnLCDDataUpdated;
        }

        public override void ClearUI()
        {
            base.ClearUI();
        }

        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();
            // Texts are looked up by control Name. This resets the warning label to its raw
            // dictionary entry, which HandleMinimumVersionDisplay then uses as its lookup key.
            chkViewStatusLCDEnable.Text = Dictionary[chkViewStatusLCDEnable.Name];
            lblViewStatusLCDWarning.Text = Dictionary[lblViewStatusLCDWarning.Name];
        }

        public override void UpdateByVersion(BellaZa.Common.SWVersion version)
        {
            base.UpdateByVersion(version);
        }

        #endregion

        #region User Control implementation

        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // The timer is created only once per UpdateUI/FinalizeControl cycle, which stops the
            // Tick handler from being attached twice.
            if (_timerLCDPress == null)
            {
                _timerLCDPress = new Timer();
                // 250 ms ticks mean the bar first appears on the third tick (750 ms), the first
                // one past the 700 ms delay.
                _timerLCDPress.Interval = 250;
                _timerLCDPress.Tick += timerLCDPress_Tick;
            }
        }

        public override void RefreshUI(SEProduct selectedProduct)
        {
            base.RefreshUI(selectedProduct);
        }

        public override void FinalizeControl(SEProduct selectedProduct)
        {
            // If the box was checked, unchecking it raises CheckedChanged. That runs the disable
            // path, which stops LCD updates, blanks the screen and disables the buttons while the
            // timer still exists.
            chkViewStatusLCDEnable.Checked = false;
            lcdItem.Lines = null;

            // Only the handler is detached here. The Timer object itself is released by setting
            // the field to null.
            if (_timerLCDPress != null)
            {
                _timerLCDPress.Tick -= timerLCDPress_Tick;
            }
            _timerLCDPress = null;

            base.FinalizeControl(selectedProduct);
        }

        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);
        }

        public override void ClearDataConnections()
        {
            base.ClearDataConnections();
            // Pairs with the subscription in SetupDataConnections.
            Dm.NotifyDeviceOnLCDDataUpdated -= dm_NotifyDeviceOnLCDDataUpdated;
        }

        #endregion

        #region Private methods

        private delegate void UpdateLCDDelegate(string[] lcdLines);

        /// <summary>
        /// May be called from the data manager's thread. Invoke runs this same method on the UI
        /// thread and blocks until it finishes, and the early return stops the body from running
        /// twice.
        /// </summary>
        private void UpdateLCD(string[] lcdLines)
        {
            if (this.InvokeRequired == true)
            {
                Invoke(new UpdateLCDDelegate(UpdateLCD), new object[] { lcdLines });
                return;
            }

            // if UI not enabled - do nothing
            if (chkViewStatusLCDEnable.Checked == false)
            {
                // While the Enable box is unchecked, incoming text is discarded and the display is
                // blanked instead.
                lcdLines = null;
            }

            // update the UI
            lcdItem.Lines = (lcdLines != null) ? lcdLines : new string[4] { "", "", "", "" };
            // Four empty strings keep the four-line layout when there is no text to show.
            lcdItem.Refresh();
        }

        private delegate void UpdateTimerDelegate();

        /// <summary>
        /// Runs on each timer tick and converts the hold time into a percentage for the bar.
        /// </summary>
        private void UpdateTimer()
        {
            if (this.InvokeRequired == true)
            {
                Invoke(new UpdateTimerDelegate(UpdateTimer), new object[] { });
                return;
            }

            // Calculate duration
            int tickNow = Environment.TickCount;
            int tickDuration = tickNow - _lastLCDButtonPressedTime;
            // Example: at 500 ms the bar stays hidden because 500 is less than 700. At 750 ms it
            // shows with 750 / 3000 * 100 = 25 percent.
            bool isDelayBypassed = (tickDuration >= LCDPanel.TIME_TO_PRESS_DELAY_IN_MS);

            // Show the news to the user
            int percent = (int)(((double)tickDuration / (double)LCDPanel.TIME_TO_PRESS_LCD_LONG_IN_MS) * 100.0);
            pbrButtonDuration.Visible = isDelayBypassed;
            pbrButtonDuration.Value = percent;
        }

        /// <summary>
        /// Requires _timerLCDPress to exist, which means UpdateUI must already have run.
        /// </summary>
        private void TimerStart()
        {
            // Reset the progress bar
            pbrButtonDuration.ResetProgress();

            // Start the timer
            _timerLCDPress.Start();
        }

        private void TimerStop()
        {
            // Stop the timer
            _timerLCDPress.Stop();

            // Hide the progress bar
            pbrButtonDuration.Visible = false;
            // Resetting here means the next press starts from an empty bar.
            pbrButtonDuration.ResetProgress();
        }

        /// <summary>
        /// Called from CheckedChanged. With no selected product, no command is sent and the button
        /// states stay as they were.
        /// </summary>
        private void HandleLCDEnableChanged(bool isLCDEnabled)
        {
            // Get the current product
            SEProduct product = Dm.GetSelectedProduct();

            // If not product is found - no connection
            if (product == null)
            {
                return;
            }

            // Start/Stop LCD update task
            if (isLCDEnabled == true)
            {
                // The backlight and time reset must succeed before StartLCDUpdate runs. Any of the
                // three listed failures skips it.
                try
                {
                    // Turn on LCD light
                    product.CommBoard.Command_Portia_Set_LCD_BackLight(isLCDEnabled);

                    // Reset LCD time
                    product.ResetLCDTime();
                }
                catch (TimeoutException)
                {
                    // On error - leave the form disabled
                    chkViewStatusLCDEnable.Checked = false;
                    // Unchecking the box re-enters this method through CheckedChanged with false,
                    // so the disable path runs. This return then skips the button enabling below,
                    // so the buttons stay disabled.
                    return;
                }
                catch (SEExceptionCommandAckNotReceived)
                {
                    // On error - leave the form disabled
                    chkViewStatusLCDEnable.Checked = false;
                    return;
                }
                catch (SEExceptionCommandNotSupportedException)
                {
                    // On error - leave the form disabled
                    chkViewStatusLCDEnable.Checked = false;
                    return;
                }

                product.StartLCDUpdate();
            }
            else
            {
                // Backlight failures are ignored here, so StopLCDUpdate and the blanking always
                // run when disabling.
                try
                {
                    // Turn off LCD light
                    product.CommBoard.Command_Portia_Set_LCD_BackLight(isLCDEnabled);
                }
                catch (TimeoutException)
                {
                }
                catch (SEExceptionCommandAckNotReceived)
                {
                }
                catch (SEExceptionCommandNotSupportedException)
                {
                }

                product.StopLCDUpdate();

                // Passing null shows four blank lines.
                UpdateLCD(null);
            }

            // Update buttons pressability
            pbLCDButtonMain.Enabled = isLCDEnabled;
            pbLCDButtonSecEnter.Enabled = isLCDEnabled;
            pbLCDButtonSecEsc.Enabled = isLCDEnabled;
            pbLCDButtonSecUp.Enabled = isLCDEnabled;
            pbLCDButtonSecDown.Enabled = isLCDEnabled;
        }

        /// <summary>
        /// Swaps the pressed or released artwork on the matching picture box. For COUNT, pb stays
        /// null and nothing changes.
        /// </summary>
        private void SetLCDButtonImage(LCDButton button, bool isDown)
        {
            // Get the specific picture box
            PictureBox pb = null;
            switch (button)
            {
                case LCDButton.LCDMAIN:
                    pb = pbLCDButtonMain;
                    break;
                case LCDButton.UP:
                    pb = pbLCDButtonSecUp;
                    break;
                case LCDButton.DOWN:
                    pb = pbLCDButtonSecDown;
                    break;
                case LCDButton.ENTER:
                    pb = pbLCDButtonSecEnter;
                    break;
                case LCDButton.ESC:
                    pb = pbLCDButtonSecEsc;
                    break;
            }

            // Set its image
            if (pb != null)
            {
                (pb.BackgroundImage) = GetLCDButtonImage(button, isDown);
            }
        }

        /// <summary>
        /// Returns null for any value with no case, such as COUNT.
        /// </summary>
        private System.Drawing.Image GetLCDButtonImage(LCDButton button, bool isPressed)
        {
            // By default - no image
            System.Drawing.Image ret = null;

            switch (button)
            {
                case LCDButton.LCDMAIN:
                    ret = (isPressed == true) ? ConfigurationTool.Properties.Resources.LCDButtonOn3 : ConfigurationTool.Properties.Resources.LCDButtonOff3;
                    break;
                case LCDButton.UP:
                    ret = (isPressed == true) ? ConfigurationTool.Properties.Resources.LCDButtonUpPressed2 : ConfigurationTool.Properties.Resources.LCDButtonUpReleased2;
                    break;
                case LCDButton.DOWN:
                    ret = (isPressed == true) ? ConfigurationTool.Properties.Resources.LCDButtonDownPressed3 : ConfigurationTool.Properties.Resources.LCDButtonDownReleased3;
                    break;
                case LCDButton.ENTER:
                    ret = (isPressed == true) ? ConfigurationTool.Properties.Resources.LCDButtonEnterPressed3 : ConfigurationTool.Properties.Resources.LCDButtonEnterReleased3;
                    break;
                case LCDButton.ESC:
                    ret = (isPressed == true) ? ConfigurationTool.Properties.Resources.LCDButtonEscPressed2 : ConfigurationTool.Properties.Resources.LCDButtonEscReleased2;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Timestamp first, then image, then timer. The timer ticks read _lastLCDButtonPressedTime,
        /// so it must be set before the timer starts.
        /// </summary>
        private void HandleLCDButtonMouseDown(LCDButton button)
        {
            // Save time of being pressed
            _lastLCDButtonPressedTime = Environment.TickCount;

            // Change button image to "Down"
            SetLCDButtonImage(button, true);

            // Start timer for progress
            TimerStart();
        }

        private void HandleLCDButtonMouseUp(LCDButton button)
        {
            // Check duration
            bool isLong = pbrButtonDuration.IsDone();

            // Use timer for progress
            TimerStop();

            // Change button image to "Up"
            SetLCDButtonImage(button, false);

            // Save time of being pressed
            _lastLCDButtonPressedTime = -1;

            // Handle the action by timing
            HandleLCDButtonAction(button, isLong);
        }

        /// <summary>
        /// Sends nothing if the Enable box is unchecked or no product is selected.
        /// </summary>
        private void HandleLCDButtonAction(LCDButton button, bool isLong)
        {
            // Check that button is enabled
            if (chkViewStatusLCDEnable.Checked == false)
            {
                return;
            }

            // Get the current product
            SEProduct product = Dm.GetSelectedProduct();

            // If not product is found - no connection
            if (product == null)
            {
                return;
            }

            // A press counts as long only when the duration bar reports done at release. Otherwise
            // it is short.
            PORTIA_BUTTONS_DURATION duration = (isLong == true) ? PORTIA_BUTTONS_DURATION.LCD_DISPLAY_LONG : PORTIA_BUTTONS_DURATION.LCD_DISPLAY_SHORT;

            switch (button)
            {
                case LCDButton.LCDMAIN:
                    HandleLCDMain(product, duration);
                    break;
                case LCDButton.UP:
                    HandleUp(product, duration);
                    break;
                case LCDButton.DOWN:
                    HandleDown(product, duration);
                    break;
                case LCDButton.ENTER:
                    HandleEnter(product, duration);
                    break;
                case LCDButton.ESC:
                    HandleEsc(product, duration);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Any exception from the device command is swallowed, so a failed press gives the user no
        /// feedback. The same applies to the four handlers below.
        /// </summary>
        private void HandleLCDMain(SEProduct product, PORTIA_BUTTONS_DURATION duration)
        {
            try
            {
                // Sends the LCD button with the chosen duration. HandleUp, HandleDown, HandleEnter
                // and HandleEsc differ only in the button type they send.
                product.CommBoard.Command_Portia_Press_Button(PORTIA_BUTTONS_TYPE.LCD_DISPLAY, duration);
            }
            catch (Exception)
            {
            }
        }

        private void HandleUp(SEProduct product, PORTIA_BUTTONS_DURATION duration)
        {
            try
            {
                product.CommBoard.Command_Portia_Press_Button(PORTIA_BUTTONS_TYPE.UP, duration);
            }
            catch (Exception)
            {
            }
        }

        private void HandleDown(SEProduct product, PORTIA_BUTTONS_DURATION duration)
        {
            try
            {
                product.CommBoard.Command_Portia_Press_Button(PORTIA_BUTTONS_TYPE.DOWN, duration);
            }
            catch (Exception)
            {
            }
        }

        private void HandleEnter(SEProduct product, PORTIA_BUTTONS_DURATION duration)
        {
            try
            {
                product.CommBoard.Command_Portia_Press_Button(PORTIA_BUTTONS_TYPE.ENTER, duration);
            }
            catch (Exception)
            {
            }
        }

        private void HandleEsc(SEProduct product, PORTIA_BUTTONS_DURATION duration)
        {
            try
            {
                product.CommBoard.Command_Portia_Press_Button(PORTIA_BUTTONS_TYPE.ESC, duration);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Each picture box forwards its mouse down and mouse up to the shared handlers with its
        /// own LCDButton value.
        /// </summary>
        private void pbLCDButtonMain_MouseDown(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseDown(LCDButton.LCDMAIN);
        }

        private void pbLCDButtonMain_MouseUp(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseUp(LCDButton.LCDMAIN);
        }

        private void pbLCDButtonSecEsc_MouseDown(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseDown(LCDButton.ESC);
        }

        private void pbLCDButtonSecEsc_MouseUp(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseUp(LCDButton.ESC);
        }

        private void pbLCDButtonSecUp_MouseDown(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseDown(LCDButton.UP);
        }

        private void pbLCDButtonSecUp_MouseUp(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseUp(LCDButton.UP);
        }

        private void pbLCDButtonSecEnter_MouseDown(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseDown(LCDButton.ENTER);
        }

        private void pbLCDButtonSecEnter_MouseUp(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseUp(LCDButton.ENTER);
        }

        private void pbLCDButtonSecDown_MouseDown(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseDown(LCDButton.DOWN);
        }

        private void pbLCDButtonSecDown_MouseUp(object sender, MouseEventArgs e)
        {
            HandleLCDButtonMouseUp(LCDButton.DOWN);
        }

        /// <summary>
        /// Fires both on user clicks and when code sets Checked, including the rollback in
        /// HandleLCDEnableChanged and the reset in FinalizeControl.
        /// </summary>
        private void chkViewStatusLCDEnable_CheckedChanged(object sender, EventArgs e)
        {
            bool isLCDEnabled = chkViewStatusLCDEnable.Checked;

            HandleLCDEnableChanged(isLCDEnabled);
        }

        /// <summary>
        /// Raised on the UI thread by the Windows Forms timer. UpdateTimer's Invoke branch covers
        /// calls from other threads.
        /// </summary>
        private void timerLCDPress_Tick(object sender, EventArgs e)
        {
            UpdateTimer();
        }

        /// <summary>
        /// Raised by the data manager, possibly off the UI thread. UpdateLCD handles the thread
        /// switch.
        /// </summary>
        private void dm_NotifyDeviceOnLCDDataUpdated(string[] lcdLines)
        {
            UpdateLCD(lcdLines);
        }

        /// <summary>
        /// The forwarding handlers below raise the matching event on this class only when something
        /// has subscribed.
        /// </summary>
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            if (OnStartProgressBar != null) OnStartProgressBar(withLockMain, withLockTabs);
        }

        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            if (OnUpdateProgressBar != null) OnUpdateProgressBar(text, value);
        }

        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            if (OnEndProgressBar != null) OnEndProgressBar(withUnLock);
        }

        private void seuc_OnNotifyTimeout()
        {
            if (OnNotifyTimeout != null) OnNotifyTimeout();
        }

        private void seuc_OnNotifyAckNotReceived()
        {
            if (OnNotifyAckNotReceived != null) OnNotifyAckNotReceived();
        }

        private void seuc_OnNotifyNack()
        {
            if (OnNotifyNack != null) OnNotifyNack();
        }

        #endregion

        #region Events and their definitions

        /// <summary>
        /// The new keyword hides the base class's events of the same names. Code that holds this
        /// control through a base-class reference subscribes to the base events, not these.
        /// </summary>
        public new event OnStartProgressBarEventHandler OnStartProgressBar;
        public new event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public new event OnEndProgressBarEventHandler OnEndProgressBar;
        public new event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public new event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public new event OnNotifyNackHandler OnNotifyNack;
        
        #endregion
    }
}
