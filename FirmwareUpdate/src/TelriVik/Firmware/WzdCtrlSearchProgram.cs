/*
 * Runs the firmware wizard step that asks a web service whether an update program exists, shows a
 * progress bar meanwhile, and then moves the wizard on or back by the result. The code needs
 * createPanelPage, then initPanelPage, then preProcessing: initPanelPage casts the panel that
 * createPanelPage builds, and preProcessing starts a worker that initPanelPage creates. The waiter
 * worker checks the network, starts the executer worker for the service query, and ticks the bar
 * until a shared flag is cleared, either by the executer's completion or by a cancel. The firmware
 * status in ActionInfoFirmware carries the outcome: the executer, the network check or a cancel
 * sets it, and the waiter's completion handler and postProcessing read it to pick the next page.
 */
using System;
using System.Windows.Forms;

using SolmeBex;

using RenteLio.EllerenExcept;
using RenteLio.Localize;
using RenteLio.ComConst;
using RenteLio.Code;
using RenteLio.Network.WinNetworkCtrl;

namespace TelriVik.Firmware
{
    /// <summary>
    /// S902 Wizard Control class(Search ProgramUp Module)
    /// </summary>
    class WzdCtrlSearchProgram : AbWzdCtrl
    {
        /// <summary>
        /// Worker whose DoWork checks the network, starts the executer and ticks the progress bar;
        /// its completion handler moves the wizard on or back by the firmware status.
        /// </summary>
        private System.ComponentModel.BackgroundWorker i_BkWkWaitter;

        /// <summary>
        /// Worker that runs the service query; its completion handler sets progress to 100 and
        /// clears the loop flag that the waiter polls.
        /// </summary>
        private System.ComponentModel.BackgroundWorker i_BkWkExcuter;

        /// <summary>
        /// Service client that each preProcessing call creates anew and loads with the encoded
        /// locale, product number and update version before the query runs.
        /// </summary>
        private WebMethodInstance i_WebSeviceCtrl;

        /// <summary>
        /// Progress percentage shared by the waiter thread and the executer's completion handler:
        /// the waiter raises it from 0 one step at a time up to 90, and only the completion handler
        /// sets 100.
        /// </summary>
        private int i_progressCount;

        /// <summary>
        /// Set by the executer when its query starts and cleared by the first waiter progress
        /// report after that, so the panel's cancel button is enabled only once a query is running.
        /// </summary>
        private bool i_CancelReady;

        /// <summary>
        /// Prefix for the context name of every log and error raised in this class.
        /// </summary>
        private string i_className = "WzdCtrlSearchProgram";

        /// <summary>
        /// Keeps the waiter loop running; each waiter run sets it, and it is cleared by an executer
        /// that finished without cancelling or by GenerateEvent.
        /// </summary>
        private bool i_IsbkWkExcuterRun = true;

        /// <summary>
        /// Constructer's method
        /// </summary>
        public WzdCtrlSearchProgram()
        {
            // This is wizard page 3 and by default leads to page 4, the same page postProcessing
            // picks when an update program exists.
            wzdPnlPangeNextNo = 4;
            wzdPnlPageNo = 3;

            //---------------------
            // Enable BackCtrl
            //---------------------
            isBackground = true;
            isLastPanel = false;

            // All wizard-frame buttons are disabled and hidden; the only button on this page is
            // the panel's own cancel button set up in initPanelPage.
            isNextButton = false;
            isBackButton = false;
            isCancelButton = false;

            isNextBtnVisible = false;
            isBackBtnVisible = false;
            isCancelBtnVisible = false;
            
            nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            //---------------------
            // Disable BackCtrl
            //---------------------
            isDisplayBackCtrl = false;
        }

        /// <summary>
        /// Create page panel method
        /// </summary>
        protected override bool createPanelPage()
        {
            bool ret = false;
            // Each method builds its own exception object named after itself; it serves both as
            // the Start/End logger and as the error reported on failure.
            EllerenException ellerenEx = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                ellerenEx.NtLogOut(1, "Start--->");

                // The cancel-ready flag is reset with the new panel, so a value left from a
                // previous visit can't enable the cancel button before a new query starts.
                objUserControl = new WzdPanelPageProgress();
                i_CancelReady = false;

                // ret stays false if anything above throws; both catch branches report the error
                // and the method returns false.
                ret = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                ellerenEx.SetParameter(e.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
            }

            return (ret);
        }

