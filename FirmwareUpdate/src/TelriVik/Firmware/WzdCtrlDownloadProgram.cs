/*
 * Downloads a firmware update program and verifies it on a wizard page before the wizard moves on.
 * preProcessing empties the download folder and starts a BackgroundWorker. Its DoWork builds the
 * target file name from the firmware version and starts an asynchronous WebClient download. It
 * then polls a shared run flag every 100 ms and reports the WebClient's latest percentage to the
 * progress panel. The WebClient completion callback or the panel's cancel event clears the flag;
 * the worker then checks the saved file's size and records the outcome in ActionInfoFirmware's
 * status, which RunWorkerCompleted reads to move the wizard forward or back.
 */
using RenteLio.ComConst;
using RenteLio.Code;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.Initialize;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.XmlParam.EllerenProxy;
using SolmeBex;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Net;
using System.IO;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Wizard page controller whose own wizard buttons stay hidden and disabled; cancelling goes
    /// through the progress panel's button and GenerateEvent instead.
    /// </summary>
    class WzdCtrlDownloadProgram : AbWzdCtrl
    {
        #region メンバー

        //クラス名
        private string i_className = "WzdCtrlDownloadProgram";

        /// <summary>
        /// Created lazily in DownloadFile and set back to null in the worker's finally block, so
        /// each worker run builds a fresh client with fresh credentials and proxy.
        /// </summary>
        private WebClient i_downloadClient;             // ダウンロード機能インスタンス

        /// <summary>
        /// Created in initPanelPage and started in preProcessing; its ProgressChanged and
        /// RunWorkerCompleted handlers update the panel and drive wizard navigation.
        /// </summary>
        private BackgroundWorker i_BkWkWaitter;         // ダウンロード待ち受けスレッド
        /// <summary>
        /// Shared stop flag: the worker's polling loop runs while it is true, and either the
        /// download completion callback or GenerateEvent clears it to end the loop.
        /// </summary>
        private bool i_IsbkWkExcuterRun = true;         // ダウンロード待ち受けスレッド実行中

        /// <summary>
        /// Selects the action caption in bkWkWaitter_ProgressChanged: false shows the download
        /// caption, true shows the data-check caption.
        /// </summary>
        private bool i_Isverification;                  // 進捗表示(ファイルベリファイ)
        /// <summary>
        /// Built in the worker from the download folder, the version-derived stem, and the update
        /// file key and extension; DownloadFile writes to it and DownloadFileCheck reads it.
        /// </summary>
        private String i_tempFileName;                  // 更新ファイル名(フルパス) 
        /// <summary>
        /// Set by CreateDownloadEnviroment, which deletes and recreates the folder before each
        /// worker run.
        /// </summary>
        private String i_downloadFolder;                // ダウンロードフォルダ(フルパス)
        /// <summary>
        /// Last segment of the download URL, shown as the detail text on every progress report.
        /// </summary>
        private string i_downloadFileName;              // 表示用ダウンロードファイル名
        /// <summary>
        /// Written by the WebClient progress callback and forced to 100 on completion; the worker's
        /// polling loop reads and reports it.
        /// </summary>
        private int i_progressCount;                    // 進捗表示用カウンタ
        /// <summary>
        /// One-shot handshake: the worker sets it after its network check, and the next progress
        /// report enables the cancel button and clears it.
        /// </summary>
        private bool i_CancelReady;                     // キャンセルボタン制御

        #endregion

        #region 標準機能

        /** <summary>
         * コンストラクター<br>
         * </summary>
         */
        public WzdCtrlDownloadProgram() : base()
        {
            // ウィザード制御情報を生成
            this.wzdPnlPangeNextNo = 20;                // 次ページ
            // This page is number 4 and its next page is 20, the same page postProcessing later
            // chooses.
            this.wzdPnlPageNo = 4;                      // このページ

            // パネル制御/ボタン制御情報
            this.isBackground = true;
            // Every wizard-level button is disabled and hidden while this page runs.
            this.isLastPanel = false;
            this.isNextButton = false;
            this.isBackButton = false;
            this.isCancelButton = false;
            this.isNextBtnVisible = false;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;

            // Nextボタン名制御
            this.nameNextButton = RenteLio.Localize.PropLocalize.propLiteral.getString("btnNext");

            // Backボタン名制御
            this.nameBackButton = RenteLio.Localize.PropLocalize.propLiteral.getString("btnBack");

            // Cancelボタン名制御
            this.nameCancelButton = RenteLio.Localize.PropLocalize.propLiteral.getString("btnCancel");

            // 画像制御情報
            this.isDisplayBackCtrl = false;
        }

        /** <summary>
         * パネルページの作成<br>
         * 派生クラスで実装を行う。<br>
         * プログラマがパネルページ名を変更することにより、<br>
         * 同階層に同一派生クラスを複数作成できる。<br>
         * <br>
         * 新規パネルページはプログラマが作成する。<br>
         * 「objUserControl = new 新規パネルページ();」を実装する。<br>
         * </summary>
         * <returns> true:作成成功, false:作成失敗</returns>
         */
        protected override bool createPanelPage()
        {
            bool rtnVal = false;

            // Each method creates an EllerenException named after itself; it writes the start and
            // end log lines and serves as the error carrier thrown for expected failures.
            EllerenException objErr = new EllerenException(this.i_className + "(createPanelPage)");
            try
            {
                objErr.NtLogOut(1, "Start--->");

                // Every later handler casts objUserControl back to WzdPanelPageProgress, so the
                // control created here must be of that type.
                objUserControl = new WzdPanelPageProgress();
                // Reset so the cancel button is not enabled until the worker has passed its
                // network check.
                i_CancelReady = false;
                rtnVal = true;
            }
            catch (EllerenException ex)
            {
                // EllerenException failures are output in their own mode, other exceptions are
                // wrapped with their message and shown in an error dialog; either way false is
                // returned.
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }
            return rtnVal;
        }

        /** <summary>
         * パネルページの初期処理<br>
         * 派生クラスで実装を行う。<br>
         * パネルページ生成後に初期化をコールする。<br>
         * ボタンの表示、名称等の初期化を行う。<br>
         * </summary>
         * <returns> true:作成成功, false:作成失敗</returns>
         */
        protected override bool initPanelPage()
        {
            bool blRtnCode = false;
            WzdPanelPageProgress objPnlPage = null;

            EllerenException objErr = new EllerenException(this.i_className + "(initPanelPage)");
            try
            {
                objErr.NtLogOut(1, "Start--->");

                // ダウンロード待ち受けスレッド制御初期化(RunWorkerCompleted発生完了イベント)
                this.i_BkWkWaitter = new BackgroundWorker();
                // Progress reporting and cancellation must be enabled here, otherwise
                // ReportProgress in the worker and CancelAsync in GenerateEvent throw
                // InvalidOperationException.
                this.i_BkWkWaitter.WorkerReportsProgress = true;
                this.i_BkWkWaitter.DoWork += new DoWorkEventHandler(this.bkWkWaitter_DoWork);
                this.i_BkWkWaitter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkWkWaitter_RunWorkerCompleted);
                this.i_BkWkWaitter.ProgressChanged += new ProgressChangedEventHandler(this.bkWkWaitter_ProgressChanged);
                this.i_BkWkWaitter.WorkerSupportsCancellation = true;

                // キャンセルボタンの表示
                objPnlPage = (WzdPanelPageProgress)this.objUserControl;
                objPnlPage.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                objPnlPage.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageDownloadPrgAction"));
                objPnlPage.localizeLbDetail("");
                objPnlPage.localizeLbPageMsg1("");
                objPnlPage.localizeLbPageMsg2("");
                // The cancel button is shown but disabled; bkWkWaitter_ProgressChanged enables it
                // once the worker sets i_CancelReady.
                objPnlPage.cancelbtnVisible(true);
                objPnlPage.cancelbtnEnabled(false);
                objPnlPage.setWzdCtrlInstance(this);

                blRtnCode = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }
            return blRtnCode;
        }

        /** <summary>
         * 表示前処理
         * </summary>
         * <returns> 制御コード</returns>
         */
        public override bool preProcessing()
        {
            bool blRtnCode = false;

            EllerenException objErr = new EllerenException(this.i_className + "(preProcessing)");
            try
            {
                objErr.NtLogOut(1, "Start--->");

                // ダウンロードワーク領域作成
                if (CreateDownloadEnviroment() != true)
                {
                    // If the folder cannot be prepared, the worker is never started and
                    // preProcessing returns false.
                    objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not create download enviroment.");
                    throw objErr;
                }

                // バックグラウンドワーカー開始
                this.i_BkWkWaitter.RunWorkerAsync();
                // RunWorkerAsync returns at once, so true here only means the worker started; the
                // download result arrives later through bkWkWaitter_RunWorkerCompleted.
                blRtnCode = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }

            return blRtnCode;
        }

        /** <summary>
         * 表示後処理
         * </summary>
         * <returns> 制御コード</returns>
         */
        public override bool postProcessing()
        {
            bool blRtnCode = false;

            EllerenException objErr = new EllerenException(this.i_className + "(postProcessing)");
            try
            {
                objErr.NtLogOut(1, "Start--->");
                // 取得結果
                ActionInfoFirmware.FIRMWARE_STATUS firmwareUpdinfo = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;
                // Both outcomes select page 20, so the status read here does not change the next
                // page.
                if (firmwareUpdinfo == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG)             // ファーム取得成功
                {
                    this.propNextPanelPageNo = 20;          // 完了ページ
                }
                else
                {
                    this.propNextPanelPageNo = 20;          // 完了ページ
                }

                blRtnCode = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }

            return blRtnCode;
        }

        /** <summary>
         * キャンセルボタンの有効/無効切替え<br>
         * </summary>
         * <param name="value"> true:有効, false:無効</param>
         */
        protected void _CancelbtnCtrl(bool value)
        {
            WzdPanelPageProgress objPnlPage = null;

            // Requires createPanelPage to have set objUserControl to a WzdPanelPageProgress; any
            // other control makes this cast throw.
            objPnlPage = (WzdPanelPageProgress)this.objUserControl;
            objPnlPage.cancelbtnEnabled(value);
            objPnlPage.SetdefaultActive();
        }

        /** <summary>
         * ユーザ操作からの内部インターフェース制御
         * </summary>
         * <param name="sender"> イベント発生インスタンス</param>
         * <param name="e"> システムイベント情報</param>
         */
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException objErr = new EllerenException(this.i_className + "(GenerateEvent)");
            try
            {

                objErr.NtLogOut(1, "Start--->");

                // For a cancel click the button is disabled first so it cannot be pressed twice, a
                // running WebClient transfer is cancelled, and the worker is flagged for
                // cancellation.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)        // ダイアログ[キャンセル]押下
                {
                    _CancelbtnCtrl(false);
                    if (i_downloadClient != null)
                    {
                        if (i_downloadClient.IsBusy)
                        {
                            // A cancelled WebClient transfer still raises DownloadFileCompleted,
                            // whose finally block also clears the run flag.
                            i_downloadClient.CancelAsync();
                        }
                    }
                    i_BkWkWaitter.CancelAsync();

                    // キャンセル待ち(1秒)
                    Thread.Sleep(1000);
                }
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");

                // This finally block runs for every event ID, so any call to GenerateEvent ends
                // the worker's polling loop and sets the cancel status that the worker checks
                // after the loop.
                i_IsbkWkExcuterRun = false;
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }

        #endregion

        #region パラメータから取得実装

        /** <summary>
         * ダウンロードスレッド<br>
         * <br>
         * ダウンロードプログラムをビジネスWEBから取得保存する。<br>
         * </summary>
         */
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {
            // Expected size in bytes, supplied by GetFwupDownloadInfo and compared against the
            // saved file by DownloadFileCheck.
            long downloadFileSize;
            string downloadPg;
            string[] verstr;
            String strMsg;

            EllerenException objErr = new EllerenException(this.i_className + "(bkWkWaitter_DoWork)");
            try
            {

                objErr.NtLogOut(1, "Start--->");

                // ネットワーク稼動チェック
                if (WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    // Throwing the prepared exception goes to the first catch, which outputs it in
                    // the warning-dialog mode set here.
                    objErr.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));      // ネットワーク不稼動
                    throw objErr;
                }

                // キャンセルボタン表示
                this.i_CancelReady = true;

                // キャンセル要求
                if (this.i_BkWkWaitter.CancellationPending == true)
                {
                    // ファームウェアバージョン情報取得結果
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                    // A cancel pending before the download starts resets the program download info
                    // to the cancel status and ends the worker without contacting the server.
                    strMsg = String.Format("The cancel request was received1. ");
                    objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                    throw objErr;
                }

                // ファームダウンロード
                verstr = ActionInfoFirmware.Instance.fwupSoftwareVersion.Split('.');
                downloadPg = String.Format("{0}{1}{2:00}{3:00}", verstr[0], verstr[1], Convert.ToUInt32(verstr[2]), Convert.ToUInt32(verstr[3]));
                this.i_tempFileName = i_downloadFolder + "\\" + downloadPg + AbComConst.UPDATE_FILE_NAME_KEY + AbComConst.UPDATE_FILE_NAME_EXTENSION;

                // Progress, caption mode and run flag are reset before the transfer starts,
                // because the completion callback may clear the flag any time after DownloadFile
                // returns.
                this.i_progressCount = 0;
                this.i_Isverification = false;
                this.i_IsbkWkExcuterRun = true;
                // Returns the download URL and passes the expected file size out through
                // downloadFileSize.
                String fifmwareFileUrl = ActionInfoFirmware.Instance.GetFwupDownloadInfo(out downloadFileSize);
                this.i_downloadFileName = Path.GetFileName(fifmwareFileUrl);
                // This first 0% report also enables the cancel button, since i_CancelReady was
                // just set.
                this.i_BkWkWaitter.ReportProgress(this.i_progressCount);
                // DownloadFile only starts the transfer; false means it could not be started, not
                // that the transfer failed midway.
                if (DownloadFile(fifmwareFileUrl, this.i_tempFileName) == false)         // ダウンロード
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_PRG;
                    objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not download update program.(proc1)");
                    throw objErr;
                }

                // 待機までのダウンロード進捗バー
                while (true)
                {
                    // The loop exits only once downloadClient_DownloadFileCompleted or
                    // GenerateEvent clears the flag, reporting the latest stored percentage
                    // roughly every 100 ms until then.
                    if (this.i_IsbkWkExcuterRun == false)
                    {
                        break;
                    }
                    this.i_BkWkWaitter.ReportProgress(this.i_progressCount);

                    Application.DoEvents();
                    Thread.Sleep(100);
                }

                // ダウンロードスレッド終了
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    // Any status other than cancel means the transfer ended by itself; the caption
                    // switches to the data-check text and the bar restarts at 0. A transfer that
                    // ended with an error is caught here, because a missing or differently sized
                    // file fails the check.
                    this.i_Isverification = true;
                    this.i_BkWkWaitter.ReportProgress(0);
                    Thread.Sleep(100);

                    // ダウンロードファイル内容チェック
                    if (DownloadFileCheck(this.i_tempFileName, downloadFileSize) == false)      // ベリファイ
                    {
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_PRG;
                        objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not download update program.(proc2)");
                        throw objErr;
                    }
                    // Only a passing size check reaches this 100% report and the success status
                    // set just after it.
                    this.i_BkWkWaitter.ReportProgress(100);
                }
                else
                {
                    // ダイアログキャンセル
                    strMsg = String.Format("The cancel request was received2. ");
                    // Reached when GenerateEvent set the cancel status while the polling loop was
                    // running.
                    objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                    throw objErr;
                }

                // ファームウェアバージョン情報取得結果
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG;
            }
            catch (EllerenException ex)
            {
                // Marks the worker result as cancelled to match the shared status;
                // RunWorkerCompleted itself decides by the status, not by e.Cancelled.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    e.Cancel = true;
                }
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Unexpected exceptions, such as a malformed version string, are shown in a dialog
                // and leave the shared status as it was.
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                //待機スレッド終了
                this.i_downloadClient = null;

                // ダイアログキャンセル
                if (this.i_BkWkWaitter.CancellationPending == true)
                {
                    // The client field has just been cleared, so the next DownloadFile call builds
                    // a new WebClient. A pending cancellation also resets the program download
                    // info to the cancel status; the message set on objErr is not thrown.
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                    strMsg = String.Format("The cancel request was received. ");
                    objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                }
                objErr.NtLogOut(1, "End <---");
            }
        }

        /** <summary>
        * ダウンロード待ち受けスレッドの進捗表示<br>
        * </summary>
        */
        private void bkWkWaitter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress objPnlPage = null;
            string strAction = null;
            int progressValue;

            EllerenException objErr = new EllerenException(this.i_className + "(bkWkWaitter_ProgressChanged)");

            try
            {
                objErr.NtLogOut(1, "Start--->");

                // キャンセルボタン有効化
                if (this.i_CancelReady == true)
                {
                    // The cancel button is enabled on the first report after the worker sets
                    // i_CancelReady, and the flag is cleared so later reports leave the button
                    // alone.
                    _CancelbtnCtrl(true);
                    this.i_CancelReady = false;
                }

                objPnlPage = (WzdPanelPageProgress)this.objUserControl;
                progressValue = e.ProgressPercentage;

                // 処理名(ダウンロード/ベリファイ)
                if (this.i_Isverification == true)
                {
                    // The same bar shows download progress first and then the data check, with
                    // only the caption changing.
                    strAction = PropLocalize.propLiteral.getString("FW_PageDownloadDataCheckAction");
                }
                else
                {
                    strAction = PropLocalize.propLiteral.getString("FW_PageDownloadPrgAction");
                }
                objPnlPage.localizeLbAction(strAction);
                objPnlPage.localizeLbDetail(this.i_downloadFileName);

                // 進捗バー更新
                if (progressValue > 100)
                {
                    // Values over 100 are capped, so a report of 105 shows as 100; lower values
                    // pass unchanged.
                    progressValue = 100;
                }
                objPnlPage.setProgressValue(progressValue);
                // Update makes the panel repaint its invalidated areas immediately instead of
                // waiting for the next paint cycle.
                objPnlPage.Update();
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }
        }

        /** <summary>
        * ダウンロード待ち受けスレッドの終了後処理<br>
        * </summary>
        */
        private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException objErr = new EllerenException(this.i_className + "(bkWkWaitter_RunWorkerCompleted)");

            try
            {
                objErr.NtLogOut(1, "Start--->");

                // The shared status alone chooses the next step: success goes forward, cancel goes
                // back silently, and any other value shows the error message and goes back. A
                // worker that stopped at its network check sets no status, so it lands in
                // whichever branch the earlier status selects.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG:            // ファーム取得成功
                                                                                                 // 成功ページへ移行
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:               // ファーム取得失敗(キャンセル)
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    default:                                                                    // ファーム取得失敗(失敗)
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:016"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }
        }

        #endregion

        #region Web通信機能

        /** <summary>
        * ダウンロード制御機能<br>
        * </summary>
        * <param name="downloadurl"> ダウンロードURL</param>
        * <param name="saveFileName"> ダウンロードファイル絶対パス名</param>
        * <returns> true:正常終了,  false:異常終了</returns>
        */
        private bool DownloadFile(String downloadurl, String saveFileName)
        {
            Boolean blRtnCode = false;

            string userid = null;
            string passwd = null;

            Uri uri;
            XmlParamProxy objProxyInfo = null;
            WebProxy objWebProxy = null;

            EllerenException objErr = new EllerenException(this.i_className + "(DownloadFile)");
            try
            {
                objErr.NtLogOut(1, "Start--->");

                // ダウンロードURL
                uri = new Uri(downloadurl);

                // BasicAuth情報
                CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_USER1 + AbComConst.BASE_AUTH_USER2, ref userid);
                // CodeCtrl.CodeString fills userid and passwd from the combined constant pairs;
                // these become the Basic authentication credentials if a new client is created
                // below.
                CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_PASSWD1 + AbComConst.BASE_AUTH_PASSWD2, ref passwd);

                // ダウンロードclient作成
                if (i_downloadClient == null)
                {
                    // ダウンロード制御方式
                    this.i_downloadClient = new WebClient();
                    // Handlers are attached only when the client is created, so a reused client is
                    // never subscribed twice.
                    this.i_downloadClient.DownloadProgressChanged += this.downloadClient_DownloadProgressChanged;       //ダウンロード進捗表示
                    this.i_downloadClient.DownloadFileCompleted += this.downloadClient_DownloadFileCompleted;           //ダウンロード完了

                    // BasicAuth認証
                    this.i_downloadClient.Credentials = new NetworkCredential(userid, passwd);

                    // プロキシ情報取得
                    objProxyInfo = InitData.Instance.ParamProxyInstance;
                    // When the proxy setting is in use the proxy object is required; a null result
                    // throws, and the download is never started.
                    if (objProxyInfo.propUse == true)
                    {
                        objWebProxy = objProxyInfo.GetProxyInfo();
                        if (objWebProxy == null)
                        {
                            objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not get proxy server info.");
                            throw objErr;
                        }
                        this.i_downloadClient.Proxy = objWebProxy;
                    }
                }

                // ネットワーク稼動チェック
                if (WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    // The network is checked here as well as in the worker, so a loss of network
                    // between the two checks stops the download before it is started.
                    objErr.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));      // ネットワーク不稼動
                    throw objErr;
                }
                // ダウンロード実行
                this.i_downloadClient.DownloadFileAsync(uri, saveFileName);
                // DownloadFileAsync returns before the transfer ends, so true only means it was
                // started; progress and completion come through the two WebClient callbacks. A
                // malformed URL throws from the Uri constructor and returns false.
                blRtnCode = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }

            return blRtnCode;
        }

        /** <summary>
         * ダウンロードファイルチェック<br>
         * </summary>
         * <param name="saveFilename"> ローカル保存ファイル名</param>
         * <param name="downloadFileSize"> ダウンロードファイルサイズバイト</param>
         * <returns> true:正常終了,  false:異常終了</returns>
         */
        private bool DownloadFileCheck(String saveFilename, long downloadFileSize)
        {
            Boolean blRtnCode = false;

            string ErrMsg = null;

            EllerenException objErr = new EllerenException(this.i_className + "(DownloadFileCheck)");
            try
            {
                objErr.NtLogOut(1, "Start--->");

                // ダウンロードファイルの存在チェック
                if (File.Exists(saveFilename) == false)
                {
                    // A missing file, for example after a cancelled or failed transfer, fails the
                    // check without deleting anything.
                    ErrMsg = String.Format("Can not find download file.({0})", saveFilename);
                    objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrMsg);
                    throw objErr;
                }

                // ダウンロードファイルサイズチェック
                FileInfo info = new FileInfo(saveFilename);
                // Only the byte count is compared: with 1,048,576 bytes expected, a 1,048,000-byte
                // file fails and is deleted, while any file of exactly that size passes.
                if (info.Length != downloadFileSize)
                {
                    File.Delete(saveFilename);
                    ErrMsg = String.Format("Download file size is incorrect.({0})", saveFilename);
                    objErr.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrMsg);
                    throw objErr;
                }

                blRtnCode = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }

            return blRtnCode;
        }
        #endregion

        #region Web通信機能コールバック

        /** <summary>
         * ダウンロード進捗表示イベント<br>
         * </summary>
         */
        private void downloadClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            EllerenException objErr = new EllerenException(this.i_className + "(downloadClient_DownloadProgressChanged)");

            try
            {
                // Only stores the percentage; the worker's polling loop forwards it to the panel,
                // so this callback never touches the panel.
                this.i_progressCount = e.ProgressPercentage;        // 進捗
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
        }

        /** <summary>
         * ダウンロード完了イベント<br>
         * </summary>
         */
        private void downloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            EllerenException objErr = new EllerenException(this.i_className + "(downloadClient_DownloadFileCompleted)");

            try
            {
                objErr.NtLogOut(1, "Start--->");

                // Raised for completed, cancelled and failed transfers alike; the bar is set to
                // 100 in every case, and the one-second sleep runs before the run flag is cleared.
                this.i_progressCount = 100;
                Thread.Sleep(1000);
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
                // Clearing the flag in finally ensures the worker's polling loop ends even if the
                // lines above throw.
                i_IsbkWkExcuterRun = false;
            }
        }

        #endregion

        #region ダウンロード機能

        /** <summary>
         * ダウンロードプログラム用フォルダ作成<br>
         * </summary>
         * <returns> true:正常終了,  false:異常終了</returns>
         */
        private bool CreateDownloadEnviroment()
        {
            bool rtnVal = false;
            EllerenException objErr = new EllerenException(this.i_className + "(CreateDownloadEnviroment)");

            try
            {
                objErr.NtLogOut(1, "Start--->");

                this.i_downloadFolder = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
                if (Directory.Exists(this.i_downloadFolder))
                {
                    // The folder is deleted with all its contents and recreated, so each run
                    // starts empty and a file left from an earlier run cannot pass the size check.
                    Directory.Delete(this.i_downloadFolder, true);
                }
                Directory.CreateDirectory(this.i_downloadFolder);
                rtnVal = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                objErr.SetParameter(ex.Message);
                objErr.NtErrOutWithDialog();
            }
            finally
            {
                objErr.NtLogOut(1, "End <---");
            }

            return rtnVal;
        }

        #endregion

    }
}
