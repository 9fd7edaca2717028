/*
 * Drives the wizard page that sends a firmware file to one connected printer and then waits out
 * the printer's update time behind a progress bar. preProcessing starts a waiter worker. The
 * waiter starts an executer worker, then reports the shared progress count to the page every 100
 * ms until the executer's completion handler clears the run flag. The executer finds the printer
 * port, sends the file while callbackfunc feeds progress, and then counts through the update wait,
 * leaving each outcome as a status in the ActionInfoFirmware singleton. When the waiter ends, it
 * reads that status to show a message and move the wizard one page forward or two pages back. The
 * page relies on createPanelPage having made the control and on initPanelPage having built both
 * workers before preProcessing runs.
 */
namespace TelriVik.Firmware
{
    using SolmeBex;
    using RenteLio;
    using RenteLio.ComConst;
    using RenteLio.Localize;
    using RenteLio.EllerenExcept;
    using RenteLio.NtComDll;
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    internal class WzdCtrlSendFirmware : AbWzdCtrl
    {
        /// <summary>
        /// Outer worker: it starts the executer and relays i_progressCount to the page, and its
        /// completion handler acts on the final status.
        /// </summary>
        private BackgroundWorker i_BkWkWaitter;
        /// <summary>
        /// Inner worker that does the port lookup, the send and the timed update wait; it never
        /// calls ReportProgress itself.
        /// </summary>
        private BackgroundWorker i_BkWkExcuter;
        /// <summary>
        /// Progress count written by callbackfunc and by the executer and read by the waiter loop;
        /// values above 100 are clamped only when shown, in UpdateProgress.
        /// </summary>
        private int i_progressCount;
        /// <summary>
        /// Keeps the waiter loop running; it is set true just before the executer starts and
        /// cleared only in the executer's completion handler.
        /// </summary>
        private bool i_IsbkWkExcuterRun = true;
        /// <summary>
        /// Pairs the callback's write of i_progressCount with the waiter's read of it.
        /// </summary>
        private object syncObject = new object();
        private string i_className = "WzdCtrlSendFirmware";
        /// <summary>
        /// False while the file is being sent and true during the post-send update wait; the
        /// waiter's progress handler uses it to choose which detail text to show.
        /// </summary>
        private bool IsfirmwereUpdating;

        public WzdCtrlSendFirmware()
        {
            // Page 12 of the wizard, leading to 13. The wizard's next, back and cancel buttons are
            // all disabled and hidden, so leaving this page is done by the waiter's completion
            // handler.
            this.wzdPnlPangeNextNo = 13;
            this.wzdPnlPageNo = 12;
            this.isBackground = true;
            this.isLastPanel = false;
            this.isNextButton = false;
            this.isBackButton = false;
            this.isCancelButton = false;
            this.isNextBtnVisible = false;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;
            // Button captions are still loaded from the localized literals even though the buttons
            // stay hidden.
            this.nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");
            this.isDisplayBackCtrl = false;
        }

        /// <summary>
        /// Progress callback given to the send routine; x becomes the new count under syncObject.
        /// Once the shared status reads cancel, updates are dropped so the bar stops moving, yet
        /// true is returned in both cases.
        /// </summary>
        public bool callbackfunc(int x)
        {
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                return true;
            }
            lock (this.syncObject)
            {
                this.i_progressCount = x;
            }
            return true;
        }

