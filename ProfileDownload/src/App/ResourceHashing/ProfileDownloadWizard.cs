/*
 * Downloads a selected list of profile archives, unpacks each one into a working folder and
 * records it in an install list, while a progress panel shows the state of each file.
 * preProcessing first calls evtInfoOpen to build fresh folders from an install directory read from
 * the registry, then starts the download BackgroundWorker. That worker's loop, startDownlaod,
 * starts an asynchronous WebClient download for each file and polls _do_downlaod_flg until
 * downloadCompleted clears it. It then checks the file size, starts the monitor worker to unpack
 * the file, and polls again until doneMoniter clears the flag. _percent and _do_downlaod_flg are
 * shared by these handlers and the polling loops, and a cancel click handled in GenerateEvent
 * stops the WebClient, the worker and any current wait.
 */
using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Threading;
using SolmeBex;
using TelriVik.Program;
using TelriVik.Profile;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using RenteLio.Code;
using RenteLio.Initialize;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.NtComDll;
using RenteLio.Archive;
using RenteLio.ComConst;
using RenteLio.XmlParam.EllerenProxy;
using System.Net;

namespace App.ResourceHashing
{
    /// <summary>
    /// プロファイルダウンロードウィザードコントロールクラスモジュール
    /// </summary>
    /// <remarks>
    /// プロファイルダウンロードウィザードコントロールクラスモジュール
    /// </remarks>
    internal partial class ProfileDownloadWizard : AbWzdCtrl
    {
        /// <summary>
        /// Prefixed to every EllerenException label built in this class, so each log and error line
        /// names this page before the method-specific text.
        /// </summary>
        private string _ws_name = (string)StringTable.DecodeString039();                      // WS名称

        /// <summary>
        /// Created on first use in downloadFileFromContent and reused for every file in one run.
        /// The finally block of startDownlaod sets it to null, so the next run builds a new client
        /// with fresh handlers, credentials and proxy.
        /// </summary>
        private WebClient _downloadWebClient;                                                  // ダウンロード用WebClient

        /// <summary>
        /// Runs the whole per-file loop in startDownlaod. Its completion handler, doneDownlaod,
        /// moves the wizard on.
        /// </summary>
        private BackgroundWorker _backgrund_worker_download;                                   // ダウンロードバックグラウンドワーカー

        /// <summary>
        /// Started once per file, after that file's size check passes, to run startMoniter, which
        /// unpacks the archive and appends the install list.
        /// </summary>
        private BackgroundWorker _backgrund_worker_moniter;                                    // ダウンロード監視用バックグラウンドワーカー

        /// <summary>
        /// Wait flag polled every 100 ms by both loops in startDownlaod. The loop sets it true
        /// before each wait, and downloadCompleted, doneMoniter or the finally block of
        /// GenerateEvent clears it to end the wait.
        /// </summary>
        private bool _do_downlaod_flg = true;                                                  // ダウンロード監視フラグ

        /// <summary>
        /// Set false before each download and true once the size check passes and unpacking is
        /// about to begin.
        /// </summary>
        private bool _flg_get_complete;                                                        // バックグラウンドでダウンロードプロセスが完了したかのフラグ

        /// <summary>
        /// Built in evtInfoOpen as the install directory, the profile subfolder and the temp folder
        /// joined together; downloads are saved and unpacked here.
        /// </summary>
        private string _work_download_folder;                                                  // ダウンロード：ダウンロード先フォルダ

        /// <summary>
        /// Joined for each file from the download folder, the separator string from DecodeString012
        /// and the file name. Both startDownlaod and startMoniter read it, so it must not change
        /// while the monitor worker runs.
        /// </summary>
        private string _work_download_path;                                                    // ダウンロード：ダウンロード先フルパス

        /// <summary>
        /// Parent of the download folder. The install list is written here, and evtInfoOpen deletes
        /// this whole tree at the start of each run.
        /// </summary>
        private string _work_profile_folder;                                                   // ダウンロード：プロファイルフォルダ

        private string _work_download_file;                                                    // ダウンロード：ダウンロードファイル

        /// <summary>
        /// Number of selected rows, read once when the loop starts. Rows added later in the same
        /// run are not processed.
        /// </summary>
        private int _dw_proc_count;                                                            // 件数

