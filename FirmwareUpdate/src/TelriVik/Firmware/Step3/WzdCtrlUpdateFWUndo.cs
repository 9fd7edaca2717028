/*
 * Prepares working folders under the install path read from the registry, then drives a background
 * firmware rollback while a progress panel shows label, detail text and a bar.
 * initPanelPage must run first, because it creates the BackgroundWorker and hooks its
 * DoWork, ProgressChanged and RunWorkerCompleted handlers. preProcessing then checks the folders
 * and starts the worker. Work methods such as RestoreFirmware and RunFirmwareStatusPolling set
 * shared flags and call ReportProgress, and thread_ProgressChange reads those flags to pick the
 * text. When the worker ends, thread_RunWorkerCompleted reads the shared FirmwareUpdateInforStatus
 * to move the wizard forward or back.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using SolmeBex;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.Properties;

using FirmwareUpdate;

namespace TelriVik.Firmware.Step3
{
	/// <summary>
	/// コントロールクラス
	/// </summary>
	public partial class WzdCtrlUpdateFWUndo : AbWzdStep3UpdateFW
	{
        //取得中の動作設定状態を表示するコントローラ用
        private String MessageString_Waiting_Progress;
        /// <summary>
        /// Root folder for saved data: the registry install folder text followed directly by
        /// AbComConst.SAVE_FOLDER, set in DwTrgtFileCheck.
        /// </summary>
        private String saveFolderPath;
        /// <summary>
        /// Per-model folder inside the temp directory, created by DwTrgtFileCheck after the temp
        /// directory has been emptied.
        /// </summary>
        private String modelFolderPath;
        private PropFWSaveFiles propFWSaveFilePath;
        /// <summary>
        /// Picks the action label in thread_ProgressChange when romUpdating is false: 0 and 1 give
        /// the same text, 2 and 3 each give another, and any other value leaves the label null
        /// unless a status flag set one.
        /// </summary>
        private int upactionno = 0;
        /// <summary>
        /// One-shot request read by thread_ProgressChange: when true, the next progress report
        /// calls SetCancelButtonState(true) and then clears the flag.
        /// </summary>
        private bool cancelmessage_flg = false;
        /// <summary>
        /// Undo parameter folder, built as saveFolderPath plus the model and serial segment plus
        /// AbComConst.UNDOPARM_FOLDER; DwTrgtFileCheck creates it but never empties it.
        /// </summary>
        private String undoParamFolderPath;
        /// <summary>
        /// Set by RestoreFirmware before its first report; while true, thread_ProgressChange shows
        /// the GetText60 label and blanks the detail line, unless romUpdating overrides it.
        /// </summary>
        private bool bl_Msg_Waiting_Prograss_FLG;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WzdCtrlUpdateFWUndo()
		{
			// Class name prefix placed in front of every EllerenException log context in this class.
			this.i_className = (string)StringTable.GetText70();
			this.syncObject = new Object();

			//コントロールメイン画面情報設定
			// This step is page 22 and goes on to page 23; postProcessing also sends Next to page
			// 23. It works in the background, with the wizard's own buttons off.
			this.wzdPnlPangeNextNo = 23;
			this.wzdPnlPageNo = 22;
			this.isBackground = true;

			this.isLastPanel = false;
			this.isNextButton = false;
			this.isBackButton = false;
			this.isCancelButton = false;
			this.isNextBtnVisible = false;
			this.isBackBtnVisible = false;
			this.isCancelBtnVisible = false;

			// Button captions are looked up in the localized literal table, so they follow the
			// loaded language resource.
			this.nameNextButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment002());
			this.nameBackButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment003());
			this.nameCancelButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());

			//全コントロールの状態確認
			this.isDisplayBackCtrl = false;
        }
		/// <summary>
		/// 進捗画面とバックグラウンド処理を初期化する
		/// </summary>
		protected override bool initPanelPage()
		{
			// Returns true only when the worker is built and every panel call succeeds; any
			// exception is logged or shown and leaves false.
			bool ret = false;
			WzdPanelPageProgress wzdPanel = null;
			EllerenException logout = new EllerenException(this.i_className + (string)StringTable.DecodeSegment042());
			try
			{
				logout.NtLogOut(1, (string)StringTable.DecodeSegment006());
                // The worker is created here, so preProcessing and every ReportProgress call in
                // the work methods need this method to have run first; without
                // WorkerReportsProgress, ReportProgress would throw InvalidOperationException.
                this.progressWorker = new BackgroundWorker();
                this.progressWorker.WorkerReportsProgress = true;
                this.progressWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(thread_DoWork);
                this.progressWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(thread_RunWorkerCompleted);
                this.progressWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(thread_ProgressChange);
                this.progressWorker.WorkerSupportsCancellation = true;

                // The cast expects this step's panel to be a WzdPanelPageProgress; any other panel
                // type raises InvalidCastException, which the general catch reports.
                wzdPanel = (WzdPanelPageProgress)this.objUserControl;
                wzdPanel.localizebtnCancel(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004()));
                wzdPanel.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment232()));
                wzdPanel.localizeLbDetail("");
                wzdPanel.localizeLbPageMsg1("");
                wzdPanel.localizeLbPageMsg2(String.Format(PropLocalize.propLiteral.getString((string)StringTable.GetText69()), StringTable.DecodeSegment048()));
                // The cancel button starts hidden and disabled; thread_ProgressChange calls
                // SetCancelButtonState(true) later only when cancelmessage_flg is set.
                wzdPanel.cancelbtnVisible(false);
                wzdPanel.cancelbtnEnabled(false);
                // Gives the panel a back-reference to this controller.
                wzdPanel.setWzdCtrlInstance(this);

				ret = true;
			}
			catch (EllerenException exp)
			{
				exp.NtOutwithMode();
			}
			catch (Exception exp)
			{
				logout.SetParameter(exp.Message);
				logout.NtErrOutWithDialog();
			}
			finally
			{
				logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			return ret;
		}

		/// <summary>
		/// オーバーライド
		/// 各工程固有処理（前処理）
		/// </summary>
		public override bool preProcessing()
		{
			bool ret = false;
			EllerenException logout = new EllerenException(this.i_className + (string)StringTable.DecodeSegment041());
			try
			{
				logout.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// The background run starts only after the working folders are ready; a failed
				// check throws an error-mode EllerenException, the catch below reports it, and
				// preProcessing returns false without starting the worker.
				if (!this.DwTrgtFileCheck())
				{
					logout.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment222());
					throw logout;
				}
                // RunWorkerAsync returns at once, and results arrive later through
                // thread_ProgressChange and thread_RunWorkerCompleted; calling it while the worker
                // is still busy throws InvalidOperationException, which the general catch reports.
                this.progressWorker.RunWorkerAsync();
				ret = true;
			}
			catch (EllerenException exp)
			{
				exp.NtOutwithMode();
			}
			catch (Exception exp)
			{
				logout.SetParameter(exp.Message);
				logout.NtErrOutWithDialog();
			}
			finally
			{
				logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			return ret;
		}

		/// <summary>
		/// オーバーライド
		/// 各工程固有処理（後処理）
		/// </summary>
		public override bool postProcessing()
		{
            bool ret = false;
			EllerenException logout = new EllerenException(this.i_className + (string)StringTable.DecodeSegment040());
			try
			{
				logout.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// From this step Next always leads to page 23, the same page the constructor sets
				// as the next page.
				this.propNextPanelPageNo = 23;
				ret = true;
			}
			catch (EllerenException exp)
			{
				exp.NtOutwithMode();
			}
			catch (Exception exp)
			{
				logout.SetParameter(exp.Message);
				logout.NtErrOutWithDialog();
			}
			finally
			{
				logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			return ret;
		}
        /// <summary>
        /// ロム情報取得(確認のみ)
        /// </summary>
        /// <param name="cnt_fwmaxtimeout"></param>
        /// <returns></returns>
        protected bool RunFirmwareStatusPolling(int cnt_fwmaxtimeout)
        {
            // Returns true only when the device reports an idle update state before the time
            // limit; every timeout path sets FirmwareUpdateInforStatus to DW_FWUP_STATUS_ERROR_ROM
            // and returns false.
            bool bret = false;
            bool Brtn = false;
            DeviceManager2 aaIf = null;
            PropDevice propDevice = null;
            double dbn_newrom = 0;
            double dbn_oldrom = 0;
            bool bTimeroutLoop = false;
            String strBuf = null;
            System.Diagnostics.Stopwatch sw = null;
            double tmvl_persent = 0.0;
            EllerenException logout = new EllerenException(this.i_className + (string)StringTable.GetText61());
            try
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment006());
                aaIf = new DeviceManager2();

                sw = new Stopwatch();

                // While progressRunning is true, thread_ProgressChange shows the DecodeSegment038
                // label and a detail line built from GetNewFWUpdateTime, unless a flag it checks
                // later takes over.
                this.progressRunning = true;
                this.progressWorker.ReportProgress(0);
                bTimeroutLoop = true;
                sw.Start();

                while (bTimeroutLoop)
                {
                    // Reset on each pass, so a failed status read leaves null, and the timeout
                    // branch reports that case with the GetText62 message.
                    propDevice = null;
                    Brtn = aaIf.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref propDevice);
                    if ((Brtn == true) && (propDevice.IsStatUpdateIdole() == true))
                    {
                        //システム(デバイス情報)更新接続状態信号がIdle状態
                        bTimeroutLoop = false;
                    }

                    // Progress is elapsed time over the limit, not work done: with
                    // cnt_fwmaxtimeout 300, 150000 ms elapsed gives 150000 / 300000 = 0.5 and a
                    // report of 50. Past the limit the value goes above 100, and
                    // thread_ProgressChange clamps it.
                    tmvl_persent = sw.ElapsedMilliseconds / (cnt_fwmaxtimeout * 1000d);
                    this.progressWorker.ReportProgress((int)(tmvl_persent * 100));

                    // Polls every five seconds; this sleep runs even in the pass that saw idle, so
                    // success comes back at least five seconds after idle was seen.
                    Thread.Sleep(5000); //Sleep処理
                    // The limit check is skipped in the pass that saw idle, so the sleep after an
                    // idle reading cannot turn it into a timeout.
                    if (bTimeroutLoop && sw.ElapsedMilliseconds > cnt_fwmaxtimeout * 1000)
                    {
                        if (propDevice == null)
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM;
                            strBuf = String.Format((string)StringTable.GetText62()
                                            , ActionInfoFirmware.Instance.New_romVersion, ActionInfoFirmware.Instance.PrinterSerialNo);
                            logout.SetParameter(EllerenException.OUT_MODE_ERROUT, strBuf);
                            throw logout;
                        }

                        //現在ROMと最新ROMが一致
                        dbn_newrom = Convert.ToDouble(ActionInfoFirmware.Instance.New_romVersion, System.Globalization.CultureInfo.InvariantCulture);
                        dbn_oldrom = Convert.ToDouble(propDevice.propFWInfo.propFWVer, System.Globalization.CultureInfo.InvariantCulture);
                        if (dbn_newrom == dbn_oldrom)
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM;
                            PrinterFolderClear();
                            strBuf = String.Format((string)StringTable.GetText63());
                            logout.SetParameter(EllerenException.OUT_MODE_LOGOUT, strBuf);
                            throw logout;
                        }

                        // Any other version at timeout is an error that names both the expected
                        // version and the reported one.
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM;
                        strBuf = String.Format((string)StringTable.GetText64()
                                            , ActionInfoFirmware.Instance.New_romVersion, propDevice.propFWInfo.propFWVer);
                        logout.SetParameter(EllerenException.OUT_MODE_ERROUT, strBuf);
                        throw logout;
                    }
                }
                bret = true;
            }
            catch (EllerenException exp)
            {
                exp.NtOutwithMode();
            }
            catch (Exception exp)
            {
                logout.SetParameter(exp.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                // On every exit the bar is driven to 100 and held for one second before
                // progressRunning is cleared, so the full bar shows before the label changes.
                this.progressWorker.ReportProgress(100);
                Thread.Sleep(1000);
                this.progressRunning = false;
                logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            return bret;
        }

        /// <summary>
        /// 作業フォルダの準備
        /// </summary>
        /// <returns></returns>
        private bool DwTrgtFileCheck()
        {
            bool ret = false;
            String messBuff;
            String modelPath = null;
            EllerenException logout = new EllerenException(this.i_className + (string)StringTable.DecodeSegment065());
            try
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // modelPath is DecodeSegment062, the model name, DecodeSegment062 again, then the
                // serial number, which gives the undo parameter folder its own place for each
                // model and serial.
                modelPath = (string)StringTable.DecodeSegment062() + ActionInfoFirmware.Instance.PrinterModelName + (string)StringTable.DecodeSegment062() + ActionInfoFirmware.Instance.PrinterSerialNo;
                // Sized to AbComConst.REG_MAX_KEY_SIZE, this buffer receives the
                // AbComConst.REG_KEY_INSTALLDIR value under InitData.Instance.RegWeb in the
                // local-machine hive; any result other than NT_SUCCESS throws an error naming the
                // key before any folder is touched.
                StringBuilder sb = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

                //フォルダパスを取得する。
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb
                                                , AbComConst.REG_KEY_INSTALLDIR, sb) != AbComConst.NT_SUCCESS)
                {
                    messBuff = (string)StringTable.DecodeSegment066() + AbComConst.REG_KEY_INSTALLDIR + (string)StringTable.DecodeSegment067();
                    logout.SetParameter(EllerenException.OUT_MODE_ERROUT, messBuff);
                    throw logout;
                }
                //レジストリから取得したパスを格納しておく
                ActionInfoFirmware.Instance.InstallFolderPath = sb.ToString();
                // String.Concat adds no separator, so the folder constants are appended straight
                // onto the registry text.
                this.saveFolderPath = String.Concat(sb, AbComConst.SAVE_FOLDER);
                this.tempDirectory = String.Concat(sb, AbComConst.TMP_FOLDER);
                this.undoParamFolderPath = this.saveFolderPath + modelPath + AbComConst.UNDOPARM_FOLDER;

                //作業フォルダをクリアする。
                if (Directory.Exists(this.tempDirectory))
                {
                    // The temp directory is deleted recursively on every run, so files from an
                    // earlier run are lost; the undo parameter folder is only created, and
                    // Directory.CreateDirectory leaves an existing one and its files in place.
                    Directory.Delete(this.tempDirectory, true);
                }
                Directory.CreateDirectory(this.tempDirectory);
                Directory.CreateDirectory(this.undoParamFolderPath);
                this.modelFolderPath = this.tempDirectory + (string)StringTable.DecodeSegment062() + ActionInfoFirmware.Instance.PrinterModelName;
                Directory.CreateDirectory(this.modelFolderPath);
                // Stores the fresh temp path on the shared PrinterCondition.
                ActionInfoFirmware.Instance.PrinterCondition.tmpFolder = this.tempDirectory;

                ret = true;
            }
            catch (EllerenException exp)
            {
                exp.NtOutwithMode();
            }
            catch (Exception exp)
            {
                logout.SetParameter(exp.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            return ret;
        }
		#region    イベントハンドラ
        /// <summary>
        /// 待ち時間表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void thread_ProgressChange(object sender, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress wzdPanel = null;
            String dispval = null;
            String strBuf = null;
            String actionval = null;
            int nProgVal;
            EllerenException logout = new EllerenException(this.i_className + (string)StringTable.DecodeSegment032());
            try
            {
            	logout.NtLogOut(1, (string)StringTable.DecodeSegment006());

                //取消が行われた時、取消ボタン実行後すぐに操作完了表示に遷移
                if (cancelmessage_flg == true)
                {
                    SetCancelButtonState(true);
                    cancelmessage_flg = false;
                }
                // ProgressChanged is raised through the synchronization context captured when the
                // worker started, so when the worker is started from the UI thread this handler
                // runs there, and its sleeps block that thread.
                wzdPanel = (WzdPanelPageProgress)this.objUserControl;
                nProgVal = e.ProgressPercentage;

                // Once the status is DW_FWUP_STATUS_UPDATE_OK, the handler throws its own logger,
                // and no label or bar update happens for that report.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK)
                {
                    throw logout;
                }

                // Each flag check below overwrites strBuf, so the last true flag wins: romUpdating
                // beats bl_Msg_Waiting_Prograss_FLG, which beats SpareFlagTwo, IsRunning,
                // SpareFlagOne and progressRunning. The detail text is a field and changes only
                // when a flag rewrites it, so it carries over between reports.
                if (this.progressRunning == true)
                {
                    strBuf = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment038());
                    this.MessageString_Waiting_Progress = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment033())
                        + String.Format(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment034()), ActionInfoFirmware.Instance.GetNewFWUpdateTime());
                }

                // SpareFlagOne changes only the label; the detail line keeps its earlier text.
                if (this.SpareFlagOne == true)
                {
                    strBuf = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment214());
                }

                if (this.IsRunning == true)
                {
                    strBuf = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment230());
                    this.MessageString_Waiting_Progress = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment231())
                        + String.Format(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment034()), ActionInfoFirmware.Instance.GetOldFWBackupTime());
                }
                if (this.SpareFlagTwo == true)
                {
                    strBuf = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment230());
                    this.MessageString_Waiting_Progress = null;
                }

                if (this.bl_Msg_Waiting_Prograss_FLG == true)
                {
                    strBuf = PropLocalize.propLiteral.getString((string)StringTable.GetText60());
                    this.MessageString_Waiting_Progress = null;
                }

                if (this.romUpdating == true)
                {
                    strBuf = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment043());
                    this.MessageString_Waiting_Progress = null;
                }
                else
                {
                    // The action label is used only when no flag above has set strBuf.
                    switch (this.upactionno)
                    {
                        case 0:
                            actionval = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment232());
                            break;
                        case 1:
                            actionval = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment232());
                            break;
                        case 2:
                            actionval = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment233());
                            break;
                        case 3:
                            actionval = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment234());
                            break;
                    }
                }

                if (strBuf == null)
                {
                    dispval = actionval;
                }
                else
                {
                    dispval = strBuf;
                }
				wzdPanel.localizeLbAction(dispval);
                wzdPanel.localizeLbDetail(MessageString_Waiting_Progress);

                // Values above 100 come from polling past its time limit; they are clamped to the
                // top of the bar, with a one-second pause before drawing.
                if (nProgVal > 100)
                {
                    nProgVal = 100;
                    Thread.Sleep(1000);
                }
                wzdPanel.setProgressValue(nProgVal);
				//画面の更新が遅れる場合があるので、画面の更新を行う
				wzdPanel.Update();
            }
            catch (EllerenException exp)
            {
                exp.NtOutwithMode();
            }
            catch (Exception exp)
            {
                logout.SetParameter(exp.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
        }
        /// <summary>
        /// 退避FWの書き戻し
        /// </summary>
        /// <param name="target"></param>
        /// <param name="outFile"></param>
        /// <returns></returns>
        private Boolean RestoreFirmware(String target, String outFile)
        {
            String messBuff = null;
            Boolean bTimeRoutLoop = false;
            Boolean bret = false;
            EllerenException logout = new EllerenException(this.i_className + (string)StringTable.GetText58());
            try
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment006());
                // Setting this flag before the 0 report restarts the bar at zero with the
                // GetText60 label; this method does not clear the flag afterwards.
                this.bl_Msg_Waiting_Prograss_FLG = true;
                this.progressWorker.ReportProgress(0);
                Thread.Sleep(100);

                bTimeRoutLoop = true;
                // Retries until FirmwareUpdate succeeds or the user declines. Each failure shows a
                // Yes/No box whose text is formatted with a newline: Yes logs DecodeSegment240 and
                // sends again, No throws, and the method returns false without the 100 report.
                while (bTimeRoutLoop)
                {
                    bTimeRoutLoop = FirmwareUpdate(target, outFile);
                    if (bTimeRoutLoop == false)
                    {
                        messBuff = String.Format(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment239()), '\n');
                        if (MessageBox.Show(messBuff, PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025())
                                        , MessageBoxButtons.YesNo
                                        , MessageBoxIcon.Hand) == DialogResult.Yes)
                        {
                            logout.NtLogOut(1, (string)StringTable.DecodeSegment240());
                            bTimeRoutLoop = true;
                        }
                        else
                        {
                            throw logout;
                        }
                    }
                    else
                    {
                        logout.NtLogOut(1, (string)StringTable.GetText59());
                        break;
                    }
                }
                this.progressWorker.ReportProgress(100);
                bret = true;
            }
            catch (EllerenException exp)
            {
                // A declined retry lands here; the exception is shown only when the status is
                // already DW_FWUP_STATUS_CANCEL, and otherwise it is dropped without output.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    exp.NtOutwithMode();
                }
            }
            catch (Exception exp)
            {
                logout.SetParameter(exp.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                // IsRunning is cleared on every exit, which ends its label and detail text in
                // thread_ProgressChange.
                this.IsRunning = false;
                logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
            return bret;
        }
        /// <summary>
        /// 処理結果に応じて画面を遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException logout = new EllerenException(this.i_className + (string)StringTable.DecodeSegment021());
            try
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment006());
                // The main window is refreshed first, and then the next page is chosen from the
                // shared FirmwareUpdateInforStatus alone.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK:
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // Only a finished undo and a ROM error move forward, and for a ROM error the
                    // next page is set to 23 first; cancel, DW_FWUP_STATUS_UPDATE_OK and any
                    // other status go back.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM:
                        this.propNextPanelPageNo = 23;
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK:
                    default:
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException exp)
            {
                exp.NtOutwithMode();
            }
            catch (Exception exp)
            {
                logout.SetParameter(exp.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
        }
        /// <summary>
        /// 機器削除指令発行
        /// </summary>
        private void PrinterFolderClear()
        {
            String strBuf = null;
            EllerenException logout = new EllerenException(this.i_className + (string)StringTable.DecodeSegment061());
            try
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment006());
                // The file path is the install folder, AbComConst.UNDO_FOLDER, DecodeSegment062,
                // the model name, DecodeSegment063, the serial number, DecodeSegment064 and
                // AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION, joined with no separators added.
                string[] strArry = new string[8];
                strArry[0] = ActionInfoFirmware.Instance.InstallFolderPath;
                strArry[1] = AbComConst.UNDO_FOLDER;
                strArry[2] = (string)StringTable.DecodeSegment062();
                strArry[3] = ActionInfoFirmware.Instance.PrinterModelName;
                strArry[4] = (string)StringTable.DecodeSegment063();
                strArry[5] = ActionInfoFirmware.Instance.PrinterSerialNo;
                strArry[6] = (string)StringTable.DecodeSegment064();
                strArry[7] = AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;

                strBuf = String.Concat(strArry);
                // A missing file is not an error, and only an existing file is deleted;
                // RunFirmwareStatusPolling calls this when the device at timeout still reports
                // New_romVersion.
                if (File.Exists(strBuf))
                {
                    File.Delete(strBuf);
                }
            }
            catch (EllerenException exp)
            {
                exp.NtOutwithMode();
            }
            catch (Exception exp)
            {
                logout.SetParameter(exp.Message);
                logout.NtErrOutWithDialog();
            }

        }

        /// <summary>
        /// ファームウェアを送信する
        /// </summary>
        /// <param name="target"></param>
		/// <param name="outFile"></param>
		private Boolean FirmwareUpdate(String target, String outFile)
        {
            String retStr = null;
            DeviceManager2 aaIf = null;
            PropDevice pd = null;
            Boolean bret = false;
            EllerenException logout = new EllerenException(this.i_className + (string)StringTable.GetText56());
            try
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // Wraps callbackfunc for SendParam; as the note below says, an error inside that
                // callback shows up as SendParam returning false.
                NtComDllCtrl.callback ntCb = new NtComDllCtrl.callback(this.callbackfunc);
                aaIf = new DeviceManager2();
                // SendParam overwrites this status result, so a failed read still goes on with
                // whatever pd holds.
                bret = aaIf.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref pd);
                // Set before sending, so any EllerenException from this point, including a SendParam
                // failure, clears OldPRMFileFullPath in the catch.
                parametersAcquired = true;
                bret = aaIf.SendParam(pd, target, outFile, ntCb);
                // On false the method throws into its own catch and returns false, and
                // RestoreFirmware turns that into a retry prompt.
                if (bret == false)
                {
                    //コールバック関数でエラーが発生した。処理を抜ける。
                    throw logout;
                }
                retStr = String.Format((string)StringTable.GetText57(), ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                logout.NtLogOut(1, retStr);
                // Marks the parameter file as obtained on the shared PrinterCondition, after
                // logging OldParameterFileFullPath.
                ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited = true;
            }

            catch (EllerenException exp)
            {
                if (this.parametersAcquired == true)
                {
                    ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                }
                exp.NtOutwithMode();
            }
            catch (Exception exp)
            {
                logout.SetParameter(exp.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return (bret);
        }
        #endregion
    }
}
