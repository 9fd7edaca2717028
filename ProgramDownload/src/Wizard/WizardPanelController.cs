/*
 * Runs one wizard page that shows a progress bar while a contract-check web call runs in the
 * background, then picks the next page from the download status. createPanelPage builds the
 * progress panel, initPanelPage wires two BackgroundWorkers to it, and preProcessing encrypts five
 * identifying values into a WebMethodInstance and starts the first worker. That worker starts the
 * second, which calls chkCancelKey and getSoftware, and ticks the shared progress counter until
 * the second worker's completion clears TaskAlive. The first worker's completion then calls
 * doNextEvent, and postProcessing sends the wizard to page 5 or 7.
 */
using System;
using System.Windows;

using System.Windows.Forms;
using System.ComponentModel;			//バックグラウンドワーカ

using System.Threading;



using SolmeBex;

using RenteLio;
using RenteLio.EllerenExcept;

using RenteLio.Code;

using RenteLio.Localize;
using RenteLio.ComConst;

using RenteLio.Network.WinNetworkCtrl;
using RenteLio.Properties.Resource;

using System.Web.Services;


using TelriVik.Program;


namespace Wizard
{
    /// <summary>
    /// 覚書更新プロセスコントロール
    /// </summary>
    internal class WizardPanelController : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every EllerenException this class creates, so log and error output can be
        /// traced back to the method that raised it.
        /// </summary>
        private string classNameString;

        #region バックグラウンドワーカのメンバ
        /// <summary>
        /// Polls the shared progress counter, reports it to the panel, and starts
        /// backgroundWorker_1; its completion advances the wizard.
        /// </summary>
        private BackgroundWorker backgroundWorker_0;  //進捗表示タスク
        /// <summary>
        /// Runs the web calls; its completion handler is the only code that sets progress to 100
        /// and clears TaskAlive.
        /// </summary>
        private BackgroundWorker backgroundWorker_1;  //保守契約確認認証処理実行タスク
        #endregion

        #region タスク終了制御用メンバ
        /// <summary>
        /// Keeps the polling loop in WorkerPreProcessingDoWork running; set to false in a finally
        /// block so the loop ends even when the web calls fail.
        /// </summary>
        private bool TaskAlive;                         //バックグラウンドタスクの生存可否
        /// <summary>
        /// Shared between both workers' handlers, so every read and write goes through
        /// progressLock.
        /// </summary>
        private int progress;                           //バックグラウンドタスクのプログレスバー状態値
        /// <summary>
        /// Guards progress so that the 100 written on completion is not lost between the loop's
        /// check and its increment.
        /// </summary>
        private readonly object progressLock = new object();
        #endregion

        #region サーバーの通信オブジェクト
        /// <summary>
        /// Created fresh in preProcessing; WorkerKeiyakuCheckDoWork reads it, so preProcessing must
        /// run before backgroundWorker_1 starts.
        /// </summary>
        WebMethodInstance web_method_instance;
        #endregion

        /// <summary>
        /// インスタンスの生成（デフォルトコンストラクタ）
        /// </summary>
        public WizardPanelController()
        {

            #region メンバ変数の初期化

            // Read once here and prefixed to the name passed to every EllerenException below.
            classNameString = (string)StringDecoder.DecodeStringAt3498();

            TaskAlive = true;

            // Default next and previous page numbers; postProcessing overwrites the next one after
            // the check finishes.
            this.propNextPanelPageNo = 5;
            this.propPrevPanelPageNo = 3;

            // Marks this page as one that does its work in the background rather than waiting for
            // user input.
            isBackground = true;

            isLastPanel = false;

            // Next, Back and Cancel are all hidden, so the user cannot leave the page while the
            // check runs; the page advances only through doNextEvent.
            isNextButton = false;

            isBackButton = false;

            isCancelButton = true;
            isNextBtnVisible = false;
            isBackBtnVisible = false;
            isCancelBtnVisible = false;

            // Labels come from the localized literal table, keyed by stored strings.
            nameNextButton = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt410());

