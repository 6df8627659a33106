/*
 * Hosts one board-parameters table control that fills the whole view, and hands every lifecycle
 * call on to it. Each override runs the base class step first and then the same step on the table,
 * so the table always works on state the base has already prepared. The table's progress, timeout,
 * missing-ack and nack events are subscribed in InitializeComponent and raised again through this
 * view's own events with the same arguments. Listeners therefore attach to the view and never to
 * the inner table. The base class's version check decides whether the table is shown.
 */
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using BellaZa.Common;
using System.ComponentModel;

namespace ConfigurationTool.Src.Ui.Views
{
	public class BoardParametersView : SEUserControl
	{
		/// <summary>
		/// These events stay null until something subscribes, which is why every forwarding handler
		/// checks for null before raising one.
		/// </summary>
		public event OnStartProgressBarEventHandler OnStartProgressBar;
		public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
		public event OnEndProgressBarEventHandler OnEndProgressBar;
		public event OnNotifyTimeoutEventHandler OnNotifyTimeout;
		public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
		public event OnNotifyNackHandler OnNotifyNack;

		/// <summary>
		/// Dispose releases this container only when it is non-null.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// The single child control; every lifecycle call and every forwarded event goes through
		/// it.
		/// </summary>
		private DeviceBoardParamsTableTabPage deviceBoardParamsTableTabPage;

		public BoardParametersView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the base value unchanged, so this view has the same minimum firmware version as
		/// the base class.
		/// </summary>
		protected override SWVersion GetMinimumVersionToUse()
		{
			return base.GetMinimumVersionToUse();
		}

		/// <summary>
		/// Runs after the base has handled its own display for the version result.
		/// </summary>
		protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
		{
			base.HandleMinimumVersionDisplay(isOkByVersion);

			// The table's visibility follows the version result directly: true shows it and false
			// hides it.
			this.deviceBoardParamsTableTabPage.Visible = isOkByVersion;

			// When the version is too old, the method stops after hiding the table, so
			// BringToFront runs only when the table is visible.
			if (!isOkByVersion) return;

			// Ensure controls are visible
			this.deviceBoardParamsTableTabPage.BringToFront();
		}

		/// <summary>
		/// Setup all of the used component data connections
		/// This function should not make changes to the UI or the data model
		/// </summary>
		public override void SetupDataConnections()
		{
			// The base step runs first, then the table's, and the other lifecycle overrides below
			// keep the same order.
			base.SetupDataConnections();
			// {{ Setup of all the controls' Data Connections
			this.deviceBoardParamsTableTabPage.SetupDataConnections();
			// }}
		}

		/// <summary>
		/// Clear all of the screen components
		/// </summary>
		public override void ClearUI()
		{
			base.ClearUI();
			// {{ Clear UI of all the controls
			this.deviceBoardParamsTableTabPage.ClearUI();
			// }}
		}

		/// <summary>
		/// Update all of the view's screen texts to the current selected language
		/// </summary>
		public override void UpdateScreenTexts()
		{
			base.UpdateScreenTexts();
			// {{ Update Dynamic Text of all the controls
			this.deviceBoardParamsTableTabPage.UpdateScreenTexts();
			// }}
		}

		/// <summary>
		/// Update all of the view's controls by received firmware version
		/// </summary>
		/// <param name="version">Firmware Version</param>
		public override void UpdateByVersion(SWVersion version)
		{
			base.UpdateByVersion(version);
			// {{ Update Controls by Firmware Version
			this.deviceBoardParamsTableTabPage.UpdateByVersion(version);
			// }}
		}

		/// <summary>
		/// Update all of the view's screen components from the data model / device
		/// This function should not change the data model
		/// </summary>
		public override void UpdateUI(SEProduct selectedProduct)
		{
			base.UpdateUI(selectedProduct);
			// {{ Update UI of all the controls
			this.deviceBoardParamsTableTabPage.UpdateUI(selectedProduct);
			// }}
		}

