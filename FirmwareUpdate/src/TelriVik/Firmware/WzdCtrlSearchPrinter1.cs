/*
 * Runs the wizard step that finds the one printer connected over USB 2.0 or IEEE 1394 and stores
 * its identity and status in the shared ActionInfoFirmware singleton. The wizard calls
 * createPanelPage and then initPanelPage to build a progress panel and wire a BackgroundWorker,
 * and preProcessing then starts that worker. bkWkWaitter_DoWork queries NtComDllCtrl off the UI
 * thread and reports progress at 0, 80 and 100. It ends by leaving a FIRMWARE_STATUS value in
 * ActionInfoFirmware.Instance rather than failing the worker. bkWkWaitter_RunWorkerCompleted reads
 * that status and moves forward, jumps to page 20 for a printer whose step number is below 2, or
 * shows a message and goes back.
 */
using System;
using System.Windows.Forms;
using SolmeBex;
using System.ComponentModel;
using System.Threading;
using System.Text;

// add reference
using RenteLio.NtComDll;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;



namespace TelriVik.Firmware
{
    /// <summary>
    /// Wizard controller for a page with no usable navigation buttons; it leaves on its own once
    /// the background search ends, so the status field in ActionInfoFirmware is the only contract
    /// between the worker and the completion handler.
    /// </summary>
    internal class WzdCtrlSearchPrinter1 : AbWzdCtrl
    {
        // Private Member
        private BackgroundWorker    i_BkWkWaitter;

        /// <summary>
        /// Last percentage passed to ReportProgress; written only in bkWkWaitter_DoWork, which
        /// resets it to 0 at the start of each run.
        /// </summary>
        private int i_progressCount;                            // ProgressBar Count


        //---------- Exception Information ----------
        private string  i_className     = "WzdCtrlSearchPrinter1";

        public WzdCtrlSearchPrinter1()
        {
            // This page is number 5 and normally continues to page 6; the SPECIAL_ROM outcome
            // changes the next page to 20 in bkWkWaitter_RunWorkerCompleted.
            wzdPnlPangeNextNo = 6;
            wzdPnlPageNo = 5;

            // Every navigation button is disabled and hidden, so the page leaves only through the
            // doNextEvent or doBackEvent calls made after the search completes.
            isBackground         = true;
            isLastPanel          = false;
            isNextButton         = false;
            isBackButton         = false;
            isCancelButton       = false;
            isNextBtnVisible     = false;
            isBackBtnVisible     = false;
            isCancelBtnVisible   = false;

            // Caption
            nameNextButton   = PropLocalize.propLiteral.getString("btnNext");
            nameBackButton   = PropLocalize.propLiteral.getString("btnBack");
            nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");
          
            // Side Panel Control
            isDisplayBackCtrl = false;

        }

        /// <summary>
        /// Create page instance
        /// </summary>
        /// <returns></returns>
        protected override bool createPanelPage()
        {   
            bool flag = false;

            /// <summary>
            ///Logger
            /// </summary>
            EllerenException myex  = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                myex.NtLogOut(1, "Start--->");

                
                // initPanelPage, UpdateProgress and _CancelbtnCtrl all cast objUserControl back to
                // this type, so putting another control type here would make those casts throw.
                objUserControl = new WzdPanelPageProgress();

                flag = true;

            }
            catch (EllerenException mex)
            {
                // An EllerenException is emitted in its own output mode, while any other exception
                // has its message attached to this method's logger and shown in a dialog; in both
                // cases the method returns false.
                mex.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                myex.SetParameter(e.Message);
                myex.NtErrOutWithDialog();
            }
            finally
            {
                myex.NtLogOut(1, "End <---");

            }
            return flag;
        }

        /// <summary>
        /// Initialize page instacne
        /// </summary>
        /// <returns></returns>
        protected override bool initPanelPage()
        {   
            bool flag = false;

            WzdPanelPageProgress objWzdPanelPage = null;

            /// <summary>
            ///Logger
            /// </summary>
            EllerenException myex  = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                myex.NtLogOut(1, "Start--->");

                // A new worker is created each time the page is initialised, and its handlers are
                // attached before preProcessing calls RunWorkerAsync; ProgressChanged and
                // RunWorkerCompleted are raised through the synchronization context captured when
                // the worker starts, which lets them touch the panel and the main form.
                i_BkWkWaitter = new BackgroundWorker();
                // Without this flag, the ReportProgress calls in bkWkWaitter_DoWork would throw
                // InvalidOperationException.
                i_BkWkWaitter.WorkerReportsProgress = true;
                i_BkWkWaitter.DoWork += new DoWorkEventHandler(bkWkWaitter_DoWork);
                i_BkWkWaitter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
                i_BkWkWaitter.ProgressChanged += new ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);

