/*
 * Runs a printer parameter download as one wizard step on a BackgroundWorker, then moves the
 * wizard forward or back depending on how it ended. InitializeProgressPanel creates and wires the
 * worker, preProcessing starts it, and backgroundWorker1_DoWork checks the device port, gets the
 * PRM file if needed and starts the download with HandleDeviceCallback as the progress callback.
 * The outcome is passed through the shared ActionInfoFirmware.Instance status and the
 * m_updateError field, not through the worker's result or error, because DoWork catches its own
 * exceptions. backgroundWorker1_RunWorkerCompleted reads that status to show a message and step
 * the wizard. TryCreatePage must run before InitializeProgressPanel and ProgDisp, because both
 * cast panelNow to WzdPanelPageProgress.
 */
namespace FirmwareUpdate
{
    using TelriVik.Firmware;
    using SolmeBex;
    using RenteLio;
    using RenteLio.ComConst;
    using RenteLio.Localize;
    using RenteLio.EllerenExcept;
    using RenteLio.NtComDll;
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    internal partial class FirmwareUpdateWizardPage : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every EllerenException this page creates; each method appends its own suffix
        /// so log lines show where they came from.
        /// </summary>
        private string MID;
        /// <summary>
        /// Stays null until InitializeProgressPanel runs, so preProcessing and HandleDeviceCallback
        /// depend on that call having run first.
        /// </summary>
        private BackgroundWorker m_BackgroundWorker1;
        /// <summary>
        /// Progress value shared across threads. DoWork resets it to 0, HandleDeviceCallback writes
        /// device positions, completion sets it to 100, and ProgressChanged reads it instead of the
        /// event's own percentage.
        /// </summary>
        private int m_i_ProgressPercentage;
        /// <summary>
        /// Makes concurrent HandleDeviceCallback calls store and report one position at a time.
        /// </summary>
        private object m_NowPosLock = new Object();
        /// <summary>
        /// Code shown in the completion error message; 0 unless a port check or ngdisp set it
        /// during the current run.
        /// </summary>
        private int m_updateError;

        /// <summary>
        /// Every wizard button is disabled, so this page is left only when RunWorkerCompleted calls
        /// doNextEvent or doBackEvent.
        /// </summary>
        public FirmwareUpdateWizardPage()
        {
            this.MID = (string) StringTable.StringAt12446Length32();
            base.XPOS = 20;
            base.YPos = 0x12;
            base.loadComplete = true;
            base.NextBtnEnabled = false;
            base.BackBtnEnabled = false;
            base.RstBtnEnabled = false;
            base.CanselBtnEnabled = false;
            base.RetryBtnEnabled = false;
            base.FinishBtnEnabled = false;
            base.HelpBtnEnabled = false;
            base.NextBtnText = PropLocalize.propLiteral.getString((string) StringTable.DecodeText017());
            base.BackBtnText = PropLocalize.propLiteral.getString((string) StringTable.DecodeText018());
            base.CancelBtnText = PropLocalize.propLiteral.getString((string) StringTable.DecodeText019());
            base.ResetBtnVisible = false;
        }