		/// <summary>
		/// Refresh all of the view's screen components from the data model / device
		/// This function should not change the data model
		/// </summary>
		public override void RefreshUI(SEProduct selectedProduct)
		{
			base.RefreshUI(selectedProduct);
			// {{ Refresh UI of all the controls
			this.deviceBoardParamsTableTabPage.RefreshUI(selectedProduct);
			// }}
		}

		/// <summary>
		/// Finalize the view's screen components from the data model / device
		/// This function should not change the data model
		/// </summary>
		public override void FinalizeControl(SEProduct selectedProduct)
		{
			base.FinalizeControl(selectedProduct);
			// {{ Finalize all the controls
			this.deviceBoardParamsTableTabPage.FinalizeControl(selectedProduct);
			// }}
		}
		/// <summary>
		/// Shut down all of the view's controls
		/// </summary>
		public override void ShutDownControl(SEProduct selectedProduct)
		{
			base.ShutDownControl(selectedProduct);
			// {{ Shutdown control of all the controls
			this.deviceBoardParamsTableTabPage.ShutDownControl(selectedProduct);
			// }}
		}

		/// <summary>
		/// Clear all of the view's data connections
		/// </summary>
		public override void ClearDataConnections()
		{
			base.ClearDataConnections();
			// {{ Clear Data Connections of all the controls
			this.deviceBoardParamsTableTabPage.ClearDataConnections();
			// }}
		}

		/// <summary>
		/// Passes both lock flags on unchanged; for example, (true, false) from the table reaches
		/// this view's subscribers as (true, false).
		/// </summary>
		private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
		{
			if (OnStartProgressBar != null)
			{
				OnStartProgressBar(withLockMain, withLockTabs);
			}
		}

		/// <summary>
		/// Passes the progress text and value on as received, without checking the value's range.
		/// </summary>
		private void seuc_OnUpdateProgressBar(string text, int value)
		{
			if (OnUpdateProgressBar != null)
			{
				OnUpdateProgressBar(text, value);
			}
		}

		/// <summary>
		/// Passes the unlock flag on unchanged to this view's subscribers.
		/// </summary>
		private void seuc_OnEndProgressBar(bool withUnLock)
		{
			if (OnEndProgressBar != null)
			{
				OnEndProgressBar(withUnLock);
			}
		}

		/// <summary>
		/// The timeout and acknowledgement handlers carry no data and only raise this view's
		/// matching event.
		/// </summary>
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

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, and the base always
			// runs last.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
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
			this.deviceBoardParamsTableTabPage = new ConfigurationTool.Src.Ui.Components.DeviceBoardParamsTableTabPage();
			this.SuspendLayout();
			// 
			// deviceBoardParamsTableTabPage
			// 
			this.deviceBoardParamsTableTabPage.BackColor = System.Drawing.Color.White;
			this.deviceBoardParamsTableTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceBoardParamsTableTabPage.Location = new System.Drawing.Point(0, 0);
			this.deviceBoardParamsTableTabPage.Name = "deviceBoardParamsTableTabPage";
			this.deviceBoardParamsTableTabPage.Size = new System.Drawing.Size(757, 346);
			this.deviceBoardParamsTableTabPage.TabIndex = 0;
			this.deviceBoardParamsTableTabPage.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
			this.deviceBoardParamsTableTabPage.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
			this.deviceBoardParamsTableTabPage.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
			this.deviceBoardParamsTableTabPage.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.seuc_OnNotifyTimeout);
			this.deviceBoardParamsTableTabPage.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.seuc_OnNotifyAckNotReceived);
			this.deviceBoardParamsTableTabPage.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.seuc_OnNotifyNack);
			// 
			// BoardParametersView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.deviceBoardParamsTableTabPage);
			this.Name = "BoardParametersView";
			this.Size = new System.Drawing.Size(757, 346);
			this.ResumeLayout(false);
		}


        #endregion
	}
}