        /// <summary>
        /// Shared progress value. downloadProgressChanged writes the WebClient percentage,
        /// downloadCompleted and doneMoniter set it to 100, and the unpack wait loop moves it up by
        /// one per pass to 90. Starting from 0 at 100 ms per pass, it reaches 90 after about nine
        /// seconds.
        /// </summary>
        private int _percent;                                                                  // 進捗状況

        /// <summary>
        /// Counts files from 1 and goes up to _dw_proc_count inclusive; the row index passed to
        /// GetSelectDownloadInfo is _cnt - 1.
        /// </summary>
        private int _cnt;                                                                      // 処理件数

        /// <summary>
        /// Reset to false in createPanelPage and set to true once startDownlaod passes its network
        /// check.
        /// </summary>
        private bool _webclient_working;                                                       // ダウンロード実行中フラグ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProfileDownloadWizard()
        {
            // This page is panel 8 and moves on to panel 9, the same number postProcessing sets.
            // It runs as a background page with the shared next, back and cancel buttons disabled
            // and hidden.
            wzdPnlPangeNextNo = 9;
            wzdPnlPageNo = 8;
            isBackground = true;
            isLastPanel = false;
            isNextButton = false;
            isBackButton = false;
            isCancelButton = true;
            isNextBtnVisible = false;
            isBackBtnVisible = false;
            isCancelBtnVisible = false;
            // Captions come from PropLocalize. The panel's own cancel button gets its text
            // separately in initPanelPage.
            nameNextButton = PropLocalize.propLiteral.getString(
                                                                    (string)StringTable.DecodeString040());
            nameBackButton = PropLocalize.propLiteral.getString(
                                                                    (string)StringTable.DecodeString041());
            nameCancelButton = PropLocalize.propLiteral.getString(
                                                                    (string)StringTable.DecodeString037());
            isDisplayBackCtrl = false;
        }

        /// <summary>
        /// プロファイルコピー進捗チェックウィザードパネルコントロールメソッド
        /// </summary>
        /// <returns>真偽値</returns>
        /// <remarks>
        /// プロファイルコピー進捗チェックウィザードパネルコントロール
        /// </remarks>
        protected override bool createPanelPage()
        {
            bool ret = false;

            // Each method here follows the same frame: it labels an EllerenException with _ws_name
            // plus a method string and logs entry and exit with NtLogOut level 1. An
            // EllerenException thrown inside is output by its own mode, and any other exception
            // becomes an error dialog with its message. In both cases the method returns false.
            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString038());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // initPanelPage and SetCancelEnabled cast objUserControl to WzdPanelPageProgress,
                // so this method must run before them.
                objUserControl = new WzdPanelPageProgress();

                _webclient_working = false;

                ret = true;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return ret;
        }

        /// <summary>
        /// プロファイルコピー進捗チェックウィザードパネルコントロールメソッド
        /// </summary>
        /// <returns>真偽値</returns>
        /// <remarks>
        /// プロファイルコピー進捗チェックウィザードパネルコントロール
        /// </remarks>
        protected override bool initPanelPage()
        {
            bool ret = false;

            WzdPanelPageProgress objWzdPnlPageProgress = null;

            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString036());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // The workers and their handlers are created here, so preProcessing must run after
                // initPanelPage, or RunWorkerAsync is called on null.
                _backgrund_worker_download = new BackgroundWorker();

                _backgrund_worker_download.WorkerReportsProgress = true;

                _backgrund_worker_download.DoWork += new DoWorkEventHandler(startDownlaod);

                _backgrund_worker_download.RunWorkerCompleted += new RunWorkerCompletedEventHandler(doneDownlaod);

                _backgrund_worker_download.ProgressChanged += new ProgressChangedEventHandler(workingDownloadProgressChanged);

                // Cancellation lets GenerateEvent call CancelAsync. startDownlaod only sees the
                // request when it checks CancellationPending.
                _backgrund_worker_download.WorkerSupportsCancellation = true;

                // The monitor worker does not enable cancellation, and its progress handler only
                // logs.
                _backgrund_worker_moniter = new BackgroundWorker();

                _backgrund_worker_moniter.WorkerReportsProgress = true;

                _backgrund_worker_moniter.DoWork += new DoWorkEventHandler(startMoniter);

                _backgrund_worker_moniter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(doneMoniter);

                _backgrund_worker_moniter.ProgressChanged += new ProgressChangedEventHandler(workingMoniterProgressChanged);

                objWzdPnlPageProgress = (WzdPanelPageProgress)objUserControl;

