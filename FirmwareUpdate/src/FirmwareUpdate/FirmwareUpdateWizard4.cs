/*
 * Fetches firmware update information from a web service on a background thread while animating a
 * progress bar, then moves the wizard according to the status it leaves behind. CreateProgressPage
 * builds the page and SetupProgressWorkers wires two BackgroundWorkers, so both must run before
 * preProcessing, which encodes locale, product number and version and starts the import worker.
 * The import worker starts the read worker, which calls the service, and then loops raising the
 * progress value until _isReading is cleared by the read completion or by the cancel event. The
 * shared ActionInfoFirmware.Instance.FirmwareUpdateInforStatus decides both what
 * Import_RunWorkerCompleted does and which page postProcessing picks next.
 */
using System;
using SolmeBex;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using RenteLio.Code;
using RenteLio.Network.WinNetworkCtrl;
using System.Windows.Forms;
using TelriVik.Firmware;
using System.ComponentModel;
using System.Threading;

namespace FirmwareUpdate
{

    /// <summary>
    /// TaskCtrl_03Entry to Run
    /// </summary>
    /// <remarks>
    /// 作業手順
    /// </remarks>
    class FirmwareUpdateWizard4 : AbWzdCtrl 
    {
		/// <summary>
        /// 区分名称
        /// </summary>
        private string clsName = (string)StringTable.DecodeText242();

        /// <summary>
        /// Runs the progress loop in Import_DoWork; it is created in SetupProgressWorkers, so
        /// calling preProcessing before setup ends in the general catch and a false return.
        /// </summary>
        BackgroundWorker _bgw = null;				/// バックグラウンドワーカー
		/// <summary>
		/// Performs the web fetch in Read_DoWork; it is started from inside Import_DoWork, a pool
		/// thread with no UI synchronization context, so its completion handler also runs on a pool
		/// thread.
		/// </summary>
		BackgroundWorker _bgwRead = null;			/// バックグラウンドワーカー
        /// <summary>
        /// Keeps the Import_DoWork loop running; it is written by three threads: the import worker,
        /// the read completion and the cancel event.
        /// </summary>
        bool _isReading = true;
		/// <summary>
		/// Loop progress value: it steps 1 to 90 in Import_DoWork, and Read_RunWorkerCompleted then
		/// forces it to 100 so the loop reports a full bar.
		/// </summary>
		int  _progress_count = 0;
		/// <summary>
		/// Set by Read_DoWork when the fetch starts; the next import progress change re-enables the
		/// cancel button once and clears it.
		/// </summary>
		bool _inFirst = false;

        /// <summary>
        /// Carries the encoded locale, product number and version into getSoftware; preProcessing
        /// creates a new one each time.
        /// </summary>
        WebMethodInstance _webMethodInstance = null;

        /// <summary>
        /// Intstance
        /// </summary>
        /// <remarks>
        /// create instance
        /// </remarks>
		public FirmwareUpdateWizard4() : base()
        {
            // The progress page is set for the base class; after this page, postProcessing routes
            // to page 4, 5 or 20.
            propPanelPageCount				= 4;
            propPanelPageProgress			= 3;

            // Only the confirm-error flag starts set; every check, page-move and cancel flag
            // starts cleared.
            propFlgConfirmError				= true;		/// 確認ダイアログエラーフラグ
            propFlgConfirmCancel			= false;	/// 確認ダイアログキャンセルフラグ
            propFlgPageCheck				= false;	/// 遷移チェックフラグ
            propFlgPageBack					= false;	/// 戻る遷移チェックフラグ
            propFlgPageNext					= false;	/// 次へ遷移チェックフラグ
            propFlgCheck					= false;	/// チェックフラグ
            propFlgErrorCode				= false;	/// エラーフラグ
            propFlgPageCancel				= false;

            // Wizard name and both titles come from the localized literal table by encoded key.
            propWzdCtrlName					= PropLocalize.propLiteral.getString(StringTable.DecodeText017());	/// ウィザード名称
            propTitle1						= PropLocalize.propLiteral.getString(StringTable.DecodeText018());	/// 処理名・起動対象１
            propTitle2						= PropLocalize.propLiteral.getString(StringTable.DecodeText019());	/// 概要・起動対象２

            // GenerateEvent does not set this flag; a cancel is recorded in
            // FirmwareUpdateInforStatus instead.
            flgCancel						= false;	/// キャンセルフラグ
        }



