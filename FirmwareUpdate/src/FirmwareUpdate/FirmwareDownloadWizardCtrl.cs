/*
 * Runs one wizard step that downloads a firmware file on a BackgroundWorker and shows its progress
 * on a WzdPanelPageProgress panel. The base class calls CreateProgressPage and then
 * PrepareWorkerAndPage, which use the same panel field. preProcessing recreates the download
 * folder and starts the worker. OnDoWork starts an asynchronous WebClient download and then polls
 * shared fields (isDownloading, downloadPercent, isDownloadCompleted) every 100 ms until the
 * download ends or is cancelled. OnRunWorkerCompleted moves the wizard forward or back based on
 * the status stored in ActionInfoFirmware.Instance. GenerateEvent handles the Cancel click. Each
 * method logs entry and exit, and turns any failure into a logged or displayed EllerenException.
 */
namespace FirmwareUpdate {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Threading;
    using System.Net;
    using System.IO;

    using TelriVik.Firmware;
    using SolmeBex;
    using RenteLio.EllerenExcept;
    using RenteLio.Localize;
    using RenteLio.Code;
    using RenteLio.Initialize;
    using RenteLio.Network.WinNetworkCtrl;
    using RenteLio.XmlParam.EllerenProxy;
    using RenteLio.ComConst;
    /// <summary>
    /// このクラスは、このシナリオの定義を行います。
    /// </summary>
    internal class FirmwareDownloadWizardCtrl : AbWzdCtrl {
        /// <summary>
        /// ログ出力用名称。
        /// </summary>
        private string className = (string)StringTable.StringAt5496Length44();
        /// <summary>
        /// ダウンロードフォルダ。
        /// </summary>
        private string downloadFolder;
        /// <summary>
        /// Created lazily by StartDownload and set back to null in the finally block of OnDoWork,
        /// so each worker run builds a fresh client and attaches its handlers once.
        /// </summary>
        private WebClient webClient;
        /// <summary>
        /// Built in PrepareWorkerAndPage; preProcessing, OnDoWork and GenerateEvent use it without
        /// a null check, so PrepareWorkerAndPage must run first.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Keeps the polling loop in OnDoWork running. It is cleared by OnDownloadFileCompleted or
        /// by the finally block of GenerateEvent, and set again at the start of each download.
        /// </summary>
        private bool isDownloading = true;
        /// <summary>
        /// Switches the progress label in OnProgressChanged from the in-progress text to the
        /// finished text. It is reset to false at the start of each OnDoWork run.
        /// </summary>
        private bool isDownloadCompleted;
        /// <summary>
        /// Local destination of the download; CheckDownloadFile checks it afterwards.
        /// </summary>
        private string downloadFilePath;
        /// <summary>
        /// Last path segment of the source address, shown as the detail line on the progress panel.
        /// </summary>
        private string downloadFileName;
        /// <summary>
        /// Written by OnDownloadProgressChanged and read by the polling loop, which passes it to
        /// ReportProgress every 100 ms.
        /// </summary>
        private int downloadPercent;
        /// <summary>
        /// WzdPanelPage表示使用
        /// </summary>
        private bool isFirstProgress;
        /// <summary>
        /// 機能説明：
        ///     初期化関数
        /// </summary>
        public FirmwareDownloadWizardCtrl()
        {
            this.__n3fa3454d96333fde8d620741 = 20;

            this.__nc5383d74e734367e19be43f8 = 4;

            this.__n616640bdbdbc96da3e7e3c80 = true;

            //Eventが発生するかどうか
            this.__n3d3349087c730588af439d31 = false;
            this.__n533d2978eadb09ee0026ac71 = false;
            this.__n401df8852b47f7aaf76f2d73 = false;
            this.__ndbc95e79fb9bd86347b16794 = false;
            this.__nb5da8e88f67daa8c2746bbdd = false;
            this.__ndfd7d29c05086126e73ea61d = false;
            this.__n9649ab416e87a58af2d1df7b = false;

            // 次の画面×→Backボタンの文字列。
            this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            // Cancelボタンの文字列。
            this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            // Helpボタンの文字列。
            this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            //↓使用しないボタンを制御。
            this.__nbfe45deaec55893893ba27fa = false;
        }
        /// <summary>
        /// 進捗パネルの生成。
        /// </summary>
        /// <returns></returns>
        protected override bool CreateProgressPage()
        {
            // Every method builds an EllerenException carrying the class name plus a per-method
            // text. It is used for the entry and exit log lines and as the error to throw. A
            // thrown EllerenException is output according to the mode set on it; any other
            // exception has its message copied into it and is shown in a dialog. The method
            // returns false unless the try block reached its end.
            EllerenException me = new EllerenException(this.className
                                    + (string)StringTable.DecodeText015());
            bool result = false;
            
            try
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                
                //Panelの生成。
                this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPageProgress();
                // Stays false until OnDoWork passes its network check, so the Cancel-button setup
                // in OnProgressChanged runs once per download.
                this.isFirstProgress = false;

                result = true;
            }
            catch (EllerenException errObj)
            {
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText006());
            }
            return result;
        }
        //-------------------------------------------------------
        // Summary     : シナリオ・インスタンス作成。
        //-------------------------------------------------------
        protected override bool PrepareWorkerAndPage()
        {
            bool result = false;
            EllerenException me = new EllerenException(this.className
                                + (string)StringTable.DecodeText009());
            try{
                //PANELコントロールの作成。
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());

                //BackgroundWorkerインスタンス生成。
                this.worker = new BackgroundWorker();
                // Progress reporting and cancellation must both be enabled. Without them,
                // ReportProgress in OnDoWork and CancelAsync in GenerateEvent throw
                // InvalidOperationException.
                this.worker.WorkerReportsProgress = true;
                this.worker.DoWork +=
                    new DoWorkEventHandler(this.OnDoWork);
                this.worker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);
                this.worker.ProgressChanged +=
                    new ProgressChangedEventHandler(this.OnProgressChanged);
                this.worker.WorkerSupportsCancellation = true;

                // The cast depends on CreateProgressPage having stored a WzdPanelPageProgress in
                // this field before this method runs.
                WzdPanelPageProgress wzdPageProgress
                    = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;

                wzdPageProgress.localizebtnCancel(
                        PropLocalize.propLiteral.getString(
                                                (string)StringTable.DecodeText019()));
                wzdPageProgress.localizeLbAction(
                        PropLocalize.propLiteral.getString(
                                                (string)StringTable.StringAt11848Length48()));
                wzdPageProgress.localizeLbDetail("");
                wzdPageProgress.localizeLbPageMsg1("");
                wzdPageProgress.localizeLbPageMsg2("");
                wzdPageProgress.cancelbtnVisible(true);
                // Cancel is shown but disabled here. OnProgressChanged enables it when the first
                // progress report arrives after the network check.
                wzdPageProgress.cancelbtnEnabled(false);
                // Gives the panel a reference back to this controller, through which the Cancel
                // click reaches GenerateEvent.
                wzdPageProgress.setWzdCtrlInstance(this);

                result = true;
            }catch(EllerenException errObj){
                errObj.NtOutwithMode();
            }catch(Exception e){
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }finally{
                me.NtLogOut(1,
                                (string)StringTable.DecodeText006());
            }
            return result;
        }
        /// <summary>
        /// 次画面動作前処理関数
        ///     ダウンロードフォルダを作成し、ダウンロードを開始する。
        /// 戻り値：
        ///     true:処理OK
        ///     false:処理NG
        /// </summary>
        public override bool preProcessing()
        {
            bool result = false;
            EllerenException me = new EllerenException(this.className
                                + (string)StringTable.DecodeText007());
            try
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                //Downloadディレクトリ作成。
                if (false == this.CreateDownloadFolder())
                {
                    // If the folder cannot be recreated, the worker is not started and the method
                    // returns false.
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                    (string)StringTable.StringAt10952Length70());
                    throw me;
                }
                //動作開始。
                this.worker.RunWorkerAsync();

                // RunWorkerAsync returns at once, so true means the download has been started, not
                // that it succeeded. The outcome arrives later in OnRunWorkerCompleted.
                result = true;
            }
            catch (EllerenException errObj)
            {
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText006());
            }
            return result;
        }
        //-------------------------------------------------------
        // Summary     : 処理後メソッド。
        //-------------------------------------------------------
        public override bool postProcessing()
        {
            bool result = false;
            
            EllerenException me = new EllerenException(this.className
                                + (string)StringTable.DecodeText004());

            try{
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());

                ActionInfoFirmware.FIRMWARE_STATUS status;
                status
                  = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;

                if (status ==
                  ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG)
                {
                    // Both branches choose page 20, so the download status does not change which
                    // page comes next.
                    this.propNextPanelPageNo = 20;
                }
                else
                {
                    this.propNextPanelPageNo = 20;
                }
                result = true;
            }catch(EllerenException me1){
                me1.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally{
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
            }
            return result;
        }
        /// <summary>
        /// ダウンロード処理（BackgroundWorker）。
        /// </summary>
        private void OnDoWork(object s, DoWorkEventArgs e)
        {
            long lngFileSize;
            string strFileName;
            // Format text for the firmware file name, filled below from the four dot-separated
            // parts of the version.
            string strBrzType = (string)StringTable.StringAt19752Length36();
            string[] strVal;
            string strTmp;
            string stransFer;

            EllerenException me = new EllerenException(this.className
                + (string)StringTable.DecodeText164());

            try
            {
                // Runs on a worker thread. The UI is updated only through ReportProgress, and all
                // results are returned through the status in ActionInfoFirmware.Instance.
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                //ネットワーク接続チェック。
                if (false == WinNetworkCtrl.IsNetworkAvailable())
                {
                    me.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                PropLocalize.propMessage.getString(
                                            (string)StringTable.DecodeText025()));
                    throw me;
                }
                // Set only after the network check, so a download that fails at once never enables
                // the Cancel button.
                this.isFirstProgress = true;
                //キャンセルボタン押下
                if (worker.CancellationPending)
                {
                    // Catches a cancel that arrives before any download has started. The throw
                    // reaches the catch block, which marks the worker as cancelled when the status
                    // is CANCEL.
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(
                      ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);

                    strTmp = string.Format(
                                            (string)StringTable.StringAt18934Length68());
                    //キャンセルされました。
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                strTmp);
                    throw me;
                }
                //ファイル名変換
                strVal = ActionInfoFirmware.Instance.fwupSoftwareVersion.Split('.');
                  
                //ファイル名をバージョン情報からフォーマットで生成。
                strFileName = string.Format(strBrzType, strVal[0], strVal[1],
                                        Convert.ToUInt32(strVal[2]), Convert.ToUInt32(strVal[3]));
                this.downloadFilePath = this.downloadFolder + (string)StringTable.DecodeText089() + strFileName
                        + AbComConst.UPDATE_FILE_NAME_KEY
                        + AbComConst.UPDATE_FILE_NAME_EXTENSION;
                this.downloadPercent = 0;
                //ダウンロード完了かどうかのフラグを切る
                this.isDownloadCompleted = false;
                //ダウンロードが完了するか、中断されるまで、ループ
                this.isDownloading = true;
                // Returns the source address and, through the out parameter, the expected size in
                // bytes, which CheckDownloadFile compares against the file later.
                stransFer = ActionInfoFirmware.Instance.GetFwupDownloadInfo(out lngFileSize);
                // For a slash-separated address this gives the text after the last slash.
                this.downloadFileName = Path.GetFileName(stransFer);
                //ダウンロードステータスを０で更新。
                this.worker.ReportProgress(this.downloadPercent);
                // StartDownload returns true once DownloadFileAsync has been called. On false, the
                // status is set to NOGET_PRG so that OnRunWorkerCompleted shows the error box and
                // goes back.
                if (false == this.StartDownload(stransFer, this.downloadFilePath))
                {
                    //ダウンロード情報取得要求に失敗しました。
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                               = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_PRG;

                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                    (string)StringTable.StringAt7284Length78());
                    throw me;
                }
                // Busy-waits in 100 ms steps. Each pass reports the latest percentage from the
                // WebClient callback, so the bar lags the real progress by up to one step.
                while (this.isDownloading)
                {
                    this.worker.ReportProgress(this.downloadPercent);

                    // Application.DoEvents processes pending messages for the thread running this
                    // loop.
                    Application.DoEvents();
                    //100ms間処理を止める。
                    Thread.Sleep(100);
                }
                //キャンセルされたケース
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    strTmp = string.Format(
                                                (string)StringTable.StringAt14096Length68());
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                    strTmp);
                    throw me;
                }
                // ダウンロード完了。
                this.isDownloadCompleted = true;
                // With isDownloadCompleted set, this report switches the label to the finished
                // text and resets the bar to 0 while the file is checked. The report of 100 below
                // follows only if the check passes.
                this.worker.ReportProgress(0);
                //100ms待つ。
                Thread.Sleep(100);
                //ダウンロード情報は正確かどうか、チェック。
                if (!CheckDownloadFile(this.downloadFilePath, lngFileSize))
                {
                    //ダウンロード情報取得要求に失敗しました。
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                               = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_PRG;

                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                    (string)StringTable.StringAt0Length78());
                    throw me;
                }
                // The status is set to GETOK_PRG only here, after the size check.
                // OnRunWorkerCompleted and postProcessing treat that value as success.
                this.worker.ReportProgress(100);
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                               = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG;
            }
            catch (EllerenException errObj)
            {
                // Setting e.Cancel marks the RunWorkerCompleted result as cancelled. Page
                // navigation is still decided from the stored status, not from this flag.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    e.Cancel = true;
                }
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                // Dropping the client makes the next StartDownload create a new one with fresh
                // credentials, proxy and handlers.
                this.webClient = null;

                // A cancel request that arrives while the worker is finishing resets the download
                // info to CANCEL here, even after a successful run.
                if (this.worker.CancellationPending)
                {
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(
                      ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                    strTmp = string.Format(
                                                (string)StringTable.StringAt2910Length66());

                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                            strTmp);
                }
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
            }
        }
        /// <summary>
        /// 進捗表示を更新する。
        /// </summary>
        private void OnProgressChanged(object s, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress wzdPageProgress = null;
            string strLblwzdPageProgress = null;
            string strMessage = null;
            int iPercent;

            EllerenException me = new EllerenException(this.className
                + (string)StringTable.DecodeText163());
            try
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                // The first report after the network check enables Cancel. The flag is then
                // cleared so later reports do not call SetCancelButtonEnabled again.
                if (this.isFirstProgress)
                {
                    //初期化
                    this.SetCancelButtonEnabled(true);
                    this.isFirstProgress = false;
                }
                wzdPageProgress = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;

                // ReportProgress does not limit the value, so anything above 100 is capped before
                // it is given to the bar. For example, 120 is shown as 100.
                iPercent = e.ProgressPercentage;

                if (this.isDownloadCompleted)
                {
                    //ダウンロード完了したら
                    strMessage = PropLocalize.propLiteral.getString(
                                            (string)StringTable.StringAt17436Length60());
                }
                else
                {
                    //ダウンロードプロセス情報
                    strMessage = PropLocalize.propLiteral.getString(
                                            (string)StringTable.StringAt11848Length48());
                }
                strLblwzdPageProgress = strMessage;
                wzdPageProgress.localizeLbAction(strLblwzdPageProgress);
                //ダウンロードファイル名称。
                wzdPageProgress.localizeLbDetail(this.downloadFileName);
                if (iPercent > 100)
                {
                    iPercent = 100;
                }
                //ダウンロードプロセスパー数。
                wzdPageProgress.setProgressValue(iPercent);
                // Forces the panel to repaint now instead of waiting for a later paint message.
                wzdPageProgress.Update();
            }
            catch (EllerenException errObj)
            {
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
            }
        }
        /// <summary>
        /// ダウンロード処理終了時の画面遷移。
        /// </summary>
        private void OnRunWorkerCompleted(object s,
                         RunWorkerCompletedEventArgs e)
        {
            EllerenException me = new EllerenException(this.className
                                + (string)StringTable.DecodeText161());

            try{
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());

                ActionInfoFirmware.FIRMWARE_STATUS status;
                    status 
                         = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;

                // Only GETOK_PRG moves forward. CANCEL goes back silently, and any other status,
                // such as NOGET_PRG, shows an error box first and then goes back.
                if (status ==
                     ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG)
                {
                    //正常終了
                    ((IfWzdMainFormInterrupt)
                        InstanceMainForm.WzdMainFormInterrupt).doNextEvent();
                }
                else if (status == 
                       ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    //キャンセル終了
                    ((IfWzdMainFormInterrupt)
                        InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
                }
                else
                {
                    //異常終了
                    MessageBox.Show(PropLocalize.propMessage.getString(
                                                (string)StringTable.StringAt20710Length14()),
                                    PropLocalize.propLiteral.getString(
                                                (string)StringTable.DecodeText071()),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                    ((IfWzdMainFormInterrupt)
                        InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
                }
            }catch(EllerenException me1){
                me1.NtOutwithMode();
            }
            catch (Exception e1)
            {
                me.SetParameter(e1.Message);
                me.NtErrOutWithDialog();
            }
            finally{
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
            }
        }
        /// <summary>
        /// 非同期ダウンロードを開始する。
        /// </summary>
        private bool StartDownload(string s, string filePath)
        {
            bool result = false;
            string auth_user = null;
            string auth_passwd = null;
            Uri demandURI;
            WebProxy proxy = null;
            XmlParamProxy proxyinstance = null;
            EllerenException me = new EllerenException(this.className
                     + (string)StringTable.StringAt20504Length28());

            try
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                // An address that is not a valid URI throws UriFormatException here; it is
                // reported in the general catch and false is returned.
                demandURI = new Uri(s);

                // CodeString is called with false and the CODE_FLG3_PARAM flag on two joined
                // constants. The results, written to auth_user and auth_passwd, become the
                // NetworkCredential below.
                CodeCtrl.CodeString(false,
                                    AbComConst.CODE_FLG3_PARAM,
                                    AbComConst.BASE_AUTH_USER1
                                     + AbComConst.BASE_AUTH_USER2,
                                    out auth_user);
                CodeCtrl.CodeString(false,
                                    AbComConst.CODE_FLG3_PARAM,
                                    AbComConst.BASE_AUTH_PASSWD1
                                     + AbComConst.BASE_AUTH_PASSWD2,
                                    out auth_passwd);
   
                // Credentials, proxy and handlers are set only when a new client is created, and
                // OnDoWork clears the client at the end of each run.
                if (this.webClient == null)
                {
                    this.webClient = new WebClient();
                    this.webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.OnDownloadProgressChanged);
                    this.webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.OnDownloadFileCompleted);
                    this.webClient.Credentials = new NetworkCredential(auth_user, auth_passwd);
                    // The proxy is applied only when the proxy settings have propUse set.
                    // Otherwise the WebClient keeps its default proxy.
                    proxyinstance = (XmlParamProxy)InitData.Instance.ParamProxyInstance;
                    if (proxyinstance.propUse)
                    {
                        // A missing proxy raises an error. A proxy object that is not a WebProxy
                        // raises InvalidCastException, which is reported through the general
                        // catch.
                        proxy = (WebProxy)proxyinstance.GetProxyInfo();
                        if (proxy == null)
                        {
                            me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                            (string)StringTable.DecodeText022());
                            throw me;
                        }
                        this.webClient.Proxy = proxy;
                    }
                }
                // The network is checked again right before starting, because time may have passed
                // since the check in OnDoWork.
                if (false == WinNetworkCtrl.IsNetworkAvailable())
                {
                    me.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                PropLocalize.propMessage.getString(
                                            (string)StringTable.DecodeText025()));
                    throw me;
                }
                // Returns without waiting. Progress and completion arrive through
                // OnDownloadProgressChanged and OnDownloadFileCompleted, which OnDoWork's loop
                // observes through the shared fields.
                webClient.DownloadFileAsync(demandURI, filePath);
                result = true;
            }
            catch (EllerenException errObj)
            {
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
            }
            return result;
        }
        /// <summary>
        /// ダウンロードファイルの存在とサイズを確認する。
        /// </summary>
        private bool CheckDownloadFile(string s,
                                  long expectedSize)
        {
            bool result = false;
            string strTmp = null;
            EllerenException me = new EllerenException(this.className
                                + (string)StringTable.StringAt12350Length38());

            try
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                //ファイルがあるかどうか
                if (false == File.Exists(s)){
                    // A missing file, for example after a cancelled or failed download, is
                    // reported and returns false.
                    strTmp = string.Format((string)StringTable.StringAt11606Length64(),s);
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                    strTmp);
                    throw me;
                }
                //ファイルのサイズが合っているかどうか。
                FileInfo objFileInfo = new FileInfo(s);
                // Exact byte match is required. For example, an expected size of 1,048,576 against
                // a 1,000,000-byte file fails. The file is then deleted so no partial firmware
                // remains in the folder.
                if (objFileInfo.Length != expectedSize)
                {
                    File.Delete(s);
                    strTmp = string.Format((string)StringTable.StringAt10280Length74(), s);
                    me.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                    strTmp);
                    throw me;
                }
                result = true;
            }
            catch (EllerenException errObj)
            {
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
            }
            return result;
        }
        /// <summary>
        /// ダウンロードステータス更新する
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void OnDownloadProgressChanged(object s, System.Net.DownloadProgressChangedEventArgs e)
        {
            EllerenException me = new EllerenException(this.className
                                    + (string)StringTable.StringAt8592Length80());
            try
            {
                // Only stores the value. The polling loop in OnDoWork republishes it to the UI.
                this.downloadPercent = e.ProgressPercentage;
            }
            catch (EllerenException errObj)
            {
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
        }
        /// <summary>
        /// ダウンロード終了したら、ダウンロードープロセスを終了にする。
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void OnDownloadFileCompleted(object s, 
                        System.ComponentModel.AsyncCompletedEventArgs e)
        {
            EllerenException me = new EllerenException(this.className
                                    + (string)StringTable.StringAt13388Length76());

            try{
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                // Sets 100 whether the download succeeded, failed or was cancelled.
                this.downloadPercent = 100;
                //1秒のWaitを行う。
                Thread.Sleep(1000);
            }catch(EllerenException errObj){
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally{
                // Clearing isDownloading in finally ends OnDoWork's loop even if the code above
                // throws. It happens after the one-second wait.
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
                //ダウンロードプロセスの終了を宣言する。
                this.isDownloading = false;
            }
        }
        /// <summary>
        /// ダウンロードフォルダ作成
        /// </summary>
        /// <returns></returns>
        private bool CreateDownloadFolder()
        {
            bool result = false;
            EllerenException me = new EllerenException(this.className
                                    + (string)StringTable.DecodeText146());

            try
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                // The folder is deleted recursively if it exists, and then recreated. Anything
                // from an earlier download is removed before each run.
                this.downloadFolder = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
                if (Directory.Exists(this.downloadFolder))
                {
                    //存在しているならば、削除
                    Directory.Delete(this.downloadFolder, true);
                }
                Directory.CreateDirectory(this.downloadFolder);
                result = true;
            }
            catch (EllerenException errObj)
            {
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
            }
            return result;
        }            
        /// <summary>
        /// 機能説明：
        ///     ＧＵＩ制御関数(枠共通用)
        /// パラメータ：
        ///     s : true：Cancelボタン操作可能
        ///         false：Cancelボタン無効
        /// 戻り値：
        ///     なし。
        /// </summary>
        protected void SetCancelButtonEnabled(bool s)
        {
            WzdPanelPageProgress wzdPageProgress = null;
            // Needs the progress panel from CreateProgressPage; the method is called from both the
            // worker progress handler and the Cancel handler.
            wzdPageProgress = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;

            wzdPageProgress.cancelbtnEnabled(s);
            // Runs after each enable or disable of the Cancel button.
            wzdPageProgress.SetdefaultActive();
        }
        /// <summary>
        /// 機能説明：
        ///     Event受取り関数
        /// パラメータ：
        ///     eventID : Event識別番号。
        ///     sender : 送信元。
        ///     e      : イベントパラメータ。
        /// 戻り値：
        ///     なし。
        /// </summary>
        public override void GenerateEvent(int eventID,
                                            object sender,
                                            System.EventArgs e)
        {
            EllerenException me = new EllerenException(this.className
                                    + (string)StringTable.DecodeText039());
            try
            {
                me.NtLogOut(1,
                                (string)StringTable.DecodeText005());
                // Only the Cancel click stops the transfer and the worker, but the finally block
                // below runs for every eventID.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    //Cancelボタンを無効にする。
                    this.SetCancelButtonEnabled(false);
                    //ダウンロード中ならば中断する。
                    if (this.webClient != null && this.webClient.IsBusy)
                    {
                        // Cancels the transfer only while it is running. The WebClient then raises
                        // DownloadFileCompleted, which runs OnDownloadFileCompleted and clears
                        // isDownloading.
                        this.webClient.CancelAsync();
                    }
                    // Sets CancellationPending, which OnDoWork checks before starting and again in
                    // its finally block.
                    this.worker.CancelAsync();
                    // Waits one second before the finally block below clears isDownloading and
                    // sets the status.
                    Thread.Sleep(1000);
                }
            }
            catch (EllerenException errObj)
            {
                errObj.NtOutwithMode();
            }
            catch (Exception errObj2)
            {
                me.SetParameter(errObj2.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1,
                            (string)StringTable.DecodeText006());
                // For any event passed here, this stops OnDoWork's polling loop and records
                // CANCEL. OnDoWork then turns that status into a cancelled result, and
                // OnRunWorkerCompleted goes back.
                this.isDownloading = false;
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                               = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }
    }
}