        /// <summary>
        /// Runs on the worker thread and catches all of its own exceptions, so RunWorkerCompleted
        /// always sees no error; the result is only the FirmwareUpdateInforStatus value this method
        /// leaves behind.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            int num = 0;
            string str2 = null;
            // The same object is thrown at every early exit, so the EllerenException catch below
            // is where each failure path ends up.
            EllerenException ex = new EllerenException(this.MID + ((string) StringTable.DecodeText164()));
            try
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText005());
                this.m_i_ProgressPercentage = 0;
                this.m_updateError = 0;
                // Only the download calls receive this callback; GetPRMMainFunction runs without
                // progress reporting.
                NtComDllCtrl.callback cb = new NtComDllCtrl.callback(this.HandleDeviceCallback);
                // A return of 0, 1 or 2 sets one of three statuses; any other value leaves the
                // status as it was before this run.
                num = this.DevicePort();
                switch (num)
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
                // For example, a port result of 1 stores 1 in m_updateError and ends the run with
                // status DEVICE_GET_PLURAL, which completion reports as a plural-device message.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
                {
                    this.m_updateError = num;
                    str2 = string.Format((string) StringTable.DecodeText192(), num);
                    ex.SetParameter(EllerenException.OUT_MODE_ERROUT, str2);
                    throw ex;
                }
                // A PRM path already set is reused, so the file is fetched only once per path; the
                // path is cleared again below when fetching fails.
                if (ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath == null)
                {
                    // For New_romVersion "1.05", strArray is {"1","05"} and num2 is 5, which the
                    // format string adds after "1". A version with no '.' throws
                    // IndexOutOfRangeException and ends in the general catch.
                    string[] strArray = ActionInfoFirmware.Instance.New_romVersion.Split(new char[] { '.' });
                    int num2 = int.Parse(strArray[1].ToString());
                    string str3 = strArray[0] + string.Format((string) StringTable.DecodeText177(), num2);
                    AbCondition condition1 = ActionInfoFirmware.Instance.PrinterCondition;
                    string[] strArray2 = new string[] { ActionInfoFirmware.Instance.PrinterCondition.DownloadFileExistFolder_Path, (string) StringTable.DecodeText089(), ActionInfoFirmware.Instance.ModelName, (string) StringTable.StringAt3236Length4(), str3, (string) StringTable.DecodeText120(), AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION };
                    condition1.NewPRMFileFullPath = string.Concat(strArray2);
                    // Step 1 fetches with the maintenance type; step 2 picks XP or WQ by the
                    // command type. For any other step num stays 0 from the port check.
                    if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 1)
                    {
                        num = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, AbComConst.FIRMWARE_COMTYPE_MAINTENANCE);
                    }
                    if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 2)
                    {
                        if (ActionInfoFirmware.Instance.MrlComandType.IndexOf((string) StringTable.StringAt8100Length14()) >= 0)
                        {
                            num = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, AbComConst.FIRMWARE_COMTYPE_XP);
                        }
                        else
                        {
                            num = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, AbComConst.FIRMWARE_COMTYPE_WQ);
                        }
                    }
                    // A failed fetch clears the path so the next run builds and fetches it again,
                    // and ngdisp records the code and status for completion.
                    if (num != 0)
                    {
                        ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = null;
                        this.backgroundWorker1_RunWorkerCompleted_ngdisp(num);
                        throw ex;
                    }
                }
                // Step 1 does no download, so num keeps the fetch result, or 0 when the path was
                // already set.
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 2)
                {
                    num = NtComDllCtrl.DownloadParametersFunction(AbComConst.FIRMWARE_COMTYPE_MAINTENANCE, ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath, cb);
                }
                // Steps 3 and above pick XP or WQ by the same command-type test used for the
                // fetch; step 2 always downloads with the maintenance type.
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 3)
                {
                    if (ActionInfoFirmware.Instance.MrlComandType.IndexOf((string) StringTable.StringAt8100Length14()) >= 0)
                    {
                        num = NtComDllCtrl.DownloadParametersFunction(AbComConst.FIRMWARE_COMTYPE_XP, ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath, cb);
                    }
                    else
                    {
                        num = NtComDllCtrl.DownloadParametersFunction(AbComConst.FIRMWARE_COMTYPE_WQ, ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath, cb);
                    }
                }
                // ngdisp sets the status and m_updateError that completion uses to choose its
                // message.
                if (num != 0)
                {
                    this.backgroundWorker1_RunWorkerCompleted_ngdisp(num);
                    throw ex;
                }
                // This status is the only one that sends the wizard forward.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK;
                ex.NtLogOut(1, (string) StringTable.StringAt7826Length62());
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception)
            {
                ex.SetParameter(exception.Message);
                ex.NtErrOutWithDialog();
            }
            finally
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText006());
            }
        }

        /// <summary>
        /// Raised on the thread that started the worker. It draws m_i_ProgressPercentage rather
        /// than e.ProgressPercentage, so it shows the latest stored value.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            EllerenException ex = new EllerenException(this.MID + ((string) StringTable.DecodeText163()));
            try
            {
                this.ProgDisp(this.m_i_ProgressPercentage);
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception)
            {
                ex.SetParameter(exception.Message);
                ex.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Maps the status left by DoWork to the wizard's next move: plural-device and no-printer
        /// get warnings, PARAMETER_SEND_OK moves to the next step, and any other status shows an
        /// error with m_updateError. Every branch except success calls doBackEvent twice.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string str = null;
            EllerenException ex = new EllerenException(this.MID + ((string) StringTable.DecodeText156()));
            try
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText005());
                // 0x3e8 is 1000 ms, so this handler blocks its thread for one second before the
                // main window is updated.
                this.m_i_ProgressPercentage = 100;
                Thread.Sleep(0x3e8);
                SolmeBex.InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString((string) StringTable.DecodeText187()), PropLocalize.propLiteral.getString((string) StringTable.DecodeText188()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString((string) StringTable.DecodeText189()), PropLocalize.propLiteral.getString((string) StringTable.DecodeText188()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK:
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    default:
                        // m_updateError is cleared when each run starts and set by the ngdisp
                        // method or an unexpected port result, so after an exception the message
                        // shows 0.
                        str = string.Format(PropLocalize.propMessage.getString((string) StringTable.StringAt14548Length14()), this.m_updateError);
                        MessageBox.Show(str, PropLocalize.propLiteral.getString((string) StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        SolmeBex.InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
                this.m_i_ProgressPercentage = 100;
                Thread.Sleep(0x3e8);
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception)
            {
                ex.SetParameter(exception.Message);
                ex.NtErrOutWithDialog();
            }
            finally
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText006());
            }
        }

        /// <summary>
        /// Turns a fetch or download return code into a status and stores it in m_updateError.
        /// DoWork calls it only with nonzero codes, so case 0 is not reached from there.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted_ngdisp(int ret)
        {
            string str = null;
            EllerenException ex = new EllerenException(this.MID + ((string) StringTable.DecodeText178()));
            try
            {
                this.m_updateError = ret;
                int num = ret;
                switch (num)
                {
                    case 0:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK;
                        break;

                    // For example, ret -1 gives PROTOPENNG and ret 5 gives PARAMETER_SEND_NG;
                    // completion reports either one through its default branch, showing -1 or 5.
                    case -1:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                        break;

                    default:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_NG;
                        // This parameter is set on the local ex, which this method does not throw.
                        str = string.Format((string) StringTable.StringAt2584Length42(), ret);
                        ex.SetParameter(EllerenException.OUT_MODE_ERROUT, str);
                        break;
                }
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception)
            {
                ex.SetParameter(exception.Message);
                ex.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Values above 100 are capped at 100 after a one-second pause, so a position of 120 shows
        /// 100. Values at or below 100, including negatives, are passed through unchanged.
        /// </summary>
        private void ProgDisp(int ProgValue)
        {
            WzdPanelPageProgress panelNow = null;
            panelNow = (WzdPanelPageProgress) this.panelNow;
            if (ProgValue > 100)
            {
                ProgValue = 100;
                Thread.Sleep(0x3e8);
            }
            panelNow.setProgressValue(ProgValue);
        }

        /// <summary>
        /// Returns true only if the worker was started. RunWorkerAsync on a busy worker throws
        /// InvalidOperationException, and a worker not yet created throws NullReferenceException;
        /// both go to the general catch and return false.
        /// </summary>
        public override bool preProcessing()
        {
            bool flag = false;
            EllerenException ex = new EllerenException(this.MID + ((string) StringTable.DecodeText007()));
            try
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText005());
                this.m_BackgroundWorker1.RunWorkerAsync();
                flag = true;
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception)
            {
                ex.SetParameter(exception.Message);
                ex.NtErrOutWithDialog();
            }
            finally
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText006());
            }
            return flag;
        }

        /// <summary>
        /// Only logs entry and exit and returns true.
        /// </summary>
        public override bool postProcessing()
        {
            bool flag = false;
            EllerenException ex = new EllerenException(this.MID + ((string) StringTable.DecodeText004()));
            try
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText005());
                flag = true;
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception)
            {
                ex.SetParameter(exception.Message);
                ex.NtErrOutWithDialog();
            }
            finally
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText006());
            }
            return flag;
        }

        /// <summary>
        /// Progress callback passed to the download calls. Returns false once the shared status is
        /// CANCEL, without storing or reporting; otherwise it stores and reports NowPos and returns
        /// true.
        /// </summary>
        public bool HandleDeviceCallback(int NowPos)
        {
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                return false;
            }
            lock (this.m_NowPosLock)
            {
                this.m_i_ProgressPercentage = NowPos;
                // Needs WorkerReportsProgress, which InitializeProgressPanel sets; without it
                // ReportProgress throws InvalidOperationException.
                this.m_BackgroundWorker1.ReportProgress(NowPos);
            }
            return true;
        }

        /// <summary>
        /// Creates the progress panel that InitializeProgressPanel and ProgDisp cast panelNow to;
        /// returns false if construction throws.
        /// </summary>
        protected override bool TryCreatePage()
        {
            bool flag = false;
            EllerenException ex = new EllerenException(this.MID + ((string) StringTable.DecodeText015()));
            try
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText005());
                this.panelNow = new WzdPanelPageProgress();
                flag = true;
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception)
            {
                ex.SetParameter(exception.Message);
                ex.NtErrOutWithDialog();
            }
            finally
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText006());
            }
            return flag;
        }

        /// <summary>
        /// Must run after TryCreatePage, because the cast of panelNow fails otherwise. It also
        /// creates the worker, so preProcessing depends on it as well.
        /// </summary>
        protected override bool InitializeProgressPanel()
        {
            bool flag = false;
            WzdPanelPageProgress panelNow = null;
            EllerenException ex = new EllerenException(this.MID + ((string) StringTable.DecodeText009()));
            try
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText005());
                this.m_BackgroundWorker1 = new BackgroundWorker();
                // ReportProgress in HandleDeviceCallback throws unless this is true.
                this.m_BackgroundWorker1.WorkerReportsProgress = true;
                this.m_BackgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
                this.m_BackgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
                this.m_BackgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
                panelNow = (WzdPanelPageProgress) this.panelNow;
                panelNow.localizebtnCancel(PropLocalize.propLiteral.getString((string) StringTable.DecodeText019()));
                panelNow.localizeLbAction(PropLocalize.propLiteral.getString((string) StringTable.StringAt18438Length44()));
                // The detail label and both page message labels are set to empty text, leaving
                // only the action label and Cancel text visible.
                panelNow.localizeLbDetail("");
                panelNow.localizeLbPageMsg1("");
                panelNow.localizeLbPageMsg2("");
                flag = true;
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception)
            {
                ex.SetParameter(exception.Message);
                ex.NtErrOutWithDialog();
            }
            finally
            {
                ex.NtLogOut(1, (string) StringTable.DecodeText006());
            }
            return flag;
        }
    }
}
