/*
 * Runs the progress page of a firmware-update wizard: it builds the progress panel, runs the
 * update on a BackgroundWorker and, when the worker finishes, moves the wizard forward or back
 * according to the status left in the shared ActionInfoFirmware singleton. CreateProgressPage
 * creates the panel, SetupProgressPage creates and wires the worker and localizes the panel, and
 * preProcessing starts the worker, so the three must run in that order. Progress reports move the
 * panel's bar, and a cancel click from the panel stops the worker and marks the shared status as
 * cancelled. Each entry point logs a start and end line through an EllerenException and reports
 * failures itself instead of throwing, returning false where it has a result.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;

using RenteLio.Localize;
using SolmeBex;
using TelriVik.Firmware;

using RenteLio.NtComDll;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;

namespace FirmwareUpdate
{
    /// ////
    ////
    //// Logic-Controller
    ////
    /// ////
    partial class FirmwareUpdateWizardCtrl : AbWzdCtrl
    {
        // Log level used for the start and end messages
        private const int LogLevelInfo = 1;

        // Prefix of the log messages of this class
        private string _m;

        /// <summary>
        /// Created anew in SetupProgressPage, started in preProcessing and asked to cancel in
        /// GenerateEvent.
        /// </summary>
        private BackgroundWorker bwUpdateFirmWareWorker;

        private int statusCode;

        /// <summary>
        /// Puts the base wizard's flags into their starting state and resolves the localized
        /// message texts once, so later code reads ready strings; the panel and the worker are not
        /// touched here.
        /// </summary>
        public FirmwareUpdateWizardCtrl()
        {

            _m = (string)StringTable.StringAt13632Length50();
            x_numMaxOfBussyCheck = 6;
            x_waitLongTimeOut = 5;

            this.loopWindowEvent = true;
            this.enableWindowEvent = false;
            this.updateComplete = false;
            this.FirmWareCanseledWithSendWindow = false;
            this.yamatoFnollowFlow = false;
            this.cancelRequested = false;
            this.errorOccurred = false;

            this.scan_all_plot_and_tcp = false;
            this.msgFirmWareFileNotfound = PropLocalize.propLiteral.getString( (string)StringTable.DecodeText017() );
            this.msgPulcuraWithDelete = PropLocalize.propLiteral.getString( (string)StringTable.DecodeText018() );
            this.msgPulcuraWithUpdate = PropLocalize.propLiteral.getString( (string)StringTable.DecodeText019() );
            this.isUSB1394badWorking = false;
        }



        /// ////
        ////
        //// Behavior
        ////
        /// ////

        /// <summary>
        /// プレ処理
        /// 継承元メソッドの中から自動的に呼び出される
        /// This method is automatically called from the inherited source method
        /// </summary>
        /// <returns>true/false</returns>
        protected override bool CreateProgressPage()
        {
            bool rts;

            rts = false;

            /// ログ開始
            EllerenException me = new EllerenException(_m + (string)StringTable.DecodeText015());
            try
            {
                me.NtLogOut( LogLevelInfo, (string)StringTable.DecodeText005() );

                //----------------------------------------
                // Panel
                //----------------------------------------
                this.panel_CurrentProgress = new WzdPanelPageProgress();

                // rts turns true only if the panel was created without an exception; both catch
                // blocks leave it false.
                rts = true;
            }
            catch (EllerenException sme)
            {
                // A EllerenException already holds its own message, so it reports itself; other
                // exceptions are wrapped in the method's own logger with their message attached.
                sme.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                // The end log line sits in finally so it is written whether the try block succeeds
                // or fails.
                me.NtLogOut( LogLevelInfo, (string)StringTable.DecodeText006());
            }
            return rts;
        }

        /// <summary>
        /// メッセージなどの表示処理
        /// 継承元メソッドの中から自動的に呼び出される
        /// This method is automatically called from the inherited source method
        /// </summary>
        /// <returns>true/false</returns>
        protected override bool SetupProgressPage()
        {
            bool rts;
            // The cast below assumes CreateProgressPage already stored a WzdPanelPageProgress in
            // panel_CurrentProgress; if not, the cast throws and the generic catch reports it.
            WzdPanelPageProgress panel = null;
            
            rts = false;

            EllerenException me = new EllerenException(_m + (string)StringTable.DecodeText009());
            try
            {
                me.NtLogOut( LogLevelInfo, (string)StringTable.DecodeText005() );

                //----------------------------
                // Event Initializer
                //----------------------------
                bwUpdateFirmWareWorker = new BackgroundWorker();
                // Progress reporting must be on, or ReportProgress from the work handler throws
                // InvalidOperationException; cancellation support is likewise required for the
                // CancelAsync call in GenerateEvent.
                bwUpdateFirmWareWorker.WorkerReportsProgress = true;
                bwUpdateFirmWareWorker.WorkerSupportsCancellation = true;
                // When RunWorkerAsync is called on the UI thread, ProgressChanged and
                // RunWorkerCompleted are raised back on that thread, so those handlers can touch
                // the panel and show message boxes directly.
                bwUpdateFirmWareWorker.DoWork += new DoWorkEventHandler(bwUpdateFirmWareWorker_DoWork);
                bwUpdateFirmWareWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwUpdateFirmWareWorker_RunWorkerCompleted);
                bwUpdateFirmWareWorker.ProgressChanged += new ProgressChangedEventHandler(bwUpdateFirmWareWorker_ProgressChanged);

                //-------
                // Panel
                //-------
                panel = (WzdPanelPageProgress)this.panel_CurrentProgress;

                panel.localizebtnCancel( PropLocalize.propLiteral.getString( (string)StringTable.DecodeText019() ) );
                panel.localizeLbAction( PropLocalize.propLiteral.getString( (string)StringTable.DecodeText191() ) );

                panel.localizeLbDetail("");
                panel.localizeLbPageMsg1("");
                panel.localizeLbPageMsg2("");

                // The cancel button starts hidden and disabled; SetCancelButtonState is the method
                // that changes its enabled state later.
                panel.cancelbtnVisible(false);
                panel.cancelbtnEnabled(false);
                // Hands this controller to the panel; GenerateEvent is the method that handles the
                // panel's cancel-click event ID.
                panel.setWzdCtrlInstance(this);

                rts = true;
            }
            catch (EllerenException sme)
            {
                sme.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut( LogLevelInfo, (string)StringTable.DecodeText006());
            }
            return rts;
        }
        /// <summary>
        /// プレ処理
        /// 
        /// </summary>
        /// <returns>true/false</returns>
        public override bool preProcessing()
        {
            bool rts = false;
            ///
            // ログ開始
            EllerenException me = new EllerenException(_m + (string)StringTable.DecodeText007());
            try
            {
                me.NtLogOut(LogLevelInfo, (string)StringTable.DecodeText005());

                // Background Worker Start
                this.bwUpdateFirmWareWorker.RunWorkerAsync();

                // True only means the worker was started; the update result arrives later in
                // bwUpdateFirmWareWorker_RunWorkerCompleted. If SetupProgressPage has not run, the
                // field is null and the generic catch reports it; calling RunWorkerAsync while the
                // worker is still busy throws InvalidOperationException, reported the same way.
                rts = true;
            }
            catch (EllerenException sme)
            {
                sme.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LogLevelInfo, (string)StringTable.DecodeText006());
            }
            return rts;
        }

        /// <summary>
        /// ポスト処理
        /// 
        /// </summary>
        /// <returns>true/false</returns>
        public override bool postProcessing()
        {
            bool rts = false;


            EllerenException me = new EllerenException(_m + (string)StringTable.DecodeText004());
            try
            {
                me.NtLogOut(LogLevelInfo, (string)StringTable.DecodeText005());

                // No work is done after the page here, so this returns true unless logging itself
                // throws.
                rts = true;
            }
            catch (EllerenException sme)
            {
                sme.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LogLevelInfo, (string)StringTable.DecodeText006());
            }
            return rts;
        }



        /// <summary>
        /// Update Process
        /// 
        /// </summary>
        void bwUpdateFirmWareWorker_ProgressChanged(object s, ProgressChangedEventArgs e)
        {
            EllerenException me = new EllerenException(_m + (string)StringTable.DecodeText163());
            try
            {
                // The percentage is whatever the work handler passed to ReportProgress;
                // bar_ProgressMax clamps it before it reaches the panel.
                bar_ProgressMax(e.ProgressPercentage);
            }
            catch (EllerenException sme)
            {
                sme.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
        }


        /// <summary>
        /// Update Process
        /// 
        /// </summary>
        void bwUpdateFirmWareWorker_RunWorkerCompleted(object s, RunWorkerCompletedEventArgs e)
        {
            EllerenException me = new EllerenException(_m + (string)StringTable.DecodeText161());
            try
            {
                ///
                // ログ開始
                me.NtLogOut(LogLevelInfo, (string)StringTable.DecodeText005());

                // The main window is refreshed before any branch is taken, whatever the outcome.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                // The outcome is read from the shared FirmwareUpdateInforStatus, not from
                // e.Cancelled, e.Error or e.Result, so the work handler has to leave its final
                // status there before it finishes.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                        // 更新結果問合せ成功
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK:
                        // A successful status query advances the wizard; the special ROM case also
                        // advances, and every other status shows a message and calls doBackEvent.
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                        // Portが複数検知された
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText187()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText188()),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText189()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText188()),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText179()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    // Same message, caption and back step as the PROTOPENNG case above.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText179()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
                        // ProgressWordID is set before UpdateMainWindow so the refresh sees the
                        // new value, and propNextPanelPageNo is set before doNextEvent so it is in
                        // place when the wizard advances.
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NORMAL;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        this.propNextPanelPageNo = 21;
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                        // その他のエラー
                    default:
                        // Also reached by DW_FWUP_STATUS_CANCEL, the value GenerateEvent stores
                        // after a cancel click, unless the status is changed again before this
                        // handler runs.
                        MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText165()),
                            PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException sme)
            {
                sme.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LogLevelInfo, (string)StringTable.DecodeText006());
            }
        }

        /// <summary>
        /// カウントの %アップ
        /// </summary>
        private void bar_ProgressMax(int xx)
        {
            WzdPanelPageProgress panel = null;

            panel = (WzdPanelPageProgress)this.panel_CurrentProgress;

            // Only the upper end is clamped: 130 becomes 100, while 40, or any value at or below
            // 100, passes through unchanged.
            if (xx > 100)
            {
                xx = 100;
            }

            panel.setProgressValue(xx);
        }

        /// <summary>
        /// GenerateEvent calls this with false at the start of a cancel, before the worker is asked
        /// to stop.
        /// </summary>
        protected void SetCancelButtonState(Boolean enflg)
        {
            WzdPanelPageProgress panel = null;
            
            panel = (WzdPanelPageProgress)this.panel_CurrentProgress;
            panel.cancelbtnEnabled(enflg);

            // Foucus Cliar for ENTER KEY 
            panel.SetdefaultActive();
        }


        /// ////
        ////
        //// DialogOperation
        ////
        /// ////

        /// <summary>
        /// Call back from the progress panel
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException me = new EllerenException(_m + (string)StringTable.DecodeText039());
            try
            {
                me.NtLogOut( LogLevelInfo, (string)StringTable.DecodeText005() );

                // Only EVENTID_CANCEL_CLICK has a case here.
                switch (eventID)
                {
                    case WzdPanelPageProgress.EVENTID_CANCEL_CLICK:

                        // The button is disabled first; CancelAsync only sets CancellationPending,
                        // so the worker stops only when its work handler checks that flag.
                        this.SetCancelButtonState(false);

                        // Background Worker Stop
                        this.bwUpdateFirmWareWorker.CancelAsync();

                        System.Threading.Thread.Sleep(1000);

                        break;
                }
            }
            catch (EllerenException sme)
            {
                sme.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut( LogLevelInfo, (string)StringTable.DecodeText006() );
                // Written in finally after the end log line, so the shared status becomes
                // DW_FWUP_STATUS_CANCEL whichever way the try block ends.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }
    }
}