            nameBackButton = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt482());
            nameCancelButton = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624());

            isDisplayBackCtrl = false;
            #endregion
        }

        #region 当該画面固有パネル初期化

        /// <summary>
        /// 当該画面固有パネル初期化
        /// </summary>
        /// <returns></returns>
        protected override bool createPanelPage()
        {
            // Each override returns false on any caught exception, so a caller can stop the
            // wizard; errors are reported here, never rethrown.
            bool success = false;
            // Entry and exit are logged through this same object, and it carries error details
            // when a non-Ellerene exception is caught.
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt2774()));
            try
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //新画面作成
                objUserControl = new WzdPanelPageProgress();

                success = true;
            }
            catch (EllerenException e)
            {
                // An EllerenException carries its own output mode, such as an error log or a
                // warning dialog, and outputs itself accordingly.
                e.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                // Any other exception is wrapped by copying only its message into oce and shown as
                // an error dialog.
                oce.SetParameter(e.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on both success and failure, so every entry log line has a matching exit
                // line.
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            // true only when the progress panel was created; initPanelPage casts objUserControl to
            // that panel type, so it depends on this step having succeeded.
            return success;
        }

        #endregion

        #region 当該画面固有パネル初期化　前処理

        #region バックグラウンドワーカ

        /// <summary>
        /// 当該画面固有パネル初期化　前処理
        /// </summary>
        /// <returns></returns>
        protected override bool initPanelPage()
        {
            bool success = false;
            // Both workers are created fresh each time the page is initialized, and each handler
            // is attached once to its new instance.
            WzdPanelPageProgress panelPage = null;
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt1854()));
            try
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //バックグラウンドワーカインスタンス
                backgroundWorker_0 = new BackgroundWorker();
                // Without this flag, ReportProgress throws InvalidOperationException, and the
                // polling loop depends on it.
                backgroundWorker_0.WorkerReportsProgress = true;
                // DoWork runs the polling loop; RunWorkerCompleted fires after that loop exits and
                // moves the wizard forward.
                backgroundWorker_0.DoWork += new DoWorkEventHandler(this.WorkerPreProcessingDoWork);
                backgroundWorker_0.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.WorkerPreProcessingRunWorkerCompleted);
                backgroundWorker_0.ProgressChanged += new ProgressChangedEventHandler(this.WorkerPreProcessingProgressChanged);

                ////保守契約確認認証処理タスク
                backgroundWorker_1 = new BackgroundWorker();
                backgroundWorker_1.WorkerReportsProgress = true;
                // The two DoWork handlers differ: this one makes the web calls and never reports
                // progress itself.
                backgroundWorker_1.DoWork += new DoWorkEventHandler(this.WorkerKeiyakuCheckDoWork);
                backgroundWorker_1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.WorkerKeiyakuCheckRunWorkerCompleted);
                backgroundWorker_1.ProgressChanged += new ProgressChangedEventHandler(this.WorkerKeiyakuCheckProgressChanged);

                ////パネルページの取得
                panelPage = ((WzdPanelPageProgress)this.objUserControl);

                ////経過情報
                panelPage.localizeLbAction((RenteLio.Localize.PropLocalize.propLiteral).getString((string)StringDecoder.DecodeStringAt2260()));

                ////詳細情報はクリアの状態
                panelPage.localizeLbDetail("");

                // The action label shows a fixed localized text and the detail label is empty, so
                // only the progress bar changes during the check.
                success = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                oce.SetParameter(e.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            return success;
        }

        #endregion

        #endregion

        #region 前処理
        /// <summary>
        /// 前処理
        /// キー、PC-ID、ロケールID、製品番号、リップバージョンを暗号化し、WebAPIのI/F用プロパティに格納する
        /// </summary>
        /// <returns></returns>
        public override bool preProcessing()
        {
            bool success = false;
            string serial_key = null;
            string pc_id = null;
            string locale_id = null;
            string product_no = null;
            string rip_version = null;
            // Any failure below leaves backgroundWorker_0 unstarted and returns false, so no check
            // runs.
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt4968()));

            try
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // Resets the download status to the error value before every check, so
                // postProcessing picks page 5 only if this run sets it to EXIST.
                ActionInfoProgram.Instance.InitDownloadInfo(ActionInfoProgram.DW_DATA_STATUS_ERROR);

                // A new instance per run, so IDs and error fields from an earlier attempt do not
                // carry over.
                this.web_method_instance = new TelriVik.Program.WebMethodInstance();

                // Each value is encrypted under its own INI key into the ref string; a null result
                // is caught by the check below.
                RenteLio.Code.CodeCtrl.EncryParam2NW(RenteLio.Properties.Resource.PropResource.propCopyCat.propSerialKey, RenteLio.ComConst.AbComConst.INI_SERIALKEY, ref serial_key);    //コピーキー
                RenteLio.Code.CodeCtrl.EncryParam2NW(RenteLio.Properties.Resource.PropResource.propCopyCat.propPcID, RenteLio.ComConst.AbComConst.INI_PCID, ref pc_id);						//パソコンID
                // Logs the locale ID before it is encrypted.
                oce.NtLogOut(1, RenteLio.Properties.Resource.PropResource.propCopyCat.propLocaleID);
                RenteLio.Code.CodeCtrl.EncryParam2NW(RenteLio.Properties.Resource.PropResource.propCopyCat.propLocaleID, RenteLio.ComConst.AbComConst.INI_LOCALID, ref locale_id);			//ロケールID
                RenteLio.Code.CodeCtrl.EncryParam2NW(RenteLio.Properties.Resource.PropResource.propCopyCat.propProductNo, RenteLio.ComConst.AbComConst.INI_PRODUCTNO, ref product_no);		//製品番号
                // The rip version comes from getRegistCheck rather than from stored properties,
                // and getRegistCheck returns null when its code value is missing or badly formed.
                RenteLio.Code.CodeCtrl.EncryParam2NW(this.getRegistCheck(), RenteLio.ComConst.AbComConst.INI_RIPVERSION, ref rip_version);											//リップバージョン

                // All five values must be present before any network work begins.
                if ((serial_key == null)
                   || (pc_id == null)
                   || (locale_id == null)
                   || (product_no == null)
                   || (rip_version == null)
                   )
                {
                    //キー、PC-ID、ロケールID、製品番号、rip versionのいづれかがnullであるとき
                    //コピーキーのインストールの失敗は、致命的なエラーとなるため、処理プロセスを終了する
                    oce.SetParameter((int)EllerenException.OUT_MODE_ERROUT, (string)StringDecoder.DecodeStringAt1210());
                    // Thrown to the catch below, which outputs it in ERROUT mode and returns
                    // false.
                    throw oce;
                }

                this.web_method_instance.propSerialKey = serial_key;
                this.web_method_instance.propPcID = pc_id;
                this.web_method_instance.propLocaleID = locale_id;
                this.web_method_instance.propProductNo = product_no;
                this.web_method_instance.propRipVersion = rip_version;
                // The auth flag and error fields start as empty strings; the web calls fill them.
                this.web_method_instance.propAuthFlg = "";
                this.web_method_instance.propErrorID = "";
                this.web_method_instance.propErrorMessage = "";

                //進捗表示タスク実行
                backgroundWorker_0.RunWorkerAsync();      //バックグラウンドワーカ開始

                // The worker was just started above; this method returns at once while the check
                // goes on in the background.
                success = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                oce.SetParameter(e.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            return success;
        }
        #endregion

        #region 後処理
        /// <summary>
        /// 後処理
        /// ダウンロード情報の状態から次パネルページを決定する
        /// </summary>
        /// <returns></returns>
        public override bool postProcessing()
        {
            bool success = false;
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodePostProcessSuffix()));

            try
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // EXIST goes to page 5; every other status, including the error value set in
                // preProcessing, goes to page 7.
                if (ActionInfoProgram.Instance.DownloadInforStatus == ActionInfoProgram.DW_DATA_STATUS_EXIST)
                {
                    this.propNextPanelPageNo = 5;
                }
                else
                {
                    this.propNextPanelPageNo = 7;
                }

                success = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                oce.SetParameter(e.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            return success;
        }
        #endregion

        #region バックグラウンドワーカ処理
        /// <summary>
        /// 前処理で開始する進捗表示プロセス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerPreProcessingDoWork(object sender,
           DoWorkEventArgs e)
        {
            // Runs on a worker thread; its exceptions are caught here, so RunWorkerCompleted still
            // fires and the wizard still advances after a failure.
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt194()));

            try
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // Without a network, the handler warns and exits before backgroundWorker_1 starts,
                // so TaskAlive stays true but the loop never runs.
                if (RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable() == false)
                {
                    //ネットワークが利用不可能では、警告ダイアログで応答する。
                    oce.SetParameter((int)EllerenException.OUT_MODE_WARNDIALG, (RenteLio.Localize.PropLocalize.propMessage).getString((string)StringDecoder.DecodeStringAt724()));
                    throw oce;
                }

                // Both are reset before the second worker starts, so its completion cannot set
                // progress to 100 before this reset.
                TaskAlive = true;
                progress = 0;

                //保守契約確認認証処理タスク開始
                backgroundWorker_1.RunWorkerAsync();

                // Each pass takes about 100 ms: the counter climbs 1, 2, ... up to 90, which takes
                // about 9 seconds, then stays at 90 with no reports until completion sets it to
                // 100.
                while (TaskAlive)
                {
                    lock (progressLock)
                    {
                        // Values 90 to 99 report nothing, so the bar stays at 90 while the web
                        // calls run longer than the ramp.
                        if (progress < 90)
                        {
                            progress++;
                            backgroundWorker_0.ReportProgress(progress);
                        }
                        else if (progress == 100)
                        {
                            // 100 is reported on every pass during the one-second sleep in
                            // WorkerKeiyakuCheckRunWorkerCompleted, so the bar reaches 100 before
                            // TaskAlive clears.
                            backgroundWorker_0.ReportProgress(progress);
                        }
                    }
                    // Pumps pending Windows messages from this loop between reports.
                    System.Windows.Forms.Application.DoEvents();
                    // Sets the reporting rate to about ten updates per second.
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                oce.SetParameter(ex.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
        }

        /// <summary>
        /// バックグラウンドワーカー用イベントハンドラ/
        /// 進捗表示プロセス　進捗状態変更
        /// </summary>
        private void WorkerPreProcessingProgressChanged(object sender,
            ProgressChangedEventArgs e)
        {
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt5164()));

            try
            {
                // Raised through the context captured when preProcessing called RunWorkerAsync, so
                // ShowProgress can update the panel control.
                this.ShowProgress(e.ProgressPercentage);
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                oce.SetParameter(ex.Message);
                oce.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// バックグラウンドワーカー用イベントハンドラ/
        /// 進捗表示プロセス　終了時通知
        /// </summary>
        private void WorkerPreProcessingRunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt3686()));

            try
            {
                // Fires once the polling loop exits, whether the check succeeded, failed, or was
                // skipped for lack of network.
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //■ メインに処理の完了を通知する「通常なら、進むボタンの呼び出しを行う」
                SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                oce.SetParameter(ex.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
        }

        /// <summary>
        /// 保守契約確認認証処理実行タスク用イベントハンドラ/
        /// 保守契約確認認証処理実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerKeiyakuCheckDoWork(object sender, DoWorkEventArgs e)
        {
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt1962()));

            try
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // Checked before the contract lookup; a false result stops the handler, and
                // getSoftware is not called.
                if (this.web_method_instance.chkCancelKey() == false)
                {
                    //キャンセルキー使用回数取得エラー
                    oce.SetParameter((int)EllerenException.OUT_MODE_ERROUT, (string)StringDecoder.DecodeStringAt234Len66());
                    throw oce;
                }

                //保守契約確認情報取得WebAPIを実行する
                if (this.web_method_instance.getSoftware() == false)
                {
                    //保守契約確認処理エラー
                    oce.SetParameter((int)EllerenException.OUT_MODE_ERROUT, (string)StringDecoder.DecodeStringAt5244());
                    // The outcome of both calls reaches the wizard only through WebMethodInstance
                    // and the download status, not through this handler's result.
                    throw oce;
                }
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                // Errors are output here and not passed on, so the completed handler below always
                // runs its normal path.
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                oce.SetParameter(ex.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
        }

        /// <summary>
        /// 保守契約確認認証処理実行バックグラウンドワーカ用イベントハンドラ/
        /// 保守契約確認認証処理実行　進捗状態変更
        /// </summary>
        private void WorkerKeiyakuCheckProgressChanged(object sender,
            ProgressChangedEventArgs e)
        {
            // Builds the exception object but does nothing with it; this worker never calls
            // ReportProgress.
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt3294()));
        }

        /// <summary>
        /// 保守契約確認認証処理実行用　終了通知
        /// </summary>
        private void WorkerKeiyakuCheckRunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt1708()));

            try
            {
                // Runs after WorkerKeiyakuCheckDoWork returns, whether the web calls succeeded or
                // not.
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //プログレスバーを100にセットし、
                lock (progressLock)
                {
                    // The polling loop sees 100 on its next pass and starts reporting it.
                    progress = 100;
                }
                //1000ms経過でプログレスバー値を用心して設定する
                System.Threading.Thread.Sleep(1000);
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                oce.SetParameter(ex.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                // Clearing TaskAlive in finally means the polling loop always ends, even if
                // logging or the sleep throws, and so doNextEvent is always reached.
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());

                //最終的にタスクを完了させる
                TaskAlive = false;
            }
        }
        #endregion

        #region 画面表示処理
        /// <summary>
        /// バックグラウンドワーカ用プログレスバー設定
        /// </summary>
        /// <param name="progress_value"></param>
        private void ShowProgress(int progress_value)
        {
            WzdPanelPageProgress panelPage = null;

            // Assumes createPanelPage has already set objUserControl to the progress panel.
            panelPage = (WzdPanelPageProgress)this.objUserControl;

            // Caps values above 100, for example 120 becomes 100; values at or below 100,
            // including the reported 0 to 90 and 100, pass through unchanged.
            if (100 < progress_value)
            {
                progress_value = 100;
            }

            panelPage.setProgressValue(progress_value);
        }

        #endregion

        #region WebMethod 実行

        #region 導入確認
        /// <summary>
        /// 導入確認
        /// </summary>
        /// <returns>暗号化したリップバージョン情報</returns>
        private string getRegistCheck()
        {
            string product_no = null;
            string product_rep_version = null;
            string product_rip_version = null;
            string product_nmk_version = null;
            string encoded_info = null;
            string env_rtn = null;
            string cn_server_info = null;
            EllerenException oce = new EllerenException((classNameString + (string)StringDecoder.DecodeStringAt82()));

            try
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // Decodes the stored rip version into env_rtn and accepts it only if decoding
                // succeeds and yields exactly six characters; otherwise cn_server_info stays null
                // and the method returns null.
                if ((RenteLio.Code.CodeCtrl.CodeString(false,
                            RenteLio.ComConst.AbComConst.CODE_FLG3_PARAM,
                            RenteLio.Properties.Resource.PropResource.propCopyCat.propRipVersion,
                            ref env_rtn) == true)
                    && (env_rtn.Length == 6))
                {
                    // Splits the six characters as 1, 1, 2 and 2: for example "ABCCDD" gives "A",
                    // "B", "CC" and "DD".
                    product_no = env_rtn.Substring(0, 1);
                    product_rep_version = env_rtn.Substring(1, 1);
                    product_rip_version = env_rtn.Substring(2, 2);
                    product_nmk_version = env_rtn.Substring(4, 2);
                    // The four parts fill the format's placeholders in order.
                    string info_format = (string)StringDecoder.DecodeStringAt2230();
                    cn_server_info = string.Format(
                        info_format,
                        product_no,
                        product_rep_version,
                        product_rip_version,
                        product_nmk_version
                        );
                }
                // Only a well-formed value is re-encoded; encoded_info is the string preProcessing
                // encrypts as the rip version.
                if (cn_server_info != null)
                {
                    RenteLio.Code.CodeCtrl.CodeString(true,
                           RenteLio.ComConst.AbComConst.CODE_FLG3_PARAM,
                           cn_server_info,
                           ref encoded_info);
                }

            }
            catch (RenteLio.EllerenExcept.EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                oce.SetParameter(e.Message);
                oce.NtErrOutWithDialog();
            }
            finally
            {
                oce.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            // null on any failure above, which makes the null check in preProcessing stop the
            // check.
            return encoded_info;
        }
        #endregion
        #endregion
    }
}
