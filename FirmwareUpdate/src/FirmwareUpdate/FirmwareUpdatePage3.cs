/*
 * Drives the progress step of the firmware wizard. The constructor sets the page count, start page
 * and localized button captions. CreateProgressPage builds the progress panel,
 * InitializeProgressPage wires a BackgroundWorker and localizes that panel, and preProcessing
 * starts the worker; they must run in that order, because each later step uses the panel or worker
 * that an earlier one stored. Progress reports are capped and shown on the panel's bar. On
 * completion, the shared ActionInfoFirmware status decides the next move: forward, a dialog and
 * then back, or page 20. Each method reports failures through EllerenException instead of letting
 * them escape.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using SolmeBex;
using RenteLio;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using TelriVik.Firmware;
using RenteLio.NtComDll;

//---------------------------------------------------------
// UiPageProgress生成クラス
//---------------------------------------------------------
namespace FirmwareUpdate
{
	/// <summary>
	/// Firmware UiPageProgress生成クラス
	/// </summary>
	/// <remarks>
	/// CUG3F343：AbWzdCtrl継承基本クラス化
	/// </remarks>
	partial class FirmwareUpdatePage3 : AbWzdCtrl
	{
        /// <summary>
        /// Prefix joined with a per-method segment to name each EllerenException context; it is set
        /// once in the constructor, so every later method depends on the constructor having run.
        /// </summary>
        string ms3F343;
		/// <summary>
		/// Stays null until InitializeProgressPage creates it, so calling preProcessing or clicking
		/// cancel before then ends in the generic exception branch with an error dialog.
		/// </summary>
		private System.ComponentModel.BackgroundWorker _background_worker;
        private int FIRMWARE_3F343; // CUG3F343

        /// <summary>
        /// CUG3F343：コンストラクタ(Fw3F343)
        /// 継承クラスのパネルページ管理コントローラ構築
        /// </summary>
        public FirmwareUpdatePage3()
        {
            ms3F343 = (string)StringTable.DecodeSegment125();

            //---------------------------------------------------------
            // メンバ初期化
            //---------------------------------------------------------

            // パネルページ数
            propTotalPageNo = 6;

            // 初期表示ページNo.
            propStartPanelPageNo = 5;

            // メインコントローラUI表示
            propMainwindowVisible = true;

            // WIZARDボタン押下フラグ
            propWizardButton_OnBack = false;
            propWizardButton_OnBackCancel = false;
            propWizardButton_OnNext = false;
            propWizardButton_OnNextOk = false;
            propWizardButton_OnNextFinish = false;
            propWizardButton_OnNextSkip = false;
            propWizardButton_OnNextAuto = false;

            // 強制的にボタンにローカライズ値を入れる。（ボタンのデザイナのローカライズが効いてないため暫定）
            propWizW_buttonCancelEnabled = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment002());
            // Captions are read through the literal localizer at construction time, so they use
            // the language that is active when this object is created.
            propWizW_buttonNextEnabled = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment003());
            propWizW_buttonBackEnabled = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());

            // リトライフラグは　"FALSE"
            mwb_Retry = false;

            return;
        }

        /// <summary>
        /// CUG3F343：パネルページ生成オーバーライド(Fw3F343)
        /// </summary>
        /// <returns>true=成功/false=失敗</returns>
        protected override bool CreateProgressPage()
        { // CUG3F343
            // Stays false unless the panel object is created, so the wizard sees failure whenever
            // either catch branch runs.
            bool ret = false;

            // Built before the try so the finally block can always write the closing log line,
            // even after a failure.
            EllerenException nwe = new EllerenException(ms3F343 + (string)StringTable.DecodeSegment044());
            try
            {
                // ログ出力
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // Pageクラスのインスタンス
                propWzdPanelPage = new TelriVik.Firmware.WzdPanelPageProgress();
                // The instance stored in propWzdPanelPage is what InitializeProgressPage, the
                // progress handler and SetCancelEnabled later cast back to WzdPanelPageProgress.
                ret = true;
            }
            catch (EllerenException me)
            {
                // Framework exceptions report themselves; any other exception is wrapped below and
                // shown in a dialog, and both paths return false.
                me.NtOutwithMode();
                
            }
            catch (Exception e)
            {
                // Only the exception's message is handed to the wrapper.
                nwe.SetParameter(e.Message);
                nwe.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return ret;
        } // CUG3F343

        /// <summary>
        /// CUG3F343：パネルページ初期化オーバーライド(Fw3F343)
        /// </summary>
        /// <returns>true=成功/false=失敗</returns>
        protected override bool InitializeProgressPage()
        { // CUG3F343
            bool ret = false;

            WzdPanelPageProgress page = null;


            EllerenException nwe = new EllerenException(ms3F343 + (string)StringTable.DecodeSegment042());
            try
            {
                // ログ出力
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // 動作準備
                _background_worker = new System.ComponentModel.BackgroundWorker();
                // Must be enabled before the worker starts, or a ReportProgress call from the work
                // handler throws InvalidOperationException.
                _background_worker.WorkerReportsProgress = true;
                _background_worker.WorkerSupportsCancellation = true;
                // DoWork runs on a pool thread, while ProgressChanged and RunWorkerCompleted are
                // raised through the synchronization context captured when the worker starts; this
                // is what lets those two handlers touch the panel and show dialogs.
                _background_worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._background_worker_DoWork);
                _background_worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._background_worker_RunWorkerCompleted);
                _background_worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this._background_worker_ProgressChanged);

                // パネルページクラスのポインタを返す
                // (共通表示パネル領域上に自パネルを表示するので、ポインタを継承クラスに返してやる必要がある)
                page = (WzdPanelPageProgress)propWzdPanelPage;

                // ローカライズ文字列のセット
                page.localizebtnCancel(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004()));

                // Only the action label receives localized text; the detail and the two message
                // labels are blanked.
                page.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment102()));
                page.localizeLbDetail("");
                page.localizeLbPageMsg1("");
                page.localizeLbPageMsg2("");

                //  Cancel ボタン非表示
                page.cancelbtnVisible(false);
                // The cancel button starts hidden and disabled; SetCancelEnabled later changes
                // only its enabled state, never its visibility.
                page.cancelbtnEnabled(false);

                // 親インスタンスの登録
                page.setWzdCtrlInstance(this);

                // True only after every setup step has completed, including registering this
                // controller with the panel.
                ret = true;
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception e)
            {
                nwe.SetParameter(e.Message);
                nwe.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return ret;
        } // CUG3F343

        /// <summary>
        /// CUG3F343：前処理オーバーライド(Fw3F343)
        /// 継承クラスに対する前処理イベント
        /// </summary>
        /// <returns>true=成功/false=失敗</returns>
        public override bool preProcessing()
        { // CUG3F343
            bool ret = false;

            EllerenException nwe = new EllerenException(ms3F343 + (string)StringTable.DecodeSegment041());
            try
            {
                // ログ出力
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // バックグラウンド処理開始
                _background_worker.RunWorkerAsync();
                // RunWorkerAsync returns at once, so true means only that the check started; its
                // outcome arrives later in the completion handler. A second call while the worker
                // is still busy throws InvalidOperationException, which the generic branch turns
                // into an error dialog and false.
                ret = true;
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception e)
            {
                nwe.SetParameter(e.Message);
                nwe.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return ret;
        } // CUG3F343

        /// <summary>
        /// CUG3F343：後処理オーバーライド(Fw3F343)
        /// 継承クラスに対する後処理イベント
        /// </summary>
        /// <returns>true=成功/false=失敗</returns>
        public override bool postProcessing()
        { // CUG3F343
            bool ret = false;

            EllerenException nwe = new EllerenException(ms3F343 + (string)StringTable.DecodeSegment040());
            try
            {
                // ログ出力
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // No cleanup is done here; the method only logs entry and exit and reports
                // success.
                ret = true;
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception e)
            {
                nwe.SetParameter(e.Message);
                nwe.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return ret;
        } // CUG3F343
        
        /// <summary>
        /// Runs once for each ReportProgress call and copies the percentage to the panel's bar
        /// after capping it.
        /// </summary>
        void _background_worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        { // CUG3F343
            EllerenException nwe = new EllerenException(ms3F343 + (string)StringTable.DecodeSegment032()); // CUG3F343

            try
            {
                // UI更新
                WzdPanelPageProgress page = null;
                page = (WzdPanelPageProgress)propWzdPanelPage;

                int show_ratio;
                show_ratio = e.ProgressPercentage;
                // Only the upper bound is applied: a report of 130 is shown as 100, while 40
                // passes through unchanged.
                if (show_ratio > 100)
                {
                    show_ratio = 100;
                }
                page.setProgressValue(show_ratio);
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                nwe.SetParameter(ex.Message);
                nwe.NtErrOutWithDialog();
            }
        } // CUG3F343

        /// <summary>
        /// Runs after the work handler returns and turns the status it left in ActionInfoFirmware
        /// into the wizard's next move.
        /// </summary>
        void _background_worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        { // CUG3F343
            EllerenException nwe = new EllerenException(ms3F343 + (string)StringTable.DecodeSegment021()); // CUG3F343

            try
            {
                // log out
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment006());
                // On step 3 the progress wording is switched before the main window is refreshed;
                // other step numbers keep their current wording.
                if (ActionInfoFirmware.Instance.StepNumber == 3)
                {
                    ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_STEP3_UPDATE;
                }

                // メインウィンドウ更新
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                // Each status leads to exactly one navigation call. Only DEVICE_GETOK and
                // SPECIAL_ROM go forward; every other value, including any not listed, shows a
                // dialog and goes back.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK:
                       InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    // PLURAL and NOPRINTER show warnings with different messages but the same
                    // caption.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment029()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment030()), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                       InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment031()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment030()), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // PROTOPENNG and DEVICE_GET_STATAS show the same error message and caption.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment026()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment026()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // The wording is changed and the window is refreshed before navigating, and
                    // propNextPanelPageNo is set to 20 so that doNextEvent targets that page.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NOTSUPORTPRN;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        this.propNextPanelPageNo = 20;
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    // Catches every status without its own case, such as DW_FWUP_STATUS_CANCEL,
                    // and shows a generic error before stepping back.
                    default:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment080()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                       InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException me)
            {
                // If an exception is thrown before the navigation call inside the switch, that
                // call is skipped and the wizard stays on this page.
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                nwe.SetParameter(ex.Message);
                nwe.NtErrOutWithDialog();
            }
            finally
            {
                // log out
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }
        } // CUG3F343

        /// <summary>
        /// CUG3F343：GenerateEventオーバーライド(Fw3F343)
        /// </summary>
        /// <param name="eventID">EVENT ID</param>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        override public void GenerateEvent(int eventID, object sender, EventArgs e)
        { // CUG3F343

            EllerenException nwe = new EllerenException(ms3F343 + (string)StringTable.DecodeSegment046()); // CUG3F343

            // On a cancel click, the disabling of the button, the cancel request and a 1000 ms
            // pause all run on the calling thread, so that thread is held for the pause.
            try
            {
                // log out
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment006());

                // 押下されたのがCANCELボタンなら
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    // ユーザに押下不可にしておいて注意を引いてやる
                    SetCancelEnabled(false);

                    // 過去は中断する術が無かったが、CUG3F343ではできるようにしてみた
                    //   （バックグラウンドワーカスレッド以外でボタン押下なので出来る）
                    _background_worker.CancelAsync();

                    // ダミーでずらす
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                nwe.SetParameter(ex.Message);
                nwe.NtErrOutWithDialog();
            }
            finally
            {
                // log out
                nwe.NtLogOut(1, (string)StringTable.DecodeSegment015());
                // Written in finally, so it is set even when the steps above throw. CANCEL has no
                // case in the completion switch, so if it is still set when the worker finishes,
                // that handler falls to its default branch.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
            return;
        } // CUG3F343

        /// <summary>
        /// CUG3F343 キャンセルボタンコントロールステータスセット
        /// </summary>
        /// <param name="status">true=押下可/false=押下不可</param>
        protected void SetCancelEnabled(bool status)
        { // CUG3F343


            // The cast assumes CreateProgressPage stored a WzdPanelPageProgress. This method has
            // no handler of its own, so any exception from the cast or the panel calls goes back
            // to the caller's catch blocks.
            WzdPanelPageProgress page = null;

            // 共通インスタンスポインタ返却
            page = (WzdPanelPageProgress)propWzdPanelPage;

            // ユーザに押下不可にしておいて注意を引いてやる
            page.cancelbtnEnabled(status);

            // プログレスをデフォルト動作して行く
            page.SetdefaultActive();

            return;
        } // CUG3F343
	}
}