                objWzdPnlPageProgress.localizeLbAction(PropLocalize.propLiteral.getString(
                                                                            (string)StringTable.DecodeString025()));

                objWzdPnlPageProgress.localizebtnCancel(PropLocalize.propLiteral.getString(
                                                                            (string)StringTable.DecodeString037()));

                // Clears any detail text left on the panel from a previous use.
                objWzdPnlPageProgress.localizeLbDetail("");

                objWzdPnlPageProgress.cancelbtnVisible(true);

                // The cancel button is shown but starts disabled; SetCancelEnabled is the member
                // that changes its state.
                objWzdPnlPageProgress.cancelbtnEnabled(false);

                // Hands the panel this instance. GenerateEvent acts on the panel's
                // EVENTID_CANCEL_CLICK.
                objWzdPnlPageProgress.setWzdCtrlInstance(this);

                ret = true;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return ret;
        }

        /// <summary>
        /// 前処理：ダウンロード先の準備とダウンロード開始
        /// </summary>
        /// <returns>真偽値</returns>
        public override bool preProcessing()
        {
            bool ret = false;

            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString034());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // The folders must be ready before any download. On failure the error is thrown,
                // the worker never starts and the method returns false.
                if (!evtInfoOpen())
                {
                    mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                     (string)StringTable.DecodeString035());
                    throw mws;
                }

                // Reset because startMoniter adds one for each file it unpacks, and startDownlaod
                // compares the total with the row count at the end.
                ActionInfoProfile.Instance.CompleteCount = 0;

                // Returns at once, so true here only means the worker was started, not that any
                // file was downloaded.
                _backgrund_worker_download.RunWorkerAsync();

                ret = true;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return ret;
        }

        /// <summary>
        /// 後処理：次パネル番号設定
        /// </summary>
        /// <returns>真偽値</returns>
        public override bool postProcessing()
        {
            bool ret = false;

            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString033());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // The next panel is fixed at 9 whatever the outcome of the download.
                propNextPanelPageNo = 9;

                ret = true;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return ret;
        }

        /// <summary>
        /// ダウンロード処理開始処理
        /// </summary>
        /// <param name="x">無し</param>
        /// <param name="y">無し</param>
        /// <remarks>
        /// ダウンロード処理開始処理
        /// </remarks>
        private void startDownlaod(object x, DoWorkEventArgs y)
        {
            long dwLenFile;

            string ulStr;

            string errStr;

            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString029());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // Checked once before the loop. If no network is available, the warning goes out
                // as a dialog and DownloadInforStatus is left unchanged.
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    mws.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                     PropLocalize.propMessage.getString(
                                                               (string)StringTable.DecodeString021()));
                    throw mws;
                }

                _webclient_working = true;

                // With zero rows the loop is skipped. CompleteCount 0 then equals the row count 0,
                // so the status becomes GETOK.
                _dw_proc_count = ActionInfoProfile.Instance.SelectDownloadInfoRowCout;

                _cnt = 1;

                while (_cnt <= _dw_proc_count)
                {
                    // Checked once at the start of each file. On cancel, the download info is
                    // reset to the cancel status, which the catch block then uses to mark the
                    // worker result as cancelled.
                    if (_backgrund_worker_download.CancellationPending)
                    {
                        ActionInfoProfile.Instance.InitDownloadInfo(ActionInfoProfile.DW_DATA_STATUS_CANCEL);

                        errStr = String.Format((string)StringTable.DecodeString030());
                        mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                         errStr);
                        throw mws;
                    }

                    _percent = 0;

                    _flg_get_complete = false;

                    _do_downlaod_flg = true;

                    // Returns the URL for row _cnt - 1 and passes back the expected length. For
                    // example, _cnt 1 reads row 0.
                    ulStr = ActionInfoProfile.Instance.GetSelectDownloadInfo(_cnt - 1, out dwLenFile);

                    // Path.GetFileName on the URL string keeps the text after the last slash,
                    // which becomes the local file name.
                    _work_download_file = Path.GetFileName(ulStr);

                    _work_download_path = _work_download_folder + (string)StringTable.DecodeString012() + _work_download_file;

                    // Reports 0 so the bar starts over for each file.
                    _backgrund_worker_download.ReportProgress(_percent);

                    // downloadFileFromContent only starts an asynchronous download. False means
                    // setup or start failed, so the file is marked NOGET and the loop stops.
                    if (!downloadFileFromContent(ulStr, _work_download_path))
                    {
                        ActionInfoProfile.Instance.DownloadInforStatus = ActionInfoProfile.DW_DATA_STATUS_NOGET;
                        mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                         (string)StringTable.DecodeString031());
                        throw mws;
                    }

                    // Reports the percentage written by downloadProgressChanged every 100 ms until
                    // downloadCompleted or a cancel clears the flag.
                    while (_do_downlaod_flg)
                    {
                        _backgrund_worker_download.ReportProgress(_percent);

                        System.Windows.Forms.Application.DoEvents();

                        Thread.Sleep(100);
                    }

                    // The size is compared only after the wait ends. A missing file or a wrong
                    // length stops the whole run with NOGET, and checkDownLengthFile deletes a
                    // file of the wrong length.
                    if (!checkDownLengthFile(_work_download_path,
                                             dwLenFile))
                    {
                        ActionInfoProfile.Instance.DownloadInforStatus = ActionInfoProfile.DW_DATA_STATUS_NOGET;
                        mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                         (string)StringTable.DecodeString032());
                        throw mws;
                    }

                    // The progress value and the wait flag are reset before the monitor starts, so
                    // that doneMoniter's later clearing of the flag is not overwritten.
                    _percent = 0;

                    _flg_get_complete = true;

                    _do_downlaod_flg = true;

                    _backgrund_worker_moniter.RunWorkerAsync();

                    // Moves the bar by one per pass up to 90 while the archive is unpacked.
                    // CompareExchange writes current + 1 only if _percent still equals current, so
                    // a value of 100 set by doneMoniter in between is kept. For example, at 42 it
                    // writes and reports 43. From 90 to 99 nothing is reported, and once the value
                    // is 100 it is reported on every pass until the flag clears.
                    while (_do_downlaod_flg)
                    {
                        int current = _percent;
                        if (current < 90)
                        {
                            if (Interlocked.CompareExchange(ref _percent, current + 1, current) == current)
                            {
                                _backgrund_worker_download.ReportProgress(current + 1);
                            }
                        }
                        else if (_percent == 100)
                        {
                            _backgrund_worker_download.ReportProgress(_percent);
                        }

                        System.Windows.Forms.Application.DoEvents();

                        Thread.Sleep(100);
                    }

                    // Moves to the next file only after the unpack wait ends, so files are
                    // processed one at a time.
                    _cnt++;
                }

                // GETOK only if every row was unpacked and counted. For example, with 3 rows and 2
                // counted, the status is NOGET.
                if (ActionInfoProfile.Instance.CompleteCount != ActionInfoProfile.Instance.SelectDownloadInfoRowCout)
                {
                    ActionInfoProfile.Instance.DownloadInforStatus = ActionInfoProfile.DW_DATA_STATUS_NOGET;
                }
                else
                {
                    ActionInfoProfile.Instance.DownloadInforStatus = ActionInfoProfile.DW_DATA_STATUS_GETOK;
                }
            }
            catch (EllerenException exElleren)
            {
                // y.Cancel is set only for the cancel status, so RunWorkerCompleted sees the
                // result as cancelled only then. Other errors finish as a normal completion.
                if (ActionInfoProfile.Instance.DownloadInforStatus == ActionInfoProfile.DW_DATA_STATUS_CANCEL)
                {
                    y.Cancel = true;
                }
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                // Drops the client so a later run creates a new one.
                _downloadWebClient = null;

                // Also covers a cancel request that arrives after the last cancellation check: the
                // download info is again reset to the cancel status.
                if (_backgrund_worker_download.CancellationPending)
                {
                    ActionInfoProfile.Instance.InitDownloadInfo(ActionInfoProfile.DW_DATA_STATUS_CANCEL);

                    errStr = String.Format((string)StringTable.DecodeString030());
                    mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                     errStr);
                }

                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }
        }

        /// <summary>
        /// ダウンロード処理終了処理
        /// </summary>
        /// <param name="x">無し</param>
        /// <param name="y">無し</param>
        /// <remarks>
        /// ダウンロード処理終了処理
        /// </remarks>
        private void doneDownlaod(object x, RunWorkerCompletedEventArgs y)
        {
            // Runs after success, failure or cancel alike and asks the main form to take its next
            // step through doNextEvent. The outcome is not read from y here; it is carried by
            // ActionInfoProfile's DownloadInforStatus.
            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString022());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                ((IfWzdMainFormInterrupt)InstanceMainForm.WzdMainFormInterrupt).doNextEvent();
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }
        }

        /// <summary>
        /// ダウンロード実行メソッド
        /// </summary>
        /// <param name="dwFile">ダウンロード対象XMLパス</param>
        /// <param name="dwPath">保存ファイル名</param>
        /// <returns>真偽値</returns>
        /// <remarks>
        /// ダウンロード実行メソッド
        /// </remarks>
        private bool downloadFileFromContent(string dwFile, string dwPath)
        {
            bool ret = false;

            string basicLogonUser_str = null;

            string basicLogonPassword_str = null;

            Uri downUri;

            WebProxy myWebProxy = null;

            XmlParamProxy locXmlParamProxy = null;

            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString019());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // A malformed URL makes the Uri constructor throw, which the general catch turns
                // into an error dialog and a false return.
                downUri = new Uri(dwFile);

                // The logon user and password are each produced by CodeCtrl.CodeString from two
                // joined constants, and they become the client's NetworkCredential.
                CodeCtrl.CodeString(false,
                                    AbComConst.CODE_FLG3_PARAM,
                                    AbComConst.BASE_AUTH_USER1 + AbComConst.BASE_AUTH_USER2,
                                    ref basicLogonUser_str);
                CodeCtrl.CodeString(false,
                                    AbComConst.CODE_FLG3_PARAM,
                                    AbComConst.BASE_AUTH_PASSWD1 + AbComConst.BASE_AUTH_PASSWD2,
                                    ref basicLogonPassword_str);
                // Handlers, credentials and proxy are set only when the client is created, so they
                // stay the same for every file in one run.
                if (_downloadWebClient == null)
                {
                    _downloadWebClient = new WebClient();

                    _downloadWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(downloadProgressChanged);

                    _downloadWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(downloadCompleted);

                    _downloadWebClient.Credentials = new NetworkCredential(basicLogonUser_str, basicLogonPassword_str);

                    locXmlParamProxy = (XmlParamProxy)InitData.Instance.ParamProxyInstance;
                    // When the proxy setting is in use, GetProxyInfo must return a WebProxy. A
                    // null result stops the download with an error, and another type fails the
                    // cast and reaches the general catch.
                    if (locXmlParamProxy.propUse)
                    {
                        myWebProxy = (WebProxy)locXmlParamProxy.GetProxyInfo();
                        if (myWebProxy == null)
                        {
                            mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                             (string)StringTable.DecodeString020());
                            throw mws;
                        }
                        _downloadWebClient.Proxy = myWebProxy;
                    }
                }

                // The network is checked again for each file, just before the request starts.
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    mws.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                     PropLocalize.propMessage.getString(
                                                               (string)StringTable.DecodeString021()));
                    throw mws;
                }

                // Returns at once. Progress arrives in downloadProgressChanged, and the end,
                // whether success, failure or cancel, arrives in downloadCompleted.
                _downloadWebClient.DownloadFileAsync(downUri, dwPath);

                ret = true;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return ret;
        }

        /// <summary>
        /// Check the downloaded file size against the file size given in the content XML.
        /// ダウンロード後のファイルサイズを、コンテンツXML上のファイルサイズと比較する。
        /// </summary>
        /// <param name="dwFile">保存ファイル名</param>
        /// <param name="downLenFile">ファイルサイズ</param>
        /// <returns>真偽値</returns>
        /// <remarks>
        /// Check the downloaded file size against the file size given in the content XML.
        /// ダウンロード後のファイルサイズを、コンテンツXML上のファイルサイズと比較する。
        /// </remarks>
        private bool checkDownLengthFile(string dwFile, long downLenFile)
        {
            bool ret = false;

            string errStr = null;

            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString016());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // A file that does not exist fails the check with its path in the message.
                if (!File.Exists(dwFile))
                {
                    errStr = String.Format((string)StringTable.DecodeString017(), dwFile);

                    mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                     errStr);
                    throw mws;
                }

                FileInfo finfo = new FileInfo(dwFile);
                // For example, if the expected length is 2048 bytes and the file on disk is 2000
                // bytes, the file is deleted and the method returns false.
                if (finfo.Length != downLenFile)
                {
                    File.Delete(dwFile);

                    errStr = String.Format((string)StringTable.DecodeString018(), dwFile);

                    mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                     errStr);
                    throw mws;
                }

                ret = true;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return ret;
        }

        /// <summary>
        /// ダウンロード状況表示用プログレスバー更新処理
        /// </summary>
        /// <param name="x">無し</param>
        /// <param name="y">無し</param>
        /// <remarks>
        /// ダウンロード状況表示用プログレスバー更新処理
        /// </remarks>
        private void downloadProgressChanged(object x, DownloadProgressChangedEventArgs y)
        {
            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString015());
            try
            {
                // Only stores the WebClient percentage. The waiting loop in startDownlaod reports
                // it to the worker every 100 ms.
                _percent = y.ProgressPercentage;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// ダウンロード完了時処理
        /// </summary>
        /// <param name="x">無し</param>
        /// <param name="y">無し</param>
        /// <remarks>
        /// ダウンロード完了時処理
        /// </remarks>
        private void downloadCompleted(object x, AsyncCompletedEventArgs y)
        {
            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString014());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // Set to 100 even when the download failed or was cancelled; a failed download
                // shows up afterwards in the size check.
                _percent = 100;

                // The pause happens before the flag is cleared in finally, so the wait loop keeps
                // reporting 100 for about a second.
                Thread.Sleep(1000);
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());

                // Cleared in finally so the first wait loop in startDownlaod ends even if logging
                // throws.
                _do_downlaod_flg = false;
            }
        }

        /// <summary>
        /// ダウンロードファイル展開・インストール一覧登録処理
        /// </summary>
        /// <param name="x">無し</param>
        /// <param name="y">無し</param>
        /// <remarks>
        /// ダウンロードファイルを展開し、インストール一覧に追記する
        /// </remarks>
        private void startMoniter(object x, DoWorkEventArgs y)
        {
            string errStr = null;

            string listPath = null;

            bool appendFlg = false;

            string listLine = null;

            string installParam = null;

            StreamWriter writer = null;

            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString010());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // Unpacks the archive into the download folder, and RLArchive fills installParam,
                // which goes into the install list line.
                if (!RLArchive.UnCompress_rlarp(_work_download_path, _work_download_folder, ref installParam))
                {
                    errStr = String.Format((string)StringTable.DecodeString011(), _work_download_path, _work_download_folder);
                    mws.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                     errStr);
                    throw mws;
                }

                // The list sits in the profile folder, one level above the download folder.
                listPath = _work_profile_folder + (string)StringTable.DecodeString012() + AbComConst.PROFILE_INSTALL_LIST;

                // evtInfoOpen deleted the profile folder at the start of the run, so the first
                // unpacked file creates the list and later files append to it.
                if (File.Exists(listPath))
                {
                    appendFlg = true;
                }
                else
                {
                    appendFlg = false;
                }

                writer = new StreamWriter(listPath, appendFlg, Encoding.ASCII);

                // The line is built from three characters of TEMP_FOLDER starting at index 1 and
                // from installParam. Substring throws if TEMP_FOLDER has fewer than four
                // characters, and that exception reaches the general catch.
                listLine = String.Format((string)StringTable.DecodeString013(), AbComConst.TEMP_FOLDER.Substring(1, 3), installParam);

                writer.WriteLine(listLine);

                writer.Close();

                // The archive is removed only after its line has been written.
                File.Delete(_work_download_path);

                // Incremented only when unpacking, writing and deleting all succeed. Any failure
                // leaves the count short, so startDownlaod ends with NOGET.
                ActionInfoProfile.Instance.CompleteCount += 1;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }
        }

        /// <summary>
        /// ダウンロード監視終了処理
        /// </summary>
        /// <param name="x">無し</param>
        /// <param name="y">無し</param>
        /// <remarks>
        /// ダウンロード監視終了処理
        /// </remarks>
        private void doneMoniter(object x, RunWorkerCompletedEventArgs y)
        {
            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString008());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // Sets 100 so the unpack wait loop reports a full bar. doneMoniter runs after
                // startMoniter has finished, whether or not it succeeded.
                _percent = 100;

                Thread.Sleep(1000);
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());

                // Clearing the flag ends the second wait loop in startDownlaod, which then moves
                // to the next file.
                _do_downlaod_flg = false;
            }
        }

        /// <summary>
        /// ダウンロード進捗状況バー状況表示用プログレスバー更新処理
        /// </summary>
        /// <param name="x">無し</param>
        /// <param name="y">無し</param>
        /// <remarks>
        /// ダウンロード進捗状況バー状況表示用プログレスバー更新処理
        /// </remarks>
        private void workingMoniterProgressChanged(object x, ProgressChangedEventArgs y)
        {
            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString009());
            try
            {
                // Only logs entry and exit. Nothing in startMoniter calls ReportProgress.
                mws.NtLogOut(1, (string)StringTable.DecodeString002());
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }
        }

        /// <summary>
        /// イベント情報準備メソッド
        /// </summary>
        /// <returns>真偽値</returns>
        /// <remarks>
        /// イベント情報準備メソッド
        /// </remarks>
        private bool evtInfoOpen()
        {
            bool ret = false;

            string errStr;

            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeString004());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // The buffer is sized to REG_MAX_KEY_SIZE and is filled with the install directory
                // value by GetSzEntry.
                StringBuilder sBuilder = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

                // Any result other than NT_SUCCESS stops preparation, with an error message that
                // names REG_KEY_INSTALLDIR.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE,
                                            InitData.Instance.RegWeb,
                                            AbComConst.REG_KEY_INSTALLDIR,
                                            sBuilder) !=
                                                           AbComConst.NT_SUCCESS)
                {
                    errStr = String.Concat(
                                           (string)StringTable.DecodeString005(),
                                           AbComConst.REG_KEY_INSTALLDIR,
                                           (string)StringTable.DecodeString006(),
                                           AbComConst.REG_KEY_INSTALLDIR,
                                           (string)StringTable.DecodeString007()
                                          );
                    mws.SetParameter(EllerenException.OUT_MODE_ERROUT, errStr);
                    throw mws;
                }

                // The parts are joined directly with no separator added, so the constants must
                // carry their own separators.
                _work_download_folder = String.Concat(sBuilder, AbComConst.DOWNLOAD_FOLDER_PROFILE, AbComConst.TEMP_FOLDER);
                _work_profile_folder = String.Concat(sBuilder, AbComConst.DOWNLOAD_FOLDER_PROFILE);

                // The whole profile tree is removed recursively, including any earlier install
                // list and archives, so each run starts empty.
                if (Directory.Exists(_work_profile_folder))
                {
                    Directory.Delete(_work_profile_folder, true);
                }

                // CreateDirectory also creates the profile folder, which is the parent of the
                // download folder.
                Directory.CreateDirectory(_work_download_folder);

                ret = true;
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return ret;
        }

        /// <summary>
        /// キャンセルボタン活性状態設定
        /// </summary>
        /// <param name="isEnabled">活性状態</param>
        protected void SetCancelEnabled(bool isEnabled)
        {
            // Casts objUserControl, so createPanelPage must have run first.
            WzdPanelPageProgress objWzdPnlPageProgress = null;
            objWzdPnlPageProgress = (WzdPanelPageProgress)objUserControl;
            objWzdPnlPageProgress.cancelbtnEnabled(isEnabled);
            // SetdefaultActive is called after every change to the button state.
            objWzdPnlPageProgress.SetdefaultActive();
        }

        /// <summary>
        /// 進捗画面イベント処理
        /// </summary>
        /// <param name="eventID">イベントID</param>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException mws = new EllerenException(_ws_name + (string)StringTable.DecodeGenerateEventName());
            try
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString002());

                // The cancel click is the only event ID acted on; the other steps run only for it.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    // The button is disabled at once, so a second click cannot send another
                    // cancel.
                    SetCancelEnabled(false);

                    if (_downloadWebClient != null && _downloadWebClient.IsBusy)
                    {
                        // Only a client that exists and is busy is cancelled. That ends in
                        // downloadCompleted, which clears the wait flag.
                        _downloadWebClient.CancelAsync();
                    }

                    // Only sets CancellationPending. startDownlaod sees it at the start of the
                    // next file and in its finally block.
                    _backgrund_worker_download.CancelAsync();

                    // Blocks the calling thread for one second after the cancel requests.
                    Thread.Sleep(1000);
                }
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mws.SetParameter(ex.Message);
                mws.NtErrOutWithDialog();
            }
            finally
            {
                mws.NtLogOut(1, (string)StringTable.DecodeString003());
                // Cleared in finally for any event ID, so whichever wait loop in startDownlaod is
                // running stops polling.
                _do_downlaod_flg = false;
            }
        }
    }
}
