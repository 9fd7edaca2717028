/*
 * Drives the firmware wizard's progress page. It checks the network, asks a web instance for
 * software information on one BackgroundWorker, and fills a progress bar from a second worker
 * until that check ends. Calls must come in order: CreateProgressPage builds the panel,
 * SetupProgressPage wires both workers to it, and preProcessing starts the progress worker, which
 * then starts the check. The workers and the UI handlers share threadFlg, _intCounter and fstFlg,
 * and all read or write the FirmwareUpdateInforStatus singleton. When the progress worker ends,
 * the wizard moves forward or back according to that status, and postProcessing maps the same
 * status to the next page number.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using RenteLio.ComConst;
using RenteLio.Code;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using SolmeBex;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.Common;



namespace FirmwareUpdate
{
    /// <summary>
    /// 	類説明：本クラスは機能パネル進捗状況画面クラス
    /// </summary>
    class FirmwareUpdateController2 : AbWzdCtrl
    {
        #region field
        
        /// <summary>
        /// クラス名定数
        /// </summary>
        private String className = (String)StringTable.DecodeText204();

		
		/// <summary>
        /// プログレスバー更新用スレッド
        /// </summary>
        private BackgroundWorker backgroundThread;

        /// <summary>
        /// ソフトウェア確認用スレッド
        /// </summary>
        private BackgroundWorker backgroundThreadUI;

        /// <summary>
        /// スレッド終了フラグ
        /// </summary>
        private Boolean threadFlg;
        
        /// <summary>
        /// Web参照インスタンス
        /// </summary>
        private TelriVik.Firmware.WebMethodInstance _webI;
        /// <summary>
        /// プログレスバーカウンタ
        /// </summary>
        private Int32 _intCounter;

        /// <summary>
        /// 初回フラグ
        /// </summary>
        private Boolean fstFlg;


        #endregion

//------------------------------------------------------------
//public
//------------------------------------------------------------
        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmwareUpdateController2()
        {
            // The progress loop in doWorkUpdate runs while this is true; doWorkUpdate sets it true
            // again at the start of each run.
            threadFlg = true;

            // These inherited AbWzdCtrl members get fixed values here; what they mean is set by
            // the base class.
            __n3fa3454d96333fde8d620741 = 4;
            __nc5383d74e734367e19be43f8 = 3;
            __n616640bdbdbc96da3e7e3c80 = true;
            __n3d3349087c730588af439d31 = false;
            __n533d2978eadb09ee0026ac71 = false;
            __n401df8852b47f7aaf76f2d73 = false;
            __ndbc95e79fb9bd86347b16794 = false;
            __nb5da8e88f67daa8c2746bbdd = false;
            __ndfd7d29c05086126e73ea61d = false;
            __n9649ab416e87a58af2d1df7b = false;

            __n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((String)StringTable.DecodeText017());
            __nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((String)StringTable.DecodeText018());
            __nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((String)StringTable.DecodeText019());
            __nbfe45deaec55893893ba27fa = false;
        }

        #endregion

        /// <summary>
        /// 進捗パネル作成処理
        /// </summary>
        /// <return> true or false </return>
        protected override Boolean CreateProgressPage()
        {
            // Every method here follows the same pattern: it builds an EllerenException tagged
            // with className, logs entry and exit through NtLogOut, and returns false unless the
            // whole try block completes.
            Boolean result = false;
            EllerenException ellerenExp;
            ellerenExp = new EllerenException(className + (String)StringTable.DecodeText015());

            try
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());

                // The panel is stored in the inherited field, and every later panel access casts
                // it back to WzdPanelPageProgress, so it must keep this type.
                this.__n63c094373a4b57e1d7c51a7a = new TelriVik.Firmware.WzdPanelPageProgress();
                // With fstFlg false, progress reports that arrive before doWorkCheck starts leave
                // the cancel button alone.
                fstFlg = false;

                result = true;
            }
            catch (EllerenException ellerenExpCatch)
            {
                // An EllerenException thrown inside the try already carries its output mode and
                // message, so it is only output here and result stays false.
                ellerenExpCatch.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenExp.SetParameter(e1.Message);
                // Any other exception has its message attached and is shown as an error dialog;
                // result stays false.
                ellerenExp.NtErrOutWithDialog();
            }
            finally
            {
                // The finally block logs method exit on both success and failure.
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
            }

            return result;
        }

        /// <summary>
        /// 進捗パネル初期設定処理
        /// </summary>
        /// <return> true or false </return>
        protected override Boolean SetupProgressPage()
        {
            Boolean result = false;
            TelriVik.Firmware.WzdPanelPageProgress panel = null;
            EllerenException ellerenExp;
            ellerenExp = new EllerenException(className + (String)StringTable.DecodeText009());

            try
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());

                // This worker runs the progress loop, and its completion handler moves the wizard
                // forward or back.
                backgroundThread = new BackgroundWorker();
                backgroundThread.WorkerReportsProgress = true;
                backgroundThread.DoWork += new DoWorkEventHandler(this.doWorkUpdate);
                backgroundThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.doWorkUpdateUI);
                backgroundThread.ProgressChanged += new ProgressChangedEventHandler(this.progressUpdate);
                backgroundThread.WorkerSupportsCancellation = true;

                // This worker runs the web software check; its completion handler is what ends the
                // progress loop.
                backgroundThreadUI = new BackgroundWorker();
                backgroundThreadUI.WorkerReportsProgress = true;
                backgroundThreadUI.DoWork += new DoWorkEventHandler(this.doWorkCheck);
                backgroundThreadUI.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.runWorkerUI);
                backgroundThreadUI.ProgressChanged += new ProgressChangedEventHandler(this.progressCheck);
                // Cancellation must be enabled because GenerateEvent calls CancelAsync on this
                // worker, and BackgroundWorker throws InvalidOperationException from CancelAsync
                // otherwise.
                backgroundThreadUI.WorkerSupportsCancellation = true;

                // CreateProgressPage must run first; if the field is still null, the label calls
                // below throw NullReferenceException, the general catch shows it, and false is
                // returned.
                panel = (TelriVik.Firmware.WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
                panel.localizebtnCancel(PropLocalize.propLiteral.getString((String)StringTable.DecodeText019()));
                panel.localizeLbAction(PropLocalize.propLiteral.getString((String)StringTable.DecodeText203()));
                // The detail and page message labels start empty.
                panel.localizeLbDetail("");
                panel.localizeLbPageMsg1("");
                panel.localizeLbPageMsg2("");
                // The cancel button is visible and enabled from the start; progressUpdate and
                // GenerateEvent toggle its enabled state later.
                panel.cancelbtnVisible(true);
                panel.cancelbtnEnabled(true);
                // The panel gets a reference back to this controller.
                panel.setWzdCtrlInstance(this);

                result = true;
            }
            catch (EllerenException ellerenExpCatch)
            {
                ellerenExpCatch.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenExp.SetParameter(e1.Message);
                ellerenExp.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
            }

            return result;
        }


//------------------------------------------------------------
//private
//------------------------------------------------------------
		 #region ボタンアクション
        /// <summary>
        /// 前処理
        /// </summary>
        /// <return> true or false </return>
        public override Boolean preProcessing()
        {
            Boolean result = false;
            String localeId = null;
            String productNo = null;
            String fwupVersion = null;
            EllerenException ellerenExp;
            ellerenExp = new EllerenException(className + (String)StringTable.DecodeText007());

            try
            {
                // Each of the three values is coded through CodeCtrl.CodeString with CODE_FLG1_NW;
                // the first failure throws with its own message, so the later values are not coded
                // and no worker starts.
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());

                //Web参照インスタンスの作成
                _webI = new TelriVik.Firmware.WebMethodInstance();

                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.LocaleID, out localeId))
                {
                    ellerenExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (String)StringTable.DecodeText200());
                    throw ellerenExp;
                }

                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.productNo, out productNo))
                {
                    ellerenExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (String)StringTable.DecodeText201());
                    throw ellerenExp;
                }

                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, TelriVik.Firmware.ActionInfoFirmware.Instance.fwupVersion, out fwupVersion))
                {
                    ellerenExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (String)StringTable.DecodeText202());
                    throw ellerenExp;
                }

                // Only the coded outputs, not the raw ActionInfoFirmware values, are handed to the
                // web instance.
                _webI.propLocaleID = localeId;
                _webI.propProductNo = productNo;
                _webI.propfwupVersion = fwupVersion;

                // SetupProgressPage must have created the worker. RunWorkerAsync returns at once,
                // so true here means the loop was started, not that it finished. If the worker is
                // still busy, RunWorkerAsync throws InvalidOperationException and the general
                // catch reports it.
                backgroundThread.RunWorkerAsync();

                result = true;
            }
            catch (EllerenException ellerenExpCatch)
            {
                ellerenExpCatch.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenExp.SetParameter(e1.Message);
                ellerenExp.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
            }

            return result;
        }

        /// <summary>
        /// 次へボタン処理
        /// </summary>
        /// <return> true or false </return>
        public override Boolean postProcessing()
        {
            Boolean result = false;
            EllerenException ellerenExp;
            ellerenExp = new EllerenException(className + (String)StringTable.DecodeText004());

            try
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());

                // Chooses the next page from the status left by the check: EXIST_PRG gives 4 and
                // NONE_PRG gives 5. Every other status, including CANCEL, ERROR_PRG and
                // MAINTENANC, gives 21.
                switch (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG:
                        propNextPanelPageNo = 4;
                        break;

                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG:
                        propNextPanelPageNo = 5;
                        break;

                    default:
                        propNextPanelPageNo = 21;
                        break;
                }

                result = true;
            }
            catch (EllerenException ellerenExpCatch)
            {
                ellerenExpCatch.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenExp.SetParameter(e1.Message);
                ellerenExp.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
            }

            return result;
        }
        #endregion

        /// <summary>
        ///  プログレスバー更新処理用スレッド
        /// </summary>
        /// <param name="sender">イベントの送信元クラスを参照する引数</param>
        /// <param name="e">イベントが送出した引数</param>
        private void doWorkUpdate(Object sender, DoWorkEventArgs e)
        {
            EllerenException ellerenExp;
            ellerenExp = new EllerenException(className + (String)StringTable.DecodeText164());
	
            try
            {
		ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());
                // This runs on the worker thread. With no network, the status becomes CANCEL and
                // the throw skips the loop, so the check never starts. The worker then completes,
                // and doWorkUpdateUI falls to its default branch and goes back a page.
                if ( !WinNetworkCtrl.IsNetworkAvailable() ) 
                {
                    ellerenExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (String)StringTable.DecodeText199());
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                    ellerenExp.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString((String)StringTable.DecodeText025()));
                    throw ellerenExp; // ネットワーク接続が切断された。 
                }
                // Resets the flag, because a finished check or a cancel in an earlier run may have
                // cleared it.
                threadFlg = true;
                     
                // Start The Backgroundthread//
                _intCounter = 0;

                // The software check starts only after the network test passes. On this path,
                // threadFlg has just been set to true, so the loop waits for the check to finish.
                // A check left running by an earlier cancel is waited for before a new one starts.
                while (backgroundThreadUI.IsBusy) System.Threading.Thread.Sleep(100);
                if (threadFlg) backgroundThreadUI.RunWorkerAsync();
                // The loop ends only when runWorkerUI or GenerateEvent sets threadFlg false.
                while(threadFlg == true)
                {
                    // The bar counts up by one per pass and stops at 90. Nothing is reported at 90
                    // until runWorkerUI sets the counter to 100. For example, if the check ends
                    // while the counter is 40, the bar jumps from 40 straight to 100.
                    if (_intCounter < 90)
                    {
                        _intCounter++;
                        //プログレスバー更新
                        backgroundThread.ReportProgress(_intCounter);
                    }
                    else if (_intCounter == 100)
                    {
                        // Once runWorkerUI has set the counter to 100, 100 is reported again on
                        // each pass until threadFlg becomes false.
                        backgroundThread.ReportProgress(_intCounter);
                    }
                    Application.DoEvents();
                    // The 100 ms pause sets the pace at about ten steps a second, so the bar
                    // reaches 90 after about nine seconds.
                    System.Threading.Thread.Sleep(100);
                }

            }
            catch (EllerenException ellerenExpCatch)
            {
                // Exceptions are handled inside the worker, so the completed event always runs
                // next and branches only on the status.
                ellerenExpCatch.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenExp.SetParameter(e1.Message);
                ellerenExp.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
            }

	    }

	    /// <summary>
        ///  プログレスバー更新処理終了処理
        /// </summary>
        /// <param name="sender">イベントの送信元クラスを参照する引数</param>
        /// <param name="e">イベントが送出した引数</param>
        private void doWorkUpdateUI(Object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException ellerenExp;
            ellerenExp = new EllerenException(className + (String)StringTable.DecodeText161());
	
            try
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());

                // The status was set by the cancel, the network check, doWorkCheck, or outside
                // this class. EXIST_PRG, NONE_PRG and MAINTENANC are never assigned here.
                switch (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG:
                        // ProgressWordID is set before UpdateMainWindow, so the refresh can pick
                        // up the new word; only then does the wizard advance.
                        TelriVik.Firmware.ActionInfoFirmware.Instance.ProgressWordID = TelriVik.Firmware.ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_PROGRAMUPUNDO;
                        
                        SolmeBex.IfWzdMainFormInterrupt wzdMainFrm1 = SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                        wzdMainFrm1.UpdateMainWindow();

                        SolmeBex.IfWzdMainFormInterrupt wzdMainFrm2 = SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                        wzdMainFrm2.doNextEvent();
                        
                        break;

                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG:
                        // A failed lookup shows a warning box, then the wizard steps back a page.
                        MessageBox.Show(PropLocalize.propMessage.getString((String)StringTable.DecodeText198()), PropLocalize.propLiteral.getString((String)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        
                        SolmeBex.IfWzdMainFormInterrupt wzdMainFrm3 = SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                        wzdMainFrm3.doBackEvent();
                        break;

                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG:
                        // Same order as the EXIST_PRG case, with a different progress word.
                        TelriVik.Firmware.ActionInfoFirmware.Instance.ProgressWordID = TelriVik.Firmware.ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_FWUNDO;

                        SolmeBex.IfWzdMainFormInterrupt wzdMainFrm4 = SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                        wzdMainFrm4.UpdateMainWindow();
                        
                        SolmeBex.IfWzdMainFormInterrupt wzdMainFrm5 = SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                        wzdMainFrm5.doNextEvent();
                        
                        break;

                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
                        // Same order again. MAINTENANC can also be the status left in place when
                        // doWorkCheck finds no software.
                        TelriVik.Firmware.ActionInfoFirmware.Instance.ProgressWordID = TelriVik.Firmware.ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_MAINTENANCUNDO;
                        
                        SolmeBex.IfWzdMainFormInterrupt wzdMainFrm6 = SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                        wzdMainFrm6.UpdateMainWindow();
                        
                        SolmeBex.IfWzdMainFormInterrupt wzdMainFrm7 = SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                        wzdMainFrm7.doNextEvent();

                        break;

                    default:
                        // This branch covers CANCEL, set by a cancel click or a lost network, and
                        // any status not listed above.
                        SolmeBex.IfWzdMainFormInterrupt wzdMainFrm8 = SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                        //前の画面へ戻る
                        wzdMainFrm8.doBackEvent();
                        break;

                }
            }
            catch (EllerenException ellerenExpCatch)
            {
                ellerenExpCatch.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenExp.SetParameter(e1.Message);
                ellerenExp.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
            }
        }

		    /// <summary>
            ///  プログレスバー更新イベント用スレッド
            /// </summary>
            /// <param name="sender">イベントの送信元クラスを参照する引数</param>
            /// <param name="e">イベントが送出した引数</param>
            private void progressUpdate(Object sender,ProgressChangedEventArgs e)
            {
                EllerenException ellerenExp;
                ellerenExp = new EllerenException(className + (String)StringTable.DecodeText163());

                try
                {
                    // fstFlg is set only by doWorkCheck, so the first report after the check
                    // starts re-enables the cancel button once and then clears the flag.
                    if (fstFlg)
                    {
                        ResetCancelButton(true);
                        fstFlg = false;
                    }

                    int progress = e.ProgressPercentage; //プログレスバーカウンタ

                    // Reported values run from 1 to 90, plus 100; setProgressValue caps anything
                    // higher.
                    setProgressValue(progress);
                }
                catch (EllerenException ellerenExpCatch)
                {
                    ellerenExpCatch.NtOutwithMode();
                }
                catch (Exception e1)
                {
                    ellerenExp.SetParameter(e1.Message);
                    ellerenExp.NtErrOutWithDialog();
                }
            }

            /// <summary>
            ///  ソフトウェア確認処理用スレッド
            /// </summary>
            /// <param name="sender">イベントの送信元クラスを参照する引数</param>
            /// <param name="e">イベントが送出した引数</param>
            private void doWorkCheck(Object sender, DoWorkEventArgs e)
            {
                EllerenException ellerenExp;
                ellerenExp = new EllerenException(className + (String)StringTable.DecodeText158());

                try
                {
                    // Arms the one-time cancel button re-enable in progressUpdate.
                    fstFlg = true;
                    ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());

                    //ソフトウェア情報の確認
                    Boolean found = _webI.getSoftware();
                    // A check cancelled while running leaves the status set by the cancel.
                    if (backgroundThreadUI.CancellationPending)
                    {
                        // Setting Cancel makes e.Cancelled true in runWorkerUI, which then leaves
                        // threadFlg and the counter alone. CancellationPending is read only after
                        // getSoftware returns, so a cancel never cuts the web call short.
                        e.Cancel = true;
                        return;
                    }
                    // When no software is found, the outcome depends on the status the web call
                    // left behind.
                    if (!found)
                    {
                        // A MAINTENANC status is kept, so doWorkUpdateUI takes its maintenance
                        // branch; the exception is only output, with no extra message.
                        if (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC)
                        {
                            throw ellerenExp;
                        }
                        // Any other status is replaced by ERROR_PRG, which makes doWorkUpdateUI
                        // show a warning and go back.
                        TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG;
                        ellerenExp.SetParameter(EllerenException.OUT_MODE_ERROUT, (String)StringTable.DecodeText197());
                        throw ellerenExp;
                    }
                }
                catch (EllerenException ellerenExpCatch)
                {
                    // Catching everything here means the completed event never carries an Error,
                    // so runWorkerUI runs the same way after success, not found, or failure.
                    ellerenExpCatch.NtOutwithMode();
                }
                catch (Exception e1)
                {
                    ellerenExp.SetParameter(e1.Message);
                    ellerenExp.NtErrOutWithDialog();
                }
                finally
                {
                    ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
                }
            }

            /// <summary>
            ///  ソフトウェア確認処理進捗イベント
            /// </summary>
            /// <param name="sender">イベントの送信元クラスを参照する引数</param>
            /// <param name="e">イベントが送出した引数</param>
            private void progressCheck(Object sender, ProgressChangedEventArgs e)
            {
                EllerenException ellerenExp;
                ellerenExp = new EllerenException(className + (String)StringTable.DecodeText157());
            }


            /// <summary>
            ///  ソフトウェア確認処理終了処理
            /// </summary>
            /// <param name="sender">イベントの送信元クラスを参照する引数</param>
            /// <param name="e">イベントが送出した引数</param>
            private void runWorkerUI(Object sender, RunWorkerCompletedEventArgs e)
            {
                EllerenException ellerenExp;
                ellerenExp = new EllerenException(className + (String)StringTable.DecodeText156());

                try
                {
                    // The completion handler runs after every check that was not cancelled,
                    // whatever its outcome.
                    ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());

                    // A cancelled check leaves the progress state to the cancel and to any new run.
                    if (e.Cancelled) return;

                    // The progress loop picks this up on its next pass and reports 100.
                    _intCounter = 100;

                    // wait an second so that the user can see
                    System.Threading.Thread.Sleep(1000);
                }
                catch (EllerenException ellerenExpCatch)
                {
                    ellerenExpCatch.NtOutwithMode();
                }
                catch (Exception e1)
                {
                    ellerenExp.SetParameter(e1.Message);
                    ellerenExp.NtErrOutWithDialog();
                }
                finally
                {
                    ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
                    // The early return for a cancelled check still passes through finally, so the
                    // guard keeps that check from clearing a flag that the cancel already cleared
                    // or a newer run has set.
                    if (!e.Cancelled) threadFlg = false;
                }

            }

		    /// <summary>
            ///  画面イベント処理
            /// </summary>
            /// <param name="eventID">イベントID</param>
            /// <param name="sender">イベントの送信元クラスを参照する引数</param>
            /// <param name="e">イベントが送出した引数</param>
		    public override void GenerateEvent(int eventID, object sender, EventArgs e)
		    {
                EllerenException ellerenExp;
                ellerenExp = new EllerenException(className + (String)StringTable.DecodeText039());

                try
                {
                    // Any event routed to this controller ends up in the finally block below, not
                    // only a cancel click.
                    ellerenExp.NtLogOut(1, (String)StringTable.DecodeText005());

                    //キャンセルボタン押下
                    if (eventID == TelriVik.Firmware.WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                    {
                        // The cancel button is disabled first, so it cannot be pressed again while
                        // the cancel proceeds.
                        ResetCancelButton(false);
                        // CancelAsync only raises CancellationPending; doWorkCheck notices it
                        // after its web call returns and then marks itself cancelled.
                        backgroundThreadUI.CancelAsync();
                        // The calling thread pauses for one second before the finally block stops
                        // the loop and sets the status.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (EllerenException ellerenExpCatch)
                {
                    ellerenExpCatch.NtOutwithMode();
                }
                catch (Exception e1)
                {
                    ellerenExp.SetParameter(e1.Message);
                    ellerenExp.NtErrOutWithDialog();
                }
                finally
                {
                    ellerenExp.NtLogOut(1, (String)StringTable.DecodeText006());
                    // For any eventID, this stops the progress loop and sets the status to CANCEL,
                    // so doWorkUpdateUI goes back a page when the progress worker ends.
                    threadFlg = false;
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                }
		    }

                //プログレスバー及び表示を更新する
                private void setProgressValue(int var)
                {
                    
                    // Only the upper end is capped; for example, 120 becomes 100 and 100 passes
                    // unchanged.
                    if(var > 100) var = 100;
                    
                    // This needs the panel that CreateProgressPage stored.
                    TelriVik.Firmware.WzdPanelPageProgress panel = (TelriVik.Firmware.WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
                    //プログレスバーの値を更新する
                    panel.setProgressValue(var);
                }

                //キャンセルボタンをセットする
                protected void ResetCancelButton(Boolean var)
                {
                    //パネルを確認する
                    TelriVik.Firmware.WzdPanelPageProgress panel = (TelriVik.Firmware.WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
                    //キャンセルボタン有効無効をセットする
                    panel.cancelbtnEnabled(var);
                    // Called with true from the first progress report after the check starts, and
                    // with false on a cancel click.
                    panel.SetdefaultActive();
                }

    }//End of Class  Firmware Update Wizard
}
