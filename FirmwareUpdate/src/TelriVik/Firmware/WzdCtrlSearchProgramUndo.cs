/*
 * Runs the wizard step that looks up update-program information through a web-service object while
 * a progress bar animates. preProcessing encodes the locale, product number and update version
 * into that object, then starts a waiter BackgroundWorker, which starts an executor
 * BackgroundWorker to do the lookup. The two workers share a progress counter, a run flag and a
 * cancel-ready flag. The executor's normal completion sets the counter to 100 and clears the run
 * flag, which ends the waiter's loop. The waiter's completion then reads the shared firmware
 * status and moves the wizard forward or back, and postProcessing maps the same status to a next
 * page number.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using RenteLio;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.Code;
using RenteLio.Localize;
using RenteLio.Network.WinNetworkCtrl;

namespace TelriVik.Firmware
{
    /// <summary>
    /// ファームウェア更新ウィザードの<BR/>
    /// プログラムチェックコントロールモジュールクラス
    /// </summary>
    class WzdCtrlSearchProgramUndo : AbWzdCtrl
    {
        #region クラス変数定義

        /// <summary>クラスＩＤ</summary>
        private string i_className = "WzdCtrlSearchProgramUndo";

        /// <summary>
        /// Waiter worker: animates the bar and starts the executor, and its completion handler
        /// chooses the wizard transition once its loop ends.
        /// </summary>
        private BackgroundWorker i_BkWkWaitter;
        /// <summary>
        /// Executor worker: makes the single getSoftware lookup, and on a normal completion pushes
        /// the counter to 100 and clears i_IsbkWkExcuterRun.
        /// </summary>
        private BackgroundWorker i_BkWkExcuter;
        /// <summary>
        /// Created in preProcessing with the three encoded values, and read by the executor's
        /// DoWork.
        /// </summary>
        private WebMethodInstance i_WebSeviceCtrl;
        /// <summary>
        /// Progress percent shared by both workers: the waiter raises it by 1 per pass up to 90,
        /// and the executor's completion sets it to 100.
        /// </summary>
        private int i_progressCount;
        /// <summary>
        /// Set by the executor when its work begins. The waiter's next progress report enables the
        /// cancel button and clears this flag, so the button is enabled once per run.
        /// </summary>
        private Boolean i_CancelReady;
        /// <summary>
        /// Keeps the waiter loop running. It is cleared by a normal executor completion or by
        /// GenerateEvent, and set back to true each time the waiter starts.
        /// </summary>
        private Boolean i_IsbkWkExcuterRun = true;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WzdCtrlSearchProgramUndo()
        {
            // This page is number 3, with 4 as its next page number; postProcessing later picks 4,
            // 5 or 21 from the status.
            this.wzdPnlPangeNextNo = 4;
            this.wzdPnlPageNo       = 3;

            this.isBackground = true;
            this.isLastPanel = false;

            // All wizard buttons are disabled and hidden, so the panel's own cancel button is the
            // only control here; navigation comes from the waiter's completion calling doNextEvent
            // or doBackEvent.
            this.isNextButton = false;
            this.isBackButton = false;
            this.isCancelButton = false;

            this.isNextBtnVisible = false;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;

            this.nameNextButton = PropLocalize.propLiteral.getString ("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString ("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            this.isDisplayBackCtrl = false;
        }

        #endregion

        #region 親クラスメソッドのオーバライド

        /// <summary>
        /// ユーザーコントロールを作成する
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        protected override Boolean createPanelPage()
        {
            Boolean result = false;
            // Each method builds an EllerenException tagged with the class and method name, which
            // serves both as the logger and as the exception thrown on failure; any failure leaves
            // result false.
            EllerenException logout = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // ユーザーコントロールの作成
                objUserControl = new WzdPanelPageProgress();

                // Cleared so that a freshly created panel keeps its cancel button disabled until
                // the executor has actually started.
                i_CancelReady = false;

                // 正常終了
                result = true;
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        /// ユーザーコントロールを初期化する
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        protected override Boolean initPanelPage()
        {
            Boolean result = false;
            EllerenException logout = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                WzdPanelPageProgress innerObjUserControl = null;

                // The workers are created here and not in preProcessing, so initPanelPage must run
                // first; otherwise i_BkWkWaitter is null there and the generic catch reports the
                // error and returns false.
                i_BkWkWaitter = new BackgroundWorker();

                i_BkWkWaitter.WorkerReportsProgress = true;
                i_BkWkWaitter.DoWork += new DoWorkEventHandler(bkWkWaitter_DoWork);
                i_BkWkWaitter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
                i_BkWkWaitter.ProgressChanged += new ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);
                i_BkWkWaitter.WorkerSupportsCancellation = true;

                i_BkWkExcuter = new BackgroundWorker();

                i_BkWkExcuter.WorkerReportsProgress = true;
                i_BkWkExcuter.DoWork += new DoWorkEventHandler(bkWkExcuter_DoWork);
                i_BkWkExcuter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWkExcuter_RunWorkerCompleted);
                i_BkWkExcuter.ProgressChanged += new ProgressChangedEventHandler(bkWkExcuter_ProgressChanged);
                i_BkWkExcuter.WorkerSupportsCancellation = true;

                // ユーザコントロール初期化処理
                innerObjUserControl = (WzdPanelPageProgress)objUserControl;
                // The detail and message labels are blanked, so only the action label carries text
                // while the check runs.
                innerObjUserControl.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                innerObjUserControl.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSearchPrgAction"));
                innerObjUserControl.localizeLbDetail("");
                innerObjUserControl.localizeLbPageMsg1("");
                innerObjUserControl.localizeLbPageMsg2("");

                // Cancel is shown but disabled; bkWkWaitter_ProgressChanged enables it after the
                // executor has set i_CancelReady.
                innerObjUserControl.cancelbtnVisible (true);
                innerObjUserControl.cancelbtnEnabled(false);
                innerObjUserControl.setWzdCtrlInstance(this);

                // 正常終了
                result = true;

            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        /// データのロード等コントロール前の準備を行う
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        public override Boolean preProcessing()
        {
            Boolean result = false;
            string localeID = null;
            string productNo = null;
            string fwupVersion = null;
            EllerenException logout = new EllerenException(i_className + "(preProcessing)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                i_WebSeviceCtrl = new WebMethodInstance();

                // Each value is converted by CodeCtrl.CodeString with flag CODE_FLG1_NW. The first
                // failure throws logout, which the local catch outputs through NtOutwithMode, so
                // the method returns false and the waiter is never started.
                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.LocaleID, ref localeID))
                {
                    logout.SetParameter(EllerenException.OUT_MODE_ERROUT, "localeID is not exist");
                    throw logout;
                }

                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.productNo, ref productNo))
                {
                    logout.SetParameter(EllerenException.OUT_MODE_ERROUT, "productNo is not exist");
                    throw logout;
                }

                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.fwupVersion, ref fwupVersion))
                {
                    logout.SetParameter(EllerenException.OUT_MODE_ERROUT, "fwUpVersion is not exist");
                    throw logout;
                }


                i_WebSeviceCtrl.propLocaleID = localeID;
                i_WebSeviceCtrl.propProductNo = productNo;
                i_WebSeviceCtrl.propfwupVersion = fwupVersion;


                // Starts the waiter asynchronously, so this returns true at once; the outcome
                // arrives later through bkWkWaitter_RunWorkerCompleted.
                i_BkWkWaitter.RunWorkerAsync();

                result = true;

            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        ///表示データを取り込むなどコントロールが行った後の処理を行う
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        public override Boolean postProcessing()
        {
            Boolean result = false;
            EllerenException logout = new EllerenException(i_className + "(postProcessing)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // Program found leads to page 4 and no program to page 5. Every other status,
                // including error, cancel and maintenance, leads to page 21.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG:

                        this.propNextPanelPageNo = 4;
                        break;
                
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG:

                        this.propNextPanelPageNo = 5;
                        break;

                    default:

                        this.propNextPanelPageNo = 21;
                        break;
                }

                // 正常終了
                result = true;

            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        #endregion


        #region バックグラウンドワーカメソッド

        /// <summary>
        /// Checks the network, starts the executor, then polls about every 100 ms until
        /// i_IsbkWkExcuterRun is cleared. Returning triggers bkWkWaitter_RunWorkerCompleted, which
        /// acts on the status.
        /// </summary>
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {

            EllerenException logout = new EllerenException (i_className + "(bkWkWaitter_DoWork)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // ネットワーク障害時
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    // The status becomes cancel before the throw, so the completion handler takes
                    // its default branch and goes back. The WCOM:003 text is set as the warning
                    // dialog output of the exception.
                    logout.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not connect network.");
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                    logout.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));
                    throw logout;
                }

                // Reset because a previous completion or cancel left it false. If a cancel clears
                // it after this line but before the start below, the executor is not started.
                i_IsbkWkExcuterRun = true;
                
                // プログレスバーを0クリア
                i_progressCount = 0;
                // プログラムチェックを実行
                // A check left running by an earlier cancel is waited for before a new one starts.
                while (i_BkWkExcuter.IsBusy) Thread.Sleep(100);
                if (i_IsbkWkExcuterRun) i_BkWkExcuter.RunWorkerAsync();

                while (i_IsbkWkExcuterRun)
                {
                    // プログレスバー進捗率が90以下の場合
                    // BackGroundWorker単位でプログレスバー進捗率を更新
                    int current = i_progressCount;
                    // Worked example: the counter rises by 1 per pass of roughly 100 ms, so it
                    // reaches 90 after about 90 passes and then holds. Values 90 to 99 send no
                    // report, so the bar waits at 90 until the executor sets 100.
                    if (current < 90)
                    {
                        // current + 1 is written only if the counter still equals the value read.
                        // If the executor's completion set 100 in between, that 100 is kept and
                        // not overwritten with, say, 46.
                        if (System.Threading.Interlocked.CompareExchange(ref i_progressCount, current + 1, current) == current)
                        {
                            i_BkWkWaitter.ReportProgress(current + 1);
                        }
                    }
                    // プログレスバー進捗率が100の場合
                    // 描画用にもう一度進捗率を連携
                    else if (i_progressCount == 100)
                    {
                        // While the executor's completion sleeps for one second before clearing
                        // the flag, each pass of this loop re-reports 100, about ten times in all.
                        i_BkWkWaitter.ReportProgress(i_progressCount);
                    }

                    // インタフェース待ち
                    Application.DoEvents();
                    // CPU占有
                    Thread.Sleep(100);
                }
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }
        }

        /// <summary>
        /// バックグラウンドワーカのプログレスステータスが変更された
        /// ときに実行されるイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bkWkWaitter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            
            EllerenException logout = new EllerenException (i_className + "(bkWkWaitter_ProgressChanged)");

            try
            {
                // The executor sets i_CancelReady at the start of its DoWork. The first report
                // after that enables the cancel button once and clears the flag.
                if (i_CancelReady)
                {
                    _CancelbtnCtrl(true);
                    i_CancelReady = false;
                }
                
                // UpdateProgress caps values above 100 before passing them to the panel.
                UpdateProgress(e.ProgressPercentage);

            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// バックグラウンドワーカの処理が終了後にされたときに実行される
        /// イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException logout = new EllerenException (i_className + "(bkWkWaitter_RunWorkerCompleted)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // Found program, no program and maintenance each set their progress word, refresh
                // the main window and move next. Error shows the EFW:019 warning and goes back.
                // Anything else, including the cancel status set on network loss or by
                // GenerateEvent, goes back.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_PROGRAMUPUNDO;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        // ファームウェア最新情報入力へ
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString("EFW:019"),
                            PropLocalize.propLiteral.getString("CaptionError"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );
                        // キャンセル画面に遷移
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_FWUNDO;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        // ファームウェア最新情報入力へ
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_MAINTENANCUNDO;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        // メンテナンスプログラム更新中通知へ
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    default:

                        // キャンセル画面に遷移
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }

            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }
        }




        /// <summary>
        /// Runs one lookup. It writes the status only on cancel or on a failed lookup outside
        /// maintenance; otherwise it leaves the status as it stands after getSoftware.
        /// </summary>
        private void bkWkExcuter_DoWork(object sender, DoWorkEventArgs e)
        {
            EllerenException logout = new EllerenException (i_className + "(bkWkExcuter_DoWork)");

            try
            {
                // Set before the lookup so that the cancel button becomes usable while the call is
                // still in progress.
                i_CancelReady = true;
                
                logout.NtLogOut(1, "Start--->");

                // The result is used only after the cancellation check, so a lookup cancelled
                // while it ran ends as cancelled even if it found a program.
                bool found = i_WebSeviceCtrl.getSoftware();
                // A check cancelled while running keeps the cancel status.
                if (i_BkWkExcuter.CancellationPending)
                {
                    e.Cancel = true;
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                    return;
                }
                if (!found)
                {
                    // In maintenance status the failure is rethrown with no new parameter and the
                    // status stays maintenance, so the waiter's completion still takes the
                    // maintenance branch. Any other status becomes error, which leads to the
                    // EFW:019 warning and back.
                    if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC)
                    {
                        throw logout;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG;

                        logout.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not get update program information.");
                        throw logout;
                    }
                }

            }
            catch (EllerenException ellerenEx)
            {
                // Both throws above are caught here, so the worker completes without an error; its
                // completion treats a failure like success, setting 100 and ending the waiter
                // loop.
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }
        }

        private void bkWkExcuter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            EllerenException logout = new EllerenException(i_className + "(bkWkExcuter_ProgressChanged)");


        }

        private void bkWkExcuter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException logout = new EllerenException (i_className + "(bkWkExcuter_RunWorkerCompleted)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // A cancelled check leaves the progress state to the cancel and to any new run.
                if (e.Cancelled) return;

                // プログレスバー進捗率を終了値へ
                i_progressCount = 100;

                // 画面の更新時間
                Thread.Sleep(1000);

            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
                // Clearing the flag in finally ends the waiter loop even if the steps above threw;
                // a cancelled run leaves the flag to GenerateEvent.
                if (!e.Cancelled) i_IsbkWkExcuterRun = false;
            }
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 処理進捗状況をプログレスバーに表示する
        /// </summary>
        /// <param name="progress">プログレス進捗率</param>
        private void UpdateProgress(int progress)
        {
            WzdPanelPageProgress innerObjUserControl = null;

            innerObjUserControl = (WzdPanelPageProgress)objUserControl;

            // Only values above 100 are capped, so 130 becomes 100, while a negative value reaches
            // the panel unchanged; the waiter only reports 1 to 90 and 100.
            if (progress > 100)
            {
                progress = 100;
            }
            innerObjUserControl.setProgressValue(progress);

        }

        /// <summary>
        /// キャンセルボタンを非活性または活性させる
        /// </summary>
        /// <param name="value">非活性/活性化</param>
        protected void _CancelbtnCtrl(Boolean value)
        {
            WzdPanelPageProgress innerObjUserControl = null;

            innerObjUserControl = (WzdPanelPageProgress)objUserControl;
            // SetdefaultActive is called after both enabling and disabling the button.
            innerObjUserControl.cancelbtnEnabled (value);
            innerObjUserControl.SetdefaultActive();
        }
        #endregion

        #region Settingイベント
        /// <summary>
        /// 外部から情報の授受を行う為のイベント
        /// </summary>
        /// <param name="eventID">イベントID</param>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント引数</param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException logout = new EllerenException(i_className + "(GenerateEvent)");
            try
            {
                logout.NtLogOut(1, "Start--->");

                switch (eventID)
                {
                    case WzdPanelPageProgress.EVENTID_CANCEL_CLICK:

                        // Disabling the button first blocks further clicks during the one-second
                        // pause below.
                        _CancelbtnCtrl(false);
                        // CancelAsync only raises the request flag; the executor's DoWork reads it
                        // once the web call returns, so a late result keeps the cancel status.
                        i_BkWkExcuter.CancelAsync();
                        // This pause delays the finally below, which stops the waiter loop, by
                        // about a second after the cancel request.
                        System.Threading.Thread.Sleep(1000);

                        break;

                    default:
                        break;

                }
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
                // The finally runs for every event ID, not only the cancel click, so any event
                // passed here stops the waiter loop and sets the cancel status; the waiter's
                // completion then takes its default branch and goes back.
                i_IsbkWkExcuterRun = false;
                // A later executor completion does not change the status, and a lookup still
                // running keeps it when it returns.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }

        #endregion
    }
}
