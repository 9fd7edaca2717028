/*
 * Runs the wizard step that, after a firmware undo, searches for the printer again and checks that
 * it now reports the expected ROM firmware version. createPanelPage builds the progress control,
 * initPanelPage creates and wires a BackgroundWorker, and preProcessing starts it. DoWork finds
 * exactly one printer, reads its status and compares versions, writing each outcome into the
 * shared ActionInfoFirmware.Instance status. ProgressChanged moves the progress bar, and
 * RunWorkerCompleted reads that same status either to advance the wizard or to show a message and
 * step back. postProcessing then records the saved parameter folder when the undo ended with
 * UNDO_OK.
 */
using System;
using System.Drawing;		// Add DE20130404
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using RenteLio.ComConst;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using SolmeBex;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Wizard page controller for the printer search that follows an undo; all results travel
    /// through ActionInfoFirmware.Instance.FirmwareUpdateInforStatus rather than return values.
    /// </summary>
    class WzdCtrlSearchPrinter2Undo : AbWzdCtrl
    {
        /// <summary>
        /// Created anew by each initPanelPage call; preProcessing, callbackfunc and DoWork all use
        /// it, so initPanelPage must run before any of them.
        /// </summary>
        private BackgroundWorker i_BkWkWaitter;
        /// <summary>
        /// Holds the percent last reported by DoWork, which only ever reports 0 and then 100.
        /// </summary>
        int i_progressCount;
        /// <summary>
        /// Handshake between threads: DoWork sets it before its first progress report, and the
        /// ProgressChanged handler clears it after enabling the cancel button, so the button is
        /// enabled once per run.
        /// </summary>
        bool i_CancelReady;
        /// <summary>
        /// Serialises the ReportProgress calls made from callbackfunc.
        /// </summary>
        private object syncObject = new object();

        // My Class Name
        private String i_className = "WzdCtrlSearchPrinter2Undo";

        public WzdCtrlSearchPrinter2Undo()
            : base()
        {
            // The printer found with the restored firmware ends the undo: the next page is the end page.
            wzdPnlPangeNextNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnEnd;
            wzdPnlPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnSearchPrinter2;
            isBackground = true;

            // The wizard's own Next, Back and Cancel buttons are disabled and hidden, so the page
            // is left only when RunWorkerCompleted calls doNextEvent or doBackEvent.
            isLastPanel = false;

            ////////////////////////////////////////
            // Add DE20130404 Start
            ////////////////////////////////////////
            isNextButton = false;
            ////////////////////////////////////////
            // Add DE20130404 End
            ////////////////////////////////////////
            isBackButton = false;
            ////////////////////////////////////////
            // Add DE20130404 Start
            ////////////////////////////////////////
            isCancelButton = false;
            ////////////////////////////////////////
            // Add DE20130404 End
            ////////////////////////////////////////

            isNextBtnVisible = false;
            isBackBtnVisible = false;
            ////////////////////////////////////////
            // Add DE20130404 Start
            ////////////////////////////////////////
            isCancelBtnVisible = false;
            ////////////////////////////////////////
            // Add DE20130404 End
            ////////////////////////////////////////

            nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            isDisplayBackCtrl = false;
        }

        /// <summary>
        /// Returns true only when the progress control was created; on any exception the error is
        /// written out and false is returned, with objUserControl possibly unset.
        /// </summary>
        protected override bool createPanelPage()
        {
            bool ret = false;

            // EllerenException Object
            EllerenException exp = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                exp.NtLogOut(1, "Start--->");
                
                // Every later method casts objUserControl to WzdPanelPageProgress, so it must be
                // this type.
                objUserControl = new WzdPanelPageProgress();

                // 初期化
                i_CancelReady = false;

                ret = true;
            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception e)
            {
                exp.SetParameter(e.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(1, "End <---");
            }

            return ret;
        }

        /// <summary>
        /// Builds a new worker on each call and resets the progress page's labels; returns false if
        /// anything throws, for example when objUserControl is not a WzdPanelPageProgress.
        /// </summary>
        protected override bool initPanelPage()
        {
            bool ret = false;

            // EllerenException Object
            EllerenException exp = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                exp.NtLogOut(1, "Start--->");

                i_BkWkWaitter = new BackgroundWorker();
                // ReportProgress throws InvalidOperationException unless this is true, and DoWork
                // and callbackfunc both report progress.
                i_BkWkWaitter.WorkerReportsProgress = true;
                i_BkWkWaitter.DoWork += new DoWorkEventHandler(bkWkWaitter_DoWork);
                i_BkWkWaitter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
                i_BkWkWaitter.ProgressChanged += new ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);

                WzdPanelPageProgress panelPage =  (WzdPanelPageProgress)objUserControl;
                panelPage.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                panelPage.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSearchPrinterAction1"));
                panelPage.localizeLbDetail("");
                panelPage.localizeLbPageMsg1("");
                panelPage.localizeLbPageMsg2("");
                // The page's own cancel button starts disabled; the first ProgressChanged call
                // enables it through _CancelbtnCtrl.
                panelPage.cancelbtnVisible(false);
                panelPage.cancelbtnEnabled(false);
                panelPage.setWzdCtrlInstance(this);
                ret = true;
            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception e)
            {
                exp.SetParameter(e.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(1, "End <---");
            }

            return ret;
        }

        /// <summary>
        /// Starts the search in the background and returns at once, so true means only that the
        /// worker was started, not that the printer was found.
        /// </summary>
        public override bool preProcessing()
        {
            bool ret = false;

            // EllerenException Object
            EllerenException exp = new EllerenException(i_className + "(preProcessing)");

            try
            {
                exp.NtLogOut(1, "Start--->");

                WzdPanelPageProgress panelPage = (WzdPanelPageProgress)objUserControl;

                // If initPanelPage has not run, the worker is null and the NullReferenceException
                // lands in the generic catch; starting a worker that is still busy throws
                // InvalidOperationException, which is also caught there.
                i_BkWkWaitter.RunWorkerAsync();

                ret = true;
            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception e)
            {
                exp.SetParameter(e.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(1, "End <---");
            }

            return ret;
        }

        /// <summary>
        /// Acts only when DoWork finished with UNDO_OK; any other status leaves
        /// SavedParametrFolderPath untouched and still returns true.
        /// </summary>
        public override bool postProcessing()
        {
            bool ret = false;

            // EllerenException Object
            EllerenException exp = new EllerenException(i_className + "(postProcessing)");

            try
            {
                exp.NtLogOut(1, "Start--->");

                string x;

                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK)
                {
                    // Keeps only the directory part, so an old parameter file at
                    // C:\work\prm\old.prm yields C:\work\prm as the saved folder.
                    x = Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                    ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath = x;
                }

                ret = true;
            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception e)
            {
                exp.SetParameter(e.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(1, "End <---");
            }

            return ret;
        }

        /// <summary>
        /// Returns false as soon as the shared status is CANCEL; otherwise it forwards x as a
        /// progress percent and returns true. Values above 100 are clamped to 100 by the
        /// ProgressChanged handler.
        /// </summary>
        public bool callbackfunc(int x)
        {
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                return false;
            }
            // Because ReportProgress needs the worker, calling this before initPanelPage throws
            // NullReferenceException.
            lock (syncObject)
            {
                i_BkWkWaitter.ReportProgress(x);
            }
            return true;
        }

        /// <summary>
        /// Runs on the worker thread: pause, build the expected version text, find the single
        /// connected printer, read its status, then compare its ROM firmware with the expected
        /// text. Each failure sets a status and throws the prepared exception, which the first
        /// catch writes out; the completion handler then picks the dialog from that status.
        /// </summary>
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {
            // EllerenException Object
            EllerenException exp = new EllerenException(i_className + "(bkWkWaitter_DoWork)");
            // Local Variable Declaration
            StringBuilder strbufDev = new StringBuilder(256);
            StringBuilder strbufStat = new StringBuilder(256);
            StringBuilder strbufPlot = new StringBuilder(256);
            Int32 refreshPacket = 0;
            StringBuilder stradrRefreshStat = new StringBuilder(256);
            StringBuilder straRomFW = new StringBuilder(256);
            NtComDllCtrl.callback callback = new NtComDllCtrl.callback(callbackfunc);
            string lpstrMsg = null;
            int devRtn = 0;
            int statRtn = 0;

            try
            {
                exp.NtLogOut(1, "Start--->");
                // Set before the first report, so the handler for that report enables the cancel
                // button.
                i_CancelReady = true;

                // 初期化
                i_progressCount = 0;
                i_BkWkWaitter.ReportProgress(i_progressCount);
                // Gives the UI thread time to show the 0% state before the port search starts.
                System.Threading.Thread.Sleep(100);
                //// プリンタの検索＿取消訂正版

                string new_romVersion = ActionInfoFirmware.Instance.New_romVersion;
                // Only the first two parts are used, so "3.5.1" still becomes "3.05"; a version
                // without a dot makes arrstr[1] throw IndexOutOfRangeException.
                string[] arrstr = new_romVersion.Split('.');
                // Parses the part after the first dot as an integer and pads it to two digits, so
                // "3.5" becomes "3.05" and "3.05" stays "3.05". Throws if the version has no
                // dot or the second part is not numeric, and that lands in the generic catch
                // below.
                int ConvertVersion = int.Parse(arrstr[1].ToString());
                // This is the form the printer reports its ROM firmware in (as WzdCtrlSearchPrinter2
                // compares it), so the later compare is against "3.05" rather than "3.5".
                string text = arrstr[0] + "." + string.Format("{0:D2}", ConvertVersion);

                // デバイスポートを取得する
                devRtn = GetRefreshedDeviceport();
                // GetRefreshedDeviceport returns only 0, 1 or 2, so one of these three cases
                // always sets the status.
                switch (devRtn)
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
                // Return codes 1 and 2 reach the completion handler as the WFW:002-style warnings
                // for several printers or no printer.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
                {
                    lpstrMsg = string.Format("Error Get Refreshed Device port.[{0}]", devRtn);
                    exp.SetParameter(EllerenException.OUT_MODE_ERROUT, lpstrMsg);
                    // Throwing the prepared EllerenException jumps to its own catch, which writes it
                    // out. The status set above survives for RunWorkerCompleted, which picks the
                    // dialog from it.
                    throw exp;
                }

                // ステータス情報を取得する
                statRtn = NtComDllCtrl.GetRefreshedStatus(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, strbufDev, straRomFW, strbufPlot, ref refreshPacket, stradrRefreshStat, strbufStat);
                // Uses the stat path that GetRefreshedDeviceport may just have rewritten in
                // PrinterCondition. A return of -1 becomes PROTOPENNG (dialog EFW:005); any other
                // non-zero value becomes TIMEOUT, which has no case of its own in the completion
                // handler and so shows EFW:001.
                switch (statRtn)
                {
                    case 0:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;
                        break;
                    case -1:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                        break;
                    default:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TIMEOUT;
                        break;
                }
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK)
                {                    
                    lpstrMsg = string.Format("Error Get Refreshed Status.[{0}]", statRtn);
                    exp.SetParameter(EllerenException.OUT_MODE_ERROUT, lpstrMsg);
                    throw exp;
                }

                // An empty device name or empty ROM firmware string means the status call returned
                // nothing usable; DEVICE_GET_STATAS also falls to the default dialog.
                if (strbufDev.ToString() == null || straRomFW.ToString() == null || strbufDev.ToString()=="" || straRomFW.ToString()=="")
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS;
                    lpstrMsg = "Error Can not get statas. ";
                    exp.SetParameter(EllerenException.OUT_MODE_ERROUT, lpstrMsg);
                    throw exp;
                }

                
                // Exact string comparison: the printer must report "3.05" when the expected
                // version is "3.5" or "3.05"; any other text, including "3.5", sets
                // DISAGREEMENT_VERSION and shows EFW:004.
                if (straRomFW.ToString() != text)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION;
                    // The log shows the expected version with the minor part as an integer, so
                    // "3.05" is logged as "3.5".
                    lpstrMsg = string.Format("Error Disagreement Version.[{0}-{1}]",straRomFW.ToString(), arrstr[0] + "." + ConvertVersion);
                    exp.SetParameter(EllerenException.OUT_MODE_ERROUT, lpstrMsg);
                    throw exp;
                }
                else
                {
                    // Stores the version in the printer's own form.
                    ActionInfoFirmware.Instance.New_romVersion = straRomFW.ToString();
                }

                // プログレスバーの進捗 100%で指定
                i_progressCount = 100;
                // Only reached after every check passed, so the bar jumps straight from 0 to 100.
                i_BkWkWaitter.ReportProgress(i_progressCount);

                // Keeps the full bar on screen before the status changes and the completion
                // handler moves on.
                System.Threading.Thread.Sleep(1000);

                // UNDO_OK is set last, so it appears only when every check above passed and is the
                // only status that lets the wizard advance.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK;
            }
            catch (EllerenException mwe)
            {
                // Receives the exp objects thrown above; the status each step set is left as it is
                // for RunWorkerCompleted.
                mwe.NtOutwithMode();
            }
            catch (Exception exc)
            {
                // Other exceptions, such as a failed int.Parse of the version, set no status, so
                // the completion handler decides from whatever value was there before.
                exp.SetParameter(exc.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(1, "End <---");
            }
        }

        /// <summary>
        /// Runs on the thread that started the worker, so it can touch the progress control; it
        /// enables the cancel button on the first report and then shows the clamped percent.
        /// </summary>
        private void bkWkWaitter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress panelPage = null;
            string lpstrMsg = null;
            string lpstrDefaultMsg = null;

            // EllerenException Object
            EllerenException exp = new EllerenException(i_className + "(bkWkWaitter_ProgressChanged)");

            try
            {
                panelPage = (WzdPanelPageProgress)objUserControl;

                exp.NtLogOut(1, "Start--->");
                //for cancel event
                if (i_CancelReady == true)
                {
                    _CancelbtnCtrl(true);
                    i_CancelReady = false;
                }
                WzdPanelPageProgress progPage = (WzdPanelPageProgress)objUserControl;
                int val = e.ProgressPercentage;

                // Every report shows the same action text; only the bar value changes.
                lpstrDefaultMsg = PropLocalize.propLiteral.getString("FW_PageSearchPrinterAction1");

                lpstrMsg = lpstrDefaultMsg;

                progPage.localizeLbAction(lpstrMsg);

                // Clamps at the top only; DoWork itself reports just 0 and 100.
                if (val > 100) val = 100;
                progPage.setProgressValue(val);

                // Forces an immediate repaint so the bar moves even while the UI thread is busy
                // elsewhere.
                panelPage.Update();

            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception exc)
            {
                exp.SetParameter(exc.Message);
                exp.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Ignores e.Error and e.Cancelled and decides only from the shared status, because DoWork
        /// catches its own exceptions. UNDO_OK advances the wizard; every other status shows a
        /// message and steps back.
        /// </summary>
        private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException EllerenEx = new EllerenException(i_className + "(bkWkWaitter_RunWorkerCompleted)");

            try
            {
                EllerenEx.NtLogOut(1, "Start--->");

                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK:
                        // Sleeps on the UI thread for one second before the page change, so the
                        // window is unresponsive for that time.
                        System.Threading.Thread.Sleep(1000);
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        // The codes from PROTOPENNG through PARAMETER_RECEIVEDATA_NG map to
                        // messages EFW:005 to EFW:012, the same statuses SetResult produces from
                        // codes -1 to -8.
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:005"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:006"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:007"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:008"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:009"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:010"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:011"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:012"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        // Several printers and no printer are shown as warnings rather than
                        // errors, but they still step back.
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:001"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:002"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:004"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    default:
                        // Covers every status without its own case, including TIMEOUT and
                        // DEVICE_GET_STATAS set by DoWork and any value left by a generic
                        // exception.
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:001"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception exc)
            {
                EllerenEx.SetParameter(exc.Message);
                EllerenEx.NtErrOutWithDialog();
            }
            finally
            {
                EllerenEx.NtLogOut(1, "End <---");
            }
        }

        /// <summary>
        /// Maps a numeric result code to a status: 0 is PARAMETER_RECEIVE_OK and -1 to -8 are the
        /// failure statuses handled in RunWorkerCompleted. Any other code leaves the current status
        /// unchanged.
        /// </summary>
        private void SetResult(int ErrID)
        {
            EllerenException exp = new EllerenException(i_className + "(SetResult)");

            try
            {
                switch (ErrID)
                {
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
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception e)
            {
                exp.SetParameter(e.Message);
                exp.NtErrOutWithDialog();
            }
        }

        //----＜CallBackFunction＞--------------------------------
        void UpdateProgress(int progress)
        {
            // Writes to the control directly, so it must run on the UI thread, unlike
            // callbackfunc, which goes through ReportProgress.
            WzdPanelPageProgress progPage = null;
            progPage = (WzdPanelPageProgress)objUserControl;
            // Same clamp as in the ProgressChanged handler, e.g. 120 is shown as 100.
            if (progress > 100) progress = 100;
            progPage.setProgressValue(progress);
        }
        //--------------------------------------------------------

        protected void _CancelbtnCtrl(bool value)
        {
            // Enables or disables the page's cancel button and then calls SetdefaultActive on the
            // page.
            WzdPanelPageProgress panelPage = null;
            panelPage = (WzdPanelPageProgress)objUserControl;
            panelPage.cancelbtnEnabled(value);
            panelPage.SetdefaultActive();
        }

        /// <summary>
        /// A cancel click disables the cancel button so it cannot be pressed twice.
        /// </summary>
        public override void GenerateEvent(int eventID, System.Object sender, EventArgs e)
        {
            EllerenException exp = new EllerenException(i_className + "(GenerateEvent)");

            try
            {
                exp.NtLogOut(1, "Start--->");
                //for cancel event
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    this._CancelbtnCtrl(false);

                }
            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception ex)
            {
                exp.SetParameter(ex.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                // This runs in finally for every event passed in, not only the cancel click, so
                // after any call callbackfunc returns false until something sets a different
                // status.
                exp.NtLogOut(1, "End <---");
                //for cancel event
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }

        /// <summary>
        /// Builds the version without a dot, so "3.5" gives "305" and "3.05" also gives "305",
        /// unlike the dotted "3.05" DoWork compares against; it throws for a version without a dot.
        /// </summary>
        protected string ConvertNewFWVesion()
        {
            string new_romVersion = ActionInfoFirmware.Instance.New_romVersion;
            string[] arrstr = new_romVersion.Split('.');
            int ConvertVersion = int.Parse(arrstr[1].ToString());
            string text = arrstr[0] + string.Format("{0:D2}", ConvertVersion);
            return text;
        }

        /// <summary>
        /// Counts USB 2.0 and IEEE1394 printers and returns 0 for exactly one, 1 for two or more, 2
        /// for none; it also sets the matching status for 1 and 2. On success it refreshes the stat
        /// and plot paths in PrinterCondition for the current device type.
        /// </summary>
        private int GetRefreshedDeviceport()
        {
            int strRtn = 0;

            StringBuilder strbufUCPort = null;
            StringBuilder strbufStat = null;
            StringBuilder strbufPlot = null;
            int iUSB2_Device_Count = 0;

            StringBuilder strbufIEEE1394_Device = null;
            string IEEE1394_Stat = AbComConst.FIRMWARE_1394_STAT;
            string IEEE1394_Plot = AbComConst.FIRMWARE_1394_PLOT;
            int iIEEE1394_Device_Count = 0;
            string wkstrRtn = null;
            string lpstr1 = null;
            string lpstr2 = null;

            // EllerenException Object
            EllerenException exp = new EllerenException(i_className + "(Getdeviceport)");

            try
            {
                // Local Variable Declaration
                strbufUCPort = new StringBuilder(256);
                strbufStat = new StringBuilder(256);
                strbufPlot = new StringBuilder(256);
                strbufIEEE1394_Device = new StringBuilder(256);
                // The USB query fills the port, stat and plot buffers and the USB count; the
                // IEEE1394 query fills only the device buffer and its own count.
                exp.NtLogOut(1, "Start--->");
                // ポートナンバー取得（USB 検索）
                NtComDllCtrl.GetDevicePorts(AbCondition.i_USB2_Device_Flag, strbufUCPort, strbufStat, strbufPlot, (StringBuilder)null, ref iUSB2_Device_Count);
                // ポートナンバー取得（1394 検索）
                NtComDllCtrl.GetDevicePorts(AbCondition.i_IEEE1394_Device_Flag, (StringBuilder)null, (StringBuilder)null, (StringBuilder)null, strbufIEEE1394_Device, ref iIEEE1394_Device_Count);
                // 詳細情報の投入（2 面以上の場合：複数同時に検索される場合）

                if (iUSB2_Device_Count + iIEEE1394_Device_Count >= 2)// プリンタが複数検出された場合は，エラーを表示する。
                {
                    // The two buses are added together, so one USB printer plus one IEEE1394
                    // printer already counts as plural.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
                    lpstr1 = string.Format("Error USB Device_Number = {0}", iUSB2_Device_Count);
                    lpstr2 = string.Format("Error 1394 Device_Number = {0}", iIEEE1394_Device_Count);
                    exp.SetParameter(EllerenException.OUT_MODE_ERROUT, lpstr1 + lpstr2);
                    // The return code is set before the throw, so it still comes back to the
                    // caller after the catch below writes the exception out.
                    strRtn = 1;
                    throw exp;
                }
                // プリンタ未検出＆16✕1 有無

                if (iUSB2_Device_Count == 0 && iIEEE1394_Device_Count == 0)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
                    wkstrRtn = "Error The printer is not connected. ";
                    exp.SetParameter(EllerenException.OUT_MODE_ERROUT, wkstrRtn);
                    // Both counts zero gives 2, which DoWork turns into DEVICE_GET_NOPRINTER.
                    strRtn = 2;
                    throw exp;
                }

                wkstrRtn = "Number of USB2.0 Printers = ";
                wkstrRtn += iUSB2_Device_Count.ToString();
                exp.NtLogOut(1, wkstrRtn );

                wkstrRtn = "Number of IEEE1394 Printers = ";
                wkstrRtn += iIEEE1394_Device_Count.ToString();
                exp.NtLogOut(1, wkstrRtn );

                // For USB the stat and plot paths are always replaced with the ones the query
                // returned; flag values other than 0 and 1 leave both paths unchanged.
                if(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag == 0)   // USB2.0
                {
                    wkstrRtn = string.Format("StatPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, strbufStat.ToString());
                    exp.NtLogOut(1, wkstrRtn);
                    wkstrRtn = string.Format("PlotPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, strbufPlot.ToString());
                    exp.NtLogOut(1, wkstrRtn);

                    ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = strbufStat.ToString(); 
                    ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = strbufPlot.ToString();
                }
                else if (ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag == 1)   // IEEE1394
                {
                    string sPortNo = strbufIEEE1394_Device.ToString();

                    // The port text from the IEEE1394 query is inserted into copies of the two
                    // constant templates at fixed offsets 31 and 24; if a template is shorter than
                    // its offset, Insert throws ArgumentOutOfRangeException, which the generic
                    // catch handles.
                    IEEE1394_Stat = IEEE1394_Stat.Insert(31, sPortNo);
                    IEEE1394_Plot = IEEE1394_Plot.Insert(24, sPortNo);

                    // The paths are rewritten and logged only when either one differs from the
                    // stored value, so repeated searches on the same port leave them untouched.
                    if (ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != IEEE1394_Stat.ToString()
                        || ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != IEEE1394_Plot.ToString())
                    {
                        wkstrRtn = string.Format("StatPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, IEEE1394_Stat.ToString());
                        exp.NtLogOut(1, wkstrRtn );
                        wkstrRtn = string.Format("PlotPath: {0}-->{1}", ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, IEEE1394_Plot.ToString());
                        exp.NtLogOut(1, wkstrRtn );

                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = IEEE1394_Stat.ToString();
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = IEEE1394_Plot.ToString();
                    }
                }
            }
            catch (EllerenException mwe)
            {
                mwe.NtOutwithMode();
            }
            catch (Exception exc)
            {
                exp.SetParameter(exc.Message);
                exp.NtErrOutWithDialog();
            }
            // An exception the generic catch handles keeps the value already set, which is 0
            // unless one of the count checks set it first.
            return strRtn;
        }
    }
}
