/*
 * Runs a wizard page that looks for the one connected printer on a background thread and records
 * what it finds for later pages. createPanelPage builds a progress panel, initPanelPage wires a
 * BackgroundWorker to it, and preProcessing starts that worker, so the three must run in that
 * order. The worker counts USB 2.0 and IEEE 1394 ports, queries the single device found, and
 * writes model, firmware version, serial number, step number, port paths and a status code into
 * the shared ActionInfoFirmware.Instance. When it finishes, the completion handler reads that
 * status and moves the wizard forward, back, or to page 21.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.ComConst;

using SolmeBex;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Wizard step whose outcome reaches the rest of the wizard through the status it leaves in
    /// ActionInfoFirmware.Instance and the doNextEvent or doBackEvent call made when the worker
    /// completes.
    /// </summary>
    class WzdCtrlSearchPrinter1Undo : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for the log and error context strings; each logging method appends its own name
        /// in parentheses.
        /// </summary>
        private String i_className = "WzdCtrlSearchPrinter1Undo";

        /// <summary>
        /// Created in initPanelPage, started in preProcessing and passed to CancelAsync in
        /// GenerateEvent; it stays null until initPanelPage has run, so calling preProcessing first
        /// ends in the generic catch and returns false.
        /// </summary>
        private BackgroundWorker i_BkWkWaitter;

        /// <summary>
        /// Last percentage passed to ReportProgress; DoWork sets it to 0, 80 and 100 in turn.
        /// </summary>
        private int i_progressCount;

        public WzdCtrlSearchPrinter1Undo()
            : base()
        {
            wzdPnlPangeNextNo = 6;
            wzdPnlPageNo = 5;

            isBackground = true;

            isLastPanel = false;


            // The Next, Back and Cancel flags are all set false; the page is left by the
            // doNextEvent or doBackEvent call in the completion handler.
            isNextButton = false;
            isBackButton = false;
            isCancelButton = false;

            isNextBtnVisible = false;
            isBackBtnVisible = false;
            {
                isCancelBtnVisible = false;
            }

            nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            isDisplayBackCtrl = false;

        }

        /// <summary>
        /// Creates the progress panel that initPanelPage and UpdateProgress later cast
        /// objUserControl to. An EllerenException returns false at once; any other exception shows
        /// an error dialog and falls through with createFlag still false, so both failures return
        /// false.
        /// </summary>
        protected override bool createPanelPage()
        {
            bool createFlag = false;
            EllerenException lMWe = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                lMWe.NtLogOut(1, "Start--->");


                objUserControl = new WzdPanelPageProgress();
                createFlag = true;
            }
            catch (EllerenException lMWe2)
            {
                lMWe2.NtOutwithMode();
                return false;
            }
            catch (Exception e)
            {
                lMWe.SetParameter(e.Message);
                lMWe.NtErrOutWithDialog();
            }
            finally
            {
                lMWe.NtLogOut(1, "End <---");
            }
            return createFlag;
        }

        /// <summary>
        /// Needs createPanelPage to have stored a WzdPanelPageProgress in objUserControl, or the
        /// cast throws and false is returned after an error dialog. The worker gets progress
        /// reporting and all three handlers before anything can start it.
        /// </summary>
        protected override bool initPanelPage()
        {
            bool initFlag = false;
            WzdPanelPageProgress UCR = null;
            EllerenException lMWe = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                lMWe.NtLogOut(1, "Start--->");

                // A new worker is made on each call, so calling initPanelPage again replaces the
                // one preProcessing will start.
                i_BkWkWaitter = new BackgroundWorker();
                i_BkWkWaitter.WorkerReportsProgress = true;
                i_BkWkWaitter.DoWork += new DoWorkEventHandler(bkWkWaitter_DoWork);
                i_BkWkWaitter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
                i_BkWkWaitter.ProgressChanged += new ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);


                UCR = (WzdPanelPageProgress)objUserControl;

                UCR.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                UCR.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSearchPrinterAction1"));

                // Detail and both message labels start empty; only the action label carries text
                // during the search.
                UCR.localizeLbDetail("");

                UCR.localizeLbPageMsg1("");

                UCR.localizeLbPageMsg2("");

                // The panel's own cancel button is hidden and disabled here too; _CancelbtnCtrl
                // changes its enabled state later.
                UCR.cancelbtnVisible(false);
                UCR.cancelbtnEnabled(false);
                UCR.setWzdCtrlInstance(this);

                initFlag = true;
            }
            catch (EllerenException lMWe2)
            {
                lMWe2.NtOutwithMode();
                return false;
            }
            catch (Exception e)
            {
                lMWe.SetParameter(e.Message);
                lMWe.NtErrOutWithDialog();
            }
            finally
            {
                lMWe.NtLogOut(1, "End <---");
            }
            return initFlag;
        }

        /// <summary>
        /// Returns true as soon as the worker is started, without waiting for it; the outcome
        /// arrives later in bkWkWaitter_RunWorkerCompleted. If the worker is null or already busy,
        /// the exception reaches the generic catch, an error dialog is shown and false is returned.
        /// </summary>
        public override bool preProcessing()
        {
            bool preprocessFlag = false;
            EllerenException lMWe = new EllerenException(i_className + "(preProcessing)");

            try
            {
                lMWe.NtLogOut(1, "Start--->");

                i_BkWkWaitter.RunWorkerAsync();

                preprocessFlag = true;
            }
            catch (EllerenException lMWe2)
            {
                lMWe2.NtOutwithMode();
                return false;
            }
            catch (Exception e)
            {
                lMWe.SetParameter(e.Message);
                lMWe.NtErrOutWithDialog();
            }
            finally
            {
                lMWe.NtLogOut(1, "End <---");
            }

            return preprocessFlag;
        }

        /// <summary>
        /// Does nothing beyond logging and returns true unless the log call itself throws.
        /// </summary>
        public override bool postProcessing()
        {
            bool postprocessFlag = false;
            EllerenException lMWe = new EllerenException(i_className + "(postProcessing)");

            try
            {
                lMWe.NtLogOut(1, "Start--->");

                postprocessFlag = true;

            }
            catch (EllerenException lMWe2)
            {
                lMWe2.NtOutwithMode();
                return false;
            }
            catch (Exception e)
            {
                lMWe.SetParameter(e.Message);
                lMWe.NtErrOutWithDialog();
            }
            finally
            {
                lMWe.NtLogOut(1, "End <---");
            }
            return postprocessFlag;
        }

        /// <summary>
        /// Runs on the worker thread and sets no control directly; progress goes through
        /// ReportProgress and the result through
        /// ActionInfoFirmware.Instance.FirmwareUpdateInforStatus. Each planned early exit sets that
        /// status before throwing lMWe, so the completion handler can tell the cases apart. An
        /// unexpected exception shows a dialog but leaves the status at whatever it last held.
        /// </summary>
        private void bkWkWaitter_DoWork(Object sender, DoWorkEventArgs e)
        {
            StringBuilder usbStatPath = null;
            StringBuilder usbPlotPath = null;
            StringBuilder usb2pPortName = null;

            StringBuilder outModelName = null;
            StringBuilder outFWVersion = null;
            StringBuilder outComandType = null;
            StringBuilder outSerialNum = null;

            int onlineUsbNumber = 0;

            StringBuilder outIFFW_Version = null;
            StringBuilder out1394PortName = null;

            String invoke1394StatPath = AbComConst.FIRMWARE_1394_STAT;
            String invoke1394PlotPath = AbComConst.FIRMWARE_1394_PLOT;
            int onlineP1394Number = 0;

            String lErrMsg = null;
            String info = null;
            String devKind = null;
            int ret = 0;

            EllerenException lMWe = new EllerenException(i_className + "(bkWkWaitter_DoWork)");

            try
            {
                lMWe.NtLogOut(1, "Start--->");


                // The bar starts at 0, then the thread pauses 100 ms before the DLL calls.
                i_progressCount = 0;
                i_BkWkWaitter.ReportProgress(i_progressCount);
                Thread.Sleep(100);


                // Buffers filled by the NtComDllCtrl calls, each starting at capacity 256. A
                // buffer left empty is read later as no value: null for serial number and
                // interface firmware version, an error exit for model name and firmware version.
                usbStatPath = new StringBuilder(256);
                usbPlotPath = new StringBuilder(256);

                usb2pPortName = new StringBuilder(256);

                outModelName = new StringBuilder(256);
                outFWVersion = new StringBuilder(256);
                outComandType = new StringBuilder(256);

                outSerialNum = new StringBuilder(256);


                outIFFW_Version = new StringBuilder(256);
                out1394PortName = new StringBuilder(256);

                // The USB query is given the port name, status path and plot path buffers; the
                // IEEE 1394 query only its port name buffer. Both counts start at 0 and come back
                // by ref.
                NtComDllCtrl.GetDevicePorts(AbCondition.i_USB2_Device_Flag, usb2pPortName, usbStatPath, usbPlotPath, null, ref onlineUsbNumber);
                NtComDllCtrl.GetDevicePorts(AbCondition.i_IEEE1394_Device_Flag, null, null, null, out1394PortName, ref onlineP1394Number);

                // Exactly one device in total is accepted. Example: one USB printer plus one IEEE
                // 1394 printer gives 1 + 1 = 2 and ends here as DEVICE_GET_PLURAL, shown later as
                // warning WFW:001.
                if ((onlineUsbNumber + onlineP1394Number) >= 2)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;

                    lErrMsg = String.Format("Error USB Device_Number = {0}", onlineUsbNumber);
                    info = String.Format("Error 1394 Device_Number = {0}", onlineP1394Number);
                    lMWe.SetParameter(EllerenException.OUT_MODE_ERROUT, (lErrMsg + info));

                    // The EllerenException thrown here is caught by this method's own catch, which
                    // only writes it out. DoWork therefore never ends with e.Error set, and
                    // RunWorkerCompleted still runs normally.
                    throw lMWe;
                }

                // No device on either bus ends as DEVICE_GET_NOPRINTER, which the completion
                // handler turns into warning WFW:002 and a step back.
                if (onlineUsbNumber == 0 && onlineP1394Number == 0)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;

                    lErrMsg = "Error The printer is not connected. ";
                    lMWe.SetParameter(EllerenException.OUT_MODE_ERROUT, lErrMsg);

                    throw lMWe;
                }

                lErrMsg = "Number of USB2.0 Printers = ";
                lErrMsg += onlineUsbNumber;
                lMWe.NtLogOut(1, lErrMsg);

                lErrMsg = "Number of IEEE1394 Printers = ";
                lErrMsg += onlineP1394Number;
                lMWe.NtLogOut(1, lErrMsg);

                int pFW_StepNo = 0;

                // The USB branch runs when the USB count is 1; otherwise the IEEE 1394 branch
                // runs, which after the two checks above and with non-negative counts means one
                // IEEE 1394 device.
                if (onlineUsbNumber == 1)
                {
                    ret = NtComDllCtrl.GetRefreshedStatus(
                                                AbCondition.i_USB2_Device_Flag,
                                                (usbStatPath.ToString()),
                                                outModelName,
                                                outFWVersion,
                                                outComandType,
                                                ref pFW_StepNo,
                                                outSerialNum,
                                                outIFFW_Version
                                                );


                    // Return code 0 is success, -1 maps to PROTOPENNG and any other value to
                    // TIMEOUT; TIMEOUT has no case of its own in the completion handler, so it
                    // falls to the default EFW:001 error.
                    switch (ret)
                    {
                        case 0:
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;

                            lErrMsg = String.Format("Get Refreshed Status Successed.[{0}]", ret);
                            lMWe.SetParameter(EllerenException.OUT_MODE_ERROUT, lErrMsg);
                            break;

                        case -1:
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                            break;

                        default:
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TIMEOUT;
                            break;
                    }

                    // A non-success code stops here, before any printer data is copied, so
                    // ActionInfoFirmware keeps the printer values it held before.
                    if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK)
                    {
                        lErrMsg = String.Format("Printer port error.[{0}]", ret);
                        lMWe.SetParameter(EllerenException.OUT_MODE_ERROUT, lErrMsg);

                        throw lMWe;
                    }


                    // The raw step word is reduced to 1, 2 or 3, with bit 16 taking priority over
                    // bit 1. Example: 17 gives 3, 1 gives 2, and 0 or 2 gives 1, which later
                    // counts as a special ROM.
                    if ((pFW_StepNo & 16) == 16)
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 3;
                    }
                    else if ((pFW_StepNo & 1) == 1)
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 2;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterFW_StepNumber = 1;
                    }

                    ActionInfoFirmware.Instance.PrinterModelName = outModelName.ToString();
                    ActionInfoFirmware.Instance.PrinterFWVersion = outFWVersion.ToString();
                    ActionInfoFirmware.Instance.MrlComandType = outComandType.ToString();

                    // An empty interface firmware version or serial number is stored as null
                    // rather than as an empty string.
                    if (outIFFW_Version.ToString().Length == 0)
                    {
                        ActionInfoFirmware.Instance.PrinterIFFW_Version = null;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterIFFW_Version = outIFFW_Version.ToString();
                    }
                    if (outSerialNum.ToString().Length == 0)
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = null;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = outSerialNum.ToString();
                    }
                    // PrinterCondition gets the USB status path, plot path and device flag only
                    // after CreatePrinterCondition has run.
                    ActionInfoFirmware.Instance.CreatePrinterCondition();
                    ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = (usbStatPath.ToString());
                    ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = (usbPlotPath.ToString());
                    ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag = AbCondition.i_USB2_Device_Flag;
                }
                else
                {
                    // The IEEE 1394 device paths are built by inserting the reported port name
                    // into the two constant templates, at index 31 of the status template and
                    // index 24 of the plot template. If a template is shorter than its index,
                    // String.Insert throws ArgumentOutOfRangeException, which reaches the generic
                    // catch.
                    String ephemeral1394PlotDevName = out1394PortName.ToString();
                    String ephemeral1394StatDevName = invoke1394StatPath;
                    invoke1394StatPath = ephemeral1394StatDevName.Insert(31, ephemeral1394PlotDevName);
                    invoke1394PlotPath = invoke1394PlotPath.Insert(24, ephemeral1394PlotDevName);

                    ret = NtComDllCtrl.GetRefreshedStatus(
                                                AbCondition.i_IEEE1394_Device_Flag,
                                                invoke1394StatPath,
                                                outModelName,
                                                outFWVersion,
                                                outComandType,
                                                ref pFW_StepNo,
                                                outSerialNum,
                                                outIFFW_Version
                                                );


                    switch (ret)
                    {
                        case 0:
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;

                            lErrMsg = String.Format("Get Refreshed Status Successed.[{0}]", ret);
                            lMWe.SetParameter(EllerenException.OUT_MODE_ERROUT, lErrMsg);
                            break;

                        case -1:
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                            break;

                        default:
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TIMEOUT;
                            break;
                    }

                    // Same status mapping and same stop as the USB branch; only the log text
                    // differs.
                    if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK)
                    {
                        lErrMsg = String.Format("Error Get Refreshed Status.[{0}]", ret);
                        lMWe.SetParameter(EllerenException.OUT_MODE_ERROUT, lErrMsg);

                        throw lMWe;
                    }

                    ActionInfoFirmware.Instance.PrinterModelName = outModelName.ToString();
                    ActionInfoFirmware.Instance.PrinterFWVersion = outFWVersion.ToString();
                    ActionInfoFirmware.Instance.MrlComandType = (outComandType.ToString());
                    // Unlike the USB branch, the step word is stored as reported, with no bit
                    // mapping. Example: a raw 1 stays 1 here and later counts as a special ROM,
                    // while in the USB branch the same 1 becomes 2 and passes.
                    ActionInfoFirmware.Instance.PrinterFW_StepNumber = pFW_StepNo;

                    if (outIFFW_Version.ToString().Length == 0)
                    {
                        ActionInfoFirmware.Instance.PrinterIFFW_Version = null;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterIFFW_Version = outIFFW_Version.ToString();
                    }
                    if (outSerialNum.ToString().Length == 0)
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = null;
                    }
                    else
                    {
                        ActionInfoFirmware.Instance.PrinterSerialNo = outSerialNum.ToString();
                    }

                    ActionInfoFirmware.Instance.CreatePrinterCondition();
                    ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = invoke1394StatPath;
                    ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = invoke1394PlotPath;
                    ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag = AbCondition.i_IEEE1394_Device_Flag;
                }


                // Reached from both branches; a success code with an empty model name or firmware
                // version still fails as DEVICE_GET_STATAS, shown later with the same EFW:005 text
                // as PROTOPENNG.
                if ((ActionInfoFirmware.Instance.PrinterModelName == null) ||
                    (ActionInfoFirmware.Instance.PrinterFWVersion == null) ||
                    (ActionInfoFirmware.Instance.PrinterModelName == "") ||
                    (ActionInfoFirmware.Instance.PrinterFWVersion == ""))
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS;

                    lErrMsg = "Error Can not get statas. ";
                    lMWe.SetParameter(EllerenException.OUT_MODE_ERROUT, lErrMsg);

                    throw lMWe;
                }

                // At 80 the device data has been read; only logging and the step check remain.
                i_progressCount = 80;
                i_BkWkWaitter.ReportProgress(i_progressCount);



                devKind = "device kind = ";
                devKind += ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag;
                lMWe.NtLogOut(1, devKind);

                lErrMsg = "Satas device pass = ";
                lErrMsg += ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name;
                lMWe.NtLogOut(1, lErrMsg);

                lErrMsg = "Plot device pass = ";
                lErrMsg += ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name;
                lMWe.NtLogOut(1, lErrMsg);

                lErrMsg = "Printer Model Name = ";
                lErrMsg += ActionInfoFirmware.Instance.PrinterModelName;
                lMWe.NtLogOut(1, lErrMsg);
                lErrMsg = "Printer FWVersion = ";
                lErrMsg += ActionInfoFirmware.Instance.PrinterFWVersion;
                lMWe.NtLogOut(1, lErrMsg);
                lErrMsg = "Printer IFFWVersion = ";
                lErrMsg += ActionInfoFirmware.Instance.PrinterIFFW_Version;
                lMWe.NtLogOut(1, lErrMsg);

                lErrMsg = "Printer Serial Number = ";
                lErrMsg += ActionInfoFirmware.Instance.PrinterSerialNo;
                lMWe.NtLogOut(1, lErrMsg);

                lErrMsg = "Printer FW_StepNumber = ";
                lErrMsg += ActionInfoFirmware.Instance.PrinterFW_StepNumber;
                lMWe.NtLogOut(1, lErrMsg);

                // A step number below 2 is not an error exit: the status becomes SPECIAL_ROM,
                // IsSpecialFWVersion is set, and the method runs on to 100 percent, after which
                // the completion handler moves on to page 21.
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber < 2)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM;
                    ActionInfoFirmware.Instance.IsSpecialFWVersion = true;

                    lErrMsg = "Error not suport setp printer. ";
                    lMWe.SetParameter(EllerenException.OUT_MODE_ERROUT, lErrMsg);
                }
                else
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;
                }

                // Progress reaches 100 only when no earlier check threw; the 1 second pause delays
                // the completion handler by the same time.
                i_progressCount = 100;
                i_BkWkWaitter.ReportProgress(i_progressCount);
                Thread.Sleep(1000);
            }
            catch (EllerenException lMWe2)
            {
                lMWe2.NtOutwithMode();
            }
            catch (Exception e2)
            {
                lMWe.SetParameter(e2.Message);
                lMWe.NtErrOutWithDialog();
            }
            finally
            {
                lMWe.NtLogOut(1, "End <---");
            }
        }

        /// <summary>
        /// Receives the 0, 80 and 100 values from DoWork. BackgroundWorker raises this event
        /// through the synchronization context captured by RunWorkerAsync, which lets
        /// UpdateProgress reach the panel from here.
        /// </summary>
        private void bkWkWaitter_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            EllerenException lMWe = new EllerenException(i_className + "(bkWkWaitter_ProgressChanged)");

            try
            {
                UpdateProgress(e.ProgressPercentage);
            }
            catch (EllerenException lMWe2)
            {
                lMWe2.NtOutwithMode();
            }
            catch (Exception e2)
            {
                lMWe.SetParameter(e2.Message);
                lMWe.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Turns the status left by DoWork into navigation, after first refreshing the main window.
        /// Success calls doNextEvent; device-count problems show a warning and call doBackEvent;
        /// port and status failures show EFW:005 and call doBackEvent; any status not listed, such
        /// as TIMEOUT or CANCEL, shows EFW:001 and calls doBackEvent. e.Error and e.Result are not
        /// read.
        /// </summary>
        private void bkWkWaitter_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {

            EllerenException lMWe = new EllerenException(i_className + "(bkWkWaitter_RunWorkerCompleted)");

            try
            {
                lMWe.NtLogOut(1, "Start--->");

                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK:
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:001"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:002"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:005"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:005"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    // A special ROM still moves forward: the progress wording is reset to
                    // PROGRESS_WORD_NORMAL and shown, and propNextPanelPageNo is set to 21 before
                    // doNextEvent is called; no other branch here sets it.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NORMAL;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                        propNextPanelPageNo = 21;
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    default:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:001"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                }
            }
            catch (EllerenException lMWe2)
            {
                lMWe2.NtOutwithMode();
                return;
            }
            catch (Exception e2)
            {
                lMWe.SetParameter(e2.Message);
                lMWe.NtErrOutWithDialog();
            }
            finally
            {
                lMWe.NtLogOut(1, "End <---");
            }
        }


        /// <summary>
        /// Caps the value at 100 before passing it to the panel; lower values, negatives included,
        /// pass through unchanged. Assumes objUserControl holds a WzdPanelPageProgress, as
        /// createPanelPage leaves it.
        /// </summary>
        private void UpdateProgress(int progress)
        {
            WzdPanelPageProgress UCR = null;

            UCR = (WzdPanelPageProgress)objUserControl;

            if (progress > 100)
            {
                progress = 100;
            }

            UCR.setProgressValue(progress);
        }

        /// <summary>
        /// Sets the panel's cancel button enabled state, then calls SetdefaultActive on the panel;
        /// GenerateEvent passes false.
        /// </summary>
        protected void _CancelbtnCtrl(bool value)
        {
            WzdPanelPageProgress UCR = null;
            UCR = (WzdPanelPageProgress)objUserControl;

            UCR.cancelbtnEnabled(value);
            UCR.SetdefaultActive();
        }

        /// <summary>
        /// Only EVENTID_CANCEL_CLICK does any work here: the cancel button is disabled, CancelAsync
        /// is called on the worker, and the calling thread is blocked for 1 second.
        /// </summary>
        public override void GenerateEvent(int eventID, Object sender, EventArgs e)
        {
            EllerenException lMWe = new EllerenException(i_className + "(GenerateEvent)");
            try
            {
                lMWe.NtLogOut(1, "Start--->");

                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    _CancelbtnCtrl(false);
                    i_BkWkWaitter.CancelAsync();
                    Thread.Sleep(1000);
                }
            }
            catch (EllerenException lMWe2)
            {
                lMWe2.NtOutwithMode();
            }
            catch (Exception e2)
            {
                lMWe.SetParameter(e2.Message);
                lMWe.NtErrOutWithDialog();
            }
            finally
            {
                lMWe.NtLogOut(1, "End <---");

                // Runs for every call, whatever eventID is and even after an exception, so the
                // status is CANCEL afterwards; DoWork writes the same field, so an assignment it
                // makes later replaces CANCEL.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }

        }


    }
}