        /// <summary>
        /// Pre-processing TaskCtrl
        /// </summary>
        /// <returns></returns>
        protected override bool CreateProgressPage()
        {
            // Stays false if anything is thrown, so the base wizard sees a failed page creation.
            bool ret = false;
            // The same object logs entry and exit and, when thrown, carries the error message and
            // output mode.
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText015());

            try
            {
                mResult.NtLogOut(1, StringTable.DecodeText005());
                propPanelPage = new WzdPanelPageProgress();
                // Reset so the cancel-button re-enable in Import_ProgressChanged waits for a new
                // fetch to begin.
                _inFirst = false;
                ret = true;
            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();//初期化時はNtOutwithModeを使う。
            }
            catch (Exception e)
            {
                mResult.SetParameter(e.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());

            }
            return ret;
        }

        /// <summary>
        /// TaskCtrl_09Initialize TaskCtrl
        /// </summary>
        /// <returns></returns>
        protected override bool SetupProgressWorkers()
        {
            bool ret = false;
            WzdPanelPageProgress page = null;
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText009());

            try
            {
                mResult.NtLogOut(1, StringTable.DecodeText005());
                // The import worker reports progress to drive the bar and can be cancelled, though
                // only the read worker is cancelled in this class.
                _bgw = new BackgroundWorker();
                _bgw.WorkerReportsProgress = true;
                _bgw.DoWork += new DoWorkEventHandler(Import_DoWork);
                _bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Import_RunWorkerCompleted);
                _bgw.ProgressChanged += new ProgressChangedEventHandler(Import_ProgressChanged);
                //キャンセル可能にする
                _bgw.WorkerSupportsCancellation = true;

