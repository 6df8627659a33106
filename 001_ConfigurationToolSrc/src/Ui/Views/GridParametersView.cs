/*
 * Shows a grid-parameter table and an Apply button, and writes the technician's changed parameters
 * to the selected device. Lifecycle calls from the host (data connections, texts, version, UI
 * refresh, shutdown) run the base behaviour first and then pass the same call to the embedded
 * table. Apply is enabled only while the table reports changed data. Progress, timeout,
 * missing-ack and nack events raised by the table are re-raised unchanged, so the host subscribes
 * only to this view. The apply sequence raises the same events itself and adds a connection-lost
 * notice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ConfigurationTool.Properties;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using SelvaVio;
using SelvaVio.Data;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using GalroMex.SDP;
using BellaZa.Common;

namespace ConfigurationTool.Src.Ui.Views
{
	public class GridParametersView : SEUserControl
	{
		private IContainer components;

		private Button btnDeviceDataGridParamsApply;

		private Panel pnlUI;

		private Label lblGridParametersViewWarning;

		private DeviceGridParamsTable deviceGridParamsTable;

		/// <summary>
		/// Each event is raised only when it has a subscriber, because every call site checks for
		/// null first.
		/// </summary>
		public event OnStartProgressBarEventHandler OnStartProgressBar;

		public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;

		public event OnEndProgressBarEventHandler OnEndProgressBar;

		public event OnNotifyTimeoutEventHandler OnNotifyTimeout;

		public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;

		public event OnNotifyNackHandler OnNotifyNack;

		public event OnNotifyConnectionLostEventHandler OnNotifyConnectionLost;

		public GridParametersView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Releases designer components only on an explicit dispose, never from the finalizer path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GridParametersView));
			this.btnDeviceDataGridParamsApply = new Button();
			this.pnlUI = new Panel();
			this.deviceGridParamsTable = new DeviceGridParamsTable();
			this.lblGridParametersViewWarning = new Label();
			this.pnlUI.SuspendLayout();
			base.SuspendLayout();
			this.btnDeviceDataGridParamsApply.Enabled = false;
			this.btnDeviceDataGridParamsApply.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 177);
			this.btnDeviceDataGridParamsApply.ForeColor = Color.FromArgb(64, 64, 64);
			this.btnDeviceDataGridParamsApply.Location = new Point(317, 310);
			this.btnDeviceDataGridParamsApply.Name = "btnDeviceDataGridParamsApply";
			this.btnDeviceDataGridParamsApply.Size = new Size(118, 30);
			this.btnDeviceDataGridParamsApply.TabIndex = 4;
			this.btnDeviceDataGridParamsApply.Text = "Apply";
			this.btnDeviceDataGridParamsApply.UseVisualStyleBackColor = true;
			this.btnDeviceDataGridParamsApply.Click += new EventHandler(this.btnDeviceDataSettingsApply_Click);
			this.pnlUI.Controls.Add(this.deviceGridParamsTable);
			this.pnlUI.Controls.Add(this.btnDeviceDataGridParamsApply);
			this.pnlUI.Dock = DockStyle.Fill;
			this.pnlUI.Location = new Point(0, 0);
			this.pnlUI.Name = "pnlUI";
			this.pnlUI.Size = new Size(757, 346);
			this.pnlUI.TabIndex = 5;
			this.deviceGridParamsTable.BackColor = Color.White;
			this.deviceGridParamsTable.BackgroundImage = (Image)componentResourceManager.GetObject("deviceGridParamsTable.BackgroundImage");
			this.deviceGridParamsTable.BackgroundImageLayout = ImageLayout.Stretch;
			this.deviceGridParamsTable.Location = new Point(4, 1);
			this.deviceGridParamsTable.Name = "deviceGridParamsTable";
			this.deviceGridParamsTable.Size = new Size(749, 305);
			this.deviceGridParamsTable.TabIndex = 5;
			this.deviceGridParamsTable.NotifyDataChanged += new DeviceGridParamsTable.NotifyDataChangedEventHandler(this.deviceGridParamsTable_NotifyDataChanged);
			this.deviceGridParamsTable.OnStartProgressBar += new OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
			this.deviceGridParamsTable.OnUpdateProgressBar += new OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
			this.deviceGridParamsTable.OnEndProgressBar += new OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
			this.deviceGridParamsTable.OnNotifyTimeout += new OnNotifyTimeoutEventHandler(this.seuc_OnNotifyTimeout);
			this.deviceGridParamsTable.OnNotifyAckNotReceived += new OnNotifyAckNotReceivedEventHandler(this.seuc_OnNotifyAckNotReceived);
			this.deviceGridParamsTable.OnNotifyNack += new OnNotifyNackHandler(this.seuc_OnNotifyNack);
			this.lblGridParametersViewWarning.Dock = DockStyle.Fill;
			this.lblGridParametersViewWarning.Location = new Point(0, 0);
			this.lblGridParametersViewWarning.Name = "lblGridParametersViewWarning";
			this.lblGridParametersViewWarning.Size = new Size(757, 346);
			this.lblGridParametersViewWarning.TabIndex = 6;
			this.lblGridParametersViewWarning.Text = "label1";
			this.lblGridParametersViewWarning.TextAlign = ContentAlignment.MiddleCenter;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.Controls.Add(this.pnlUI);
			base.Controls.Add(this.lblGridParametersViewWarning);
			base.Name = "GridParametersView";
			base.Size = new Size(757, 346);
			this.pnlUI.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		protected override SWVersion GetMinimumVersionToUse()
		{
			return base.GetMinimumVersionToUse();
		}

		/// <summary>
		/// When the device version is too old, the full-size warning label hides the table panel.
		/// Otherwise the panel is shown. BringToFront is needed because both controls fill the same
		/// area.
		/// </summary>
		protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
		{
			base.HandleMinimumVersionDisplay(isOkByVersion);
			this.lblGridParametersViewWarning.Visible = !isOkByVersion;
			this.pnlUI.Visible = isOkByVersion;
			if (!isOkByVersion)
			{
				this.lblGridParametersViewWarning.BringToFront();
				return;
			}
			this.pnlUI.BringToFront();
		}

		public override void SetupDataConnections()
		{
			base.SetupDataConnections();
			this.deviceGridParamsTable.SetupDataConnections();
		}

		public override void ClearUI()
		{
			base.ClearUI();
			this.deviceGridParamsTable.ClearUI();
		}

		public override void UpdateScreenTexts()
		{
			base.UpdateScreenTexts();
			this.btnDeviceDataGridParamsApply.Text = base.Dictionary[this.btnDeviceDataGridParamsApply.Name];
			this.deviceGridParamsTable.UpdateScreenTexts();
		}

		public override void UpdateByVersion(SWVersion version)
		{
			base.UpdateByVersion(version);
			this.deviceGridParamsTable.UpdateByVersion(version);
		}

		public override void UpdateUI(SEProduct selectedProduct)
		{
			base.UpdateUI(selectedProduct);
			this.deviceGridParamsTable.UpdateUI(selectedProduct);
		}

		public override void RefreshUI(SEProduct selectedProduct)
		{
			base.RefreshUI(selectedProduct);
			this.deviceGridParamsTable.RefreshUI(selectedProduct);
		}

		public override void FinalizeControl(SEProduct selectedProduct)
		{
			base.FinalizeControl(selectedProduct);
			this.deviceGridParamsTable.FinalizeControl(selectedProduct);
		}

		public override void ShutDownControl(SEProduct selectedProduct)
		{
			base.ShutDownControl(selectedProduct);
			this.deviceGridParamsTable.ShutDownControl(selectedProduct);
		}

		public override void ClearDataConnections()
		{
			base.ClearDataConnections();
			this.deviceGridParamsTable.ClearDataConnections();
		}

		/// <summary>
		/// Runs the full write sequence on the calling thread: optional stop, one set command per
		/// changed parameter, save, then reset. Progress moves 20, 20–80, 80, 95.
		/// </summary>
		private void HandleApplyParameterUpdate()
		{
			SEProduct selectedProduct = base.Dm.GetSelectedProduct();
			// Devices that are not SEPLCAbleDevice are ignored silently, with no progress or
			// notification.
			if (selectedProduct == null || !(selectedProduct is SEPLCAbleDevice))
			{
				return;
			}
			SEPLCAbleDevice seplcableDevice = (SEPLCAbleDevice)selectedProduct;
			SEDSP dspWithPower = seplcableDevice.GetDSPWithPower();
			// The table supplies only the parameters that need writing. A null or empty list skips
			// all device commands but still refreshes the table's changed state.
			List<ParamData> list = this.deviceGridParamsTable.UpdateParametersAfterUpdate(seplcableDevice);
			if (list != null && list.Count > 0)
			{
				if (this.OnStartProgressBar != null)
				{
					this.OnStartProgressBar(true, true);
				}
				try
				{
					// The device is asked whether a stop is needed before any command is sent, so
					// a stop, if any, comes before the first parameter write.
					bool requiresStop = dspWithPower.ShouldSetParamRequireStop();
					if (this.OnUpdateProgressBar != null)
					{
						this.OnUpdateProgressBar(base.Dictionary["msgUpdateParamsPreUpdate"], 20);
					}
					if (requiresStop)
					{
						dspWithPower.Command_Device_Stop();
					}
					int count = list.Count;
					for (int i = 0; i < count; i++)
					{
						ParamData paramData = list[i];
						SEParam seParam = new SEParam();
						seParam.Index = paramData.Index;
						seParam.ParameterType = paramData.Type;
						// The parameter type decides how the text value is parsed. Types 0–2 are
						// packed into the 32-bit value field, and type 3 is sent as a string with
						// the numeric field zeroed.
						switch (paramData.Type)
						{
						case 0:
							seParam.ValueUInt32 = uint.Parse(paramData.Value);
							seParam.ValueString = null;
							break;
						case 1:
							// The float is converted to a UInt32 by ConvertFloatToUInt32 before
							// sending.
							seParam.ValueUInt32 = BellaZa.Common.Utils.ConvertFloatToUInt32(float.Parse(paramData.Value));
							seParam.ValueString = null;
							break;
						case 2:
							seParam.ValueUInt32 = BellaZa.Common.Utils.ConvertInt32ToUInt32(int.Parse(paramData.Value));
							seParam.ValueString = null;
							break;
						case 3:
							seParam.ValueUInt32 = 0u;
							seParam.ValueString = paramData.Value;
							break;
						}
						dspWithPower.Command_Params_Set(seParam, false, true);
						// Writes fill the band from 20 to 80. For example, with count 4 and i = 1:
						// 20 + (2/4 × 100 × 0.6) = 50. After the last write, i + 1 equals count
						// and the value is 80.
						int value = 20 + (int)((double)(i + 1) / (double)count * 100.0 * 0.6);
						if (this.OnUpdateProgressBar != null)
						{
							this.OnUpdateProgressBar(string.Format(base.Dictionary["msgUpdateParamsUpdate"], i + 1, count), value);
						}
					}
					if (this.OnUpdateProgressBar != null)
					{
						this.OnUpdateProgressBar(base.Dictionary["msgUpdateParamsUpdateSave"], 80);
					}
					dspWithPower.Command_Params_Save();
					if (this.OnUpdateProgressBar != null)
					{
						this.OnUpdateProgressBar(base.Dictionary["msgUpdateParamsUpdateReset"], 95);
					}
					dspWithPower.Command_Device_Reset(true);
				}
				catch (TimeoutException)
				{
					// A timeout or a missing ack ends the progress bar and is reported, without
					// refreshing the table's changed state.
					if (this.OnEndProgressBar != null)
					{
						this.OnEndProgressBar(true);
					}
					if (this.OnNotifyTimeout != null)
					{
						this.OnNotifyTimeout();
					}
					return;
				}
				catch (SEExceptionCommandAckNotReceived)
				{
					if (this.OnEndProgressBar != null)
					{
						this.OnEndProgressBar(true);
					}
					if (this.OnNotifyAckNotReceived != null)
					{
						this.OnNotifyAckNotReceived();
					}
					return;
				}
				catch (SEExceptionConnectionLostException)
				{
					// A lost connection is reported through its own notice.
					if (this.OnNotifyConnectionLost != null)
					{
						this.OnNotifyConnectionLost();
					}
					return;
				}
				// Without a failure, the end event, with unlock, is reached when the whole sequence,
				// including the reset, completes.
				if (this.OnEndProgressBar != null)
				{
					this.OnEndProgressBar(true);
				}
			}
			// Runs after a successful apply or when there was nothing to write, but not after any
			// caught exception.
			this.deviceGridParamsTable.UpdateParamDataChanged();
		}

		/// <summary>
		/// These handlers relay the table's events under this view's own events, keeping the
		/// arguments unchanged.
		/// </summary>
		private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
		{
			if (this.OnStartProgressBar != null)
			{
				this.OnStartProgressBar(withLockMain, withLockTabs);
			}
		}

		private void seuc_OnUpdateProgressBar(string text, int value)
		{
			if (this.OnUpdateProgressBar != null)
			{
				this.OnUpdateProgressBar(text, value);
			}
		}

		private void seuc_OnEndProgressBar(bool withUnLock)
		{
			if (this.OnEndProgressBar != null)
			{
				this.OnEndProgressBar(withUnLock);
			}
		}

		private void seuc_OnNotifyTimeout()
		{
			if (this.OnNotifyTimeout != null)
			{
				this.OnNotifyTimeout();
			}
		}

		private void seuc_OnNotifyAckNotReceived()
		{
			if (this.OnNotifyAckNotReceived != null)
			{
				this.OnNotifyAckNotReceived();
			}
		}

		private void seuc_OnNotifyNack()
		{
			if (this.OnNotifyNack != null)
			{
				this.OnNotifyNack();
			}
		}

		private void btnDeviceDataSettingsApply_Click(object sender, EventArgs e)
		{
			this.HandleApplyParameterUpdate();
		}

		/// <summary>
		/// The table reports whether any value differs, and the Apply button tracks that state
		/// directly.
		/// </summary>
		private void deviceGridParamsTable_NotifyDataChanged(bool isDataChanged)
		{
			this.btnDeviceDataGridParamsApply.Enabled = isDataChanged;
		}
	}
}
