/*
 * Runs the wizard page that finds the undo record for the connected printer and prepares a
 * firmware rollback from it. preProcessing reads the install folder from the registry and builds
 * the save folders. It then starts a waiter BackgroundWorker, which starts an executer
 * BackgroundWorker and moves the progress bar toward 90 while the executer reads the undo XML file
 * and checks the saved ROM, PRM and parameter files. The executer reports its outcome only through
 * ActionInfoFirmware.Instance.FirmwareUpdateInforStatus. When the executer completes, it sets
 * progress to 100 and clears the shared run flag, which ends the waiter loop. The waiter's
 * completion handler then moves the wizard forward or back by that status, and postProcessing
 * picks the next page from the same status.
 */
using System;
using System.Text;
using System.Windows.Forms;

using RenteLio;
using RenteLio.Localize;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Initialize;
using RenteLio.XmlParam;
using RenteLio.XmlParam.Firmware;
using RenteLio.NtComDll;

using SolmeBex;


using System.IO;
using System.Threading;
using System.ComponentModel;

namespace TelriVik.Firmware
{
	/// <summary>
	/// Wizard page controller for the undo search step. It shows a progress panel whose only button
	/// is Cancel. createPanelPage has to run before initPanelPage, because initPanelPage casts the
	/// objUserControl that createPanelPage stores.
	/// </summary>
	class WzdCtrlSearchUndoinfo : AbWzdCtrl
    {
        /// <summary>
        /// Animates the progress bar and waits for i_BkWkExcuter. preProcessing starts this worker,
        /// and its completion handler decides how the wizard moves on.
        /// </summary>
        private BackgroundWorker  i_BkWkWaitter;
        /// <summary>
        /// Does the actual undo lookup. It is started from inside the waiter's DoWork and is
        /// cancelled through CancelAsync when Cancel is clicked.
        /// </summary>
        private BackgroundWorker  i_BkWkExcuter;
        /// <summary>
        /// Progress value shared by two writers: the waiter loop raises it by one up to 90, and the
        /// executer's completion handler sets it to 100.
        /// </summary>
        private int    i_progressCount;
        /// <summary>
        /// Set by the executer when it starts. The waiter's next ProgressChanged enables the Cancel
        /// button once and clears the flag, so Cancel is offered only after the lookup has begun.
        /// </summary>
        private bool i_CancelReady;
        /// <summary>
        /// Loop condition of the waiter. It is cleared by the executer's completion handler or by
        /// GenerateEvent, and reset to true each time the waiter starts.
        /// </summary>
        private bool i_IsbkWkExcuterRun = true;

        /// <summary>
        /// The save folder root and its per-printer ROM, PRM and update-parameter subfolders.
        /// CreateSearchUndoInfoEnviroment builds them, and SetUndoInfo uses them to find the saved
        /// files, so they stay unset until that method succeeds.
        /// </summary>
        private string i_saveFolder;
        private string i_saveROMFolder;
        private string i_savePRMFolder;
        private string i_saveUPPARMFolder;

        private string i_className = "WzdCtrlSearchUndoinfo";

        /// <summary>
        /// Registers this page as the search page with firmware selection as the default next page.
        /// It disables and hides the wizard's Next, Back and Cancel buttons, since the progress
        /// panel carries its own Cancel button.
        /// </summary>
        public WzdCtrlSearchUndoinfo()
        {
            // Wizard情報設定
            wzdPnlPangeNextNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnSelectFirmware;
            wzdPnlPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnSearchFirmware;

            this.isBackground = true;
            this.isLastPanel = false;
            //
            this.isNextButton = false;
            this.isBackButton = false;
            this.isCancelButton = false;

            this.isNextBtnVisible = false;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;
            //
            this.nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            // 背景を各Wizard毎にする場合
            this.isDisplayBackCtrl = false;
        }

        /// <summary>
        /// Stores a new progress panel in objUserControl. If construction throws, the error is
        /// logged or shown and false is returned, the same catch pattern every method here uses.
        /// </summary>
        protected override bool createPanelPage()
        {
            bool ret = false;

            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(createPanelPage)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                // Wizard毎の制御を入れる。
                objUserControl = new WzdPanelPageProgress();

                ret = true;
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");
            }