        /// <summary>
        /// Initialize page panel method
        /// </summary>
        protected override bool initPanelPage()
        {
            bool ret = false;
            WzdPanelPageProgress objWzdPnlProgress = null;
            EllerenException ellerenEx = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                ellerenEx.NtLogOut(1, "Start--->");

                // BackGround Processing
                i_BkWkWaitter = new System.ComponentModel.BackgroundWorker();
                // Both workers are rebuilt on each call, so handlers attach to new objects and do
                // not pile up on old ones; both report progress and accept cancellation.
                i_BkWkWaitter.WorkerReportsProgress = true;
                i_BkWkWaitter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkWkWaitter_DoWork);
                i_BkWkWaitter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
                i_BkWkWaitter.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);
                i_BkWkWaitter.WorkerSupportsCancellation = true;

                i_BkWkExcuter = new System.ComponentModel.BackgroundWorker();
                i_BkWkExcuter.WorkerReportsProgress = true;
                i_BkWkExcuter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkWkExcuter_DoWork);
                i_BkWkExcuter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bkWkExcuter_RunWorkerCompleted);
                i_BkWkExcuter.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bkWkExcuter_ProgressChanged);
                i_BkWkExcuter.WorkerSupportsCancellation = true;

                // Display
                objWzdPnlProgress = (WzdPanelPageProgress)objUserControl;
                // The action label gets the localized search text, and the detail and page message
                // labels are blanked.
                objWzdPnlProgress.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                objWzdPnlProgress.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSearchPrgAction"));
                objWzdPnlProgress.localizeLbDetail("");
                objWzdPnlProgress.localizeLbPageMsg1("");
                objWzdPnlProgress.localizeLbPageMsg2("");

                // The cancel button is shown but disabled; bkWkWaitter_ProgressChanged enables it
                // once the executer has started its query.
                objWzdPnlProgress.cancelbtnVisible(true);
                objWzdPnlProgress.cancelbtnEnabled(false);

                // Hands this controller to the panel; GenerateEvent here handles the panel's
                // cancel-click event ID.
                objWzdPnlProgress.setWzdCtrlInstance(this);

                ret = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                ellerenEx.SetParameter(e.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
            }

            return (ret);
        }

        /// <summary>
        /// Premanagement process
        /// </summary>
        public override bool preProcessing()
        {
            bool ret = false;

            string strLocaleID = null;
            string strProductNo = null;
            string strfwUpVersion = null;

            EllerenException ellerenEx = new EllerenException(i_className + "(preProcessing)");

            try
            {
                ellerenEx.NtLogOut(1, "Start--->");

                i_WebSeviceCtrl = new WebMethodInstance();

                // The three values are converted by CodeCtrl.CodeString with the same flags. If
                // any conversion fails, the method throws before the service is loaded or the
                // waiter starts, logs which value failed and returns false.
                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.LocaleID, ref strLocaleID))
                {
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "localeID is not exist");
                    throw (ellerenEx);
                }

                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.productNo, ref strProductNo))
                {
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "productNo is not exist");
                    throw (ellerenEx);
                }

                if (!CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, ActionInfoFirmware.Instance.fwupVersion, ref strfwUpVersion))
                {
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "fwUpVersion is not exist");
                    throw (ellerenEx);
                }

                i_WebSeviceCtrl.propLocaleID = strLocaleID;
                i_WebSeviceCtrl.propProductNo = strProductNo;
                i_WebSeviceCtrl.propfwupVersion = strfwUpVersion;

                // Starting the waiter comes last, so the service parameters are in place before
                // the executer can call getSoftware.
                i_BkWkWaitter.RunWorkerAsync();

                ret = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                ellerenEx.SetParameter(e.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
            }

            return (ret);
        }

        /// <summary>
        /// Postmanagement process
        /// </summary>
        public override bool postProcessing()
        {
            bool ret = false;

            EllerenException ellerenEx = new EllerenException(i_className + "(postProcessing)");

            try
            {
                ellerenEx.NtLogOut(1, "Start--->");

                // An existing update program goes to page 4 and no program goes to page 5.
                // Anything else, including error, cancel and maintenance, goes to page 20.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG:
                        // Goto PgUp DownLoad Window
                        base.propNextPanelPageNo = 4;
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG:
                        base.propNextPanelPageNo = 5;
                        break;
                    default:
                        base.propNextPanelPageNo = 20;
                        break;
                }

                ret = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                ellerenEx.SetParameter(e.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
            }

            return (ret);
        }

        #region " Background Process "
        #region " Waitter Process "
        private void bkWkWaitter_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            EllerenException ellerenEx = new EllerenException(i_className + "(bkWkWaitter_DoWork)");

            try
            {
                ellerenEx.NtLogOut(1, "Start--->");

                // Without a network no query starts. The status becomes cancel and the exception
                // is switched to warn-dialog mode with message WCOM:003, then thrown and reported
                // by the catch. The loop is skipped and the completion handler takes its default
                // branch and goes back.
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not connect network.");
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));

                    throw (ellerenEx);
                }

                i_IsbkWkExcuterRun = true;
                i_progressCount = 0;
                // The waiter loop runs until the executer's completion handler or a cancel click
                // clears i_IsbkWkExcuterRun, so the flag must be set true before the executer
                // starts or a fast finish could be overwritten and the loop never end.
                // A check left running by an earlier cancel is waited for before a new one starts.
                while (i_BkWkExcuter.IsBusy) System.Threading.Thread.Sleep(100);
                // The flag is tested again because a cancel during the busy wait clears it, and
                // then no new query is started.
                if (i_IsbkWkExcuterRun) this.i_BkWkExcuter.RunWorkerAsync();
                while (i_IsbkWkExcuterRun)
                {
                    // Each pass reads the count once and raises it by 1 only through
                    // CompareExchange, so a 100 written by the completion handler between read and
                    // write is kept. Example: it reads 45, the handler sets 100, the exchange
                    // finds 100 instead of 45, and nothing is written or reported.
                    int current = i_progressCount;
                    // At about 100 ms per pass, the bar reaches 90 after about 90 passes (roughly
                    // nine seconds) and holds there until the query finishes.
                    if (current < 90)
                    {
                        if (System.Threading.Interlocked.CompareExchange(ref i_progressCount, current + 1, current) == current)
                        {
                            i_BkWkWaitter.ReportProgress(current + 1);
                        }
                    }
                    else if (i_progressCount == 100)
                    {
                        i_BkWkWaitter.ReportProgress(i_progressCount);
                    }

                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenEx.SetParameter(e1.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
            }
        }

        private void bkWkWaitter_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            EllerenException ellerenEx = new EllerenException(i_className + "(bkWkWaitter_ProgressChanged)");

            try
            {
                // The first report after the executer starts its query enables the cancel button,
                // once per run; later reports only move the bar.
                if (i_CancelReady)
                {
                    this._CancelbtnCtrl(true);
                    i_CancelReady = false;
                }

                UpdateProgress(e.ProgressPercentage);
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenEx.SetParameter(e1.Message);
                ellerenEx.NtErrOutWithDialog();
            }
        }

        private void bkWkWaitter_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            EllerenException ellerenEx = new EllerenException(i_className + "(bkWkWaitter_RunWorkerCompleted)");

            try
            {
                ellerenEx.NtLogOut(1, "Start--->");

                // Found program and maintenance move on, each with its own progress word, and no
                // program moves on with the normal word. A service error shows a warning and then
                // goes back, and any other status, cancel included, goes back.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_PRG:
                        // Goto PgUp DownLoad Window
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_PROGRAMUP;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:019"),
                                        PropLocalize.propLiteral.getString("CaptionError"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_PRG:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NORMAL;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
                        // Under maintenance
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_MAINTENANC;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    default:
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenEx.SetParameter(e1.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
            }
        }
        #endregion

        #region " Excute Process "
        private void bkWkExcuter_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            EllerenException ellerenEx = new EllerenException(i_className + "(bkWkExcuter_DoWork)");

            try
            {
                // Marks the query as started, so the waiter's next progress report enables the
                // cancel button.
                i_CancelReady = true;

                ellerenEx.NtLogOut(1, "Start--->");

                // getSoftware runs synchronously on this worker thread. On success this method
                // leaves the status as it is, for the waiter's completion handler to read.
                bool found = i_WebSeviceCtrl.getSoftware();
                // A check cancelled while running keeps the cancel status.
                if (i_BkWkExcuter.CancellationPending)
                {
                    // Setting e.Cancel makes e.Cancelled true in bkWkExcuter_RunWorkerCompleted,
                    // which then neither sets 100 nor clears the loop flag.
                    e.Cancel = true;
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                    return;
                }
                if (!found)
                {
                    // A maintenance status already in place on failure is kept and thrown without
                    // a message, so the waiter's completion handler takes its maintenance branch;
                    // any other failure becomes a service error.
                    if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC)
                    {
                        throw (ellerenEx);
                    }

                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_PRG;
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not get update program information.");

                    // Exceptions thrown here are handled by the catch blocks inside DoWork, and
                    // the completion handlers then run on the status set above.
                    throw (ellerenEx);
                }
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenEx.SetParameter(e1.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
            }
        }

        private void bkWkExcuter_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            EllerenException ellerenEx = new EllerenException(i_className + "(bkWkExcuter_ProgressChanged)");
        }

        private void bkWkExcuter_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            EllerenException ellerenEx = new EllerenException(i_className + "(bkWkExcuter_RunWorkerCompleted)");

            try
            {
                ellerenEx.NtLogOut(1, "Start--->");

                // A cancelled check leaves the progress state to the cancel and to any new run.
                if (e.Cancelled) return;

                // For a query that wasn't cancelled, 100 makes the waiter loop report a full bar,
                // and the one-second pause keeps that loop running at 100 before the finally
                // clears the flag.
                i_progressCount = 100;
                System.Threading.Thread.Sleep(1000);
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenEx.SetParameter(e1.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
                // Clearing the flag in finally means a failure above still ends the waiter loop. A
                // cancelled query skips the clear, since its flag may already belong to a new run.
                if (!e.Cancelled) i_IsbkWkExcuterRun = false;
            }
        }
        #endregion
        #endregion

        private void UpdateProgress(int progress)
        {
            WzdPanelPageProgress wzdPnlProgress = null;
            wzdPnlProgress = (WzdPanelPageProgress)objUserControl;
            
            // Clamps to 100; the waiter only sends 1 to 90 or 100.
            if (progress > 100) progress = 100;

            wzdPnlProgress.setProgressValue(progress);
        }

        /// <summary>Cancel Button Control process</summary>
        protected void _CancelbtnCtrl(bool value)
        {
            // Used to disable the button on a cancel click and to enable it once per run when the
            // query starts.
            WzdPanelPageProgress wzdPnlProgress = null;
            wzdPnlProgress = (WzdPanelPageProgress)objUserControl;
            wzdPnlProgress.cancelbtnEnabled(value);
            wzdPnlProgress.SetdefaultActive();
        }

        /// <summary>
        /// When button press, processing method
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException ellerenEx = new EllerenException(i_className + "(GenerateEvent)");

            try
            {
                ellerenEx.NtLogOut(1, "Start--->");

                // Only the cancel-click ID sends the cancel request, but the finally below stops
                // the waiter loop and sets the cancel status for every event ID that reaches this
                // method.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    _CancelbtnCtrl(false);
                    // CancelAsync only raises a request flag; the executer reads it once the service
                    // call returns, so a late result keeps the cancel status.
                    i_BkWkExcuter.CancelAsync();
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception e1)
            {
                ellerenEx.SetParameter(e1.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                ellerenEx.NtLogOut(1, "End <---");
                // Clearing the flag ends the waiter loop on its next pass, and the cancel status
                // makes its completion handler go back. The executer may still be running, and it
                // sets cancel again when its query returns.
                i_IsbkWkExcuterRun = false;
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }
    }
}
