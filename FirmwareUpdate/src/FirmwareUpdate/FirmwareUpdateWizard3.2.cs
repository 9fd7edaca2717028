/*
 * Drives the progress step of a firmware update wizard: it builds a progress panel, fetches
 * firmware data on one background worker and animates and watches that fetch from a second worker.
 * preProcessing converts the printer details held by ActionInfoFirmware.Instance into a
 * WebMethodInstance and starts the timeout worker. That worker starts the download worker, then
 * polls the shared flag nowDowning and the shared gauge GageValue until the download finishes or a
 * cancel clears the flag. When the timeout worker completes, the shared firmware status picks the
 * next wizard step, and postProcessing maps that same status to the next page number.
 * SetupProgressPanel must run before preProcessing, because it creates both workers.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using SolmeBex;
using RenteLio.Localize;
using TelriVik.Firmware;

using RenteLio.Code;
using RenteLio.ComConst;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.EllerenExcept;

namespace FirmwareUpdate
{
	/// <summary>
	/// <para>［覚書き］ファームウェアウィザードの［２．進捗画面］アクションを処理するクラス</para>
	/// </summary>
	/// <remarks>
	/// <para>File Number:1.1.2.3_2</para>
	/// </remarks>
	/// <vm>IfWzdCtrl</vm>
	/// <vm>AbWzdCtrl</vm>
	class FirmwareUpdateWizard3 : AbWzdCtrl
	{
		/// <summary>
		/// <para>ログ出力用のメッセージ接頭辞</para>
		/// </summary>
		private static readonly string msgEM = "";

		/// <summary>
		/// <para>バックグラウンドワーカー（タイムアウト用）</para>
		/// </summary>
		private BackgroundWorker BackgroundWorkerTimeOut;
		/// <summary>
		/// <para>バックグラウンドワーカー（ファームウェアデータ取得用）</para>
		/// </summary>
		private BackgroundWorker BackgroundWorkerDownload;
	
		/// <summary>
		/// <para>バックグラウンドワーカー（ファームウェアデータ取得用）：作業中フラグ</para>
		/// </summary>
		private bool nowDowning;

		/// <summary>
		/// <para>Webメソッド呼び出し用インスタンス</para>
		/// </summary>
		private WebMethodInstance webMethodInst;
	
		/// <summary>
		/// <para>プログレスバーのゲージ用</para>
		/// </summary>
		private int GageValue;

		/// <summary>
		/// <para>最初の進捗通知かどうか</para>
		/// </summary>
		private bool firstProgressChange;

		/// <summary>
		/// <para>Memberの初期化</para>
		/// <para>コンストラクタです。</para>
		/// </summary>
		public FirmwareUpdateWizard3()
		{
			// Starts with all wizard frame buttons hidden and disabled, because the progress panel
			// shows its own Cancel button; next page 8 and back page 7 are the defaults that
			// postProcessing may later override.
			nowDowning = true;
			nextPanelPageNo = 8;
			backPanelPageNo = 7;
			needsFrwc = true;
			needsBack = false;
			needsNext = false;
			needsCancel = false;
			enableBack = false;
			enableNext = false;
			enableCancel = false;
			needsFinish = false;
			backButtonText = PropLocalize.propLiteral.getString(StringTable.DecodeText017());
			nextButtonText = PropLocalize.propLiteral.getString(StringTable.DecodeText018());
			cancelButtonText = PropLocalize.propLiteral.getString("LITERAL_BTN_CANCEL");
			isFinalPage = false;
		}

		/// <summary>
		/// 	<para>Panelをnewする</para>
		/// </summary>
		/// <returns>True or False</returns>
		protected override bool BuildProgressPage()
		{
			// Returns true only if the panel is built without throwing; any exception is logged or
			// shown and false is returned, while the finally block always writes the exit log
			// line.
			bool Sts = false;
			EllerenException ellerenEx = new EllerenException(msgEM + "preProcessing_m()");

			try
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				
				// SetupProgressPanel and the progress helpers later cast this instance to
				// WzdPanelPageProgress, so this method must run first.
				WzdPanelPageInstance = new WzdPanelPageProgress();
				Sts = true;
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
			}
			return Sts;
		}

		/// <summary>
		/// 	<para>Widgetの初期化をする</para>
		/// </summary>
		/// <returns>True or False</returns>
		protected override bool SetupProgressPanel()
		{
			bool Sts = false;
			WzdPanelPageProgress wizardPanelPageInstance = null;
			EllerenException ellerenEx = new EllerenException(msgEM + "postProcessing_m()");

			try
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				
				// Backgroundworkerの処理設定
				BackgroundWorkerDownload = new BackgroundWorker();
				// The download worker's ProgressChanged handler does nothing; visible progress
				// comes only from the timeout worker.
				BackgroundWorkerDownload.WorkerReportsProgress = true;
				BackgroundWorkerDownload.DoWork += new DoWorkEventHandler(BackgroundWorkerDownload_DoWork);
				BackgroundWorkerDownload.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerDownload_RunWorkerCompleted);
				BackgroundWorkerDownload.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerDownload_ProgressChanged);
				// Allows GenerateEvent to call CancelAsync on the download worker without an
				// InvalidOperationException.
				BackgroundWorkerDownload.WorkerSupportsCancellation = true;
	
				//タイムアウト監視用のバックグラウンドワーカー設定
				BackgroundWorkerTimeOut = new BackgroundWorker();
				BackgroundWorkerTimeOut.WorkerReportsProgress = true;
				BackgroundWorkerTimeOut.DoWork += new DoWorkEventHandler(BackgroundWorkerTimeOut_DoWork);
				BackgroundWorkerTimeOut.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerTimeOut_RunWorkerCompleted);
				BackgroundWorkerTimeOut.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerTimeOut_ProgressChanged);
				BackgroundWorkerTimeOut.WorkerSupportsCancellation = true;

				// The cast fails if BuildProgressPage did not set WzdPanelPageInstance to a
				// WzdPanelPageProgress.
				wizardPanelPageInstance = (WzdPanelPageProgress)WzdPanelPageInstance;
				wizardPanelPageInstance.localizebtnCancel(PropLocalize.propLiteral.getString("LITERAL_BTN_CANCEL"));
				wizardPanelPageInstance.localizeLbAction(PropLocalize.propLiteral.getString("LITERAL_ACTION_PROGRESS"));
				wizardPanelPageInstance.localizeLbDetail("");
				wizardPanelPageInstance.localizeLbPageMsg1("");
				wizardPanelPageInstance.localizeLbPageMsg2("");
				wizardPanelPageInstance.cancelbtnVisible(true);
				wizardPanelPageInstance.cancelbtnEnabled(true);
				// Hands this controller to the panel; a cancel click comes back through
				// GenerateEvent as EVENTID_CANCEL_CLICK.
				wizardPanelPageInstance.setWzdCtrlInstance(this);
				Sts = true;
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
			}
			return Sts;
		}

		#region Background Process
		/// <summary>
		/// 	<para>ProgressBar</para>
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントの引数</param>
		private void BackgroundWorkerTimeOut_DoWork(object sender, DoWorkEventArgs e)
		{
			EllerenException ellerenEx = new EllerenException(msgEM + "BackgroundWorkerTimeOut_DoWork()");

			try 
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				
				// With no network, the status is set to cancelled before the throw, so the
				// completion handler takes the cancel branch and steps the wizard back without
				// starting a download.
				if (!WinNetworkCtrl.IsNetworkAvailable())
				{
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
					ellerenEx.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("DEF_W_ERR_NETWORK"));
					throw ellerenEx;
				}

				// Resets the shared state each run, since a cancel or an earlier finished download
				// leaves nowDowning false and GageValue at 100.
				nowDowning = true;
				GageValue = 0;
				BackgroundWorkerDownload.RunWorkerAsync();
				
				// Runs about every 100 ms until the download completion handler or GenerateEvent
				// clears nowDowning.
				while (nowDowning)
				{
					int currentGage = GageValue;
					// The gauge rises one point per pass and stops at 90, about nine seconds in.
					// The compare-exchange keeps a stale increment from overwriting the 100 that
					// the download completion writes: if 45 is read and 100 is stored before the
					// exchange, the exchange fails, and the else branch sees 100.
					if (currentGage < 90 && Interlocked.CompareExchange(ref GageValue, currentGage + 1, currentGage) == currentGage)
					{
						// 長めに時間かかるように
						BackgroundWorkerTimeOut.ReportProgress(currentGage + 1);
					}
					else
					{
						// Between 90 and 100 nothing is reported, so the bar rests at 90 until the
						// download finishes.
						if (GageValue == 100)
						{
							// ダウンロード完了時
							BackgroundWorkerTimeOut.ReportProgress(GageValue);
						}
					}
	
					// After the gauge reaches 100 it is reported again on each pass until
					// nowDowning is cleared.
					Application.DoEvents();
					Thread.Sleep(100);
				}
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
			}
		}

		//バックグランドで処理中
		/// <summary>
		/// <para>処理中状態</para>
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントの引数</param>
		private void BackgroundWorkerTimeOut_ProgressChanged(object sender, ProgressChangedEventArgs e)	//処理途中状態
		{
			EllerenException ellerenEx = new EllerenException(msgEM + "BackgroundWorkerTimeOut_ProgressChanged()");
			try
			{
				// firstProgressChange is set by the download worker's DoWork, so the first report
				// after the download starts enables the Cancel button and resets the panel's
				// default control.
				if (firstProgressChange)
				{
					SetCancelButtonEnabled(true);
					firstProgressChange = false;
				}
				// progressValue caps the value at 100 before it reaches the panel.
				progressValue(e.ProgressPercentage);
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
		}

		//処理終了
		/// <summary>
		/// <para>処理終了</para>
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントの引数</param>
		private void BackgroundWorkerTimeOut_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)	//正常終了or異常終了
		{
			EllerenException ellerenEx = new EllerenException(msgEM + "BackgroundWorkerTimeOut_RunWorkerCompleted()");
			try
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				// This status comes from the shared ActionInfoFirmware singleton. The network
				// check and GenerateEvent set it to cancelled here; the download path reads it but
				// never writes it.
				switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
				{
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_IFROM:
						// 正常終了
						ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NORMAL;
						// Both firmware-found statuses move forward with the normal progress
						// wording; postProcessing sends them to page 8.
						InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
						break;

					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM:
						// 正常終了
						ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NORMAL;
						InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
						break;

					// Reached after a failed network check or after GenerateEvent, whose finally
					// block always writes this status.
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
						// キャンセル終了
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
						break;

					// No-firmware, special and maintenance statuses also move forward, but with
					// the not-updated wording, and postProcessing routes them to page 20.
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
						// 失敗終了、[最新ファームなし]へ
						ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NOTFWUP;	// エラーメッセージ指定
						InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
						break;

					// Any other status shows a warning box and steps the wizard back.
					default:
						MessageBox.Show(PropLocalize.propMessage.getString("DEF_W_MES0033"), PropLocalize.propLiteral.getString("LITERAL_TITLE_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
						break;
				}
			}			
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
			}
		}

		/// <summary>
		/// DoWorkイベントで呼ばれる関数
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントの引数</param>
		private void BackgroundWorkerDownload_DoWork(object sender, DoWorkEventArgs e)
		{
			EllerenException ellerenEx = new EllerenException(msgEM + "BackgroundWorkerDownload_DoWork()");

			try 
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				// Arms the first-report hook in the timeout worker's ProgressChanged handler.
				firstProgressChange = true;
				
				// IFファームバージョンがある場合は、IFファームを取得する
				if (webMethodInst.PrinterIFFWVersion != null && !webMethodInst.getIFFirmware())
				{
					// Reached only when an interface firmware version was supplied by
					// preProcessing and getIFFirmware returned false; the throw skips every later
					// fetch.
					ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt11236Length86());
					throw ellerenEx;
				}

				//ファームウェアの要否判断
				if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_IFROM)
				{
					// IFファーム更新でない場合、ファームウェアを取得する
					ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate = false;
					// Unless the status already says interface firmware exists, the version info
					// must be fetched before the firmware itself; either failure stops the
					// download with an error.
					if (!webMethodInst.getFirmwareVerInfo())
					{
						ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt20386Length66());
						throw ellerenEx;
					}
					if (!webMethodInst.getFirmware())
					{
						ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt4658Length80());
						throw ellerenEx;
					}
				}
				else
				{
					// Marks the printer condition as an interface firmware update, so the main
					// firmware is not fetched.
					ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate = true;
				}
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
			}
		}

		private void BackgroundWorkerDownload_ProgressChanged(object sender, ProgressChangedEventArgs e)	//処理途中状態
		{
			// Does nothing; only the timeout worker reports progress.
			EllerenException ellerenEx = new EllerenException(msgEM + "BackgroundWorkerDownload_ProgressChanged()");
			// 処理しない
		}

		/// <summary>
		/// <para>処理終了</para>
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントの引数</param>
		private void BackgroundWorkerDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)	//正常終了or異常終了
		{
			EllerenException ellerenEx = new EllerenException(msgEM + "BackgroundWorkerDownload_RunWorkerCompleted()");
			
			try
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				// Setting 100 and then waiting one second while nowDowning is still true gives the
				// timeout loop about ten 100 ms passes to see 100 and report a full bar before it
				// exits.
				GageValue = 100;
				Thread.Sleep(1000);
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
				// Cleared in finally, so the timeout loop ends even if the completion code throws.
				nowDowning = false;
			}
		}
		#endregion
		
		/// <summary>
		/// <para>プログレスバー</para>
		/// </summary>
		/// <param name="progressValue">パーセンテージ値</param>
		private void progressValue(int progressValue)
		{
			WzdPanelPageProgress wizardPanelPageInstance = null;

			wizardPanelPageInstance = (WzdPanelPageProgress)WzdPanelPageInstance;
			// Values above 100 are capped; values of 100 or less, including anything below zero,
			// pass through unchanged.
			if (progressValue > 100)
			{
				progressValue = 100;
			}
			wizardPanelPageInstance.setProgressValue(progressValue);
		}

		/// <summary>
		/// <para>キャンセルボタン制御</para>
		/// </summary>
		/// <param name="controlCancelBtn">キャンセルボタンの有効／無効</param>
		protected void SetCancelButtonEnabled(bool controlCancelBtn)
		{
			WzdPanelPageProgress wizardPanelPageInstance = null;

			wizardPanelPageInstance = (WzdPanelPageProgress)WzdPanelPageInstance;
			// Besides the enabled state, resets the panel's default active control after each
			// change.
			wizardPanelPageInstance.cancelbtnEnabled(controlCancelBtn);
			wizardPanelPageInstance.SetdefaultActive();
		}


		/// <summary>
		/// 	<para>一般的には、thisにMethodCall</para>
		/// </summary>
		/// <remarks>表示されるWidgetが出した、イベントを引受って、実行するだけ。</remarks>
		/// <param name="eventID">イベントID</param>
		/// <param name="sender">送信者</param>
		/// <param name="e">イベントの引数</param>
		public override void GenerateEvent(int eventID, object sender, System.EventArgs e)
		{
			EllerenException ellerenEx = new EllerenException(msgEM + "GenerateEvent()");
			
			try
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				switch(eventID)
				{
					case WzdPanelPageProgress.EVENTID_CANCEL_CLICK:
					// Disables Cancel at once so repeated clicks are ignored, asks the download
					// worker to cancel, then blocks for one second.
					SetCancelButtonEnabled(false);
					BackgroundWorkerDownload.CancelAsync();
					Thread.Sleep(1000);
					break;

					default:
					break;
				}
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				// The finally block runs for every event ID, not only the cancel click, so any
				// event routed here stops the timeout loop and sets the status to cancelled.
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
				//バックグラウンドワーカーを止める
				this.nowDowning = false;
				//進捗の初期化
				TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
			}
		}		// メソッドGenerateEventの終了
		
		/// <summary>
		/// <para>次に表示するページを決定する処理</para>
		/// </summary>
		/// <returns>True or False</returns>
		public override bool postProcessing()
		{
			bool result = false;
			EllerenException ellerenEx = new EllerenException(msgEM + "proceedProcessing()");

			try
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				// Uses the same status as the timeout completion handler: 8 when main or interface
				// firmware exists, 20 for every other value.
				switch (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
				{
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM:
						propNextPanelPageNo = 8;
						break;
	
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_IFROM:
						propNextPanelPageNo = 8;
						break;
	
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:
						propNextPanelPageNo = 20;
						break;

					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
					// Unlisted statuses also go to page 20, like the no-firmware case.
					default:
						propNextPanelPageNo = 20;
						break;
				}
				result = true;
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
			}

			return result;
		}		// メソッドpostProcessingの終了

		/// <summary>
		/// <para>アクションを実行する処理。前提条件OK時処理</para>
		/// </summary>
		/// <returns>True or False</returns>
		public override bool preProcessing()
		{
			// Returns true only after every required printer detail is converted and the timeout
			// worker has started; the first failed conversion logs an error, the worker is never
			// started, and false is returned.
			bool result = false;
			string PrinterModelName = null;

			string mainfirmwareKind = null;
			string secondfirmwareKind = null;

			string firmwareIndex = null;
			string PrinterFWVersion = null;
			string LocaleID = null;
			string PrinterSerialNo = null;
			string PrinterIFFWVersion = null;

			EllerenException ellerenEx = new EllerenException(msgEM + "actionProcessing()");

			try
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText005());
				// A new WebMethodInstance is made on each call, so values from an earlier run are
				// not reused.
				webMethodInst = new WebMethodInstance();

				// Each detail is passed through CodeCtrl.CodeString with the same flags, in order;
				// the first conversion that returns false throws, and its own message is logged.
				if (!CodeCtrl.CodeString(
					true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterModelName, out PrinterModelName))
				{
					ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt14278Length44());
					throw ellerenEx;
				}
	
				if (!CodeCtrl.CodeString(
					true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.mainfirmwareKind, out mainfirmwareKind))
				{
					ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt13308Length62());
					throw ellerenEx;
				}
				
				if (!CodeCtrl.CodeString(
					true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.secondfirmwareKind, out secondfirmwareKind))
				{
					ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt11968Length66());
					throw ellerenEx;
				}

				if (!CodeCtrl.CodeString(
					true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.firmwareIndex, out firmwareIndex))
				{
					ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt10818Length56());
					throw ellerenEx;
				}
				
				if (!CodeCtrl.CodeString(
					true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterFWVersion, out PrinterFWVersion))
				{
					ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.DecodeText202());
					throw ellerenEx;
				}
				
				if (!CodeCtrl.CodeString(
					true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.LocaleID, out LocaleID))
				{
					ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.DecodeText200());
					throw ellerenEx;
				}

				if (!CodeCtrl.CodeString(
					true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterSerialNo, out PrinterSerialNo))
				{
					ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt9634Length50());
					throw ellerenEx;
				}
				
				// The interface firmware version is optional; when it is absent,
				// PrinterIFFWVersion stays null, and the download worker skips getIFFirmware.
				if (TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterIFFW_Version != null)
				{
					if (!CodeCtrl.CodeString(
						true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterIFFW_Version, out PrinterIFFWVersion))
					{
						ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt19704Length48());
						throw ellerenEx;
					}
				}

				// Every value is assigned only after all conversions succeed, so the web method
				// instance never holds part of a set.
				webMethodInst.PrinterModelName = PrinterModelName;
				webMethodInst.mainfirmwareKind = mainfirmwareKind;
				webMethodInst.secondfirmwareKind = secondfirmwareKind;
				webMethodInst.firmwareIndex = firmwareIndex;
				webMethodInst.PrinterFWVersion = PrinterFWVersion;
				webMethodInst.propLocaleID = LocaleID;
				webMethodInst.propSerialNumber = PrinterSerialNo;
				webMethodInst.PrinterIFFWVersion = PrinterIFFWVersion;

				// Needs BackgroundWorkerTimeOut from SetupProgressPanel; that worker starts the
				// download worker itself after its network check.
				BackgroundWorkerTimeOut.RunWorkerAsync();
				result = true;
			}
			catch (EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch (System.Exception ex)
			{
				ellerenEx.SetParameter(ex.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, StringTable.DecodeText006());
			}

			return result;
		}	// メソッドpreProcessingの終了

	}	// クラスFirmwareUpdateWizard3の終了

}	// FirmwareUpdate名前空間の終了