            return ret;
        }

        /// <summary>
        /// Creates both BackgroundWorkers with progress reporting and cancellation enabled, wires
        /// their handlers, and sets the panel texts.
        /// </summary>
        protected override bool initPanelPage()
        {
            bool ret = false;

            WzdPanelPageProgress downParent = null;

            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(initPanelPage)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                i_BkWkWaitter = new BackgroundWorker();
                i_BkWkWaitter.WorkerReportsProgress      = true;
                i_BkWkWaitter.DoWork                     += new DoWorkEventHandler(bkWkWaitter_DoWork);
                i_BkWkWaitter.RunWorkerCompleted         += new RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
                i_BkWkWaitter.ProgressChanged            += new ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);
                i_BkWkWaitter.WorkerSupportsCancellation = true;

                i_BkWkExcuter = new BackgroundWorker();
                i_BkWkExcuter.WorkerReportsProgress      = true;
                i_BkWkExcuter.DoWork                     += new DoWorkEventHandler(bkWkExcuter_DoWork);
                i_BkWkExcuter.RunWorkerCompleted         += new RunWorkerCompletedEventHandler(bkWkExcuter_RunWorkerCompleted);
                i_BkWkExcuter.ProgressChanged            += new ProgressChangedEventHandler(bkWkExcuter_ProgressChanged);
                i_BkWkExcuter.WorkerSupportsCancellation = true;


