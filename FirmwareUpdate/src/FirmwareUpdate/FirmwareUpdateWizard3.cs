/*
 * Runs one wizard page that prepares and sends printer parameters on a BackgroundWorker and then
 * moves the wizard forward or back. InitializeProgressPage wires the worker's events,
 * preProcessing starts it, and Chan runs on the worker thread, recording every outcome in
 * ActionInfoFirmware.Instance.FirmwareUpdateInforStatus. During the send, callbackfunc receives
 * progress from NtComDllCtrl and hands it to the UI thread through progressValue and
 * ReportProgress. OnRunWorkerCompleted then reads the shared status on the UI thread and chooses
 * the next page, or a warning followed by two back steps. CreateProgressPage must run before
 * InitializeProgressPage, which must run before preProcessing.
 */
namespace FirmwareUpdate
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using TelriVik.Firmware;
    using SolmeBex;
    using RenteLio.ComConst;
    using RenteLio.Localize;
    using RenteLio.EllerenExcept;
    using RenteLio.NtComDll;

    internal partial class FirmwareUpdateWizard3 : AbWzdCtrl
    {
        /// <summary>
        /// Prefixed to every EllerenException name so that log lines identify this class and the
        /// method that wrote them.
        /// </summary>
        private string classNamePrefix = "IF10ConnectingFirmware.";
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Written on the worker thread by callbackfunc and read on the UI thread by
        /// OnProgressChanged.
        /// </summary>
        private int progressValue;
        private object progressLock = new object();
        /// <summary>
        /// Native result code from the last call to SetResultStatus; the failure message in
        /// OnRunWorkerCompleted shows it.
        /// </summary>
        private int errorCode;

        /// <summary>
        /// Only assigns fields; the three string fields get localized text looked up by key through
        /// PropLocalize.propLiteral.
        /// </summary>
        public FirmwareUpdateWizard3()
        {
            this.__n3fa3454d96333fde8d620741 = 20;
            this.__nc5383d74e734367e19be43f8 = 0x12;
            this.__n616640bdbdbc96da3e7e3c80 = true;
            this.__n3d3349087c730588af439d31 = false;
            this.__n533d2978eadb09ee0026ac71 = false;
            this.__n401df8852b47f7aaf76f2d73 = false;
            this.__ndbc95e79fb9bd86347b16794 = false;
            this.__nb5da8e88f67daa8c2746bbdd = false;
            this.__ndfd7d29c05086126e73ea61d = false;
            this.__n9649ab416e87a58af2d1df7b = false;
            this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString("STR_ONLINE_UPDATE_SEND_ING");
            this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString("STR_FIRMWARE_PARAMETER_CONNECTING_TO");
            this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString("STR_FIRMWARE_PARAMETER_CANCEL");
            this.__nbfe45deaec55893893ba27fa = false;
        }

        /// <summary>
        /// Creates the progress page object that InitializeProgressPage and SetProgress later cast
        /// back to WzdPanelPageProgress; returns true only if no exception was raised.
        /// </summary>
        protected override bool CreateProgressPage()
        {
            bool ret = false;
            EllerenException exc = new EllerenException(this.classNamePrefix + "init");
            try
            {
                exc.NtLogOut(1, "6.3.1.0");
                this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPageProgress();
                ret = true;
            }
            catch (EllerenException outEx)
            {
                outEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                exc.SetParameter(ex.Message);
                exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, "N");
            }
            return ret;
        }

        /// <summary>
        /// Builds a fresh BackgroundWorker and labels the page. If CreateProgressPage did not run
        /// first, the cast finds null and the label calls throw; the generic catch reports this,
        /// and the method returns false.
        /// </summary>
        protected override bool InitializeProgressPage()
        {
            bool result = false;
            WzdPanelPageProgress panelPage = null;
            EllerenException exc = new EllerenException(this.classNamePrefix + "make");
            try
            {
                exc.NtLogOut(1, "6.3.1.0");
                this.backgroundWorker = new BackgroundWorker();
                // Progress reporting must be on, or the ReportProgress call in callbackfunc
                // throws. Cancellation support is not turned on, so a cancel can only act through
                // the status check in callbackfunc.
                this.backgroundWorker.WorkerReportsProgress = true;
                this.backgroundWorker.DoWork += new DoWorkEventHandler(this.Chan);
                this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);
                this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.OnProgressChanged);
                panelPage = (WzdPanelPageProgress) this.__n63c094373a4b57e1d7c51a7a;
                panelPage.localizebtnCancel(PropLocalize.propLiteral.getString("STR_FIRMWARE_PARAMETER_CANCEL"));
                panelPage.localizeLbAction(PropLocalize.propLiteral.getString("STR_PREFERENCES_WIZARD_USB_IF_FIRMWARE_RENEWAL"));
                panelPage.localizeLbDetail("");
                panelPage.localizeLbPageMsg1("");
                panelPage.localizeLbPageMsg2("");
                result = true;
            }
            catch (EllerenException outEx)
            {
                outEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                exc.SetParameter(ex.Message);
                exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, "N");
            }
            return result;
        }

        /// <summary>
        /// Only writes entry and exit log lines and returns true, unless the logging itself throws.
        /// </summary>
        public override bool postProcessing()
        {
            bool result = false;
            EllerenException exc = new EllerenException(this.classNamePrefix + (string) StringTable.DecodeSegment040());
            try
            {
                exc.NtLogOut(1, "6.3.1.0");
                result = true;
            }
            catch (EllerenException outEx)
            {
                outEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                exc.SetParameter(ex.Message);
                exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, "N");
            }
            return result;
        }

        /// <summary>
        /// True means the worker was started, not that the work is done; the outcome arrives later
        /// in OnRunWorkerCompleted.
        /// </summary>
        public override bool preProcessing()
        {
            bool result = false;
            EllerenException exc = new EllerenException(this.classNamePrefix + (string) StringTable.DecodeSegment041());
            try
            {
                exc.NtLogOut(1, "6.3.1.0");
                // Throws if InitializeProgressPage has not created the worker, or if the worker is
                // still busy from an earlier start; the generic catch below shows either case in a
                // dialog.
                this.backgroundWorker.RunWorkerAsync();
                result = true;
            }
            catch (EllerenException outEx)
            {
                outEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                exc.SetParameter(ex.Message);
                exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, "N");
            }
            return result;
        }

        /// <summary>
        /// Worker-thread body. Each failure throws exc, and the catch blocks below absorb it, so
        /// the worker always completes normally and OnRunWorkerCompleted decides purely from the
        /// shared status.
        /// </summary>
        private void Chan(object t, DoWorkEventArgs u)
        {
            int num = 0;
            string msg = null;
            EllerenException exc = new EllerenException(this.classNamePrefix + "Chan");
            try
            {
                exc.NtLogOut(1, "6.3.1.0");
                this.progressValue = 0;
                // The same delegate instance is passed to whichever download call runs below.
                NtComDllCtrl.callback pFunc = new NtComDllCtrl.callback(this.callbackfunc);
                num = this.uo();
                // Only 0, 1 and 2 are mapped. Any other value leaves the status as it was before
                // this run, so the check below then depends on that earlier status.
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
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
                {
                    // The key string is passed to string.Format together with the code; the throw
                    // is caught at the EllerenException handler, which calls NtOutwithMode.
                    msg = string.Format("STR_FIRMWARE_MSG_GETDEVICEPORT_FAILED", num);
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, msg);
                    throw exc;
                }
                // The parameter file is prepared only while no path is stored. A later run reuses
                // the stored path and skips preparation, unless a failed preparation cleared it
                // again.
                if (ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath == null)
                {
                    // The ROM version is split on dots, and the second part is padded to four
                    // digits. For example, "1.23" gives "1" and 23, so strData is "10023". A
                    // version with no dot, or with a non-numeric second part, throws, and the
                    // generic catch shows a dialog.
                    string[] strArray = ActionInfoFirmware.Instance.New_romVersion.Split(new char[] { '.' });
                    int num2 = int.Parse(strArray[1].ToString());
                    string strData = strArray[0] + string.Format("{0:0000}", num2);
                    ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = ActionInfoFirmware.Instance.PrinterCondition.DownloadFileExistFolder_Path + @"\" + ActionInfoFirmware.Instance.ModelName + @"\" + strData + (string) StringTable.DecodeSegment064() + AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION;
                    // Step 1 prepares the file with the maintenance type, and step 2 with the XP
                    // or WQ type. For any other step no preparation call runs, and num keeps the 0
                    // returned by uo.
                    if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 1)
                    {
                        num = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, AbComConst.FIRMWARE_COMTYPE_MAINTENANCE);
                    }
                    if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 2)
                    {
                        // The XP type is chosen when MrlComandType contains the marker string;
                        // otherwise the WQ type is used. The same test is repeated for the
                        // download at steps 3 and later.
                        if (ActionInfoFirmware.Instance.MrlComandType.IndexOf((string) StringTable.DecodeSegment106()) >= 0)
                        {
                            num = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, AbComConst.FIRMWARE_COMTYPE_XP);
                        }
                        else
                        {
                            num = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, AbComConst.FIRMWARE_COMTYPE_WQ);
                        }
                    }
                    if (num != 0)
                    {
                        // Clearing the path makes the next run build the path and prepare the file
                        // again, instead of reusing a file that failed.
                        ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = null;
                        this.SetResultStatus(num);
                        throw exc;
                    }
                }
                // Step 2 always downloads with the maintenance type, and steps 3 and later choose
                // XP or WQ. At step 1 nothing is sent, so num is still 0 and the status becomes
                // PARAMETER_SEND_OK.
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 2)
                {
                    num = NtComDllCtrl.DownloadParametersFunction(AbComConst.FIRMWARE_COMTYPE_MAINTENANCE, ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath, pFunc);
                }
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 3)
                {
                    if (ActionInfoFirmware.Instance.MrlComandType.IndexOf((string) StringTable.DecodeSegment106()) >= 0)
                    {
                        num = NtComDllCtrl.DownloadParametersFunction(AbComConst.FIRMWARE_COMTYPE_XP, ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath, pFunc);
                    }
                    else
                    {
                        num = NtComDllCtrl.DownloadParametersFunction(AbComConst.FIRMWARE_COMTYPE_WQ, ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath, pFunc);
                    }
                }
                // SetResultStatus records the code and sets the failure status before the throw,
                // so OnRunWorkerCompleted reaches its failure branch and shows this code.
                if (num != 0)
                {
                    this.SetResultStatus(num);
                    throw exc;
                }
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK;
                exc.NtLogOut(1, "N");
            }
            catch (EllerenException exception)
            {
                exception.NtOutwithMode();
            }
            catch (Exception exception2)
            {
                exc.SetParameter(exception2.Message);
                exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, "N");
            }
        }

        /// <summary>
        /// Called by NtComDllCtrl during the download with a progress value. It returns false once
        /// the shared status is CANCEL and true otherwise; a cancelled run posts no more progress.
        /// </summary>
        public bool callbackfunc(int x)
        {
            //メモ:処理中にキャンセルした場合
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                // The lock keeps the stored value and the posted report together when reports
                // follow each other quickly.
                lock (this.progressLock)
                {
                    this.progressValue = x;
                    // ReportProgress raises ProgressChanged on the thread that created the worker,
                    // which here is the UI thread.
                    this.backgroundWorker.ReportProgress(x);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the shared progressValue rather than the event argument, so it shows the newest
        /// value stored, even if that is later than the value in this report.
        /// </summary>
        private void OnProgressChanged(object t, ProgressChangedEventArgs u)
        {
            EllerenException exception = new EllerenException(this.classNamePrefix + "newPCEvent");
            try
            {
                this.SetProgress(this.progressValue);
            }
            catch (EllerenException exception2)
            {
                exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exception.SetParameter(exception3.Message);
                exception.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Runs on the UI thread after Chan returns, and chooses the wizard move from the status
        /// that Chan left behind.
        /// </summary>
        private void OnRunWorkerCompleted(object t, RunWorkerCompletedEventArgs u)
        {
            string msg = null;
            EllerenException exception = new EllerenException(this.classNamePrefix + "ren");
            try
            {
                exception.NtLogOut(1, "6.3.1.0");
                this.progressValue = 100;
                // Pauses the UI thread for 1000 ms before the main window is updated.
                Thread.Sleep(0x3e8);
                ((IfWzdMainFormInterrupt) InstanceMainForm.WzdMainFormInterrupt).UpdateMainWindow();
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // Only a successful send advances the wizard.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK:
                        ((IfWzdMainFormInterrupt) InstanceMainForm.WzdMainFormInterrupt).doNextEvent();
                        break;

                    // For several printers or no printer, the warning is followed by two back
                    // steps, which leave this page and the one before it.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString("STR_FIRMWARE_PLURAL_WARNING_MSG"), PropLocalize.propLiteral.getString("STR_FIRMWARE_PLURAL_WARNING_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        ((IfWzdMainFormInterrupt) InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
                        ((IfWzdMainFormInterrupt) InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString("STR_FIRMWARE_NULL_WARNING_MSG"), PropLocalize.propLiteral.getString("STR_FIRMWARE_PLURAL_WARNING_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        ((IfWzdMainFormInterrupt) InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
                        ((IfWzdMainFormInterrupt) InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
                        break;

                    // Any other status ends here, including PROTOPENNG, PARAMETER_SEND_NG and
                    // CANCEL. The message shows errorCode, which keeps its last stored value if no
                    // native call failed in this run.
                    default:
                        msg = string.Format(PropLocalize.propMessage.getString("STR_FIRMWARE_MSG_CONNECTED_FAILEDFW"), this.errorCode);
                        MessageBox.Show(msg, PropLocalize.propLiteral.getString("STR_FIRMWARE_FAIL_CONNECTED_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        ((IfWzdMainFormInterrupt) InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
                        ((IfWzdMainFormInterrupt) InstanceMainForm.WzdMainFormInterrupt).doBackEvent();
                        break;
                }
                this.progressValue = 100;
                // A second 1000 ms pause on the UI thread, after the wizard has already been
                // moved.
                Thread.Sleep(0x3e8);
            }
            catch (EllerenException outEx)
            {
                outEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                exception.SetParameter(ex.Message);
                exception.NtErrOutWithDialog();
            }
            finally
            {
                exception.NtLogOut(1, "N");
            }
        }

        /// <summary>
        /// Maps a native result to the shared status: 0 means sent, -1 means PROTOPENNG, and any
        /// other value means PARAMETER_SEND_NG. The code is stored for the failure message.
        /// </summary>
        private void SetResultStatus(int ret)
        {
            string msg = null;
            EllerenException exc = new EllerenException(this.classNamePrefix + "set");
            try
            {
                this.errorCode = ret;
                switch (ret)
                {
                    case 0:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK;
                        break;

                    case -1:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                        break;

                    default:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_NG;
                        msg = string.Format("STR_FIRMWARE_MSG_XPQDOWNLOAD_MEDIA_NG", ret);
                        // Sets the parameter only on this method's own exc, which is not thrown;
                        // the caller throws its own exception afterwards.
                        exc.SetParameter(EllerenException.OUT_MODE_ERROUT, msg);
                        break;
                }
            }
            catch (EllerenException outEx)
            {
                outEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                exc.SetParameter(ex.Message);
                exc.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Values above 100 are clamped to 100, and the UI thread then waits 1000 ms. Values at or
        /// below 100, including negative ones, go to the page unchanged.
        /// </summary>
        private void SetProgress(int iPersent)
        {
            WzdPanelPageProgress panelPage = null;
            panelPage = (WzdPanelPageProgress) this.__n63c094373a4b57e1d7c51a7a;
            if (iPersent > 100)
            {
                iPersent = 100;
                Thread.Sleep(0x3e8);
            }
            panelPage.setProgressValue(iPersent);
        }
    }
}
