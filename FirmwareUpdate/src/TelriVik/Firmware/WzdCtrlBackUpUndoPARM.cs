/*
 * Backs up a connected printer's parameters before a firmware change, shows the progress on a
 * wizard page, and then picks the next page. preProcessing builds the working folders from the
 * install path in the registry and starts a BackgroundWorker. Its DoWork checks that exactly one
 * printer is attached, refreshes that printer's port names, and calls the native backup routine in
 * a retry loop, with progress fed back through callbackfunc. Each outcome is stored in the shared
 * ActionInfoFirmware.Instance status. RunWorkerCompleted reads that status on the UI thread to
 * move forward or back with a message, and postProcessing reads it to keep the backup file in the
 * undo folder. The control must be built by createPanelPage and initPanelPage before preProcessing
 * runs, and the temporary folder is removed after a failure and after postProcessing.
 */
using System;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using RenteLio.EllerenExcept;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.NtComDll;
using RenteLio.ComConst;
using RenteLio.Initialize;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Wizard page whose state is split between its own fields and the ActionInfoFirmware
    /// singleton, which the worker thread and the UI thread both read and write.
    /// </summary>
    class WzdCtrlBackUpUndoPARM : AbWzdCtrl
    {
        /// <summary>
        /// クラス名
        /// </summary>
        private string          i_className = "WzdCtrlBackUpUndoPARM";

        /// <summary>
        /// Network通信Object
        /// </summary>
        private WebClient       i_downloadClient;

        /// <summary>
        /// バックグラウンドWorker関連
        /// </summary>
        private BackgroundWorker i_BkWkWaitter;
        /// <summary>
        /// Cleared to false when the download client reports completion and at the end of every
        /// GenerateEvent call.
        /// </summary>
        private Boolean          i_IsbkWkExcuterRun = true;

        /// <summary>
        /// 同期用
        /// </summary>
        private Object syncObject = new Object();

        /// <summary>
        /// Firmware判定（チェックサムチェック → gziベリファイ）
        /// </summary>
        private bool   i_Isverification;
        /// <summary>
        /// Set true in DoWork before the first progress report and never reset in this class, so
        /// from then on every progress update shows the parameter-upload text instead of the
        /// download-kind text.
        /// </summary>
        private bool   i_Isparameteruploding;

        /// <summary>
        /// ファイル名
        /// </summary>
        private string i_downloadFileName;
        /// <summary>
        /// Folder under the install path that comes from the registry; the temporary and undo
        /// folders are derived from it.
        /// </summary>
        private string i_saveFolder;
        /// <summary>
        /// Working folder that is emptied on each preProcessing and holds the parameter file until
        /// postProcessing copies it out; it is deleted after a failure or after that copy.
        /// </summary>
        private string i_tmpFolder;
        /// <summary>
        /// Lasting destination of the backup: the save folder plus \model\serial plus the undo
        /// subfolder, so each printer gets a folder of its own.
        /// </summary>
        private string i_saveUNDOPARMFolder;
        /// <summary>
        /// Fixed on first use by MakeParameterFileFullpath as the temporary folder plus \model, and
        /// created by DoWork before the backup writes into it.
        /// </summary>
        private string i_SaveParameterFolder;
        /// <summary>
        /// PRM file passed to the native backup routine; it is reset to null at the start of every
        /// BackupParamertersStep attempt, including retries.
        /// </summary>
        private string i_savePRMfileFullpath;

        /// <summary>
        /// ダウンロード進捗情報
        /// </summary>
        private int    i_progressCount;

        /// <summary>
        /// ダウンロードデータ種別(0：Version情報, 1:ダウンロードデータ, 2:PRMファイル-100, 3:PRMファイル-200)
        /// </summary>
        private int i_DownloadDatakind;

        /// <summary>
        /// Cancel制御
        /// </summary>
        private bool i_CancelReady;

        /**
         * @brief       コンストラクタ
         * @param       
         * @retval      -
         * @note        -
         */
        public WzdCtrlBackUpUndoPARM()
        {
            // プロパティ値の設定
            wzdPnlPangeNextNo = 10;
            // This page is number 9 and normally leads to 10; postProcessing overrides the next
            // page with 10 or 21 depending on the outcome.
            wzdPnlPageNo = 9;
            isBackground = true;        // <<< 背景色変更
            // All wizard navigation buttons are hidden and disabled, because the page moves on by
            // itself from RunWorkerCompleted and offers only the progress control's own cancel
            // button.
            isLastPanel = false;        // <<< 通常ウィンドウ
            ///<<< 画面遷移
            isNextButton = false;
            isBackButton = false;
            ///<<< ボタンのキャプション
            isCancelButton = false;
            isNextBtnVisible = false;   //<<< ボタンの表示
            isBackBtnVisible = false;
            isCancelBtnVisible = false;

            // 各ボタン名
            nameNextButton = (string)propLiteral.getString("btnNext");
            nameBackButton = (string)propLiteral.getString("btnBack");
            nameCancelButton = (string)propLiteral.getString("btnCancel");

            isDisplayBackCtrl = false;
        }

        /**
         * @brief       基本パネルページ用UserControlの作成
         * @param       
         * @retval      - true:正常終了 false:異常終了
         * @note        UserControlを作成して、objUserControlに登録を行う
         */
        protected override Boolean createPanelPage()
        {
            // Stays false unless the control is built; any exception is reported through
            // EllerenException logging and the method returns false.
            Boolean ret = false;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(createPanelPage)");
            try
            {
                objPrmEx.NtLogOut(1, "Start--->");

                // Must happen before initPanelPage and _CancelbtnCtrl, which both cast
                // objUserControl to WzdPanelPageProgress.
                this.objUserControl = new WzdPanelPageProgress();

                //Cancel制御
                i_CancelReady = false;
                ret = true;
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                objPrmEx.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /**
         * @brief       基本パネルページの初期化
         * @param       
         * @retval      - true:正常終了 false:異常終了
         * @note        UserControlの初期化を行い、WzdCtrl内で共用のbackGroundworker登録する
         */
        protected override Boolean initPanelPage()
        {
            Boolean ret = false;
            WzdPanelPageProgress objProgress = null;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(initPanelPage)");
            try
            {
                objPrmEx.NtLogOut(1, "Start--->");

                // A new worker is created each time the page is initialised. Progress reporting is
                // needed because callbackfunc calls ReportProgress, and cancellation support is
                // needed because GenerateEvent calls CancelAsync; without these flags both calls
                // throw InvalidOperationException.
                this.i_BkWkWaitter = new System.ComponentModel.BackgroundWorker();
                this.i_BkWkWaitter.WorkerReportsProgress = true;
                this.i_BkWkWaitter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkWkWaitter_DoWork);
                this.i_BkWkWaitter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkWkWaitter_RunWorkerCompleted);
                this.i_BkWkWaitter.ProgressChanged += new ProgressChangedEventHandler(this.bkWkWaitter_ProgressChanged);
                this.i_BkWkWaitter.WorkerSupportsCancellation = true;

                objProgress = (WzdPanelPageProgress)this.objUserControl;
                objProgress.localizebtnCancel((string)propLiteral.getString("btnCancel"));
                objProgress.localizeLbAction((string)propLiteral.getString("FW_PageDownloadFirmAction"));
                // The detail and message labels start empty; the detail label is filled from
                // i_downloadFileName on each progress report.
                objProgress.localizeLbDetail("");
                objProgress.localizeLbPageMsg1("");
                objProgress.localizeLbPageMsg2("");

                // The cancel button is shown but disabled until bkWkWaitter_ProgressChanged sees
                // i_CancelReady set.
                objProgress.cancelbtnVisible(true);
                objProgress.cancelbtnEnabled(false);
                objProgress.setWzdCtrlInstance(this);
                ret = true;
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                objPrmEx.NtLogOut(1, "End <---");
            }
            return ret;
        }
        /**
         * @brief       前処理
         * @param       
         * @retval      - true:正常終了 false:異常終了
         * @note        バックグラウンド処理を実行開始する
         */
        public override Boolean preProcessing()
        {
            Boolean ret = false;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(preProcessing)");

            try
            {
                objPrmEx.NtLogOut(1, "Start--->");
                // The folders must exist before the worker starts, because DoWork builds the
                // parameter file path under i_tmpFolder. If they cannot be made, the thrown
                // exception is logged and false is returned without starting the worker.
                if (!CreateDownloadEnviroment())
                {
                    objPrmEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not create download enviroment.");
                    throw objPrmEx;
                }

                // Returns at once; the backup goes on in bkWkWaitter_DoWork on a pool thread and
                // ends in bkWkWaitter_RunWorkerCompleted on the UI thread. Calling this while the
                // worker is still busy makes RunWorkerAsync throw InvalidOperationException, which
                // the generic catch reports.
                this.i_BkWkWaitter.RunWorkerAsync();
                ret = true;
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                objPrmEx.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /**
         * @brief       後処理
         * @param       
         * @retval      - true:正常終了 false:異常終了
         * @note        
         */
        public override Boolean postProcessing()
        {
            Boolean ret = false;
            string strMsg = null;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(postProcessing)");
            try
            {
                objPrmEx.NtLogOut(1, "Start--->");
                // Only a RECEIVE_OK status keeps the backup; every other status, including cancel
                // and device errors, sends the wizard to page 21.
                ActionInfoFirmware.FIRMWARE_STATUS firmware_status = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;
                if (firmware_status == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK)
                {
                    // The file is copied into the undo folder, overwriting a file of the same
                    // name, and the shared path is pointed at the copy, because the original lies
                    // under i_tmpFolder, which is deleted a few lines below.
                    strMsg = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                    File.Copy(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath
                              , this.i_saveUNDOPARMFolder + "\\" + strMsg
                              , true);
                    ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = this.i_saveUNDOPARMFolder + "\\" + strMsg;
                    this.propNextPanelPageNo = 10;
                    MessageBox.Show((string)propMessage.getString("IFW:003")
                                    , (string)propLiteral.getString("CaptionInformation")
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Information);
                }
                else
                {
                    // Page 21 is chosen for every outcome other than a received parameter file.
                    this.propNextPanelPageNo = 21;
                }
                // Runs on both branches. If File.Copy throws, this delete is skipped, the
                // temporary folder stays, and the method returns false.
                if (Directory.Exists(this.i_tmpFolder))
                {
                    Directory.Delete(this.i_tmpFolder, true);
                }
                ret = true;
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                objPrmEx.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /**
         * @brief       callbackfunc
         * @param       
         * @retval      
         * @note        
         */
        public Boolean callbackfunc(int x)
        {
            // Called by the native backup routine with a progress value. While the shared status
            // is not CANCEL it forwards the value to the worker's progress event and returns true;
            // once GenerateEvent has set CANCEL it returns false without reporting.
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                // The lock serialises ReportProgress calls made through this callback.
                lock (this.syncObject)
                {
                    this.i_BkWkWaitter.ReportProgress(x);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /* ========== 非同期処理 ========== */
        /**
         * @brief       非同期処理
         * @param       
         * @retval      
         * @note        非同期処理をワーカスレッドで実行する
         */
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {
            string strMsg;
            // Starts at a nonzero value that the first pass of the backup loop overwrites.
            int result = -10;
            int ret = 0;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(bkWkWaitter_DoWork)");
            try
            {
                objPrmEx.NtLogOut(1, "Start--->");
                // Lets the first progress report, on the UI thread, enable the cancel button.
                i_CancelReady = true;

                //機器情報、ドライバ情報の取得
                ret = GetRefreshedDeviceport();
                switch (ret)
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
                // Any result other than a single printer ends the worker through the
                // EllerenException catch, leaving PLURAL or NOPRINTER for RunWorkerCompleted to
                // show as a warning.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
                {
                    strMsg = string.Format("Error Get Refreshed Device port.[{0}]", ret);
                    objPrmEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                    throw objPrmEx;
                }

                //get device status
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM;

                //parameter uploading step start
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    this.i_Isparameteruploding = true;

                    // Progress 0 resets the bar and, as the first report, enables the cancel
                    // button before the 100 ms pause.
                    this.i_BkWkWaitter.ReportProgress(0); //initprocess
                    Thread.Sleep(100);
                    // The file name carries a timestamp, so each run writes a new file in
                    // i_SaveParameterFolder rather than reusing an old one.
                    ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = MakeParameterFileFullpath();
                    if (!Directory.Exists(this.i_SaveParameterFolder))
                    {
                        Directory.CreateDirectory(this.i_SaveParameterFolder);
                    }
                    // Repeats until a step returns 0. A return of 1 counts as cancel. Any other
                    // nonzero code asks the user whether to retry, and answering No maps the code
                    // to a status through SetResult before aborting; for example -3 then No leaves
                    // DW_FWUP_STATUS_TRANSFER, which RunWorkerCompleted shows as EFW:007.
                    do
                    {
                        result = this.BackupParamertersStep();
                        if (result == 1)
                        {
                            SetResult(result);
                            // Thrown without a message; the catch sees the CANCEL status set just
                            // above and marks the worker result as cancelled.
                            throw objPrmEx;
                        }
                        else if (result != 0)
                        {
                            strMsg = string.Format((string)propMessage.getString("EFW:013"), '\n');
                            // The dialog is raised from the worker thread, and the loop waits
                            // until the user answers; Yes runs a new attempt that starts from a
                            // fresh PRM path.
                            DialogResult yon_result = MessageBox.Show(strMsg
                                                                      , (string)propLiteral.getString("CaptionError")
                                                                      , MessageBoxButtons.YesNo
                                                                      , MessageBoxIcon.Error);
                            if (yon_result == DialogResult.Yes)
                            {
                                objPrmEx.NtLogOut(1 , "retry upload prm file.");
                            }
                            else
                            {
                                SetResult(result);
                                throw objPrmEx;
                            }
                        }
                    } while (result != 0);
                    this.i_BkWkWaitter.ReportProgress(100);
                }

                // Reached only when the loop ends with 0 or the upload step is skipped; every
                // throw above bypasses it.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
            }
            catch (EllerenException objPrvEx)
            {
                // e.Cancel marks the result as cancelled, but RunWorkerCompleted chooses its path
                // from the shared status, not from e.Cancelled.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    e.Cancel = true;
                }
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                // For any outcome other than RECEIVE_OK the whole temporary folder is removed,
                // which also throws away a partly written parameter file inside it.
                if(ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK)
                {
                    _DeleteParamFile();
                }
                // CancellationPending is true once GenerateEvent has called CancelAsync; DoWork
                // reads it only here, after the work is over, and then passes CANCEL to
                // InitProgramDownloadInfo.
                if (this.i_BkWkWaitter.CancellationPending)
                {
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);

                    strMsg = string.Format("The cancel request was received. ");
                    // The message is only attached to objPrmEx and logged with it; it is not
                    // thrown.
                    objPrmEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                }

                objPrmEx.NtLogOut(1, "End <---");
            }
        }

        /* ========== プログレスバー更新 ========== */
        /**
         * @brief       プログレスバー更新 処理
         * @param       
         * @retval      
         * @note        
         */
        private void bkWkWaitter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress objProgress = null;
            string text = null;
            string text2 = null;
            int count;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(bkWkWaitter_ProgressChanged)");
            try
            {
                // DoWork sets i_CancelReady when it starts, so the first report enables the cancel
                // button. Clearing the flag leaves the button alone on later reports, including
                // after GenerateEvent has disabled it.
                if (this.i_CancelReady)
                {
                    _CancelbtnCtrl(true);
                    i_CancelReady = false;
                }

                objProgress = (WzdPanelPageProgress)this.objUserControl;
                count = e.ProgressPercentage;

                // When both flags are set, the parameter-upload text wins because it is assigned
                // second.
                if (this.i_Isverification)
                {
                    text2 = (string)propLiteral.getString("FW_PageDownloadDataCheckAction");
                }
                if (this.i_Isparameteruploding)
                {
                    text2 = (string)propLiteral.getString("FW_PageDownloadUploadingparameter");
                    // The detail line becomes a localised prefix plus the old firmware backup time
                    // formatted through FW_PageCommonMsg7; it replaces whatever i_downloadFileName
                    // held before.
                    this.i_downloadFileName = (string)propLiteral.getString("FW_PageDownloadUploadingparameterTime") + string.Format((string)propLiteral.getString("FW_PageCommonMsg7"), ActionInfoFirmware.Instance.GetOldFWBackupTime());
                }
                else
                {
                    // Used only while no parameter upload is running: kinds 0 and 1 share the
                    // firmware text, 2 and 3 pick the two PRM texts, and any other kind leaves
                    // text null.
                    switch (this.i_DownloadDatakind)
                    {
                        // Version情報のダウンロード
                        case 0:
                            text = (string)propLiteral.getString("FW_PageDownloadFirmAction");
                            break;
                        // ダウンロードデータのダウンロード
                        case 1:
                            text = (string)propLiteral.getString("FW_PageDownloadFirmAction");
                            break;
                        // PRMファイル-100のダウンロード
                        case 2:
                            text = (string)propLiteral.getString("FW_PageDownloadPRMAction1");
                            break;
                        // PRMファイル-200のダウンロード
                        case 3:
                            text = (string)propLiteral.getString("FW_PageDownloadPRMAction2");
                            break;
                    }
                }
                // Falls back to the download-kind text; if both are null, the action label
                // receives null.
                if (text2 == null) { text2 = text; }
                objProgress.localizeLbAction(text2);
                objProgress.localizeLbDetail(this.i_downloadFileName);
                // Values above 100 are clamped, for example 130 becomes 100, and the UI thread
                // then pauses for one second before the bar is set.
                if (count > 100) { count = 100; Thread.Sleep(1000); }
                objProgress.setProgressValue(count);
                // Update repaints the control at once instead of waiting for the message loop.
                objProgress.Update();
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
        }

        /* ========== 非同期処理終了 ========== */
        /**
         * @brief       非同期処理終了
         * @param       
         * @retval      
         * @note        UI表示スレッドで実行する
         */
        private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
             EllerenException objPrmEx = new EllerenException(this.i_className + "(bkWkWaitter_RunWorkerCompleted)");
            try
            {
                objPrmEx.NtLogOut(1, "Start--->");
                // Runs on the UI thread after DoWork returns, whichever path it took; the next
                // step depends only on the shared status, so a status set by GenerateEvent or
                // DoWork decides the direction.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // Only a successful backup moves forward; every other listed status goes back
                    // through doBackEvent after its message.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK:
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_NG:
                        MessageBox.Show((string)propMessage.getString("EFW:003"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    // Apart from PARAMETER_CONVERT_NG, the error cases from PROTOPENNG to
                    // PARAMETER_RECEIVEDATA_NG are the statuses SetResult produces from codes -1
                    // to -8, each with its own message key.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show((string)propMessage.getString("EFW:005"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                        MessageBox.Show((string)propMessage.getString("EFW:006"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                        MessageBox.Show((string)propMessage.getString("EFW:007"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                        MessageBox.Show((string)propMessage.getString("EFW:008"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_CONVERT_NG:
                        MessageBox.Show((string)propMessage.getString("EFW:014"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
                        MessageBox.Show((string)propMessage.getString("EFW:009"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
                        MessageBox.Show((string)propMessage.getString("EFW:010"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
                        MessageBox.Show((string)propMessage.getString("EFW:011"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
                        MessageBox.Show((string)propMessage.getString("EFW:012"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    //Parmater BU時のデバイス取得関連
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show((string)propMessage.getString("WFW:001"), (string)propLiteral.getString("CaptionWarn"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show((string)propMessage.getString("WFW:002"), (string)propLiteral.getString("CaptionWarn"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // Any status not listed ends here, for example EXIST_ROM left behind when a
                    // failure code falls outside SetResult's table or when an unexpected exception
                    // ended DoWork.
                    default:
                        MessageBox.Show((string)propMessage.getString("EFW:002"), (string)propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                objPrmEx.NtLogOut(1, "End <---");
            }
        }

        /**
         * @brief       パラメーター読み込み
         * @param       
         * @retval      
         * @note        
         */
        private int BackupParamertersStep()
        {
            // Returns 0 on success, otherwise the native code, which SetResult maps to a status.
            // If a non-native exception occurs while ret is 0, the system error code is returned.
            string text = null;
            int ret = 0;
            bool isgetPRM = false;
            string strMsg = null;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(SetResult)");
            try
            {
                NtComDllCtrl.callback functionCallback;
                // The delegate wraps callbackfunc and is passed to the native backup call. That
                // call uses it to report progress, and its boolean result tells whether the shared
                // status is CANCEL.
                functionCallback = new NtComDllCtrl.callback(this.callbackfunc);

                this.i_savePRMfileFullpath = null;

                // When no PRM file is known yet, the printer's own PRM file is first fetched into
                // the download folder as <model>_V<version>.<extension>; for version 1.5 the name
                // ends in _V105. Otherwise the known file is reused and nothing is fetched.
                if (ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath == null)
                {
                    //ダウンロードフォルダに該当Prmファイルをプリンタから取得する
                    isgetPRM = true;
                    text = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
                    this.i_savePRMfileFullpath = string.Concat(text, "\\",
                                                               ActionInfoFirmware.Instance.ModelName, "_V",
                                                               ConvertOldFWVesion(), ".",
                                                               AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION);
                }
                else
                {
                    this.i_savePRMfileFullpath = ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
                }
                if (isgetPRM)
                {
                    // A command type containing MRL-III selects the XP command constant and
                    // anything else selects WQ; the same choice is made again for the backup call
                    // below.
                    if (ActionInfoFirmware.Instance.MrlComandType.IndexOf("MRL-III") >= 0)
                    {
                        ret = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                                              ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                                              this.i_savePRMfileFullpath,
                                                              AbComConst.FIRMWARE_COMTYPE_XP);
                    }
                    else
                    {
                        ret = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                                              ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                                              this.i_savePRMfileFullpath,
                                                              AbComConst.FIRMWARE_COMTYPE_WQ);
                    }
                    // A nonzero fetch result is logged through the catch below and returned
                    // unchanged, so DoWork handles it like a backup failure.
                    if (ret != 0)
                    {
                        strMsg = string.Format("Error get PRMFile from printer.[{0}]", ret);
                        objPrmEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                        throw objPrmEx;
                    }
                }


                if (ActionInfoFirmware.Instance.MrlComandType.IndexOf("MRL-III") >= 0)
                {
                    // Reads the parameters over the plot port, given the PRM file path and the
                    // destination OldParameterFileFullPath, and reports progress through
                    // callbackfunc while it runs.
                    ret = NtComDllCtrl.BackUpParametersFunction(AbComConst.FIRMWARE_COMTYPE_XP,
                                                                ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                                                ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                                                this.i_savePRMfileFullpath,
                                                                ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath,
                                                                functionCallback);
                }
                else
                {
                    ret = NtComDllCtrl.BackUpParametersFunction(AbComConst.FIRMWARE_COMTYPE_WQ,
                                                                ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                                                ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                                                this.i_savePRMfileFullpath,
                                                                ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath,
                                                                functionCallback);
                }
                if (ret != 0)
                {
                    strMsg = string.Format("Error get PARMFile from printer.[{0}]", ret);
                    objPrmEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                    throw objPrmEx;
                }
                // Set only after the backup call returns zero.
                ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited = true;
                strMsg = string.Format("Backup printer paramerter sucseed {0}", ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                objPrmEx.NtLogOut(1, strMsg);

            }
            catch (EllerenException objPrvEx)
            {
                // An EllerenException thrown above ends up here and leaves ret at the native code,
                // so the caller sees a value such as -3 rather than an exception.
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
                if (ret == 0) { ret = -4; }
            }
            return ret;
        }          


        /**
         * @brief       終了処理でエラー内容に応じて以降の動作を決める
         * @param       
         * @retval      
         * @note        
         */
        private void SetResult(int ErrID)
        {
            EllerenException objPrmEx = new EllerenException(this.i_className + "(SetResult)");
            try
            {
                // Codes without a case, such as -9 or 2, leave the shared status unchanged, which
                // RunWorkerCompleted then handles in its default branch.
                switch (ErrID)
                {
                    // Code 1 from the native layer is treated as a cancel.
                    case 1:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                        break;
                    case 0:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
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
                    case -5:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA;
                        break;
                    case -6:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG;
                        break;
                    case -7:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH;
                        break;
                    case -8:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG;
                        break;
                }
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
        }

        /**
         * @brief       ダウンロード進捗更新
         * @param       
         * @retval      
         * @note        
         */
        private void downloadClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            EllerenException objPrmEx = new EllerenException(this.i_className + "(downloadClient_DownloadProgressChanged)");
            try
            {
                // Only stores the WebClient percentage in i_progressCount.
                this.i_progressCount = e.ProgressPercentage;
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
        }

        /**
         * @brief       ダウンロード完了
         * @param       
         * @retval      
         * @note        
         */
        private void downloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            EllerenException objPrmEx = new EllerenException(this.i_className + "(downloadClient_DownloadFileCompleted)");
            try
            {
                objPrmEx.NtLogOut(1, "Start--->");
                // Forces the stored progress to 100 and then blocks the calling thread for one
                // second.
                this.i_progressCount = 100;
                Thread.Sleep(1000);
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                objPrmEx.NtLogOut(1, "End <---");
                // In the finally block, so the flag is cleared even if the code above throws.
                this.i_IsbkWkExcuterRun = false;
            }
        }

        /**
         * @brief       イベント処理
         * @param       eventID:x
         * @retval      void
         * @note        
         */
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException objPrmEx = new EllerenException(this.i_className + "(GenerateEvent)");
            try
            {
                objPrmEx.NtLogOut(1, "Start--->");
                // Only the cancel click does work inside the try block; the finally block below
                // still sets the cancel status for every event ID.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    _CancelbtnCtrl(false);
                    // The web client is cancelled only when one exists and is still busy.
                    if ((i_downloadClient != null) && (i_downloadClient.IsBusy))
                    {
                        i_downloadClient.CancelAsync();
                    }
                    // CancelAsync only raises CancellationPending, which DoWork reads in its
                    // finally block; the running native call sees the cancel through callbackfunc
                    // once the status below is CANCEL.
                    this.i_BkWkWaitter.CancelAsync();
                    // Blocks the UI thread for one second before the status is set.
                    Thread.Sleep(1000);
                }
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                objPrmEx.NtLogOut(1, "End <---");
                this.i_IsbkWkExcuterRun = false;
                // CANCEL makes callbackfunc return false and makes RunWorkerCompleted go back
                // instead of forward, unless DoWork later overwrites the status with RECEIVE_OK.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }

        /**
         * @brief       ファームウェアダウンロード用のディレクトリ作成
         * @param       
         * @retval      
         * @note        
         */
        private bool CreateDownloadEnviroment()
        {
            bool ret = false;
            string strMsg;
            string strRoot = null;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(CreateDownloadEnviroment)");
            try
            {
                objPrmEx.NtLogOut(1, "Start--->");
                // For example, model M1 and serial S1 give \M1\S1, which keeps each printer's undo
                // backups apart.
                strRoot = "\\" + ActionInfoFirmware.Instance.PrinterModelName 
                                + "\\" + ActionInfoFirmware.Instance.PrinterSerialNo;

                //---保存先フォルダ作成---
                //Use レジストリ情報取得
                StringBuilder szValue = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

                // Reads the install folder from the local-machine registry under the application's
                // key through the native helper; any result other than NT_SUCCESS aborts the
                // method and it returns false.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE,
                                        InitData.Instance.RegWeb,
                                        AbComConst.REG_KEY_INSTALLDIR,
                                        szValue)
                         != AbComConst.NT_SUCCESS)
                {
                    strMsg = "Registry value not get.(" + AbComConst.REG_KEY_INSTALLDIR + ")";
                    objPrmEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                    throw objPrmEx;
                }
                ActionInfoFirmware.Instance.InstallFolderPath = szValue.ToString();
                // szValue is a StringBuilder, so the concatenation uses its current text.
                this.i_saveFolder = szValue + AbComConst.SAVE_FOLDER;
                this.i_tmpFolder = szValue + AbComConst.TMP_FOLDER;

                this.i_saveUNDOPARMFolder = i_saveFolder + strRoot + AbComConst.UNDOPARM_FOLDER;       

                // Deleting and then recreating the temporary folder makes every run start with it
                // empty; files left from an earlier run are lost.
                if (Directory.Exists(this.i_tmpFolder))
                {
                    Directory.Delete(this.i_tmpFolder, true);
                }

                Directory.CreateDirectory(this.i_tmpFolder);
                // CreateDirectory also creates missing parent folders and does nothing when the
                // folder exists, so earlier undo backups survive.
                Directory.CreateDirectory(i_saveUNDOPARMFolder);
                // Stores the temporary folder in the shared printer state.
                ActionInfoFirmware.Instance.PrinterCondition.tmpFolder = this.i_tmpFolder;

                ret = true;
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            finally
            {
                objPrmEx.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /**
         * @brief       取消ボタン制御
         * @param       
         * @retval      
         * @note        
         */
        protected void _CancelbtnCtrl(bool value)
        {
            WzdPanelPageProgress objProgress = null;
            objProgress = (WzdPanelPageProgress)this.objUserControl;
            // The cast requires objUserControl to be the WzdPanelPageProgress made in
            // createPanelPage. The method is called from both the progress handler and
            // GenerateEvent, on the UI thread.
            objProgress.cancelbtnEnabled(value);
            objProgress.SetdefaultActive();
        }

        /**
         * @brief       ファームウェアバージョン変換（"1.5"→"105"）
         * @param       
         * @retval      
         * @note        
         */
        protected string ConvertOldFWVesion()
        {
            string[] param;
            int intfwedition;
            string stronevesion;
            string temp = ActionInfoFirmware.Instance.PrinterFWVersion;

            // Only the first two dot-separated parts are used. A version with no dot throws
            // IndexOutOfRangeException and a non-numeric minor part throws FormatException; the
            // callers' catch blocks report these.
            param = temp.Split(new char[] { '.' });

            intfwedition = int.Parse(param[1].ToString());
            // The minor part is padded to two digits: 1.5 gives 105, 2.12 gives 212, 1.123 gives
            // 1123 and 1.5.3 gives 105.
            stronevesion = param[0] + string.Format("{0:D2}", intfwedition);

            return stronevesion;
        }
        /// <summary>
        /// Applies the same conversion to the new ROM version string; for example, 3.4 gives 304.
        /// </summary>
        protected string ConvertNewFWVesion()
        { 
            string[] param;
            int intfwedition;
            string stronevesion;
            string temp = ActionInfoFirmware.Instance.New_romVersion;

            param = temp.Split(new char[] { '.' });

            intfwedition = int.Parse(param[1].ToString());
            stronevesion = param[0] + string.Format("{0:D2}", intfwedition);

            return stronevesion;
        }
        /**
         * @brief       パラメータファイルのフルパス作成
         * @param       
         * @retval      
         * @note        
         */
        protected string MakeParameterFileFullpath()
        {
            string savepath = null;
            // The folder is fixed on first use, so later calls keep the temporary path captured
            // then even if i_tmpFolder changes.
            if (this.i_SaveParameterFolder == null) 
            { 
                this.i_SaveParameterFolder = this.i_tmpFolder + "\\" + ActionInfoFirmware.Instance.PrinterModelName; 
            }
            savepath = this.i_SaveParameterFolder + "\\"
                       + ActionInfoFirmware.Instance.PrinterSerialNo + "_"
                       + ActionInfoFirmware.Instance.PrinterModelName + "_"
                       + DateTime.Now.ToString("yyyyMMddHHmmss")
                       + "_Ver" + ConvertOldFWVesion()
                       + "." + AbComConst.FIRMWARE_PARAMETER_EXTENSION;
            return savepath;
        }

        /**
        * @brief       一時フォルダの削除
        * @param       
        * @retval      
        * @note        
        */
        private void _DeleteParamFile()
        {
            EllerenException objPrmEx = new EllerenException(this.i_className + "(_DeleteParamFile)");
            try
            {
                // Removes the whole temporary folder recursively, not just the parameter file.
                // Errors are logged and not rethrown, so the caller's finally block carries on.
                if (Directory.Exists(this.i_tmpFolder))
                {
                    Directory.Delete(this.i_tmpFolder, true);
                }
            }
            catch (EllerenException objPrvEx)
            {
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
        }

        /**
         * @brief       プリンタ機器最新情報の取得
         * @param       
         * @retval      
         * @note        
         */
        private int GetRefreshedDeviceport()
        {
            int ret = 0;
            StringBuilder sbstatus_UsbStatusport = null;
            StringBuilder sbstatus_UsbStatportx = null;
            StringBuilder sbstatus_UsbPlotportx = null;
            int devicenumUsb = 0;
            StringBuilder sbstatus_Plotport = null;
            string strrsv1s = AbComConst.FIRMWARE_1394_STAT;
            string strrsv2s = AbComConst.FIRMWARE_1394_PLOT;
            int devicenum1394 = 0;
            string strMsg = null;
            string strMsg_USB = null;
            string strMsg_1394 = null;
            EllerenException objPrmEx = new EllerenException(this.i_className + "(Getdeviceport)");
            try
            {
                sbstatus_UsbStatusport = new StringBuilder(AbComConst.SIZE_NAME);
                sbstatus_UsbStatportx = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                sbstatus_UsbPlotportx = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                sbstatus_Plotport = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

                objPrmEx.NtLogOut(1, "Start--->");

                // The first call asks for USB devices and fills the three USB buffers and the USB
                // count; the second asks for IEEE1394 devices and fills only sbstatus_Plotport and
                // that count.
                NtComDllCtrl.GetDevicePorts(AbCondition.i_USB2_Device_Flag, sbstatus_UsbStatportx, 
                                 sbstatus_UsbPlotportx, sbstatus_UsbStatusport, null, ref devicenumUsb);

                NtComDllCtrl.GetDevicePorts(AbCondition.i_IEEE1394_Device_Flag, null, null, null, 
                                                            sbstatus_Plotport, ref devicenum1394);

                // The counts decide the result. One USB and one IEEE1394 device sum to 2 and give
                // 1, no device at all gives 2, and exactly one device continues with ret 0. Each
                // error case also sets the shared status.
                if (devicenumUsb + devicenum1394 >= 2)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
                    strMsg_USB = string.Format("Error USB Device_Number = {0}", devicenumUsb);
                    strMsg_1394 = string.Format("Error 1394 Device_Number = {0}", devicenum1394);
                    objPrmEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg_USB + strMsg_1394);
                    ret = 1;
                    throw objPrmEx;
                }
                else if (devicenumUsb == 0 && devicenum1394 == 0)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
                    strMsg = "Error The printer is not connected. ";
                    objPrmEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strMsg);
                    ret = 2;
                    throw objPrmEx;
                }

                strMsg = "Number of USB2.0 Printers = ";
                strMsg += devicenumUsb.ToString();
                objPrmEx.NtLogOut(1, strMsg);

                strMsg = "Number of IEEE1394 Printers = ";
                strMsg += devicenum1394.ToString();
                objPrmEx.NtLogOut(1, strMsg);

                // Given the checks above and non-negative counts, reaching the else branch means
                // no USB device and exactly one IEEE1394 device.
                if (devicenumUsb == 1)
                {
                    // The port names are replaced only when either one differs from the stored
                    // value, and both old and new values are logged.
                    if (ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != sbstatus_UsbStatportx.ToString()
                        || ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != sbstatus_UsbPlotportx.ToString())
                    {
                        strMsg = string.Format("StatPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, sbstatus_UsbStatportx.ToString());
                        objPrmEx.NtLogOut(1, strMsg);
                        strMsg = string.Format("PlotPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, sbstatus_UsbPlotportx.ToString());
                        objPrmEx.NtLogOut(1, strMsg);

                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = sbstatus_UsbStatportx.ToString();
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = sbstatus_UsbPlotportx.ToString();
                    }
                }
                else
                {
                    string guid = sbstatus_Plotport.ToString();

                    // The IEEE1394 port names are built by inserting the string returned in
                    // sbstatus_Plotport into the two template strings at fixed character offsets.
                    // A template shorter than its offset throws ArgumentOutOfRangeException, which
                    // is caught below with ret still 0.
                    strrsv1s = strrsv1s.Insert(31, guid);
                    strrsv2s = strrsv2s.Insert(24, guid);

                    if (ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != strrsv1s.ToString()
                        || ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != strrsv2s.ToString())
                    {
                        strMsg = string.Format("StatPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, strrsv1s.ToString());
                        objPrmEx.NtLogOut(1, strMsg);
                        strMsg = string.Format("PlotPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, strrsv2s.ToString());
                        objPrmEx.NtLogOut(1, strMsg);

                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = strrsv1s.ToString();
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = strrsv2s.ToString();
                    }
                }
            }
            catch (EllerenException objPrvEx)
            {
                // The thrown EllerenException is logged here, and ret keeps the 1 or 2 set before
                // the throw.
                objPrvEx.NtOutwithMode();
            }
            catch (Exception objPrvEx)
            {
                objPrmEx.SetParameter(objPrvEx.Message);
                objPrmEx.NtErrOutWithDialog();
            }
            return ret;
        }
    }
}