                //  set page controls
                objWzdPanelPage = (WzdPanelPageProgress)objUserControl;
                // The action label gets the localized search text, while the detail and message
                // labels are cleared so no text from an earlier visit stays on the page.
                objWzdPanelPage.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                objWzdPanelPage.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSearchPrinterAction1"));
                objWzdPanelPage.localizeLbDetail("");
                objWzdPanelPage.localizeLbPageMsg1("");
                objWzdPanelPage.localizeLbPageMsg2("");
                // The cancel button starts hidden and disabled, so the user cannot press it while
                // the page is in this initial state.
                objWzdPanelPage.cancelbtnVisible(false);
                objWzdPanelPage.cancelbtnEnabled(false);

                // set this object to fotwarding
                objWzdPanelPage.setWzdCtrlInstance(this);

                flag = true;
            }
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                myex.SetParameter(e.Message);
                myex.NtErrOutWithDialog();
            }
            finally
            {
                myex.NtLogOut(1, "End <---");
            }
            return flag;
        }
        /// <summary>
        /// this method is to be called before Dispatcher.
        /// </summary>
        public override bool preProcessing()
        {   
            bool flag = false;

            /// <summary>
            ///Logger
            /// </summary>
            EllerenException myex  = new EllerenException(i_className + "(preProcessing)");

            try
            {
                myex.NtLogOut(1, "Start--->");

                // This needs initPanelPage to have run first, because it creates i_BkWkWaitter.
                // RunWorkerAsync throws InvalidOperationException while the worker is still busy,
                // and the generic catch then shows a dialog and returns false.
                i_BkWkWaitter.RunWorkerAsync();

                flag = true;

            }  
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                myex.SetParameter(e.Message);
                myex.NtErrOutWithDialog();
            }
            finally
            {
                myex.NtLogOut(1, "End <---");

            }
            return flag;
        }

        /// <summary>
        /// Does nothing on leaving the page except log, and returns true unless the logger itself
        /// throws.
        /// </summary>
        public override bool postProcessing()
        {
            bool flag = false;       

            /// <summary>
            ///Logger
            /// </summary>
            EllerenException myex  = new EllerenException(i_className + "(postProcessing)");

            try
            {
                myex.NtLogOut(1, "Start--->");

                flag = true;
            }  
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                myex.SetParameter(e.Message);
                myex.NtErrOutWithDialog();
            }
            finally
            {
                myex.NtLogOut(1, "End <---");

            }
            return flag;
        }

        
        // background worker event
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {
            // Both templates are copied into locals, and only the 1394 branch changes them by
            // inserting the port path text.
            string statPath = AbComConst.FIRMWARE_1394_STAT;
            string plotPath = AbComConst.FIRMWARE_1394_PLOT;
            // reno receives the return code of GetRefreshedStatus, and devKind receives the
            // device-kind bit mask written back by reference.
            int reno = 0;
            int devKind = 0;


            // GetDevicePorts writes these counts by reference, and their sum decides which of the
            // three outcomes below is taken.
            int usb_DeviceNum = 0;
            int firewire_DeviceNum = 0;

            StringBuilder statusFile_usb = null;
            StringBuilder ReStatus_usb = null;
            StringBuilder model_usb = null;
            StringBuilder fwVer_usb = null;
            StringBuilder protoVer_usb = null;
            StringBuilder path_usb = null;
            StringBuilder model_firewire = null;
            StringBuilder fwVer_firewire = null;
            StringBuilder protoVer_firewire = null;
            StringBuilder path_firewire = null;
            StringBuilder SN_usb = null;
            StringBuilder SN_firewire = null;
            StringBuilder IFver_usb = null;
            StringBuilder IFver_firewire = null;
            string str = "";
            string usbStr = "";
            string firewireStr = "";




            /// <summary>
            ///Logger
            /// </summary>
            EllerenException myex  = new EllerenException(i_className + "(bkWkWaitter_DoWork)");

            try
            {
                myex.NtLogOut(1, "Start--->");

                // reset progress counter
                i_progressCount = 0;
                // The first report puts the bar back to 0. ReportProgress only posts the value to
                // the UI thread, so the worker pauses briefly before the device calls start.
                i_BkWkWaitter.ReportProgress(i_progressCount);
                Thread.Sleep(100);

                // Each buffer is created with capacity 256 before NtComDllCtrl fills it. The USB
                // port query fills statusFile_usb, ReStatus_usb and path_usb, and the status reads
                // fill the model, version, serial number and interface version buffers.
                statusFile_usb = new StringBuilder(256);
                ReStatus_usb = new StringBuilder(256);
                model_usb = new StringBuilder(256);
                model_firewire = new StringBuilder(256);
                path_usb = new StringBuilder(256);
                path_firewire = new StringBuilder(256);
                SN_usb = new StringBuilder(256);
                SN_firewire = new StringBuilder(256);
                IFver_usb = new StringBuilder(256);
                IFver_firewire = new StringBuilder(256);
                fwVer_usb = new StringBuilder(256);
                fwVer_firewire = new StringBuilder(256);
                protoVer_usb = new StringBuilder(256);
                protoVer_firewire = new StringBuilder(256);
    
                #region USB2.0

                // The USB query fills the status-file and port-path buffers and the USB count. The
                // 1394 query passes null for those and fills only path_firewire and the 1394
                // count.
                NtComDllCtrl.GetDevicePorts(AbCondition.i_USB2_Device_Flag, ReStatus_usb,
                                            statusFile_usb, path_usb, null, ref usb_DeviceNum);   // Upgrade the printer of a single USB
                NtComDllCtrl.GetDevicePorts(AbCondition.i_IEEE1394_Device_Flag, null,
                                            null, null, path_firewire, ref firewire_DeviceNum);   // Update the printer of single 1394b


                // Check Device Number
                if (usb_DeviceNum + firewire_DeviceNum >= 2)
                {
                    // Two or more printers across both buses are refused; for example, one USB and
                    // one 1394 printer give 1 + 1 = 2. The status is stored before throwing
                    // because the catch below swallows the exception, so RunWorkerCompleted only
                    // sees the status.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                        = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
                    usbStr = string.Format("Error USB Device_Number = {0}", usb_DeviceNum);
                    firewireStr = string.Format("Error 1394 Device_Number = {0}", firewire_DeviceNum);
                    myex.SetParameter(EllerenException.OUT_MODE_ERROUT, usbStr + firewireStr);

                    // myex is caught by the EllerenException handler at the end of this method,
                    // which emits the message set just above through NtOutwithMode; the worker
                    // itself then ends normally.
                    throw myex;
                }
                else if (usb_DeviceNum == 0  && firewire_DeviceNum == 0)
                {
                    // With no printer on either bus, RunWorkerCompleted shows the WFW:002 warning
                    // and goes back.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                       = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
                    str = "Error The printer is not connected. ";
                    myex.SetParameter(EllerenException.OUT_MODE_ERROUT, str);

                    throw myex;
                }
                else
                {
                    // Reached only when the total is exactly 1, so one count is 1 and the other is
                    // 0.
                    str = "Number of USB2.0 Printers = ";
                    str += usb_DeviceNum.ToString();
                    myex.NtLogOut(1, str);

                    str = "Number of IEEE1394 Printers = ";
                    str += firewire_DeviceNum.ToString();
                    myex.NtLogOut(1, str);
                }

                // When the USB count is not 1, the single printer must be on 1394, and the else
                // branch handles that case.
                if (usb_DeviceNum == 1)
                {      // Number of the upgrade printer is one.
                    // The status-file path filled by GetDevicePorts selects the printer. A return
                    // of 0 means success, -1 a proto error, and any other value is treated as a
                    // timeout.
                    reno = NtComDllCtrl.GetRefreshedStatus(AbCondition.i_USB2_Device_Flag, statusFile_usb.ToString(),
                                                        model_usb, fwVer_usb, protoVer_usb, ref devKind, SN_usb, IFver_usb);
                    switch (reno)
                    {
                        case 0:     // The obtainment of the printer status succeeded.
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;
                            str = string.Format("Get Refreshed Status Successed.[{0}]", reno);
                            myex.SetParameter(EllerenException.OUT_MODE_ERROUT, str);

                            break;
                        case -1:    // Existence of a proto error
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                            = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                            break;
                        default:    // Timeout
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                            = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TIMEOUT;
                            break;
                    }

                    // Any return code other than 0 leaves a status other than GETOK and throws, so
                    // the fields below are filled only from a successful read.
                    if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK)
                    {
                        str = string.Format("Printer port error.[{0}]", reno);
                        myex.SetParameter(EllerenException.OUT_MODE_ERROUT, str);

                        throw myex;
                    }

                    // Step 1 judgement
                    if ((devKind & 0x0010) == 0x0010)
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 3;
                    }
                    else if ((devKind & 0x0001) == 0x0001)
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 2;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 1;
                    }

                    // Model, firmware and protocol text are stored even when empty; the empty
                    // model or firmware case is caught by the check that follows both branches.
                    ActionInfoFirmware.Instance.PrinterModelName = model_usb.ToString();
                    ActionInfoFirmware.Instance.PrinterFWVersion = fwVer_usb.ToString();
                    ActionInfoFirmware.Instance.MrlComandType = protoVer_usb.ToString();
                    // An empty interface version or serial number is stored as null rather than an
                    // empty string, so readers of these properties must test for null.
                    if (IFver_usb.ToString().Length == 0)
                    {
                        ActionInfoFirmware.Instance.PrinterIFFW_Version = null;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterIFFW_Version = IFver_usb.ToString();
                    }

                    if (SN_usb.ToString().Length == 0)
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = null;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = SN_usb.ToString();
                    }
                    // CreatePrinterCondition runs before the PrinterCondition properties are
                    // assigned and before the log lines below read them. For USB, the status file
                    // and port path from GetDevicePorts become the stat and plot paths.
                    ActionInfoFirmware.Instance.CreatePrinterCondition();
                    ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = statusFile_usb.ToString();
                    ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = path_usb.ToString();
                    ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag = AbCondition.i_USB2_Device_Flag;
                }
                else
                {       // 1 Single 1394
                    string testStr1;

                    testStr1 = path_firewire.ToString();
                    // The 1394 stat and plot paths are built by inserting the port path text into
                    // the constant templates at character offsets 31 and 24. A template shorter
                    // than its offset makes Insert throw ArgumentOutOfRangeException, which the
                    // generic catch reports with a dialog.
                    statPath = statPath.Insert(31, testStr1);
                    plotPath = plotPath.Insert(24, testStr1);

                    // Unlike the USB branch, the stat path passed here is the built template
                    // rather than a buffer from GetDevicePorts; the return codes are mapped the
                    // same way.
                    reno = NtComDllCtrl.GetRefreshedStatus(AbCondition.i_IEEE1394_Device_Flag, statPath, model_firewire,
                                                        fwVer_firewire, protoVer_firewire, ref devKind, SN_firewire, IFver_firewire);
                    switch (reno)
                    {
                        case 0:     // The obtainment of the printer status succeeded.
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;
                            str = string.Format("Get Refreshed Status Successed.[{0}]", reno);
                            myex.SetParameter(EllerenException.OUT_MODE_ERROUT, str);

                            break;
                        case -1:    // Existence of a proto error
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                            = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                            break;
                        default:    // Timeout
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                            = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TIMEOUT;
                            break;
                    }
                    

                    // Same rule as the USB branch: only a return code of 0 lets the stored fields
                    // be filled.
                    if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK)
                    {
                        str = string.Format("Error Get Refreshed Status.[{0}]", reno);
                        myex.SetParameter(EllerenException.OUT_MODE_ERROUT, str);

                        throw myex;
                    }

                    // Step 1 judgement
                    if ((devKind & 0x0010) == 0x0010)
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 3;
                    }
                    else if ((devKind & 0x0001) == 0x0001)
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 2;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 1;
                    }

                    ActionInfoFirmware.Instance.PrinterModelName = model_firewire.ToString();
                    ActionInfoFirmware.Instance.PrinterFWVersion = fwVer_firewire.ToString();
                    ActionInfoFirmware.Instance.MrlComandType = protoVer_firewire.ToString();
                    if (IFver_firewire.ToString().Length == 0)
                    {
                        ActionInfoFirmware.Instance.PrinterIFFW_Version = null;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterIFFW_Version = IFver_firewire.ToString();
                    }

                    if (SN_firewire.ToString().Length == 0)
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = null;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = SN_firewire.ToString();
                    }
                    // For 1394, the built template strings become the stat and plot paths stored
                    // in PrinterCondition.
                    ActionInfoFirmware.Instance.CreatePrinterCondition();
                    ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = statPath.ToString();
                    ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = plotPath.ToString();
                    ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag = AbCondition.i_IEEE1394_Device_Flag;
                }

                /// <summary>
                /// Status obtainment judgment（Model Name Check）  
                /// </summary>
                if (ActionInfoFirmware.Instance.PrinterModelName == null
                  || ActionInfoFirmware.Instance.PrinterFWVersion == null
                  || ActionInfoFirmware.Instance.PrinterModelName == ""
                  || ActionInfoFirmware.Instance.PrinterFWVersion == "")
                {
                    // An empty model name or firmware version from either bus counts as a failed
                    // read even when GetRefreshedStatus returned 0; RunWorkerCompleted then shows
                    // EFW:005 and goes back.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                       = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS;
                    str = "Error Can not get statas. ";
                    myex.SetParameter(EllerenException.OUT_MODE_ERROUT, str);

                    throw myex;
                }
                // 80 is reported only after the printer data has passed every check; each failure
                // throws earlier and leaves the bar at 0.
                i_progressCount = 80;                                       // ProgressBar Count
                i_BkWkWaitter.ReportProgress(i_progressCount);

                // for check
                str = "device kind = ";
                // These log lines read the values just stored, which is why both branches call
                // CreatePrinterCondition and fill PrinterCondition before this point.
                str += ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag;
                myex.NtLogOut(1, str);

                str = "Satas device pass = ";
                str += ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name;
                myex.NtLogOut(1, str);

                str = "Plot device pass = ";
                str += ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name;
                myex.NtLogOut(1, str);

                str = "Printer Model Name = ";
                str += ActionInfoFirmware.Instance.PrinterModelName;
                myex.NtLogOut(1, str);

                str = "Printer FWVersion = ";
                str += ActionInfoFirmware.Instance.PrinterFWVersion;
                myex.NtLogOut(1, str);

                str = "Printer IFFWVersion = ";
                str += ActionInfoFirmware.Instance.PrinterIFFW_Version;
                myex.NtLogOut(1, str);

                str = "Printer Serial Number = ";
                str += ActionInfoFirmware.Instance.PrinterSerialNo;
                myex.NtLogOut(1, str);

                str = "Printer FW_StepNumber = ";
                str += ActionInfoFirmware.Instance.PrinterFW_StepNumber.ToString();
                myex.NtLogOut(1, str);


                // Step 1 is below the supported range. The status becomes SPECIAL_ROM and
                // IsSpecialFWVersion is set, but nothing is thrown, so the bar still reaches 100
                // and RunWorkerCompleted routes to page 20.
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber < 2)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus
                       = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM;
                    ActionInfoFirmware.Instance.IsSpecialFWVersion = true;
                    
                    str = "Error not suport setp printer. ";
                    myex.SetParameter(EllerenException.OUT_MODE_ERROUT, str);
                }
                else
                {
                    // Steps 2 and 3 confirm GETOK, so RunWorkerCompleted moves to the normal next
                    // page.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;
                }

                i_progressCount = 100;                                       // ProgressBar Count
                i_BkWkWaitter.ReportProgress(i_progressCount);
             

                // RunWorkerCompleted fires only after DoWork returns, so this pause keeps the full
                // bar on screen for about a second before the page moves on.
                Thread.Sleep(1000);

                #endregion

            }
            catch (EllerenException mex)
            {
                // Every deliberate failure above lands here. Catching it keeps the worker from
                // failing with the exception, so the completion handler acts on the stored status
                // alone.
                mex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                // An unexpected exception is reported with a dialog and leaves
                // FirmwareUpdateInforStatus at the value it last held, which RunWorkerCompleted
                // then acts on.
                myex.SetParameter(ex.Message);
                myex.NtErrOutWithDialog();
            }
            finally
            {
                myex.NtLogOut(1, "End <---");    
            }
        }

        // event that progress is changed .
        private void bkWkWaitter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            /// <summary>
            ///Logger
            /// </summary>
            EllerenException myex  = new EllerenException(i_className + "(bkWkWaitter_ProgressChanged)");

            try
            {

            // Runs through the worker's captured synchronization context, so the panel is updated
            // directly here.
            UpdateProgress(e.ProgressPercentage);
           
            }
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                myex.SetParameter(ex.Message);
                myex.NtErrOutWithDialog();
            }

        }

        // event that finish execution  .
        private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            /// <summary>
            ///Logger
            /// </summary>
            EllerenException myex  = new EllerenException(i_className + "(bkWkWaitter_RunWorkerCompleted)");

            try
            {
                myex.NtLogOut(1, "Start--->");

                // The main window is refreshed before the status is examined. Every case below
                // then leaves the page through doNextEvent or doBackEvent.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // GETOK moves to the next page, which is page 6 unless the number has been
                    // changed.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK:
                        // Transitionao nextpage 
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    // Two or more printers were found: a warning is shown, then the wizard goes
                    // back.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(
                                PropLocalize.propMessage.getString("WFW:001"),
                                PropLocalize.propLiteral.getString("CaptionWarn"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();

                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(
                                         PropLocalize.propMessage.getString("WFW:002"),
                                         PropLocalize.propLiteral.getString("CaptionWarn"),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();

                        break;

                    // A proto error and a missing model or firmware version share the EFW:005
                    // error message.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show(
                                PropLocalize.propMessage.getString("EFW:005"),
                                PropLocalize.propLiteral.getString("CaptionError"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();

                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS:
                        MessageBox.Show(
                                PropLocalize.propMessage.getString("EFW:005"),
                                PropLocalize.propLiteral.getString("CaptionError"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();

                        break;

                    // For a step below 2, the progress word is set to the not-supported text and
                    // the window is refreshed again so it shows. The next page is then overridden
                    // to 20 before moving on.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NOTSUPORTPRN;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                        propNextPanelPageNo = 20;
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();

                        break;
                    // Timeout, cancel and any other status fall here, show EFW:001 and go back.
                    default:
                        MessageBox.Show(
                                PropLocalize.propMessage.getString("EFW:001"),
                                PropLocalize.propLiteral.getString("CaptionError"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                myex.SetParameter(ex.Message);
                myex.NtErrOutWithDialog();
            }
            finally
            {
                myex.NtLogOut(1, "End <---");
            }
        }

        // Execution
        private void UpdateProgress(int progress)
        {
            WzdPanelPageProgress objWzdPanelPage = null;

            // Casts to the panel created in createPanelPage; bkWkWaitter_ProgressChanged calls
            // this method with each reported percentage.
            objWzdPanelPage = (WzdPanelPageProgress)objUserControl;

            // Only the upper bound is limited: 120 becomes 100, and values up to 100 pass through
            // unchanged.
            if (progress > 100)
            {
                progress = 100;
            }
            objWzdPanelPage.setProgressValue(progress);
       
        }
        /// <summary>
        /// Enables or disables the progress panel's cancel button, then calls SetdefaultActive on
        /// the panel.
        /// </summary>
        protected void _CancelbtnCtrl(bool value)
        {   
            WzdPanelPageProgress objWzdPanelPage = null;
            objWzdPanelPage = (WzdPanelPageProgress)objUserControl;
            objWzdPanelPage.cancelbtnEnabled(value);

            objWzdPanelPage.SetdefaultActive();
        }

        public override void GenerateEvent(int eventID, object sender, System.EventArgs e)
        {
            /// <summary>
            ///Logger
            /// </summary>
            EllerenException myex  = new EllerenException(i_className + "(GenerateEvent)");

            try
            {
                myex.NtLogOut(1, "Start--->");

                // Only the cancel click from the progress panel acts here. The button is disabled
                // first so a second click cannot repeat the request, then cancellation is
                // requested and the calling thread sleeps for a second.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    _CancelbtnCtrl(false);
                    i_BkWkWaitter.CancelAsync();
                    Thread.Sleep(1000);
                }
            }
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                myex.SetParameter(ex.Message);
                myex.NtErrOutWithDialog();
            }
            finally
            {
                myex.NtLogOut(1, "End <---");
                // The finally block sets the shared status to CANCEL for every event ID, including
                // events other than the cancel click and runs that threw, so
                // FirmwareUpdateInforStatus reads CANCEL after any call to this method.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }
    }
}