                // Wizard毎の制御を入れる。
                downParent       = (WzdPanelPageProgress)(object)objUserControl;
                // downParent is the panel stored by createPanelPage. If objUserControl is null or
                // of another type, these calls throw and the generic catch reports it.
                downParent.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));

                downParent.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSearchUndoInfoAction"));
                downParent.localizeLbDetail("");
                downParent.localizeLbPageMsg1("");
                downParent.localizeLbPageMsg2("");
                downParent.cancelbtnVisible(true);
                // Left disabled here. bkWkWaitter_ProgressChanged enables it once the executer has
                // set i_CancelReady.
                downParent.cancelbtnEnabled(false);
                downParent.setWzdCtrlInstance(this);

                ret = true;
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");
            }

            return ret;
        }

        /// <summary>
        /// Builds the install and save folder paths before starting the waiter, because
        /// ReadeUndoFile and SetUndoInfo build their file paths from them. It returns as soon as
        /// the waiter is started, without waiting for the lookup.
        /// </summary>
        public override bool preProcessing()
        {
            bool ret = false;

            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(preProcessing)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");
                //
                CreateSearchUndoInfoEnviroment();
                // If the waiter is still busy, RunWorkerAsync throws InvalidOperationException,
                // which the generic catch reports.
                i_BkWkWaitter.RunWorkerAsync();

                ret = true;
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");
            }
            return ret;
        }


        /// <summary>
        /// Picks the page after this one from the status the executer left. OK goes to firmware
        /// selection and NG to the end page. Any other value, such as CANCEL, also goes to the end
        /// page, but first shows an error box and fires a back event.
        /// </summary>
        public override bool postProcessing()
        {
            bool ret = false;

            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(postProcessing)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                switch(ActionInfoFirmware.Instance.FirmwareUpdateInforStatus){
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_OK:
                        propNextPanelPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnSelectFirmware;
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG:
                        propNextPanelPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnEnd;
                        break;

                    default:
                        //Wizard modalセット
                        propNextPanelPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnEnd;
                        // Reached for CANCEL or any status the executer never replaced. The
                        // message box is modal, so the back event fires only after the user closes
                        // it.
                        System.Windows.Forms.MessageBox.Show(PropLocalize.propMessage.getString("EFW:001"),
                            PropLocalize.propLiteral.getString("CaptionError"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);

                        // 前のページに戻る
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;


                }

                ret = true;
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");
            }

            return ret;
        }
        /// <summary>
        /// Resets the run flag and the progress, starts the executer, then polls every 100 ms until
        /// the flag is cleared. Each pass raises progress by one while it is below 90. Ninety
        /// passes, about nine seconds, fill the bar to 90, where it holds until the executer's
        /// completion sets 100.
        /// </summary>
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {
            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(bkWkWaitter_DoWork)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                // Set before the executer starts, so that a fast executer's completion, which
                // clears the flag, cannot be overwritten afterwards.
                i_IsbkWkExcuterRun = true;
                i_progressCount = 0;

                // バックグランド処理（アンドウ情報検索）開始
                i_BkWkExcuter.RunWorkerAsync();
                
                while (i_IsbkWkExcuterRun)
                {
                    int current = i_progressCount;
                    if (current < 90)
                    {
                        // The compare-exchange writes current+1 only if the count has not changed
                        // since it was read. If the executer's completion has just set 100, the
                        // swap fails and 100 is kept. Example: current 42 is replaced by 43, and
                        // 43 is reported.
                        if (System.Threading.Interlocked.CompareExchange(ref i_progressCount, current + 1, current) == current)
                        {
                            i_BkWkWaitter.ReportProgress(current + 1);
                        }
                    }
                    else if (i_progressCount == 100)
                    {
                        // Counts from 90 to 99 report nothing. Once the count is 100, it is
                        // reported on every pass until the flag is cleared, which the completion
                        // handler does after a one-second pause.
                        i_BkWkWaitter.ReportProgress(i_progressCount);
                    }

                    Application.DoEvents();
                    // This pause sets the polling rate and therefore how fast the simulated
                    // progress advances.
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");
            }
        }

        /// <summary>
        /// Runs for each report from the waiter. It enables Cancel on the first report after the
        /// executer has started, then passes the percentage to the panel.
        /// </summary>
        private void bkWkWaitter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ////ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(bkWkWaitter_ProgressChanged)");

            try
            {
                // キャンセルボタン使用可に変更
                if (i_CancelReady == true)
                {
                    _CancelbtnCtrl(true);
                    i_CancelReady = false;
                }

                // バックグランド中のプログレスバー値設定
                UpdateProgress(e.ProgressPercentage);
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Runs once the waiter loop ends. OK and NG both set a progress word, refresh the main
        /// window and advance, leaving postProcessing to choose between firmware selection and the
        /// end page. Any other status, including CANCEL, shows error EFW:020 and goes back.
        /// </summary>
        private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ////ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(bkWkWaitter_RunWorkerCompleted)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                switch(ActionInfoFirmware.Instance.FirmwareUpdateInforStatus){
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_OK:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_FWUNDO;
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doNextEvent();       // 次のウォザードに進む
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NOTFWUNDO;
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doNextEvent();       // 次のウォザードに進む
                        break;

                    default:
                        //Wizard modalセット
                        System.Windows.Forms.MessageBox.Show(PropLocalize.propMessage.getString("EFW:020"),
                            PropLocalize.propLiteral.getString("CaptionError"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);

                        // 前のページに戻る
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;


                }
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");
            }
        }

        /// <summary>
        /// Does the lookup in two steps, reading the undo file and then applying its contents, and
        /// checks for cancellation before each step. A failed step sets status NG and throws to the
        /// local catch, so errors are logged here rather than passed to the completion handler.
        /// Success sets OK inside SetUndoInfo.
        /// </summary>
        private void bkWkExcuter_DoWork(object sender, DoWorkEventArgs e)
        {
            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(bkWkExcuter_DoWork)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                // Set first so the waiter can offer Cancel while the lookup is still running.
                i_CancelReady = true; // キャンセルボタン使用可フラグ

                if (i_BkWkExcuter.CancellationPending)
                {
                    // An early return still runs the finally block, which writes CANCEL status.
                    e.Cancel = true;
                    return;
                }

                // アンドウファイルからファームアップグレード前の状態の取得
                if (!ReadeUndoFile())
                {
                    // NG is set before the throw because the catch below only logs. The waiter's
                    // completion handler and postProcessing read this status.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG;
                    // NG
                    nEllerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, "UndoInfo File reade error");
                    // Thrown only to reach the EllerenException catch below, which logs it.
                    throw nEllerenException;
                }

                if (i_BkWkExcuter.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // アンドウ情報の設定
                if (!SetUndoInfo())
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG;
                    // NG
                    nEllerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, "UndoInfo Set error");
                    throw nEllerenException;
                }

            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");

                // A cancel request keeps the CANCEL status even if the lookup wrote OK or NG.
                if (i_BkWkExcuter.CancellationPending)
                {
                    e.Cancel = true;
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                }
            }
        }

        private void bkWkExcuter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(bkWkExcuter_ProgressChanged)");
        }

        /// <summary>
        /// Marks the lookup finished. It sets progress to 100 and waits a second so the waiter's
        /// 100 ms loop can report 100 to the bar. It then clears the run flag in finally, so the
        /// waiter loop ends even if the wait throws.
        /// </summary>
        private void bkWkExcuter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(bkWkExcuter_RunWorkerCompleted)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                // バックグランド中のプログレスバー値設定
                i_progressCount = 100;
                Thread.Sleep(1000);
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");
                i_IsbkWkExcuterRun = false;
            }
        }

        /// <summary>
        /// Clamps values above 100 to 100, so 105 becomes 100. Lower values, including negatives,
        /// pass through unchanged.
        /// </summary>
        private void UpdateProgress(int progress)
        {
            WzdPanelPageProgress downParent = null;

            downParent       = (WzdPanelPageProgress)(object)objUserControl;

            if (progress > 100)
            {
                progress = 100;
            }
            downParent.setProgressValue(progress);
        }


        /// <summary>
        /// Enables or disables the panel's Cancel button, then calls SetdefaultActive on the panel.
        /// </summary>
        protected void _CancelbtnCtrl(bool value)
        {
            WzdPanelPageProgress downParent = null;

            downParent = (WzdPanelPageProgress)(object)objUserControl;

            downParent.cancelbtnEnabled(value);
            downParent.SetdefaultActive();
        }

        /// <summary>
        /// Handles events raised from the panel. Only a Cancel click disables the button, requests
        /// cancellation of the executer and waits one second. The finally block runs for every
        /// eventID, so any event clears the run flag, ending the waiter loop, and sets status
        /// CANCEL. The waiter's completion then shows EFW:020 and goes back.
        /// </summary>
        public override void GenerateEvent(int eventID, Object sender, System.EventArgs e)
        {
            //ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(GenerateEvent)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    // Cancel button disable
                    _CancelbtnCtrl(false);
                    // CancelAsync only sets CancellationPending. The executer sees it at its next
                    // check or in its finally block; the step in progress is not interrupted.
                    i_BkWkExcuter.CancelAsync();
                    Thread.Sleep(1000);

                }
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");

                i_IsbkWkExcuterRun = false;

                // For a Cancel click, CANCEL is written here as well as in the executer's finally
                // block, so the status reads CANCEL whether the executer finishes before or after
                // the click.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }

        // 1. アンドウファイルからファームアップグレード前の状態の取得
        private bool ReadeUndoFile()
        {
            // Loads the printer's undo XML into the shared
            // InitData.Instance.ParamUndoInfoInstance, which SetUndoInfo reads next. Returns false
            // on any failure.
            bool ret = false;

            string undoInfoFileName = null;
            int errLine = 0;

            XmlParamUndoInfo undo   = null;
            AbXmlParam       cXmlObject = null;
            int              iRet = AbComConst.RET_XMLPM_ERROR;

            ////ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(ReadeUndoFile)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                // The path is the install folder, then the undo folder constant, then model_serial
                // with the undo extension. For model M1 and serial 123, the file name is M1_123
                // followed by the extension. InstallFolderPath is set in
                // CreateSearchUndoInfoEnviroment, so that method must run first.
                undoInfoFileName = ActionInfoFirmware.Instance.InstallFolderPath +
                                   AbComConst.UNDO_FOLDER +
                                   "\\" +
                                   ActionInfoFirmware.Instance.PrinterModelName +
                                   "_" +
                                   ActionInfoFirmware.Instance.PrinterSerialNo +
                                   "." +
                                   AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;

                undo = InitData.Instance.ParamUndoInfoInstance;

                // If Init returns false, nothing is loaded and the method returns false.
                if (!undo.Init(undoInfoFileName))
                {
                    // アンドウ情報ファイルの初期化失敗
                    nEllerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, "UndoIndo Init error");
                    throw nEllerenException;
                }

                cXmlObject = undo;

                // cXmlObject refers to the same undo instance, so the loaded values land in the
                // shared record. Only RET_XMLPM_ERROR and RET_XMLPM_NOTFILE count as failure; any
                // other return counts as loaded.
                if ((iRet = InitData.Instance.XmlParmIOInstance.LoadXmlParam(ref cXmlObject, ref errLine, true)) == AbComConst.RET_XMLPM_ERROR)
                {
                    // パラメータ情報取得失敗
                    nEllerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, "error");
                    throw nEllerenException;
                }
                // A missing file comes back as a return code, not an exception, so it is checked
                // separately.
                if (iRet == AbComConst.RET_XMLPM_NOTFILE)
                {
                    // パラメータ情報不正（終了）
                    nEllerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, "Not Exist Undo Info File");
                    throw nEllerenException;
                }

                ret = true;
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }

            return ret;
        }

        private bool SetUndoInfo()
        {
            // Checks the loaded undo record and applies it. It builds the four saved-file paths,
            // requires each file to exist, and requires the record's Newver to match the printer's
            // current firmware version. It then writes those paths and the recorded values into
            // ActionInfoFirmware.Instance. It returns true and sets status OK only when every
            // check passes.
            bool ret = false;

            string oldROM_ver;
            string Printer_stepInfo;
            string oldversendROMtime;
            string oldfwupdatetime;
            string oldversendPARMtime;
            string newROM_ver;
            string newupver;
            string newgetPARMtime;

            string strROM;
            string strPRM;
            string strPARAM;
            string strPRMOLD;

            string strMsg;

            ////ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(SetUndoInfo)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                // Read from the record that ReadeUndoFile has just loaded.
                oldROM_ver          = InitData.Instance.ParamUndoInfoInstance.Oldver;
                Printer_stepInfo    = InitData.Instance.ParamUndoInfoInstance.OldStepInfo;
                oldversendROMtime   = InitData.Instance.ParamUndoInfoInstance.OldSendROMTime;
                oldfwupdatetime     = InitData.Instance.ParamUndoInfoInstance.OldUpdateROMTime;
                oldversendPARMtime  = InitData.Instance.ParamUndoInfoInstance.OldSendPARMTime;
                newROM_ver          = InitData.Instance.ParamUndoInfoInstance.Newver;
                newupver            = InitData.Instance.ParamUndoInfoInstance.NewUpver;
                newgetPARMtime      = InitData.Instance.ParamUndoInfoInstance.NewGetPARMTime;
                // The first three paths use the record's OldROMname, OldPRMname and OldPARMname.
                // The fourth uses NewPRMname, and both PRM entries share i_savePRMFolder.
                strROM              = i_saveROMFolder + "\\" + InitData.Instance.ParamUndoInfoInstance.OldROMname;
                strPRM              = i_savePRMFolder + "\\" + InitData.Instance.ParamUndoInfoInstance.OldPRMname;
                strPARAM            = i_saveUPPARMFolder + "\\" + InitData.Instance.ParamUndoInfoInstance.OldPARMname;
                strPRMOLD           = i_savePRMFolder + "\\" + InitData.Instance.ParamUndoInfoInstance.NewPRMname;

                string[] filepath = new string[]{strROM,
                                                 strPRM,
                                                 strPARAM,
                                                 strPRMOLD
                                                 };

                // Stops at the first missing file and logs each file it finds. A missing file is
                // thrown to the local catch, so the method returns false.
                foreach(string itPath in filepath)
                {
                    if (!File.Exists(itPath))
                    {
                        strMsg = string.Format("file Not Exist.[{0}]", itPath);
                        nEllerenException.NtLogOut(EllerenException.OUT_MODE_ERROUT, strMsg);
                        throw nEllerenException;
                    }
                    else
                    {
                        strMsg = string.Format("file Exist.[{0}]", itPath);
                        nEllerenException.NtLogOut(EllerenException.OUT_MODE_LOGOUT, strMsg);
                    }
                }


                // The record's Newver must equal PrinterFWVersion exactly, as an ordinal string
                // comparison. For example, a record of 2.10 and a printer of 2.1 do not match.
                if (newROM_ver == ActionInfoFirmware.Instance.PrinterFWVersion)
                {
                    strMsg = string.Format("Ver Check OK.UndoInfo:{0} FWver:{1}", newROM_ver, ActionInfoFirmware.Instance.PrinterFWVersion);
                    nEllerenException.NtLogOut(EllerenException.OUT_MODE_LOGOUT, strMsg);
                }
                else
                {
                    strMsg = string.Format("Ver Check NG.UndoInfo:{0} FWver:{1}", newROM_ver, ActionInfoFirmware.Instance.PrinterFWVersion);
                    nEllerenException.NtLogOut(EllerenException.OUT_MODE_ERROUT, strMsg);
                    throw nEllerenException;

                }


                // The New... path targets receive the files named by the record's Old... entries,
                // and OldPRMFileFullPath receives the NewPRMname file.
                ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath         = strROM;
                ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath         = strPRM;
                ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath   = strPARAM;
                ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath         = strPRMOLD;

                // int.Parse throws on a null, empty or non-numeric step value, or one outside int
                // range. The generic catch shows it in a dialog and the method returns false.
                ActionInfoFirmware.Instance.PrinterFW_StepNumber        = int.Parse(Printer_stepInfo);
                // The ROM version, update time and transmit time recorded under the Old... names
                // become the New_ values.
                ActionInfoFirmware.Instance.New_romVersion              = oldROM_ver;
                ActionInfoFirmware.Instance.New_firmwareUpdateTime      = oldfwupdatetime;
                ActionInfoFirmware.Instance.New_firmwareTransmitTime    = oldversendROMtime;


                ret = true;
                // Set only after every check and assignment above has succeeded. On failure, the
                // executer sets NG instead.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_OK;
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }

            return ret;
        }

        private bool CreateSearchUndoInfoEnviroment()
        {
            // Reads the install folder from the registry and derives the save folders from it.
            // Returns false if the value cannot be read.
            bool ret = false;

            string strMsg;
            string strModelSerial = null;

            ////ログ定義
            EllerenException nEllerenException = new EllerenException(this.i_className + "(CreateDownloadEnviroment)");

            try
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "Start--->");

                // モデル名/シリアルNO取得
                strModelSerial = "\\" + ActionInfoFirmware.Instance.PrinterModelName + "\\" + ActionInfoFirmware.Instance.PrinterSerialNo;

                // インストールフォルダ名取得
                StringBuilder strBuilder = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // Reads the REG_KEY_INSTALLDIR string from the key at InitData.Instance.RegWeb
                // under REG_LOCAL_MACHINE into a buffer of REG_MAX_KEY_SIZE capacity. Any result
                // other than NT_SUCCESS is thrown to the local catch.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, strBuilder) != AbComConst.NT_SUCCESS)
                {
                    //レジストリ情報取得失敗
                    strMsg = "Registry value not get.(" + AbComConst.REG_KEY_INSTALLDIR + ")";
                    nEllerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                    throw nEllerenException;
                }
                // Stored for ReadeUndoFile, which builds the undo file path from it.
                ActionInfoFirmware.Instance.InstallFolderPath = strBuilder.ToString();

                // Each folder is the install path, then SAVE_FOLDER, then \model\serial, then a
                // subfolder constant. For model M1 and serial 123, the ROM folder is the install
                // path + SAVE_FOLDER + \M1\123 + ROM_FOLDER, with no separator added between the
                // install path and SAVE_FOLDER.
                i_saveFolder = strBuilder + AbComConst.SAVE_FOLDER;
                i_saveROMFolder = i_saveFolder + strModelSerial + AbComConst.ROM_FOLDER;
                i_savePRMFolder = i_saveFolder + strModelSerial + AbComConst.PRM_FOLDER;
                i_saveUPPARMFolder = i_saveFolder + strModelSerial + AbComConst.UPPARM_FOLDER;
  
                ret = true;
            }
            catch (EllerenException nEllerenWEx)
            {
                // ログ出力
                nEllerenWEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // ログ出力
                nEllerenException.SetParameter(ex.Message);
                nEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nEllerenException.NtLogOut(1, "End <---");
            }

            return ret;
        }

    }
}
