/*
 * Drives the progress page of a firmware-update wizard, which sends a ROM file to a printer
 * through NtComDllCtrl and shows progress while the send runs. CreateNextPage must run first so
 * that wzdpanelpage is a WzdPanelPageProgress. SetUpProgressPage must run before preProcessing,
 * because it creates the two BackgroundWorker instances that preProcessing starts. The manager
 * worker starts the working worker, then reports nProgressCounter every 100 ms until
 * isNowUpdateProgressStatus becomes false. The working worker records each outcome in the shared
 * ActionInfoFirmware.Instance.FirmwareUpdateInforStatus, which the manager's completion handler
 * reads to show a message and move the wizard one page forward or two pages back.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

using TelriVik.Firmware;
using SolmeBex;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using RenteLio.NtComDll;


namespace FirmwareUpdate
{
    /// <summary>
    /// ウィザード制御(プログレス画面)
    /// </summary>
    partial class FirmwareUpdateWizard2 : AbWzdCtrl
    {
        /// <summary>クラス名</summary>
        private string strMyClassName;

        /// <summary>バックグランド処理-管理(戻り値無使用)</summary>
        BackgroundWorker backgroundWorker = null;
        /// <summary>バックグランド処理-実処理(戻り値有使用)</summary>
        BackgroundWorker backgroundWorkerReturn = null;

        /// <summary>プログレス進捗</summary>
        private int nProgressCounter = 0;
        /// <summary>進捗状況更新有無</summary>
        private bool isNowUpdateProgressStatus = true;
        /// <summary>排他用オブジェクト</summary>
        private object _lockObject;
        /// <summary>ファームウェア送信済み</summary>
        private bool isFirmwareSent;
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmwareUpdateWizard2()
            : base()
        {
            // The class name becomes the prefix of every method name handed to EllerenException,
            // so log lines and error reports from this page carry it.
            strMyClassName = (string)StringTable.DecodeText255();

            // BackgroundWorker_DoWork sets this flag again before its loop. Only
            // backgroundWorkerReturn_RunWorkerCompleted sets it to false, and that is what ends
            // the loop.
            isNowUpdateProgressStatus = true;

            // OnDeviceProgress writes nProgressCounter under this lock, and the manager loop reads
            // and reports the counter under the same lock.
            _lockObject = new object();

            // ページ番号
            nPageNo = 13;
            nBackPageNo = 12;

            // ボタン状態
            isEnableCancel = true;
            // With Back, Next and Finish disabled and hidden, the user cannot leave this page with
            // those buttons. The page moves on through the doNextEvent and doBackEvent calls made
            // in BackgroundWorker_RunWorkerCompleted.
            isEnableBack = false;
            isEnableNext = false;
            isEnableFinish = false;
            isVisibleBack = false;
            isVisibleNext = false;
            isVisibleFinish = false;
            isVisibleHelp = false;

            // ページタイトル
            strPageTitle = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());

            // ページ説明
            strPageExplanation = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            // SetUpProgressPage reuses this same localized key for the panel's own Cancel button
            // text.
            strCancelButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());

            isSkipPage = false;
        }

        /// <summary>
        /// 初期処理
        /// </summary>
        /// <returns>処理結果
        /// 正常=true 異常=false
        /// </returns>
        protected override bool CreateNextPage()
        {
            // 処理結果
            bool isProcResult = false;
            // 自クラスメソッド名
            string methodName = strMyClassName + (string)StringTable.DecodeText015();
            // Every method here builds its own EllerenException named after itself. The method
            // uses it for entry and exit logging, and it is also the object that reports any
            // failure.
            EllerenException ellerenEx = new EllerenException(methodName);

            try
            {
                // This entry log line is paired with the exit line in finally, so each call leaves
                // one pair in the log even when it fails.
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

                // ************変数のクリアなど************
                // パネルページクラス
                wzdpanelpage = new WzdPanelPageProgress();

                // The method returns true only if the panel page was built without throwing.
                isProcResult = true;    // 処理結果(正常)
            }
            catch (EllerenException ellerenEllerenEx)
            {
                // An EllerenException is reported through its own output mode, and the result
                // stays false.
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                // Any other exception has its message attached and is shown in a dialog, and the
                // method then returns false.
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return isProcResult;
        }

        /// <summary>
        /// 開始処理　表示時毎に呼び出し
        /// </summary>
        /// <returns>処理結果
        /// 正常=true 異常=false
        /// </returns>
        protected override bool SetUpProgressPage()
        {
            // 処理結果
            bool isProcResult = false;
            // パネルページクラス
            WzdPanelPageProgress wzdPanelPageProgress = null;
            // 自クラスメソッド名
            string strMethodName = strMyClassName + (string)StringTable.DecodeText009();
            EllerenException ellerenEx = new EllerenException(strMethodName);

            try
            {
                // New workers are created each time the page is shown. Handlers registered on an
                // earlier pair therefore do not build up on the new pair.
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

                // バックグランド処理初期化-管理(戻り値無使用)
                backgroundWorker = new BackgroundWorker();
                // 管理者クラスで使用しないので、trueに変更
                backgroundWorker.WorkerReportsProgress = true;
                // 処理実行部をイベントとして登録
                backgroundWorker.DoWork +=
                    new DoWorkEventHandler(BackgroundWorker_DoWork);

                // 処理が全て終了した時のイベント
                backgroundWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);

                // プログレスの値を変更するメソッドをイベントとして登録
                backgroundWorker.ProgressChanged +=
                    new ProgressChangedEventHandler(BackgroundWorker_ProgeressChanged);



                // バックグランド処理初期化-実処理(戻り値有使用)
                backgroundWorkerReturn = new BackgroundWorker();
                // DoWorkで呼んでしまった時用
                backgroundWorkerReturn.WorkerReportsProgress = true;
                // 処理実行部をイベントとして登録
                backgroundWorkerReturn.DoWork +=
                    new DoWorkEventHandler(backgroundWorkerReturn_DoWork);
                // 処理が全て終了した時のイベント
                backgroundWorkerReturn.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(backgroundWorkerReturn_RunWorkerCompleted);
                // プログレスの値を変更するメソッドをイベントとして登録
                backgroundWorkerReturn.ProgressChanged +=
                    new ProgressChangedEventHandler(backgroundWorkerReturn_ProgeressChanged);



                // パネルページクラス
                wzdPanelPageProgress = (WzdPanelPageProgress)wzdpanelpage;
                //　・　・　キャンセルボタンテキスト
                wzdPanelPageProgress.localizebtnCancel(
                    PropLocalize.propLiteral.getString((string)StringTable.DecodeText019()));
                // アクション
                wzdPanelPageProgress.localizeLbAction(
                    PropLocalize.propLiteral.getString((string)StringTable.DecodeText254()));
                // アクション詳細情報
                wzdPanelPageProgress.localizeLbDetail("");
                //　・　・　PageMsg1　ニモニック名
                wzdPanelPageProgress.localizeLbPageMsg1("");
                //　・　・　PageMsg2　ニモニック名
                wzdPanelPageProgress.localizeLbPageMsg2("");


                // If wzdpanelpage is null or not a WzdPanelPageProgress, the cast or the label
                // calls above throw. The System.Exception branch then handles it, and the method
                // returns false.
                isProcResult = true;    // 処理結果(正常)
            }
            catch (EllerenException ellerenEllerenEx)
            {
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return isProcResult;
        }

        /// <summary>
        /// 前処理　バックグランド処理を開始
        /// </summary>
        /// <returns>処理結果
        /// 正常=true 異常=false
        /// </returns>
        public override bool preProcessing()
        {
            // 処理結果
            bool isProcResult = false;
            // 自クラスメソッド名
            string methodName = strMyClassName + (string)StringTable.DecodeText007();
            EllerenException ellerenEx = new EllerenException(methodName);

            try
            {
                // preProcessing depends on backgroundWorker having been created by
                // SetUpProgressPage. When the field is null, the call below throws and the method
                // returns false.
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

                // バックグランド処理実施
                backgroundWorker.RunWorkerAsync();

                // RunWorkerAsync returns at once, so true only means the manager worker was
                // started. It says nothing about whether the firmware update succeeded. If the
                // worker is already busy, RunWorkerAsync throws InvalidOperationException, which
                // the System.Exception branch handles.
                isProcResult = true;    // 処理結果(正常)
            }
            catch (EllerenException ellerenEllerenEx)
            {
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return isProcResult;
        }

        /// <summary>
        /// 後処理
        /// </summary>
        /// <returns>処理結果
        /// 正常=true 異常=false
        /// </returns>
        public override bool postProcessing()
        {
            // 処理結果
            bool isProcResult = false;
            // 自クラスメソッド名
            string methodName = strMyClassName + (string)StringTable.DecodeText004();
            EllerenException ellerenEx = new EllerenException(methodName);

            try
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

                // Apart from logging there is no work here, so the result is true unless logging
                // itself throws.
                isProcResult = true;    // 処理結果(正常)
            }
            catch (EllerenException ellerenEllerenEx)
            {
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return isProcResult;
        }

        /// <summary>
        /// ウィザード制御(プログレス画面)-進捗状況更新
        /// </summary>
        /// <param name="nStop">進捗値</param>
        public bool OnDeviceProgress(int nStop)
        {
            // This method is wrapped in an NtComDllCtrl.callback and passed to SendROMToPrinter.
            // It therefore runs whenever the send reports progress, while the manager loop reads
            // the same counter. When the shared status is CANCEL, the value is not stored and the
            // counter keeps its last value. Both branches return true.
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                // 排他開始
                lock (_lockObject)
                {
                    // nStop is stored unchanged. WriteProgressStatus caps the displayed value
                    // later, so a report of 130 shows as 100.
                    nProgressCounter = nStop;
                }
                // 排他終了

                return true;
            }
            else
            {
                // キャンセル時は進捗状況更新を停止
                return true;
            }
        }

        /// <summary>
        /// ウィザード制御(プログレス画面)
        /// バックグランド処理(戻り値無使用) 処理本体
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントの引数</param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // 自クラスメソッド名
            string strProcName = strMyClassName + (string)StringTable.DecodeText164();
            EllerenException ellerenEx = new EllerenException(strProcName);

            try
            {
                // This worker does no transfer itself. It starts the working worker and then
                // serves as the timer that feeds ProgressChanged.
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

                //バックグラウンド処理で行う内容
                isNowUpdateProgressStatus = true;

                // プログレスはサンド側に任せたので、0スタート
                nProgressCounter = 0;

                // プログレスはサンド側に任せたので、バックグランド処理実施
                backgroundWorkerReturn.RunWorkerAsync();

                // バッググランドワーカーが仕事をしている間、Doevents();
                while (isNowUpdateProgressStatus)
                {
                    // 排他開始
                    lock (_lockObject)
                    {
                        // Each pass reports the current counter and pauses 100 ms, so the bar
                        // refreshes about ten times a second. ProgressChanged is raised through
                        // BackgroundWorker's synchronization context, so the labels are updated
                        // there and not on this worker's thread. The loop ends only when
                        // isNowUpdateProgressStatus turns false.
                        backgroundWorker.ReportProgress(nProgressCounter);
                        Application.DoEvents();

                        Thread.Sleep(100);
                    }
                    // 排他終了
                }
            }
            catch (EllerenException ellerenEllerenEx)
            {
                // An exception here ends the loop early. DoWork then returns, and
                // BackgroundWorker_RunWorkerCompleted still runs, acting on whatever status is set
                // at that moment.
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
            }
        }

        /// <summary>
        /// ウィザード制御(プログレス画面)
        /// バックグランド処理(戻り値無使用) 途中経過を用いるイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントの引数</param>
        private void BackgroundWorker_ProgeressChanged(
            object sender, ProgressChangedEventArgs e)
        {
            // パネルページクラス
            WzdPanelPageProgress wzdPanelPageProgress = null;
            // 詳細情報(更新中)
            string strUpdatingHead = null;
            // 時間表示書式
            string strTimeFormat = null;
            // 詳細情報(送信中)
            string strTransmittingHead = null;
            string strMethodName = strMyClassName + (string)StringTable.DecodeText163();
            EllerenException ellerenEx = new EllerenException(strMethodName);

            try
            {
                // The panel is cast again on every tick, so it must still be the
                // WzdPanelPageProgress created by CreateNextPage.
                wzdPanelPageProgress = (WzdPanelPageProgress)wzdpanelpage;

                // Two detail headings, one for each phase, share one localized time format. The
                // format is applied to the time values taken from ActionInfoFirmware.
                strUpdatingHead = PropLocalize.propLiteral.getString((string)StringTable.DecodeText250());
                strTimeFormat = PropLocalize.propLiteral.getString((string)StringTable.DecodeText074());
                strTransmittingHead = PropLocalize.propLiteral.getString((string)StringTable.DecodeText251());

                // Both page messages are rewritten on every tick with the same localized text.
                wzdPanelPageProgress.localizeLbPageMsg1(
                    PropLocalize.propLiteral.getString((string)StringTable.DecodeText252()));
                wzdPanelPageProgress.localizeLbPageMsg2(
                    PropLocalize.propLiteral.getString((string)StringTable.DecodeText073()));

                // The working worker sets isFirmwareSent to true only after SendROMToPrinter
                // returns success. Before that, the detail line shows the transfer time and the
                // action label keeps the text set in SetUpProgressPage. After it, the action label
                // switches and the detail line shows the printer's update time.
                if (isFirmwareSent)
                {
                    // 送信後はプリンタ側の更新時間を表示
                    wzdPanelPageProgress.localizeLbAction(
                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText253()));
                    wzdPanelPageProgress.localizeLbDetail(
                        strUpdatingHead + string.Format(strTimeFormat, ActionInfoFirmware.Instance.GetNewFWUpdateTime()));
                }
                else
                {
                    // 送信中は転送時間を表示
                    wzdPanelPageProgress.localizeLbDetail(
                        strTransmittingHead + string.Format(strTimeFormat, ActionInfoFirmware.Instance.GetNewFWTransmitTime()));
                }

                // The percentage is nProgressCounter as read by the manager loop. During the send
                // it comes from the OnDeviceProgress callback, and after the send it comes from
                // the 0 to 99 count loop.
                WriteProgressStatus(e.ProgressPercentage);
            }
            catch (EllerenException ellerenEllerenEx)
            {
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// ウィザード制御(プログレス画面)
        /// バックグランド処理(戻り値無使用) 処理が終わった時点で行うイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントの引数</param>
        private void BackgroundWorker_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            // 自クラスメソッド名
            string strProcName = strMyClassName + (string)StringTable.DecodeText161();
            EllerenException ellerenEx = new EllerenException(strProcName);

            try
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

                // The working worker has already set this shared status, so the outcome depends on
                // the status and not on e.Error or e.Result.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // On success, IsAlreadySendFW is marked, an information box is shown, and the
                    // wizard moves forward one page.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_OK:
                        // 送信成功
                        ActionInfoFirmware.Instance.IsAlreadySendFW = true;
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText247()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText248()),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    // Every failure case shows its own localized error and then calls doBackEvent
                    // twice. As a result, the wizard returns two pages, not one.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_NG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText249()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText179()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText180()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // TRANSFER and SYSTEM use the same localized message key, so the user sees the
                    // same text for both.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText181()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText181()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // The two device-detection outcomes set from SendGet's result use a separate
                    // title key and an exclamation icon instead of the error hand.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText187()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText188()),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText189()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText188()),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // Any status not listed reaches this branch, which steps back twice without
                    // showing a message. This includes CANCEL, and also DEVICE_PORTGETOK left in
                    // place when the send code is not one of 0 to -4.
                    default:
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException ellerenEllerenEx)
            {
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
            }
        }

        /// <summary>
        /// ウィザード制御(プログレス画面)
        /// バックグランド処理-実処理(戻り値有使用)
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントの引数</param>
        private void backgroundWorkerReturn_DoWork(object sender, DoWorkEventArgs e)
        {
            // This variable holds the SendGet result first, and then the SendROMToPrinter result.
            string strErrorMsg = null;
            int nGetPortResult = 0;
            double dProgress = (double)0;
            // 自クラスメソッド名
            string strProcName = strMyClassName + (string)StringTable.DecodeText158();
            EllerenException ellerenEx = new EllerenException(strProcName);

            try
            {

                // 変数準備
                WzdPanelPageProgress wzdPanelPageProgress = (WzdPanelPageProgress)wzdpanelpage;
                // OnDeviceProgress is wrapped in the native library's callback type so the send
                // can push its progress into nProgressCounter.
                NtComDllCtrl.callback callbackmethod = new NtComDllCtrl.callback(OnDeviceProgress);


                // 判定用フラグ初期化
                isFirmwareSent = false;

                // ポートの取得
                nGetPortResult = SendGet();
                // SendGet results map as 0 to PORTGETOK, 1 to GET_PLURAL and 2 to GET_NOPRINTER.
                // Any other value leaves the status from earlier untouched, and that status
                // decides the check below.
                switch (nGetPortResult)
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

                // Stop here unless a single port was found. The throw lands in this method's own
                // EllerenException catch, so the user-facing message is shown later by the manager
                // worker's completion handler, which reads the status set above.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
                {
                    // The raw SendGet code, for example 2, is formatted into the error text that
                    // is logged.
                    strErrorMsg = string.Format((string)StringTable.DecodeText192(), nGetPortResult);
                    ellerenEx.SetParameter((int)EllerenException.OUT_MODE_ERROUT, strErrorMsg);
                    throw ellerenEx;
                }

                // 送信
                nGetPortResult = NtComDllCtrl.SendROMToPrinter(
                    ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                    ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                    ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath,
                    callbackmethod);

               // Send codes map as 0 to SEND_OK and -1 to -4 to one failure status each. Any other
               // code, such as -5, matches no case, so the status stays PORTGETOK. The check below
               // then treats it as failure, and the completion handler's default branch steps back
               // twice.
               switch (nGetPortResult)
                {
                    case 0:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_OK;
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
                }

                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_OK)
                {
                    // 何らかのエラー処理
                    strErrorMsg = string.Format((string)StringTable.DecodeText245(), nGetPortResult);
                    // As with the port check, the throw is caught in this method. The dialog the
                    // user sees comes from the manager's completion handler.
                    ellerenEx.SetParameter((int)EllerenException.OUT_MODE_ERROUT, strErrorMsg);
                    throw ellerenEx;
                }
                //　送信OK
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText246());


                // プログレスバー100％にしてから、プリンタ側の更新時間分の進捗表示
                nProgressCounter = 100;
                // From here on, ProgressChanged shows the printer-update text instead of the
                // transfer text.
                isFirmwareSent = true;

                // The update time in seconds times 10 gives the milliseconds for each of 100
                // steps, so the loop spans the whole time. For example, "30" gives 300 ms × 100 =
                // 30 s. Text that double.Parse cannot read throws FormatException, which is shown
                // by the System.Exception branch, and the count is skipped.
                dProgress = double.Parse(ActionInfoFirmware.Instance.New_firmwareUpdateTime) * 10d;

                // The counter restarts at 0 and climbs to 99. The manager loop picks up each value
                // on its next 100 ms report, and the bar reaches 100 only when the completion
                // handler sets it.
                for (nProgressCounter = 0; nProgressCounter < 100; nProgressCounter++)
                {
                    // The cast truncates, so "2.55" gives 25.5 and then a 25 ms step.
                    Thread.Sleep((int)dProgress);
                }

            }
            catch (EllerenException ellerenEllerenEx)
            {
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                // Exceptions never leave this method, so backgroundWorkerReturn_RunWorkerCompleted
                // runs after success and after failure alike.
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
            }
        }

        /// <summary>
        /// ウィザード制御(プログレス画面)
        /// バックグランド処理(戻り値無使用) 途中経過を用いるイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントの引数</param>
        private void backgroundWorkerReturn_ProgeressChanged(
            object sender, ProgressChangedEventArgs e)
        {
            string strProcName = strMyClassName + (string)StringTable.DecodeText157();
            EllerenException ellerenEx = new EllerenException(strProcName);
        }

        /// <summary>
        /// ウィザード制御(プログレス画面)
        /// バックグランド処理-実処理(戻り値有使用) 処理が終わった時点で行うイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントの引数</param>
        private void backgroundWorkerReturn_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            // 自クラスメソッド名
            string strProcName = strMyClassName + (string)StringTable.DecodeText156();
            EllerenException ellerenEx = new EllerenException(strProcName);

            try
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

                // プログレスバー100％にして、1秒待機
                nProgressCounter = 100;
                // The manager loop is still running at this point. Holding 100 for one second lets
                // it report the full bar about ten times before the loop is told to stop.
                Thread.Sleep(1000);
            }
            catch (EllerenException ellerenEllerenEx)
            {
                ellerenEllerenEx.NtOutwithMode();
            }
            catch (System.Exception systemEx)
            {
                ellerenEx.SetParameter(systemEx.Message);

                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                // Clearing the flag in finally lets the manager loop end even if the steps above
                // throw. In this code it is the only place the flag becomes false, so without it
                // the loop in BackgroundWorker_DoWork would never end.
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());

                // バックグランドワーカーの仕事が終わったので、doEventsを終了
                isNowUpdateProgressStatus = false;
            }
        }



        // ****************ロジック部 ここから****************


        /// <summary>
        /// プログレスバー 進捗状況の表示、更新
        /// </summary>
        /// <param name="nNum"></param>
        private void WriteProgressStatus(int nNum)
        {
            // パネルページクラス
            WzdPanelPageProgress wzdPanelPageProgress = null;

            // Like the other UI steps, this cast assumes CreateNextPage set wzdpanelpage to a
            // WzdPanelPageProgress.
            wzdPanelPageProgress = (WzdPanelPageProgress)wzdpanelpage;


            // 100%を超えた時の補正
            if (100 < nNum)
            {
                // Callback values above 100 are capped, so 130 displays as 100.
                nNum = 100;
            }


            // The capped value goes straight to the bar, and each ProgressChanged tick overwrites
            // it.
            wzdPanelPageProgress.setProgressValue(nNum);
        }

    }

}
