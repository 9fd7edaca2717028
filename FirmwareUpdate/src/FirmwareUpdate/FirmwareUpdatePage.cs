/*
 * Sends a new firmware file to the connected device and animates a progress bar while the file is
 * sent and while the device updates. OnNextPage creates the progress panel. OnInitializePage wires
 * up two BackgroundWorkers, and preProcessing starts the polling worker. That worker starts the
 * transfer worker, then reports the shared progressValue to the panel every 100 ms until isPolling
 * turns false. Each transfer step records its outcome in
 * ActionInfoFirmware.Instance.FirmwareUpdateInforStatus. PollWorker_RunWorkerCompleted reads that
 * status once polling ends, shows the matching message and moves the wizard one page forward or
 * two pages back.
 */
using TelriVik.Firmware;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace FirmwareUpdate
{
	internal partial class FirmwareUpdatePage : AbWzdCtrl
	{
		public FirmwareUpdatePage()
		{
			// messagePrefix is prepended to the text of every EllerenException this page builds, so
			// its log and error lines share one prefix.
			this.messagePrefix = (string)StringTable.DecodeSegment045();
			this.isPolling = true;
			// The lock object pairs callbackfunc, which writes progressValue from the transfer
			// side, with the poll loop, which reads it.
			this.progressLock = new object();
			this.__n3fa3454d96333fde8d620741 = 13;
			this.__nc5383d74e734367e19be43f8 = 12;
			this.__n616640bdbdbc96da3e7e3c80 = true;
			this.__n3d3349087c730588af439d31 = false;
			this.__n533d2978eadb09ee0026ac71 = false;
			this.__n401df8852b47f7aaf76f2d73 = false;
			this.__ndbc95e79fb9bd86347b16794 = false;
			this.__nb5da8e88f67daa8c2746bbdd = false;
			this.__ndfd7d29c05086126e73ea61d = false;
			this.__n9649ab416e87a58af2d1df7b = false;
			this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment002());
			this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment003());
			this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());
			this.__nbfe45deaec55893893ba27fa = false;
		}

		protected override bool OnNextPage()
		{
			bool result = false;
			// Every method builds its EllerenException up front. It writes the entry and exit log
			// lines, and if a non-Elleren exception occurs it is filled with that message and shown
			// as an error dialog.
			EllerenException ex = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment044());
			try
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// Stores the progress panel that OnInitializePage, the progress handlers and
				// SetProgress all cast and use, so this must run before them.
				this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPageProgress();
				result = true;
			}
			catch (EllerenException value)
			{
				// A EllerenException raised inside the try already carries its own output mode, so it
				// is reported as is rather than through the local one.
				EllerenException value2 = value;
				value2.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				// The exit log line is written whatever the outcome, pairing with the entry line
				// at the top of the try.
				ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			return result;
		}

		protected override bool OnInitializePage()
		{
			bool result = false;
			WzdPanelPageProgress wzdPanelPageProgress = null;
			EllerenException ex = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment042());
			try
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
				this.pollWorker = new BackgroundWorker();
				// ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
				// true, so both workers need it set before they are started.
				this.pollWorker.WorkerReportsProgress = true;
				this.pollWorker.DoWork += this.PollWorker_DoWork;
				this.pollWorker.RunWorkerCompleted += this.PollWorker_RunWorkerCompleted;
				this.pollWorker.ProgressChanged += this.PollWorker_ProgressChanged;
				this.transferWorker = new BackgroundWorker();
				this.transferWorker.WorkerReportsProgress = true;
				this.transferWorker.DoWork += this.TransferWorker_DoWork;
				this.transferWorker.RunWorkerCompleted += this.TransferWorker_RunWorkerCompleted;
				this.transferWorker.ProgressChanged += this.TransferWorker_ProgressChanged;
				// If OnNextPage has not stored a panel, this yields null and the call below throws
				// a NullReferenceException, which the general catch turns into an error dialog
				// with result left false.
				wzdPanelPageProgress = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
				wzdPanelPageProgress.localizebtnCancel(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004()));
				wzdPanelPageProgress.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment043()));
				// The detail and message labels start blank and are filled on the first progress
				// tick.
				wzdPanelPageProgress.localizeLbDetail("");
				wzdPanelPageProgress.localizeLbPageMsg1("");
				wzdPanelPageProgress.localizeLbPageMsg2("");
				result = true;
			}
			catch (EllerenException value)
			{
				EllerenException value2 = value;
				value2.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			return result;
		}

		public override bool preProcessing()
		{
			bool result = false;
			EllerenException ex = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment041());
			try
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// RunWorkerAsync throws InvalidOperationException while the worker is still busy,
				// so a second call during a transfer ends in the error dialog and returns false.
				this.pollWorker.RunWorkerAsync();
				result = true;
			}
			catch (EllerenException value)
			{
				EllerenException value2 = value;
				value2.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			return result;
		}

		public override bool postProcessing()
		{
			bool result = false;
			EllerenException ex = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment040());
			try
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// Beyond logging there is nothing to do when leaving the page, so it reports
				// success.
				result = true;
			}
			catch (EllerenException value)
			{
				EllerenException value2 = value;
				value2.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			return result;
		}

		/// <summary>
		/// Passed to SendROMToPrinter as the progress callback and given the transfer percentage.
		/// The value is written under progressLock so the poll loop never reads it halfway through
		/// a write. Both branches return true to the caller.
		/// </summary>
		public bool callbackfunc(int x)
		{
			if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
			{
				object obj = this.progressLock;
				lock (obj)
				{
					this.progressValue = x;
				}
				return true;
			}
			return true;
		}

		private void PollWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			EllerenException ex = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment039());
			try
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// Resets the flag and the percentage before the transfer starts, so a value left
				// over from an earlier run is not reported first.
				this.isPolling = true;
				this.progressValue = 0;
				// The transfer worker is started from here, so the loop below is already polling
				// when the first callback arrives.
				this.transferWorker.RunWorkerAsync();
				// The loop ends only when TransferWorker_RunWorkerCompleted clears isPolling in
				// its finally. Each pass raises PollWorker_ProgressChanged with the current
				// percentage, and the 100 ms sleep gives about ten updates a second.
				while (this.isPolling)
				{
					object obj = this.progressLock;
					lock (obj)
					{
						this.pollWorker.ReportProgress(this.progressValue);
						Application.DoEvents();
						Thread.Sleep(100);
					}
				}
			}
			catch (EllerenException value)
			{
				EllerenException value2 = value;
				value2.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
		}

		private void PollWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			WzdPanelPageProgress wzdPanelPageProgress = null;
			string @string = null;
			string string2 = null;
			string string3 = null;
			EllerenException value = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment032());
			try
			{
				// Label texts are rebuilt on every tick, so a change in isUpdating shows up on the
				// next tick without any other signal.
				wzdPanelPageProgress = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
				@string = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment033());
				string2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment034());
				string3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment035());
				wzdPanelPageProgress.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment036()));
				wzdPanelPageProgress.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment037()));
				// isUpdating selects the phase. While it is false the detail line shows the
				// transfer time; once the send succeeds it shows the update time and a different
				// action label.
				if (this.isUpdating)
				{
					wzdPanelPageProgress.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment038()));
					// string2 is a format pattern whose placeholder takes the time value; the
					// phase prefix is put in front of the formatted result.
					wzdPanelPageProgress.localizeLbDetail(@string + string.Format(string2, ActionInfoFirmware.Instance.GetNewFWUpdateTime()));
				}
				else
				{
					wzdPanelPageProgress.localizeLbDetail(string3 + string.Format(string2, ActionInfoFirmware.Instance.GetNewFWTransmitTime()));
				}
				// The raw percentage goes through SetProgress, which caps it at 100 before it
				// reaches the panel.
				this.SetProgress(e.ProgressPercentage);
			}
			catch (EllerenException value2)
			{
				EllerenException value3 = value2;
				value3.NtOutwithMode();
			}
			catch (Exception ex)
			{
				value.SetParameter(ex.Message);
				value.NtErrOutWithDialog();
			}
		}

		private void PollWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			EllerenException ex = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment021());
			try
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// This runs only after the poll loop has stopped, which happens only after the
				// transfer worker has completed, so the status read here is that worker's final
				// result.
				switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
				{
				case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_OK:
					// Only a successful send marks the firmware as already sent and advances the
					// wizard.
					ActionInfoFirmware.Instance.IsAlreadySendFW = true;
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment022()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment023()), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
					break;
				case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_NG:
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment024()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// Every failure calls doBackEvent twice, which takes the wizard back two
					// pages.
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					break;
				case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment026()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					break;
				case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment027()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					break;
				case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment028()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					break;
				case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
					// A system error shows the same message text as a transfer error.
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment028()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					break;
				case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment029()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment030()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					break;
				case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment031()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment030()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					break;
				default:
					// Example: SendROMToPrinter returns a code outside 0 to -4. The status stays
					// at the port-OK value, the send check throws, and this branch goes back two
					// pages without showing a message.
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
					break;
				}
			}
			catch (EllerenException value)
			{
				EllerenException value2 = value;
				value2.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
		}

		private void TransferWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			string newValue = null;
			int num = 0;
			EllerenException ex = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment017());
			try
			{
				WzdPanelPageProgress wzdPanelPageProgress = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
				NtComDllCtrl.callback progressCallback = new NtComDllCtrl.callback(this.callbackfunc);
				this.isUpdating = false;
				// Port status codes map as follows: 0 is OK, 1 is more than one device and 2 is no
				// printer. Any other code leaves the earlier status in place, so the check below
				// fails unless that status was already port-OK.
				num = this.GetDevicePortStatus();
				int num2 = num;
				switch (num2)
				{
				case 0:
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK;
					break;
				case 1:
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
					break;
				case 2:
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
					break;
				}
				if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
				{
					newValue = string.Format((string)StringTable.DecodeSegment018(), num);
					ex.SetParameter(EllerenException.OUT_MODE_ERROUT, newValue);
					// Throwing the local exception with OUT_MODE_ERROUT ends the worker early
					// through the EllerenException catch. The status set above is left for
					// PollWorker_RunWorkerCompleted to report.
					throw ex;
				}
				// Sends the file at NewROMFileFullPath using the current device flag and plot
				// path. Progress arrives through callbackfunc while this call blocks.
				num = NtComDllCtrl.SendROMToPrinter(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath, progressCallback);
				int num3 = num;
				// Send return codes map as follows: 0 is sent OK, -1 is port open failure, -2 is
				// file I/O, -3 is transfer error and -4 is system error.
				switch (num3)
				{
				case 0:
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_OK;
					break;
				case -1:
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
					break;
				case -2:
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO;
					break;
				case -3:
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER;
					break;
				case -4:
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM;
					break;
				}
				if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_OK)
				{
					newValue = string.Format((string)StringTable.DecodeSegment019(), num);
					ex.SetParameter(EllerenException.OUT_MODE_ERROUT, newValue);
					throw ex;
				}
				ex.NtLogOut(1, (string)StringTable.DecodeSegment020());
				this.progressValue = 100;
				// Switches to the update phase, and progress restarts at 0 for a timed countdown.
				this.isUpdating = true;
				this.progressValue = 0;
				// The expected update time is parsed with the invariant culture and multiplied by 10
				// to give milliseconds per step. There are 100 steps, so "90" gives 900 ms each,
				// about 90 s in total. Text that does not parse throws FormatException, which the
				// general catch reports.
				double num4 = double.Parse(ActionInfoFirmware.Instance.New_firmwareUpdateTime, CultureInfo.InvariantCulture) * 10.0;
				while (this.progressValue < 100)
				{
					// The cast truncates: "1.2345" gives 12.345, which sleeps for 12 ms.
					Thread.Sleep((int)num4);
					this.progressValue++;
				}
			}
			catch (EllerenException value)
			{
				EllerenException value2 = value;
				value2.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
		}

		private void TransferWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			EllerenException value = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment016());
		}

		private void TransferWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			EllerenException ex = new EllerenException(this.messagePrefix + (string)StringTable.DecodeSegment014());
			try
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// Sets the bar to full, and the one-second pause lets the poll loop report 100
				// several times before it stops.
				this.progressValue = 100;
				Thread.Sleep(1000);
			}
			catch (EllerenException value)
			{
				EllerenException value2 = value;
				value2.NtOutwithMode();
			}
			catch (Exception ex2)
			{
				ex.SetParameter(ex2.Message);
				ex.NtErrOutWithDialog();
			}
			finally
			{
				ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
				// Clearing isPolling in the finally means the poll loop always ends, even when
				// this handler fails, which in turn lets PollWorker_RunWorkerCompleted run.
				this.isPolling = false;
			}
		}

		private void SetProgress(int value)
		{
			WzdPanelPageProgress wzdPanelPageProgress = null;
			wzdPanelPageProgress = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
			// Only the upper bound is capped; for example, 105 becomes 100, while lower values
			// pass through unchanged.
			if (value > 100)
			{
				value = 100;
			}
			wzdPanelPageProgress.setProgressValue(value);
		}

		private string messagePrefix;

		private BackgroundWorker pollWorker;

		private BackgroundWorker transferWorker;

		/// <summary>
		/// Written by callbackfunc, the transfer worker and its completion handler, and read by the
		/// poll loop.
		/// </summary>
		private int progressValue;

		/// <summary>
		/// Keeps PollWorker_DoWork looping; only TransferWorker_RunWorkerCompleted sets it to
		/// false.
		/// </summary>
		private bool isPolling;

		private object progressLock;

		/// <summary>
		/// False while the file is being sent and true during the update countdown; read by
		/// PollWorker_ProgressChanged to pick the labels.
		/// </summary>
		private bool isUpdating;
	}
}