                // The read worker is wired the same way, and its cancellation is requested by the
                // page's cancel button through GenerateEvent.
                _bgwRead = new BackgroundWorker();
                //キャンセル可能にする
                _bgwRead.WorkerSupportsCancellation = true;
                _bgwRead.WorkerReportsProgress = true;
                _bgwRead.DoWork += new DoWorkEventHandler(Read_DoWork);
                _bgwRead.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Read_RunWorkerCompleted);
                _bgwRead.ProgressChanged += new ProgressChangedEventHandler(Read_ProgressChanged);
                // The cast needs propPanelPage to be the WzdPanelPageProgress that
                // CreateProgressPage created; otherwise the general catch returns false.
                page = (WzdPanelPageProgress)propPanelPage;
				
                // The cancel button label uses the same key as propTitle2 in the constructor.
                page.localizebtnCancel(PropLocalize.propLiteral.getString(StringTable.DecodeText019()));				// キャンセルボタン	
                page.localizeLbAction(PropLocalize.propLiteral.getString(StringTable.DecodeText203()));				// 更新中ラベル
				
                // Detail and message labels start empty; nothing in this class fills them later.
                page.localizeLbDetail("");			// 詳細ラベル1	
                page.localizeLbPageMsg1("");		// 標準ラベル1
                page.localizeLbPageMsg2("");		// 標準ラベル2

                page.cancelbtnVisible(true);
                page.cancelbtnEnabled(true);

                // Registers this controller with the page so its cancel click can reach
                // GenerateEvent.
                page.setWzdCtrlInstance(this);

                ret = true;
            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();
            }
            catch (Exception e)
            {
                mResult.SetParameter(e.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());

            }
            return ret;
        }

        /// <summary>
        /// 前処理
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// コード変換後、取込み処理（バックグラウンド）を開始する
        /// </remarks>
        public override bool preProcessing()
        {
            bool ret = false;
            string localeId = null;
            string productNo = null;
            string fwupVersion = null;
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText007());

            try
            {
                mResult.NtLogOut(1, StringTable.DecodeText005());
                // A fresh instance per run so values from an earlier run are not reused.
                _webMethodInstance = new WebMethodInstance();

                // Each of the three values is encoded with CODE_FLG1_NW; a failed conversion
                // throws mResult with its own message, the catch reports it, and the worker is
                // never started.
                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.LocaleID, out localeId))
                {
                    mResult.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.DecodeText200());
                    throw mResult;
                }
                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.productNo, out productNo))
                {
                    mResult.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.DecodeText201());
                    throw mResult;
                }
                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.fwupVersion, out fwupVersion))
                {
                    mResult.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.DecodeText202());
                    throw mResult;
                }

                // The encoded values are set before the worker starts because Read_DoWork reads
                // them through getSoftware.
                _webMethodInstance.propLocaleID = localeId;
                _webMethodInstance.propProductNo = productNo;
                _webMethodInstance.propfwupVersion = fwupVersion;

                // Returns at once; the outcome arrives later in Import_RunWorkerCompleted, and a
                // call while the worker is still busy throws InvalidOperationException into the
                // general catch.
                _bgw.RunWorkerAsync();
                ret = true;
            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();
            }
            catch (Exception e)
            {
                mResult.SetParameter(e.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());
            }
            return ret;
        }

        /// <summary>
        /// 後処理
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 更新状態により次のページを決める
        /// </remarks>
        public override bool postProcessing()
        {
            bool ret = false;
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText004());

            try
            {
                mResult.NtLogOut(1, StringTable.DecodeText005());
                // EXIST_PRG leads to page 4 and NONE_PRG to page 5; every other status, including
                // MAINTENANC, ERROR_PRG and CANCEL, leads to page 20.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG:
                        propNextPanelPageNo = 4;
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG:
                        propNextPanelPageNo = 5;
                        break;
                    default:
                        propNextPanelPageNo = 20;
                        break;
                }
                ret = true;
            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();
            }
            catch (Exception e)
            {
                mResult.SetParameter(e.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());
            }
            return ret;
        }

        /// <summary>
        /// Import実行処理（バックグラウンド） 
        /// </summary>
        /// <remarks>
        /// メイン処理
        /// </remarks>
        private void Import_DoWork(object sender, DoWorkEventArgs e)
        {
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText164());

            try
            {
                mResult.NtLogOut(1, StringTable.DecodeText005());
                //==ネットワーク接続チェック==
                if (!WinNetworkCtrl.IsNetworkAvailable()) 
                {
                    mResult.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.DecodeText199());
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                    mResult.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString(StringTable.DecodeText025()));
                    throw mResult;
                }

                // Set before the read worker starts, so a fetch that ends quickly cannot have its
                // cleared flag overwritten and leave the loop running forever.
                _isReading = true;

                // 更新中ゲージバー用設定
                _progress_count = 0;

                 // データ取込み開始
                _bgwRead.RunWorkerAsync();

                // 更新中ゲージバー 0-90%
                while (_isReading)
                {
                    if (_progress_count < 90)
                    {
                        // 10%→90%
                        _progress_count = _progress_count + 1;
                        _bgw.ReportProgress(_progress_count);							// 10-90%
                    }
                    else if (_progress_count == 100)
                    {
                        _bgw.ReportProgress(_progress_count);							// 100%
                    }
                    Application.DoEvents();												// メッセージの処理
					Thread.Sleep(100);
                }

            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();
            }
            catch (Exception er)
            {
                mResult.SetParameter(er.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());
            }

        }

        /// <summary>
        /// ProcBar更新　
        /// </summary>
        /// <remarks>
        /// 定期的にコールバックが呼ばれ Progress Bar を更新する
        /// </remarks>
        private void Import_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText163());

            try
            {
                // Runs on the import worker's reporting context; the first report after the fetch
                // begins turns the cancel button back on after GenerateEvent or page setup changed
                // it.
                if(_inFirst)
                {
                    SetCancelButtonState(true);
                    _inFirst = false;
                }
                this.ProgressValue(e.ProgressPercentage);

            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();
            }
            catch (Exception er)
            {
                mResult.SetParameter(er.Message);
                mResult.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Import完了通知（バックグラウンド）
        /// </summary>
        /// <remarks>
        /// Importの完了
        /// </remarks>
        private void Import_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText161());
            try
            {
                mResult.NtLogOut(1, StringTable.DecodeText005());
                // EXIST_PRG, NONE_PRG and MAINTENANC each set a progress word, refresh the main
                // window and move forward; ERROR_PRG shows a warning box and goes back; any other
                // status, including CANCEL, goes back silently.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_PROGRAMUP;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG:
                        MessageBox.Show(PropLocalize.propMessage.getString(StringTable.DecodeText198()), PropLocalize.propLiteral.getString(StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NORMAL;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_MAINTENANC;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    default:
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();
            }
            catch (Exception er)
            {
                mResult.SetParameter(er.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());

            }
        }

		/// <summary>
        /// データの取込み  
        /// </summary>
        /// <remarks>
		/// ファームウェア更新情報を取得します。
        /// </remarks>
        private void Read_DoWork(object sender, DoWorkEventArgs e)
        {
			EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText158());

            try
            {
                //データ取込み
                _inFirst = true;
                mResult.NtLogOut(1, StringTable.DecodeText005());

                // Blocks until the service returns; cancellation is checked only afterwards, so a
                // cancel clicked during the call takes effect once getSoftware comes back.
                bool fetched = _webMethodInstance.getSoftware();
                if (_bgwRead.CancellationPending)
                {
                    e.Cancel = true;
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                    return;
                }
                // If the fetch fails and the status is already MAINTENANC, mResult is rethrown
                // without a new message, so that status survives; any other failure becomes
                // ERROR_PRG.
                if (!fetched)
                {
                    if(ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC)
                    {
                        throw mResult;
                    }
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG;
                    mResult.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.DecodeText197());
                    throw mResult;
                }

            }
            catch (EllerenException mRep)
            {
                // Errors are handled here, so the read completion handler never receives an error
                // in its event arguments.
                mRep.NtOutwithMode();
            }
            catch (Exception er)
            {
                mResult.SetParameter(er.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());

            }

        }

        /// <summary>
        /// ProcBar更新　
        /// </summary>
        private void Read_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText157());
        }

        /// <summary>
        /// データの取込み完了通知
        /// </summary>
        /// <remarks>
        /// データの取込みの完了
        /// </remarks>
        private void Read_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText156());
            try
            {
                mResult.NtLogOut(1, StringTable.DecodeText005());

                //==100%==
                _progress_count = 100;
                Thread.Sleep(1000);

            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();
            }
            catch (Exception er)
            {
                mResult.SetParameter(er.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());

                //==動期的にコールバックが呼ばれるスレッドを終了させる==
                _isReading = false;
            }
        }

        /// <summary>
        /// ProcBar更新　
        /// </summary>
        private void ProgressValue(int percent)
        {
            WzdPanelPageProgress page = null;

            // プログレスバーの値を更新
            page = (WzdPanelPageProgress)propPanelPage;

            // プログレスバーの終了
            if (percent >100)
            {
                percent = 100;
            }
            page.setProgressValue(percent);
            
        }

        /// <summary>
        /// キャンセルボタンの使用制御
        /// </summary>
        protected void  SetCancelButtonState(bool flag)
        {
            WzdPanelPageProgress page = null;

            page = (WzdPanelPageProgress)propPanelPage;

            // Also resets the page's default active control after the button state changes.
            page.cancelbtnEnabled(flag);
            page.SetdefaultActive();
        }
			
		/// <summary>
        /// イベント受信
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        ///　WzdPanelPageProgress.csからのキャンセルボタンイベント
		///  AbWzdCtrlのオーバーライド
        /// </remarks>
        public override void GenerateEvent(int eventID,object sender,System.EventArgs e)
        {
			EllerenException mResult = new EllerenException(clsName + StringTable.DecodeText039());
            
			try
            {
                mResult.NtLogOut(1, StringTable.DecodeText005());
                
				//==キャンセルボタン==
				if(eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
				{
					this.SetCancelButtonState(false);
                    _bgwRead.CancelAsync();                  
                    System.Threading.Thread.Sleep(1000);
				}
            }
            catch (EllerenException mRep)
            {
                mRep.NtOutwithMode();
            }
            catch (Exception er)
            {
                mResult.SetParameter(er.Message);
                mResult.NtErrOutWithDialog();
            }
            finally
            {
                mResult.NtLogOut(1, StringTable.DecodeText006());
				// This finally block runs for every event ID that reaches this method, so any
				// event stops the progress loop and marks the status CANCEL.
				_isReading = false;
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }
    }
}
