/*
 * Runs one wizard step that reads the install folder from the registry and then, for each selected
 * update version, downloads a file from its URL into a temp folder, checks its size and copies it
 * up one folder. preProcessing prepares the folders and starts actionBackgroundWorkerCheck, whose
 * DoWork drives the whole loop. That loop waits on the asynchronous WebClient transfer and on
 * actionBackgroundWorkerMain (the copy step) by polling the shared waitFlg, which the completion
 * handlers and GenerateEvent clear. nowProgress is shared between those callbacks and the polling
 * loop, which passes it to the progress panel through ReportProgress. The outcome is stored in
 * ActionInfoProgram.Instance.DownloadInforStatus, and the check worker's completion then asks the
 * main form to advance.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.NtComDll;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.XmlParam.EllerenProxy;
using RenteLio.Code;
using SolmeBex;

using TelriVik.Program;

namespace Wizard
{

    /**
     * プログラム更新ウィザードパネル
     */
    internal partial class DownloadWizardCtrl : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every EllerenException created here; each method appends its own suffix.
        /// </summary>
        private string className;
        /// <summary>
        /// Created on the first download_File call of a run and reused for later rows. It is
        /// cleared in the check worker's finally block, so the next run builds a fresh client with
        /// the current credentials and proxy.
        /// </summary>
        private WebClient webClient;
        /// <summary>
        /// Runs the whole download loop and is the only worker that supports cancellation.
        /// </summary>
        private BackgroundWorker actionBackgroundWorkerCheck;
        /// <summary>
        /// Runs only the copy step for one file and is started once per row.
        /// </summary>
        private BackgroundWorker actionBackgroundWorkerMain;
        /// <summary>
        /// Handshake between the polling loops in checkBackgroundWorker_DoWork and the asynchronous
        /// callbacks. It is set true before each wait and cleared by
        /// webClient_WinWordDownloadFileCompleted, actionBackgroundWorkerMain_RunWorkerCompleted or
        /// GenerateEvent.
        /// </summary>
        private bool waitFlg;
        /// <summary>
        /// Set false while a file downloads and true while it is being copied.
        /// </summary>
        private bool installPhaseFlg;
        /// <summary>
        /// Filled by getOpInfo as the download folder plus a temp subfolder; files land here first
        /// and are then copied to its parent.
        /// </summary>
        private string tempFolderPath;
        private string downloadFilePath;
        private string downloadFolderPath;
        /// <summary>
        /// Last path segment of the current update URL, set once per row.
        /// </summary>
        private string fileName;
        /// <summary>
        /// tmpRowCount and nowRow are the bound and the 1-based index of the download loop; row
        /// nowRow maps to index nowRow - 1 in ActionInfoProgram.
        /// </summary>
        private int tmpRowCount;
        /// <summary>
        /// Percentage from 0 to 100. The WebClient progress handler writes it, both completion
        /// handlers set it to 100, and the polling loop reports it and, during the copy, steps it
        /// toward 90.
        /// </summary>
        private int nowProgress;
        private int nowRow;
        /// <summary>
        /// Reset in createPanelPage and set once the check worker's network test passes.
        /// </summary>
        private bool processingCompleted;

        ///////////////////////////////////////////////////////////////////////
        //
        // publicメソッド
        //
        ///////////////////////////////////////////////////////////////////////
        /**
         * コンストラクタ
         */
        public DownloadWizardCtrl()
        {
            className = (string)StringDecoder.DecodeStringAt4730();

            // Starts true so that any wait begins blocked until a callback clears it.
            waitFlg = true;

            // This page is number 6 and hands over to page 7, matching propNextPanelPageNo in
            // postProcessing.
            wzdPnlPangeNextNo = 7;
            wzdPnlPageNo = 6;
            isBackground = true;
            isLastPanel = false;
            isNextButton = false;
            isBackButton = false;
            isCancelButton = true;
            // All engine navigation buttons are hidden; the user cancels through the progress
            // panel's own button, which initPanelPage configures.
            isNextBtnVisible = false;
            isBackBtnVisible = false;
            isCancelBtnVisible = false;
            // Button captions are looked up in the localized literal table.
            nameNextButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt410());
            nameBackButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt482());
            nameCancelButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624());
            isDisplayBackCtrl = false;
        }


        /**
         * プログラム更新をチェックプロセス：ウィザードエンジンからのアプリケーションデータ初期化要求
         */
        protected override bool createPanelPage()
        {
            bool result = false;
            // Every method here follows one pattern. An EllerenException built up front carries
            // the method name for logging, and an EllerenException is reported by its own mode.
            // Any other exception is wrapped into an error dialog, and the finally block writes
            // the closing log entry. The result is true only if the try block reaches its end.
            EllerenException me = new EllerenException(className + (string)StringDecoder.DecodeStringAt2774());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());
                // initPanelPage and SetCancelEnabled cast objUserControl back to
                // WzdPanelPageProgress, so it must stay this type.
                objUserControl =
                    new WzdPanelPageProgress();
                processingCompleted = false;
                result = true;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            return result;
        }

        /**
         * プログラム更新をチェックプロセス：ウィザードエンジンからのプロセス初期化要求
         */
        protected override bool initPanelPage()
        {
            bool result = false;
            WzdPanelPageProgress wzdPanelPageProgress = null;

            EllerenException me = new EllerenException(className + (string)StringDecoder.DecodeStringAt1854());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());
                // バックグランドワーカーの作成
                actionBackgroundWorkerCheck =
                    new System.ComponentModel.BackgroundWorker();
                actionBackgroundWorkerCheck.
                    WorkerReportsProgress = true;
                actionBackgroundWorkerCheck.
                    DoWork += new System.ComponentModel.DoWorkEventHandler(
                        checkBackgroundWorker_DoWork);
                actionBackgroundWorkerCheck.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(
                        checkBackgroundWorker_RunWorkerCompleted);
                actionBackgroundWorkerCheck.ProgressChanged +=
                    new ProgressChangedEventHandler(
                        activeBackgroundWorkerCheck_ProgressChanged);
                // GenerateEvent cancels this worker, and the loop tests CancellationPending before
                // each row.
                actionBackgroundWorkerCheck.
                    WorkerSupportsCancellation = true;

                // WorkerSupportsCancellation is left unset, so this worker cannot be cancelled; it
                // copies one file and ends.
                actionBackgroundWorkerMain =
                    new System.ComponentModel.BackgroundWorker();
                actionBackgroundWorkerMain.
                    WorkerReportsProgress = true;
                actionBackgroundWorkerMain.
                    DoWork += new System.ComponentModel.DoWorkEventHandler(
                        actionBackgroundWorkerMain_DoWork);
                actionBackgroundWorkerMain.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(
                        actionBackgroundWorkerMain_RunWorkerCompleted);
                actionBackgroundWorkerMain.ProgressChanged +=
                    new ProgressChangedEventHandler(
                        actionBackgroundWorkerMain_ProgressChanged);

                // ウィザードパネル更新
                wzdPanelPageProgress =
                    (WzdPanelPageProgress)objUserControl;
                wzdPanelPageProgress.localizeLbAction(
                    PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt3438()));
                wzdPanelPageProgress.localizebtnCancel(
                    PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624()));
                wzdPanelPageProgress.localizeLbDetail("");
                wzdPanelPageProgress.cancelbtnVisible(true);
                // The cancel button is shown but starts disabled.
                wzdPanelPageProgress.cancelbtnEnabled(false);
                // Gives the panel a reference back to this controller.
                wzdPanelPageProgress.setWzdCtrlInstance(this);
                result = true;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            return result;
        }


        /**
         * プログラム更新をチェックプロセス：ウィザードエンジンからのプロセス事前処理要求
         */
        public override bool preProcessing()
        {
            bool result = false;
            EllerenException me = new EllerenException(className + (string)StringDecoder.DecodeStringAt4968());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // getOpInfo must succeed first, because it sets tempFolderPath, which the check
                // worker uses to build every download path. It also wipes and recreates the
                // download folders.
                if (!getOpInfo())
                {
                    me.SetParameter(
                        EllerenException.OUT_MODE_ERROUT,
                        (string)StringDecoder.DecodeStringAt2492());
                    throw me;
                }

                // CompleteCount counts the files copied in this run. It is reset before the worker
                // starts so the final comparison with the row count reflects only this run.
                ActionInfoProgram.Instance.CompleteCount = 0;
                // Returns at once and the loop continues on the worker thread, so a true result
                // only means the worker started.
                actionBackgroundWorkerCheck.RunWorkerAsync();

                result = true;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            return result;
        }

        /// <summary>
        /// Names page 7 as the next page whatever the download outcome; that outcome is kept
        /// separately in DownloadInforStatus.
        /// </summary>
        public override bool postProcessing()
        {
            bool result = false;
            EllerenException me = new EllerenException(className + (string)StringDecoder.DecodePostProcessSuffix());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());
                propNextPanelPageNo = 7;
                result = true;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            return result;
        }

        /**
         * セットアッププログラム更新処理呼出し
         */
        private void checkBackgroundWorker_DoWork(
            object sender,
            DoWorkEventArgs e)
        {
            long size;
            string versionFolder;
            string versionFormat = (string)StringDecoder.DecodeStringAt588();
            string[] removeExtension;
            string updateURL;
            string errStr;

            EllerenException me = new EllerenException(className + (string)StringDecoder.DecodeStringAt194());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // ネットワークの存在確認
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    me.SetParameter(
                        EllerenException.OUT_MODE_WARNDIALG,
                        PropLocalize.propMessage.getString(
                            (string)StringDecoder.DecodeStringAt724()));
                    throw me;
                }
                processingCompleted = true;

                // ダウンロードファイル数を取得する
                tmpRowCount = ActionInfoProgram.Instance.SelectDownloadInfoRowCout;

                for (nowRow = 1; nowRow <= tmpRowCount; nowRow++)
                {
                    // Cancellation is tested only at the start of each row, so a request made
                    // during a row takes effect after that row's waits end. The cancel status set
                    // here is what the catch block checks to mark the worker result as cancelled.
                    if (actionBackgroundWorkerCheck.CancellationPending)
                    {
                        // キャンセルされた
                        ActionInfoProgram.Instance.InitDownloadInfo(
                            ActionInfoProgram.DW_DATA_STATUS_CANCEL);
                        errStr = string.Format((string)StringDecoder.DecodeStringAt5670(), new object[0]);
                        me.SetParameter(
                            EllerenException.OUT_MODE_ERROUT,
                            errStr);
                        throw me;
                    }

                    // 更新回数分の更新バージョンを取得する
                    string udapteVersion =
                        ActionInfoProgram.Instance.GetSelectDownloadVersion(nowRow - 1);
                    removeExtension = udapteVersion.Split(new Char[] { '.' });

                    versionFolder = string.Format(versionFormat,
                        removeExtension[0], removeExtension[1],
                        Convert.ToUInt32(removeExtension[2]), Convert.ToUInt32(removeExtension[3]));

                    // The path is tempFolderPath, a separator, the version folder name, then the
                    // fixed update file name and extension.
                    downloadFilePath =
                        tempFolderPath +
                        (string)StringDecoder.DecodeStringAt4246() +
                        versionFolder +
                        AbComConst.UPDATE_FILE_NAME_KEY +
                        AbComConst.UPDATE_FILE_NAME_EXTENSION;

                    // ダウンロード処理を開始する
                    nowProgress = 0;
                    installPhaseFlg = false;
                    waitFlg = true;

                    // 更新用のファイル名を取得する
                    updateURL = ActionInfoProgram.Instance.GetSelectDownloadInfo(nowRow - 1, out size);

                    fileName = Path.GetFileName(updateURL);

                    // Reports 0 so the bar restarts for each file.
                    actionBackgroundWorkerCheck.ReportProgress(nowProgress);
                    // download_File only starts the transfer; false means it could not start, and
                    // the data is marked as not obtained.
                    if (!download_File(updateURL, downloadFilePath))
                    {
                        ActionInfoProgram.Instance.DownloadInforStatus =
                            ActionInfoProgram.DW_DATA_STATUS_NOGET;
                        me.SetParameter(
                            EllerenException.OUT_MODE_ERROUT,
                            (string)StringDecoder.DecodeStringAt4092());
                        throw me;
                    }

                    // Polls every 100 ms until the download completion handler or GenerateEvent
                    // clears waitFlg, forwarding the WebClient percentage to the panel on each
                    // tick.
                    while (waitFlg)
                    {
                        actionBackgroundWorkerCheck.ReportProgress(nowProgress);
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }

                    // The completion handler does not inspect the transfer's result, so this size
                    // comparison is what rejects a failed, cancelled or truncated download.
                    if (!downloadSizeChk(downloadFilePath, size))
                    {
                        // ZIPファイル異常
                        ActionInfoProgram.Instance.DownloadInforStatus =
                            ActionInfoProgram.DW_DATA_STATUS_NOGET;
                        me.SetParameter(
                            EllerenException.OUT_MODE_ERROUT,
                            (string)StringDecoder.DecodeStringAt1884());
                        throw me;
                    }

                    // Copy phase: nowProgress restarts at 0 and waitFlg is rearmed before the main
                    // worker starts, so its completion cannot clear the flag before this loop
                    // waits.
                    nowProgress = 0;
                    installPhaseFlg = true;
                    waitFlg = true;
                    actionBackgroundWorkerMain.RunWorkerAsync();
                    // The copy reports no progress, so this loop adds 1 per 100 ms tick up to 90,
                    // about nine seconds from 0, then holds until the main worker's completion
                    // sets 100.
                    while (waitFlg)
                    {
                        int current = nowProgress;
                        if (current < 90)
                        {
                            // CompareExchange writes current + 1 only if nowProgress still equals
                            // current, so a 100 set between the read and the write is not
                            // overwritten.
                            if (System.Threading.Interlocked.CompareExchange(ref nowProgress, current + 1, current) == current)
                            {
                                actionBackgroundWorkerCheck.ReportProgress(current + 1);
                            }
                        }
                        else if (nowProgress == 100)
                        {
                            actionBackgroundWorkerCheck.ReportProgress(nowProgress);
                        }
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                }

                // CompleteCount grows only when a copy succeeds, so any failed copy leaves it
                // short and marks the run as not obtained. If the row count is 0, the loop is
                // skipped and 0 equals 0 gives the OK status.
                if (ActionInfoProgram.Instance.CompleteCount != ActionInfoProgram.Instance.SelectDownloadInfoRowCout)
                {
                    ActionInfoProgram.Instance.DownloadInforStatus =
                        ActionInfoProgram.DW_DATA_STATUS_NOGET;
                }
                else
                {
                    ActionInfoProgram.Instance.DownloadInforStatus =
                        ActionInfoProgram.DW_DATA_STATUS_GETOK;
                }
            }
            catch (EllerenException mse)
            {
                // Setting e.Cancel makes Cancelled true in the completion arguments; other errors
                // are only reported.
                if (ActionInfoProgram.Instance.DownloadInforStatus ==
                    ActionInfoProgram.DW_DATA_STATUS_CANCEL)
                {
                    e.Cancel = true;
                }
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                // Clearing the client makes the first download_File of the next run build a new
                // one.
                webClient = null;
                // A cancel requested after the last row's test is handled here by resetting the
                // download info with the cancel status.
                if (actionBackgroundWorkerCheck.CancellationPending)
                {
                    // キャンセルされた
                    ActionInfoProgram.Instance.InitDownloadInfo(
                        ActionInfoProgram.DW_DATA_STATUS_CANCEL);
                    errStr = string.Format((string)StringDecoder.DecodeStringAt5670(), new object[0]);
                    me.SetParameter(
                        EllerenException.OUT_MODE_ERROUT,
                        errStr);
                }
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
        }

        /*
        * セットアッププログラムダウンロード処理完了時呼出し
        * ウィザードエンジンに次プロセスを依頼して終了
        */
        private void checkBackgroundWorker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            // Runs after every end of the check worker, whether it finished, failed or was
            // cancelled, and asks the main form to advance. Results travel through
            // ActionInfoProgram, not through e.
            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt3686());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());
                ((IfWzdMainFormInterrupt)(InstanceMainForm.WzdMainFormInterrupt)).doNextEvent();

            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
        }

        /// <summary>
        /// Starts one asynchronous download of check_download_URL into file_name and returns true
        /// once it is queued; completion arrives later in webClient_WinWordDownloadFileCompleted. A
        /// malformed URL, a missing proxy or no network returns false.
        /// </summary>
        private bool download_File(string check_download_URL, string file_name)
        {
            bool result = false;
            string webUser = null;
            string webPassword = null;
            Uri uriDownloadFile;
            WebProxy webProxy = null;
            XmlParamProxy xmlParamProxy = null;

            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt4650());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // A malformed URL throws UriFormatException, which the general catch turns into a
                // dialog and a false result.
                uriDownloadFile = new Uri(check_download_URL);

                // コードデコード
                CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_USER1 + AbComConst.BASE_AUTH_USER2, ref webUser);
                // webUser and webPassword are filled on every call but are applied only when a new
                // client is created below.
                CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_PASSWD1 + AbComConst.BASE_AUTH_PASSWD2, ref webPassword);

                // Handlers, credentials and proxy are set once per client, so reusing it across
                // rows attaches no duplicate handlers.
                if (webClient == null)
                {
                    webClient = new WebClient();
                    webClient.DownloadProgressChanged +=
                        new DownloadProgressChangedEventHandler(
                            webClient_WinWordDownloadProgressChanged);
                    webClient.DownloadFileCompleted +=
                        new AsyncCompletedEventHandler(
                            webClient_WinWordDownloadFileCompleted);
                    webClient.Credentials =
                        new NetworkCredential(webUser, webPassword);

                    xmlParamProxy =
                        (XmlParamProxy)InitData.Instance.ParamProxyInstance;
                    // With the proxy setting on, a null result from GetProxyInfo is an error; with
                    // it off, the client keeps its default proxy.
                    if (xmlParamProxy.propUse)
                    {
                        webProxy =
                            (WebProxy)xmlParamProxy.GetProxyInfo();
                        if (webProxy == null)
                        {
                            me.SetParameter(
                                EllerenException.OUT_MODE_ERROUT,
                                (string)StringDecoder.DecodeStringAt3848());
                            throw me;
                        }
                        webClient.Proxy = webProxy;
                    }
                }
                // Checked again for each file, since a transfer may start long after the loop's
                // first check.
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    me.SetParameter(
                        EllerenException.OUT_MODE_WARNDIALG,
                        PropLocalize.propMessage.getString(
                            (string)StringDecoder.DecodeStringAt724()));
                    throw me;
                }

                // Returns immediately; progress and completion come through the handlers attached
                // above.
                webClient.DownloadFileAsync(
                    uriDownloadFile,
                    file_name);
                result = true;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            return result;
        }


        /// <summary>
        /// Returns true only when the file exists and its length equals the expected byte count.
        /// For an expected 2048 bytes, a 2047-byte file is deleted and false is returned. A missing
        /// file is reported without deleting anything.
        /// </summary>
        private bool downloadSizeChk(string chk_file_name, long chk_download_file_size)
        {
            bool result = false;

            //ダウンロードファイルサイズ変数
            string fileSizeStr = null;

            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt2124());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                if (!File.Exists(chk_file_name))
                {
                    fileSizeStr = string.Format((string)StringDecoder.DecodeStringAt1006(), chk_file_name);
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                        fileSizeStr);
                    throw me;
                }

                FileInfo fInfo = new FileInfo(chk_file_name);
                if (fInfo.Length != chk_download_file_size)
                {
                    // Deleting the mismatched file leaves no partial download in the temp folder.
                    File.Delete(chk_file_name);

                    fileSizeStr = string.Format((string)StringDecoder.DecodeStringAt5504(), chk_file_name);
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                        fileSizeStr);
                    throw me;
                }

                result = true;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            return result;
        }


        /**
         * ダウンロード進捗報告処理
         */
        private void webClient_WinWordDownloadProgressChanged(
            object sender,
            System.Net.DownloadProgressChangedEventArgs e)
        {
            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt3606());
            try
            {
                // Only stores the percentage; the check worker's polling loop forwards it to the
                // panel on its next tick.
                nowProgress =
                    e.ProgressPercentage;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
        }


        /*
         * 更新ファイルダウンロード処理、完了時
         */
        private void webClient_WinWordDownloadFileCompleted(
            object sender, AsyncCompletedEventArgs e)
        {
            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt1536());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // ダウンロードが完了したらプログレスバーを100%にする
                nowProgress = 100;
                System.Threading.Thread.Sleep(1000);
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
                // Cleared in finally so the download wait ends even if the steps above throw.
                waitFlg = false;
            }
        }


        /// <summary>
        /// Copies the downloaded file from tempFolderPath into its parent folder, overwriting any
        /// file of the same name, deletes the temp copy and counts the success in CompleteCount.
        /// </summary>
        private void actionBackgroundWorkerMain_DoWork(
            object sender,
            DoWorkEventArgs e)
        {
            int lastslashindex;
            string parentFolderPath;
            string copyName;
            EllerenException me = new EllerenException(className + (string)StringDecoder.DecodeStringAt1962());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // Uses the same separator string that built downloadFilePath; everything before
                // its last occurrence in tempFolderPath is the parent. If it does not occur,
                // Substring(0, -1) throws ArgumentOutOfRangeException, so the copy is skipped and
                // the count is not raised.
                lastslashindex = tempFolderPath.LastIndexOf((string)StringDecoder.DecodeStringAt4246());
                parentFolderPath = tempFolderPath.Substring(0, lastslashindex);
                copyName = Path.GetFileName(downloadFilePath);
                copyName = parentFolderPath + (string)StringDecoder.DecodeStringAt4246() + copyName;
                // If the copy throws, the temp file stays in place and the count is unchanged.
                File.Copy(downloadFilePath, copyName, true);
                File.Delete(downloadFilePath);

                // Reached only after both file operations succeed; the check worker compares this
                // count with the row count at the end.
                ActionInfoProgram.Instance.CompleteCount += 1;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
        }


        /// <summary>
        /// Only writes log entries; the copy step never calls ReportProgress, so the check worker's
        /// loop supplies progress for this phase.
        /// </summary>
        private void actionBackgroundWorkerMain_ProgressChanged(
            object sender,
            ProgressChangedEventArgs e)
        {
            EllerenException me =
                    new EllerenException(className + (string)StringDecoder.DecodeStringAt3294());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
        }


        private void actionBackgroundWorkerMain_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt1708());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // Setting 100 stops the simulated increments and makes the next tick report 100.
                // The pause lets that show before waitFlg is cleared in finally. DoWork catches
                // its own errors, so this runs after a failed copy too, and that failure shows
                // only as a short CompleteCount.
                nowProgress = 100;
                System.Threading.Thread.Sleep(1000);
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
                waitFlg = false;
            }
        }


        /// <summary>
        /// Reads the install folder from the local machine registry under InitData.Instance.RegWeb,
        /// derives both download paths from it and clears and recreates them. It returns false when
        /// the registry read is not NT_SUCCESS.
        /// </summary>
        private bool getOpInfo()
        {
            bool result = false;
            string errStr;
            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt5592());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                StringBuilder subKeyValue =
                    new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

                if (NtComDllCtrl.GetSzEntry(
                    AbComConst.REG_LOCAL_MACHINE,
                    InitData.Instance.RegWeb,
                    AbComConst.REG_KEY_INSTALLDIR,
                    subKeyValue) !=
                    AbComConst.NT_SUCCESS)
                {
                    // 0 以外が戻ってきたら失敗
                    // レジストリにインストールパスがなかったら失敗
                    errStr = (string)StringDecoder.DecodeStringAt4340() +
                        AbComConst.REG_KEY_INSTALLDIR +
                        (string)StringDecoder.DecodeStringAt118();
                    me.SetParameter(
                        EllerenException.OUT_MODE_ERROUT,
                        errStr);
                    throw me;
                }

                // 読み込んだレジストリより
                // インストールフォルダパス名を取得
                tempFolderPath =
                    subKeyValue +
                    AbComConst.DOWNLOAD_FOLDER_PROGRAM +
                    AbComConst.TEMP_FOLDER;
                downloadFolderPath =
                    subKeyValue +
                    AbComConst.DOWNLOAD_FOLDER_PROGRAM;

                // The recursive delete removes files copied by an earlier run as well as old temp
                // files. CreateDirectory then rebuilds both levels, because it creates missing
                // parent folders.
                if (Directory.Exists(downloadFolderPath))
                {
                    Directory.Delete(downloadFolderPath, true);
                }
                Directory.CreateDirectory(tempFolderPath);

                result = true;
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            return result;
        }

        /// <summary>
        /// objUserControl must be the WzdPanelPageProgress built in createPanelPage, or the cast
        /// throws.
        /// </summary>
        protected void SetCancelEnabled(bool enabled)
        {
            WzdPanelPageProgress wzdPanelPageProgress = null;
            wzdPanelPageProgress =
                (WzdPanelPageProgress)objUserControl;
            wzdPanelPageProgress.cancelbtnEnabled(enabled);
            wzdPanelPageProgress.SetdefaultActive();
        }

        /// <summary>
        /// Handles events raised by the progress panel; only the cancel click has an action.
        /// </summary>
        public override void GenerateEvent(
            int eventID,
            System.Object sender,
            EventArgs e)
        {
            EllerenException me =
                new EllerenException(className + (string)StringDecoder.DecodeStringAt4310());
            try
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());
                if (eventID ==
                    WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    // Disabling the button first keeps a second click from repeating the cancel.
                    SetCancelEnabled(false);

                    // Cancelling the transfer makes its completion handler fire and release the
                    // download wait. webClient is null before the first download and after a run
                    // ends, hence the check.
                    if (webClient != null && webClient.IsBusy)
                    {
                        webClient.CancelAsync();
                    }
                    // Only requests cancellation; the check worker sees it at its next row or in
                    // its finally block.
                    actionBackgroundWorkerCheck.CancelAsync();

                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (EllerenException mse)
            {
                mse.NtOutwithMode();
            }
            catch (Exception ee)
            {
                me.SetParameter(ee.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
                // Cleared for every event ID, which ends whichever wait loop the check worker is
                // in. After a cancel, the loop then reaches the size check or the next row's
                // cancellation test.
                waitFlg = false;
            }
        }

    }
}