        private void bkWkExcuter_DoWork(object sender, DoWorkEventArgs e)
        {
            string strOutText;
            int rtn = 0;
            double stepWait = 0.0;
            // One exception object per call carries this method's name; the failure paths below
            // fill it and throw it, so the matching catch outputs it in the mode that was set.
            EllerenException excep = new EllerenException(this.i_className + "(bkWkExcuter_DoWork)");
            try
            {
                WzdPanelPageProgress userControl = (WzdPanelPageProgress) this.objUserControl;
                // Wraps callbackfunc in the delegate type the send routine takes.
                NtComDllCtrl.callback ms_callback = new NtComDllCtrl.callback(this.callbackfunc);
                // Cleared so the waiter shows the send text until the file is fully sent.
                this.IsfirmwereUpdating = false;
                // GetRefreshedDeviceport has already set the status for 1 and 2; a -1 matches no
                // case and keeps the system status it set, so the check below throws then as well.
                rtn = this.GetRefreshedDeviceport();
                switch (rtn)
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
                // Any status other than port found ends the run here: the throw skips the send,
                // and the waiter's completion handler later reports that status.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
                {
                    strOutText = string.Format("Error Get Refreshed Device port.[{0}]", rtn);
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, strOutText);
                    throw excep;
                }
                // Sends the new ROM file to the plot path that GetRefreshedDeviceport just stored,
                // with the current device flag, and passes ms_callback for progress.
                rtn = NtComDllCtrl.SendROMToPrinter(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath, ms_callback);
                // Codes 0 to -4 map to statuses; any other code leaves the port-found status in
                // place, which the check below also treats as failure.
                switch (rtn)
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
                    strOutText = string.Format("Error Send FW.[{0}]", rtn);
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, strOutText);
                    throw excep;
                }
                excep.NtLogOut(1, "Send Printer FW sucseed");
                // The count is set to 100 for the finished send. The flag then switches the page
                // to the confirming text, and the count restarts from 0 for the update wait.
                this.i_progressCount = 100;
                this.IsfirmwereUpdating = true;
                this.i_progressCount = 0;
                // The update wait is split into 100 sleeps so the bar fills once over the expected
                // time; each step lasts the parsed time × 10 ms, so "60" gives 600 ms per step and
                // 60 s in all. The text is parsed with the invariant culture and a bad value throws
                // into the general catch.
                stepWait = double.Parse(ActionInfoFirmware.Instance.New_firmwareUpdateTime, System.Globalization.CultureInfo.InvariantCulture) * 10.0;
                // Runs exactly 100 steps. A parsed time of 0 gives Sleep(0), so the loop ends at
                // once; the int cast truncates, so 0.05 gives 0.5 and then 0 ms per step as well.
                while (this.i_progressCount < 100)
                {
                    Thread.Sleep((int)stepWait);
                    this.i_progressCount++;
                }
            }
            catch (EllerenException ellerenEx)
            {
                // Failures thrown above are output in the mode set with SetParameter; the status
                // already stored tells the waiter's completion handler which message to show.
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Any other exception, such as a failed parse of the update time, is shown in an
                // error dialog.
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
        }

        private void bkWkExcuter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only builds a context object; since the executer never reports progress, this
            // handler has nothing to do.
            EllerenException excep = new EllerenException(this.i_className + "(bkWkExcuter_ProgressChanged)");
        }

        private void bkWkExcuter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException excep = new EllerenException(this.i_className + "(bkWkExcuter_RunWorkerCompleted)");
            try
            {
                excep.NtLogOut(1, "Start--->");
                // Forces the count to 100 and holds for one second before the run flag is cleared,
                // so the waiter keeps reporting a full bar for about that second before its loop
                // ends.
                this.i_progressCount = 100;
                Thread.Sleep(1000);
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
                // Set in finally, after the end log, so the waiter loop is released even when the
                // lines above throw.
                this.i_IsbkWkExcuterRun = false;
            }
        }

        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {
            EllerenException excep = new EllerenException(this.i_className + "(bkWkWaitter_DoWork)");
            try
            {
                excep.NtLogOut(1, "Start--->");
                // Set before the executer starts so that a completion handler clearing it early
                // can't be overwritten, which would leave the loop running.
                this.i_IsbkWkExcuterRun = true;
                this.i_progressCount = 0;
                this.i_BkWkExcuter.RunWorkerAsync();
                while (this.i_IsbkWkExcuterRun)
                {
                    // The lock is held through the report, DoEvents and the 100 ms sleep, so a
                    // callbackfunc call that arrives meanwhile waits until the turn ends.
                    lock (this.syncObject)
                    {
                        // Sends the current count about every 100 ms; the page's handler turns it
                        // into labels and the bar value.
                        this.i_BkWkWaitter.ReportProgress(this.i_progressCount);
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                }
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
        }

        private void bkWkWaitter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress objUserControl = null;
            string strMsg = null;
            string timeFormat = null;
            string sendMessage = null;
            EllerenException excep = new EllerenException(this.i_className + "(bkWkWaitter_ProgressChanged)");
            try
            {
                // Every label is rebuilt from localized text on each report, so about ten times a
                // second.
                objUserControl = (WzdPanelPageProgress) this.objUserControl;
                strMsg = PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg3");
                timeFormat = PropLocalize.propLiteral.getString("FW_PageCommonMsg7");
                sendMessage = PropLocalize.propLiteral.getString("FW_PageSendFWMsg2");
                objUserControl.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageCommonMsg1"));
                objUserControl.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg4"));
                // After a successful send this shows the confirming action and the update time.
                // Before that, only the detail changes, to the send message with the transmit
                // time, and the action label keeps the text initPanelPage set.
                if (this.IsfirmwereUpdating)
                {
                    objUserControl.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageConfirmingFWAction"));
                    // timeFormat is used as a format string, filled with the time value and
                    // appended to the message.
                    objUserControl.localizeLbDetail(strMsg + string.Format(timeFormat, ActionInfoFirmware.Instance.GetNewFWUpdateTime()));
                }
                else
                {
                    objUserControl.localizeLbDetail(sendMessage + string.Format(timeFormat, ActionInfoFirmware.Instance.GetNewFWTransmitTime()));
                }
                // e.ProgressPercentage is the count the waiter read under the lock.
                this.UpdateProgress(e.ProgressPercentage);
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
        }

        private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException excep = new EllerenException(this.i_className + "(bkWkWaitter_RunWorkerCompleted)");
            try
            {
                excep.NtLogOut(1, "Start--->");
                // Runs once the waiter loop has ended, so the status here is the last one the
                // executer or the port lookup left.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // Only a successful send marks the firmware as sent and moves the wizard one
                    // page forward.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_OK:
                        ActionInfoFirmware.Instance.IsAlreadySendFW = true;
                        MessageBox.Show(PropLocalize.propMessage.getString("IFW:002"), PropLocalize.propLiteral.getString("CaptionInformation"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_NG:
                        // Each failure shows its own message and then steps the wizard back two
                        // pages.
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:003"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:005"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:006"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                        // Transfer and system failures show the same message key.
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:007"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:007"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:001"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:002"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    default:
                        // Any other status goes back two pages without a message.
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
        }

        protected override bool createPanelPage()
        {
            bool ret = false;
            EllerenException excep = new EllerenException(this.i_className + "(createPanelPage)");
            try
            {
                excep.NtLogOut(1, "Start--->");
                // Creates the progress control that every other member casts objUserControl to;
                // false is returned if construction throws.
                this.objUserControl = new WzdPanelPageProgress();
                ret = true;
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /// <summary>
        /// Counts USB 2.0 and IEEE 1394 printers and stores the status and plot paths of the single
        /// one found. Returns 0 for exactly one, 1 for two or more, 2 for none. If an exception is
        /// caught, the system error status is set and -1 is returned.
        /// </summary>
        private int GetRefreshedDeviceport()
        {
            int rtn = 0;
            StringBuilder builder = null;
            StringBuilder builder2 = null;
            StringBuilder builder3 = null;
            int PShareNumber = 0;
            StringBuilder cmStatusPath = null;
            string aStatusPath = AbComConst.FIRMWARE_1394_STAT;
            string aPlotPath = AbComConst.FIRMWARE_1394_PLOT;
            int cmShareNumber = 0;
            string msg = null;
            string strOutText = null;
            string strOutText2 = null;
            EllerenException excep = new EllerenException(this.i_className + "(Getdeviceport)");
            try
            {
                // Buffers with a capacity of 256 are passed to the device query to receive path
                // text.
                builder = new StringBuilder(256);
                builder2 = new StringBuilder(256);
                builder3 = new StringBuilder(256);
                cmStatusPath = new StringBuilder(256);
                excep.NtLogOut(1, "Start--->");
                // The USB 2.0 query gives the text later stored as the status path in builder, the
                // plot path in builder2 and the count in PShareNumber; builder3 is passed but not
                // read afterwards.
                NtComDllCtrl.GetDevicePorts(AbCondition.i_USB2_Device_Flag, builder, builder2, builder3, null, ref PShareNumber);
                // The IEEE 1394 query supplies only a text in cmStatusPath and a count in
                // cmShareNumber.
                NtComDllCtrl.GetDevicePorts(AbCondition.i_IEEE1394_Device_Flag, null, null, null, cmStatusPath, ref cmShareNumber);
                // The limit counts both buses together: one USB printer and one 1394 printer give
                // 2, which returns 1.
                if ((PShareNumber + cmShareNumber) >= 2)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
                    strOutText = string.Format("Error USB Device_Number = {0}", PShareNumber);
                    strOutText2 = string.Format("Error 1394 Device_Number = {0}", cmShareNumber);
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, strOutText + strOutText2);
                    return 1;
                }
                // With non-negative counts, past this check exactly one printer remains, on one
                // bus.
                if ((PShareNumber == 0) && (cmShareNumber == 0))
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
                    msg = "Error The printer is not connected. ";
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, msg);
                    return 2;
                }
                msg = "Number of USB2.0 Printers = ";
                msg = msg + PShareNumber.ToString();
                excep.NtLogOut(1, msg);
                msg = "Number of IEEE1394 Printers = ";
                msg = msg + cmShareNumber.ToString();
                excep.NtLogOut(1, msg);
                // A USB printer takes its paths straight from the query buffers. They are written
                // to the shared condition, and the change is logged, only when either one differs.
                if (PShareNumber == 1)
                {
                    if ((ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != builder.ToString()) || (ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != builder2.ToString()))
                    {
                        msg = string.Format("StatPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, builder.ToString());
                        excep.NtLogOut(1, msg);
                        msg = string.Format("PlotPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, builder2.ToString());
                        excep.NtLogOut(1, msg);
                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = builder.ToString();
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = builder2.ToString();
                    }
                    return rtn;
                }
                // A 1394 printer's paths are built by inserting the query's text into two fixed
                // templates, at character offset 31 and 24; a template shorter than its offset
                // makes Insert throw, and the general catch returns -1.
                string cm_Share_Number = cmStatusPath.ToString();
                aStatusPath = aStatusPath.Insert(31, cm_Share_Number);
                aPlotPath = aPlotPath.Insert(24, cm_Share_Number);
                // Same compare-then-store rule as the USB branch; the stored plot path is the one
                // the executer sends to.
                if ((ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != aStatusPath.ToString()) || (ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != aPlotPath.ToString()))
                {
                    msg = string.Format("StatPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, aStatusPath.ToString());
                    excep.NtLogOut(1, msg);
                    msg = string.Format("PlotPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, aPlotPath.ToString());
                    excep.NtLogOut(1, msg);
                    ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = aStatusPath.ToString();
                    ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = aPlotPath.ToString();
                }
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
                // Both catches set the system status and -1, so the executer's check fails and the
                // waiter shows the system error message.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM;
                rtn = -1;
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM;
                rtn = -1;
            }
            return rtn;
        }

        protected override bool initPanelPage()
        {
            bool ret = false;
            WzdPanelPageProgress objUserControl = null;
            EllerenException excep = new EllerenException(this.i_className + "(initPanelPage)");
            try
            {
                excep.NtLogOut(1, "Start--->");
                // New workers are built on each call, so preProcessing has to follow this method
                // for the send to start.
                this.i_BkWkWaitter = new BackgroundWorker();
                this.i_BkWkWaitter.WorkerReportsProgress = true;
                this.i_BkWkWaitter.DoWork += new DoWorkEventHandler(this.bkWkWaitter_DoWork);
                this.i_BkWkWaitter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkWkWaitter_RunWorkerCompleted);
                this.i_BkWkWaitter.ProgressChanged += new ProgressChangedEventHandler(this.bkWkWaitter_ProgressChanged);
                this.i_BkWkExcuter = new BackgroundWorker();
                this.i_BkWkExcuter.WorkerReportsProgress = true;
                this.i_BkWkExcuter.DoWork += new DoWorkEventHandler(this.bkWkExcuter_DoWork);
                this.i_BkWkExcuter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkWkExcuter_RunWorkerCompleted);
                this.i_BkWkExcuter.ProgressChanged += new ProgressChangedEventHandler(this.bkWkExcuter_ProgressChanged);
                objUserControl = (WzdPanelPageProgress) this.objUserControl;
                // The page opens with the send action text and blank detail and message labels;
                // the progress handler fills them once reports arrive.
                objUserControl.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                objUserControl.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSendFWAction"));
                objUserControl.localizeLbDetail("");
                objUserControl.localizeLbPageMsg1("");
                objUserControl.localizeLbPageMsg2("");
                ret = true;
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
            return ret;
        }

        public override bool postProcessing()
        {
            bool ret = false;
            EllerenException excep = new EllerenException(this.i_className + "(postProcessing)");
            try
            {
                // Only logs, and returns true when that succeeds.
                excep.NtLogOut(1, "Start--->");
                ret = true;
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
            return ret;
        }

        public override bool preProcessing()
        {
            bool ret = false;
            EllerenException excep = new EllerenException(this.i_className + "(preProcessing)");
            try
            {
                excep.NtLogOut(1, "Start--->");
                // Starting the waiter is the one step that begins the whole send. Calling this
                // again while the waiter still runs makes RunWorkerAsync throw
                // InvalidOperationException, which the general catch shows before false is
                // returned.
                this.i_BkWkWaitter.RunWorkerAsync();
                ret = true;
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
            return ret;
        }

        private void UpdateProgress(int progress)
        {
            WzdPanelPageProgress objUserControl = null;
            objUserControl = (WzdPanelPageProgress) this.objUserControl;
            // Values above 100 are clamped before the bar is set, so 130 shows as 100; lower
            // values, including negatives, pass through as they are.
            if (progress > 100)
            {
                progress = 100;
            }
            objUserControl.setProgressValue(progress);
        }
    }
}
