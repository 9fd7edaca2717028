/*
 * Downloads a firmware update program for one wizard page and shows its progress, then moves the
 * wizard forward on success or back on failure or cancel. preProcessing recreates the download
 * folder and starts a BackgroundWorker. DoWork builds a local file name from the firmware version,
 * starts an asynchronous WebClient download, and polls every 100 ms until the WebClient completion
 * handler or a cancel click clears i_IsbkWkExcuterRun. The WebClient progress handler stores a
 * percentage in i_progressCount, and the polling loop forwards it through ReportProgress to the
 * progress control. After the loop, the file size is checked against the expected size, and
 * ActionInfoFirmware's status records the outcome. RunWorkerCompleted reads that status to choose
 * the next wizard event.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;

using RenteLio.EllerenExcept;
using RenteLio.Localize;
using SolmeBex;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.Initialize;
using RenteLio.ComConst;
using RenteLio.Code;
using RenteLio.XmlParam;
using RenteLio.XmlParam.EllerenProxy;


namespace TelriVik.Firmware
{
    internal class WzdCtrlDownloadProgramUndo : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every EllerenException tag, so log lines name both class and method, e.g.
        /// "WzdCtrlDownloadProgramUndo(DownloadFile)".
        /// </summary>
        private string i_className = "WzdCtrlDownloadProgramUndo";


        #region "Field of WebClient"
        /// <summary>
        /// Created on demand by DownloadFile and set back to null in DoWork's finally block, so
        /// each run builds a new client with the current credentials and proxy; GenerateEvent uses
        /// it to stop a running transfer.
        /// </summary>
        private WebClient i_downloadClient = null;
        /// <summary>
        /// Keeps DoWork's polling loop alive; cleared by the WebClient completion handler or by
        /// GenerateEvent, and set back to true at the start of each run.
        /// </summary>
        private bool i_IsbkWkExcuterRun = true;
        #endregion

        #region "Field of definition"
        /// <summary>
        /// Created and wired in initPanelPage and started in preProcessing, so initPanelPage must
        /// run first.
        /// </summary>
        private BackgroundWorker i_BkWkWaitter = null;
        /// <summary>
        /// Picks the label text in ProgressChanged: false shows the download text, true shows the
        /// data check text.
        /// </summary>
        private bool i_Isverification = false;

        /// <summary>
        /// Full local path of the downloaded file, built in DoWork and later passed to
        /// DownloadFileCheck.
        /// </summary>
        private string i_tempFileName;
        /// <summary>
        /// Set by CreateDownloadEnviroment; the folder is emptied and recreated before each
        /// download.
        /// </summary>
        private string i_downloadFolder;
        /// <summary>
        /// Last path segment of the download URL, shown in the progress control's detail label.
        /// </summary>
        private string i_downloadFileName;

        /// <summary>
        /// Latest percentage from the WebClient progress event; the polling loop in DoWork reads it
        /// and reports it every 100 ms.
        /// </summary>
        private int i_progressCount = 0;
        /// <summary>
        /// One-shot signal from DoWork to ProgressChanged: when true, the next progress report
        /// enables the Cancel button and resets the flag.
        /// </summary>
        private bool i_CancelReady = false;
        #endregion


        /***********************************************************************  
           * Methodname           : WzdCtrlDownloadProgramUndo
           * Description          : 
           *                      : Constractor of WzdCtrlDownloadProgramUndo
           * Argument             : none
           * Return               : none 
           **********************************************************************/
        public WzdCtrlDownloadProgramUndo()
        {
            // The next page is pnEnd, and this page's own number is pnDownloadProgram.
            wzdPnlPangeNextNo =(int)WzdCtrlManagerUndo.wzdPanelPage.pnEnd;  //Firmware upgrade (arbitray item)firmware data get error
            wzdPnlPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnDownloadProgram;     //Firmware upgrade (arbitray item)firmware data download
            this.isBackground = true;
            this.isLastPanel = false;
            // All three wizard buttons are disabled and hidden; cancelling goes through the Cancel
            // button on the progress control instead.
            this.isNextButton = false;
            this.isBackButton = false;
            this.isCancelButton = false;
            this.isNextBtnVisible = false;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;
            // The button captions are localized even though the buttons stay hidden on this page.
            this.nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");
            this.isDisplayBackCtrl = false;
        }
        /***********************************************************************  
          * Methodname           : createPanelPage
          * Description          : 
          *                      : Create panel of this User control
          * Argument             : none
          * Return               : true          : Successful end
          *                      : false         : Faild end
          **********************************************************************/
        protected override bool createPanelPage()
        {
            bool rc = false;
            EllerenException fe = new EllerenException(this.i_className + "(createPanelPage)");
            try
            {
                fe.NtLogOut(1, "Start--->");
                
                // Every call builds a fresh progress control; initPanelPage later casts
                // objUserControl back to WzdPanelPageProgress.
                objUserControl = new WzdPanelPageProgress();
                // Reset so the Cancel button stays disabled until DoWork has passed its network
                // check.
                i_CancelReady = false;

                rc = true;
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
            }
            return rc;
        }
        /***********************************************************************  
          * Methodname           : initPanelPage
          * Description          : 
          *                      : Initialize panel of this User control
          * Argument             : none
          * Return               : true          : Successful end
          *                      : false         : Faild end
          **********************************************************************/
        protected override bool initPanelPage()
        {
            bool rc = false;
            WzdPanelPageProgress panelBase = null;
            EllerenException fe = new EllerenException(this.i_className + "(initPanelPage)");
            try
            {
                fe.NtLogOut(1, "Start--->");
                
                //BackgroundWorker Setting
                this.i_BkWkWaitter = new BackgroundWorker();
                // Needed for the ReportProgress calls in DoWork; a BackgroundWorker without it
                // throws InvalidOperationException on ReportProgress.
                this.i_BkWkWaitter.WorkerReportsProgress = true;
                // DoWork runs on a worker thread. ProgressChanged and RunWorkerCompleted are
                // raised through the synchronization context that RunWorkerAsync captures, which
                // is where they touch the progress control.
                this.i_BkWkWaitter.DoWork += new DoWorkEventHandler(this.bkWkWaitter_DoWork);
                this.i_BkWkWaitter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkWkWaitter_RunWorkerCompleted);
                this.i_BkWkWaitter.ProgressChanged += new ProgressChangedEventHandler(this.bkWkWaitter_ProgressChanged);

                // Needed for the CancelAsync call in GenerateEvent; without it, CancelAsync throws
                // InvalidOperationException.
                this.i_BkWkWaitter.WorkerSupportsCancellation = true;

                // Set belonging Progress instance.
                panelBase = (WzdPanelPageProgress)objUserControl;

                panelBase.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                panelBase.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageDownloadPrgAction"));
                panelBase.localizeLbDetail("");
                panelBase.localizeLbPageMsg1("");
                panelBase.localizeLbPageMsg2("");
                // The Cancel button is visible but disabled; the first progress report after
                // i_CancelReady becomes true enables it.
                panelBase.cancelbtnVisible(true);
                panelBase.cancelbtnEnabled(false);
                panelBase.setWzdCtrlInstance(this);

                rc = true;
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
            }
            return rc;
        }
        /***********************************************************************  
          * Methodname           : preProcessing
          * Description          : 
          *                      : Pre processing of panel 
          * Argument             : none
          * Return               : true          : Successful end
          *                      : false         : Faild end
          **********************************************************************/
        public override bool preProcessing()
        {
            // Depends on initPanelPage having created i_BkWkWaitter; if it is still null, the
            // start call throws, and the general catch shows a dialog and returns false.
            bool rc = false;
            EllerenException fe = new EllerenException(this.i_className + "(preProcessing)");
            try
            {
                fe.NtLogOut(1, "Start--->");
                
                //Create the temporary folder
                if (!CreateDownloadEnviroment())
                {
                    // If the folder cannot be prepared, the worker is never started, and the
                    // method returns false.
                    fe.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not create download enviroment.");
                    throw fe;
                }
                // Start the new thread.
                this.i_BkWkWaitter.RunWorkerAsync();
                // True only means the worker has started; the result comes later through
                // RunWorkerCompleted and the firmware status.
                rc = true;
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
            }
            return rc;
        }

        /***********************************************************************  
         * Methodname           : postProcessing
         * Description          : 
         *                      : Post processing of panel
         * Argument             : none
         * Return               : true          : Successful end
         *                      : false         : Faild end
         **********************************************************************/
        public override bool postProcessing()
        {
            bool rc = false;
            EllerenException fe = new EllerenException(this.i_className + "(postProcessing)");
            try
            {
                fe.NtLogOut(1, "Start--->");

                //Status check
                ActionInfoFirmware.FIRMWARE_STATUS fireStatus = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;

                // Success and error both lead to pnEnd, so the status only selects the branch, not
                // the target page.
                if (fireStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG)
                {
                    //download complete
                    this.propNextPanelPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnEnd;
                }
                else
                {
                    //download error
                    this.propNextPanelPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnEnd;
                }
                rc = true;
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
            }
            return rc;
        }


        #region "private method"
        /***********************************************************************  
        * Methodname           : bkWkWaitter_DoWork
        * Description          : 
        *                      : BackgroundWorker thread
        *                      : 
        * Argument             : sender        : event source
        *                      : e             : event arguments
        * Return               : none
        **********************************************************************/
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {
            const string DWNLOAD_FILE_NAME = "{0}{1}{2:00}{3:00}";
            EllerenException fe = new EllerenException(this.i_className + "(bkWkWaitter_DoWork)");

            try
            {
                fe.NtLogOut(1, "Start--->");
                //check NIC
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    // Without a network, a warning dialog mode is set and the rest of the run is
                    // skipped; the firmware status is not changed here.
                    fe.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));
                    throw fe;
                }
                else
                {
                    // Lets the next progress report enable the Cancel button, now that the network
                    // check has passed.
                    i_CancelReady = true;
                    // Honors a cancel request that arrived before the download started: the
                    // download info is reset to CANCEL status and the run ends through the catch
                    // block.
                    if (i_BkWkWaitter.CancellationPending)
                    {
                        ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                        string strmessageID = string.Format("The cancel request was received1. ");
                        fe.SetParameter(EllerenException.OUT_MODE_ERROUT, strmessageID);
                        throw fe;
                    }
                    // The version needs at least four dot-separated parts; fewer parts throw
                    // IndexOutOfRangeException, which the general catch turns into an error
                    // dialog.
                    string[] strname = ActionInfoFirmware.Instance.fwupSoftwareVersion.Split(new Char[] { '.' });

                    // Parts three and four are converted to unsigned integers and padded to two
                    // digits, so a non-numeric part throws FormatException.
                    string strfilename = string.Format(DWNLOAD_FILE_NAME, strname[0], strname[1], Convert.ToUInt32(strname[2]), Convert.ToUInt32(strname[3]));
                    // The file name is the folder, then a backslash, then the version digits, then
                    // the update key and extension constants.
                    i_tempFileName = this.i_downloadFolder + "\\" + strfilename + AbComConst.UPDATE_FILE_NAME_KEY + AbComConst.UPDATE_FILE_NAME_EXTENSION;
                    // Per-run state is reset so a repeated run starts at 0%, shows the download
                    // label, and keeps polling.
                    i_progressCount = 0;
                    i_Isverification = false;
                    i_IsbkWkExcuterRun = true;

                    //bkWkWaitter_ProgressChanged event
                    //Download Start
                    long lDownloadFileSize = 0;
                    // Returns the download URL and, through the out parameter, the expected size
                    // that DownloadFileCheck compares with the saved file.
                    string fileDownloadurl = ActionInfoFirmware.Instance.GetFwupDownloadInfo(out lDownloadFileSize);
                    // Example: a URL ending in "dir/fw.bin" gives "fw.bin" for the detail label.
                    i_downloadFileName = System.IO.Path.GetFileName(fileDownloadurl);
                    // The first report, at 0%, shows the label and file name and, through
                    // i_CancelReady, enables the Cancel button.
                    i_BkWkWaitter.ReportProgress(i_progressCount);
                    // DownloadFile only starts the asynchronous transfer; true means it started,
                    // not that it finished.
                    if (this.DownloadFile(fileDownloadurl, i_tempFileName))
                    {
                        // Polls until the completion handler or GenerateEvent clears the flag,
                        // forwarding the latest percentage every 100 ms.
                        while (i_IsbkWkExcuterRun)
                        {
                            i_BkWkWaitter.ReportProgress(i_progressCount);
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(100);
                        }
                        //downloadClient_DownloadFileCompleted event
                        //Download End
                        if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                        {
                            //check file download
                            i_Isverification = true;
                            // Resets the bar to 0 with i_Isverification set, so the label switches
                            // to the data check text; the 100 ms pause lets that report arrive
                            // before the check runs.
                            i_BkWkWaitter.ReportProgress(0);
                            System.Threading.Thread.Sleep(100);
                            // A missing file or a size that differs from the expected size counts
                            // as a failed download, including a transfer that ended with an error.
                            if (!DownloadFileCheck(i_tempFileName, lDownloadFileSize))
                            {
                                // NOGET_PRG makes RunWorkerCompleted show the error message box
                                // and go back.
                                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_PRG;
                                fe.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not download update program.(proc2)");
                                throw fe;
                            }
                            // A full bar marks that the check passed.
                            i_BkWkWaitter.ReportProgress(100);
                        }
                        else
                        {
                            // The loop ended because of a cancel click, which set CANCEL status,
                            // so the file is not checked, and the catch block marks the run as
                            // cancelled.
                            string strmessageID = string.Format("The cancel request was received2. ");
                            fe.SetParameter(EllerenException.OUT_MODE_ERROUT, strmessageID);
                            throw fe;
                        }
                        // Success status is set only after the size check passes;
                        // RunWorkerCompleted then moves to the next page.
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG;
                    }
                    else
                    {
                        // The transfer could not be started, e.g. because of a bad URL, a missing
                        // proxy or no network, so the status records a failed download.
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_PRG;
                        fe.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not download update program.(proc1)");
                        throw fe;
                    }
                }
            }
            catch (EllerenException fe1)
            {
                //Check of cancel
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    // Marks the worker result as cancelled; RunWorkerCompleted still chooses its
                    // action from the firmware status, not from e.Cancelled.
                    e.Cancel = true;
                }
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                // Drops the client so that the next DownloadFile call builds a new one and
                // GenerateEvent no longer sees this transfer.
                i_downloadClient = null;

                // A cancel request still pending when the worker ends resets the download info
                // with CANCEL status, whichever path DoWork took.
                if (i_BkWkWaitter.CancellationPending)
                {
                    //Set the Cancel object instance.
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                    string strmessageID = string.Format("The cancel request was received. ");
                    fe.SetParameter(EllerenException.OUT_MODE_ERROUT, strmessageID);
                }
                fe.NtLogOut(1, "End <---");
            }
        }

        /***********************************************************************  
        * Methodname           : bkWkWaitter_ProgressChanged
        * Description          : 
        *                      : BackgroundWorker progress refresh
        *                      : 
        * Argument             : none
        * Return               : none
        **********************************************************************/
        private void bkWkWaitter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            EllerenException fe = new EllerenException(this.i_className + "(bkWkWaitter_ProgressChanged)");
            const int PROGRESS_MAX = 100;

            WzdPanelPageProgress panelBase = null;
            string actionMsg = null;
            string detailMsg = null;

            try
            {
                fe.NtLogOut(1, "Start--->");
                
                // Runs once per run: the first report after DoWork's network check enables the
                // Cancel button.
                if (i_CancelReady)
                {
                    _CancelbtnCtrl(true);
                    i_CancelReady = false;
                }

                panelBase = (WzdPanelPageProgress)objUserControl;

                //ProgressBar Current data get
                Int32 progressdata = e.ProgressPercentage;

                // During the size check the label reads as a data check; otherwise it reads as a
                // download.
                if (i_Isverification)
                {
                    detailMsg = PropLocalize.propLiteral.getString("FW_PageDownloadDataCheckAction");
                }
                else
                {
                    detailMsg = PropLocalize.propLiteral.getString("FW_PageDownloadPrgAction");
                }
                actionMsg = detailMsg;
                // The same localized text goes to the action label, and the detail label shows the
                // file name.
                panelBase.localizeLbAction(actionMsg);
                panelBase.localizeLbDetail(i_downloadFileName);
                
                // Set the ProgressBar max or under value
                if (progressdata > PROGRESS_MAX)
                {
                    // Caps the bar at 100, e.g. a report of 120 shows as 100; values of 100 or
                    // less, including 0, pass through unchanged.
                    progressdata = PROGRESS_MAX;
                }
                panelBase.setProgressValue(progressdata);
                // Forces an immediate repaint so the bar moves even while other UI work is queued.
                panelBase.Update();
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
            }
        }

        /***********************************************************************  
        * Methodname           : bkWkWaitter_RunWorkerCompleted
        * Description          : 
        *                      : BackgroundWorker end
        *                      : 
        * Argument             :  none
        * Return               : none
        **********************************************************************/
        private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException fe = new EllerenException(this.i_className + "(bkWkWaitter_RunWorkerCompleted)");
            
            try
            {
                fe.NtLogOut(1, "Start--->");

               // The firmware status set by DoWork or GenerateEvent decides the next wizard step.
               switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
               {
                   case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG:
                       // The download succeeded and passed the size check, so the wizard moves
                       // forward.
                       InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                       break;
                   case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
                       // A cancelled download goes back with no message.
                       InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       break;
                   default:
                       // Any other status, such as NOGET_PRG or a status left unchanged by an
                       // early failure, shows a localized error box and then goes back.
                       MessageBox.Show(PropLocalize.propMessage.getString("EFW:016"),
            PropLocalize.propLiteral.getString("CaptionError"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                       InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       break;
               }
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
            }
        }


        /***********************************************************************  
        * Methodname           : DownloadFile
        * Description          : 
        *                      : download file
        * Argument             : downloadurl   : url of download file
        *                      : saveFileName   : save of file
        * Return               : true          : successful
        *                      : false         : error
        **********************************************************************/
        private bool DownloadFile(string downloadurl, string saveFileName)
        {
            bool rc = false;
            
            // Filled by CodeCtrl.CodeString from concatenated constant pairs, then used as the
            // WebClient credentials.
            string USERID = null;
            string PASSWD = null;

            Uri imgUri;

            WebProxy m_proxy = null;
            XmlParamProxy paramProxy = null;


            EllerenException fe = new EllerenException(this.i_className + "(DownloadFile)");
            try
            {
                fe.NtLogOut(1, "Start--->");

                // A malformed URL throws UriFormatException, which the general catch shows in a
                // dialog, and the method returns false.
                imgUri = new Uri(downloadurl);

                //webclient
                CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_USER1+ AbComConst.BASE_AUTH_USER2,ref USERID);
                CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_PASSWD1+ AbComConst.BASE_AUTH_PASSWD2,ref PASSWD);
                // Event handlers, credentials and proxy are attached only when a new client is
                // built, so a reused client keeps its first settings.
                if (i_downloadClient == null)
                {
                    i_downloadClient = new WebClient();
                    i_downloadClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(downloadClient_DownloadProgressChanged);
                    i_downloadClient.DownloadFileCompleted += new AsyncCompletedEventHandler(downloadClient_DownloadFileCompleted);
                    // The credentials are sent with the request for sites that ask for
                    // authentication.
                    i_downloadClient.Credentials = new NetworkCredential(USERID, PASSWD);

                    //proxy setting
                    paramProxy = InitData.Instance.ParamProxyInstance;
                    // A proxy is used only when the proxy parameters ask for one; otherwise the
                    // WebClient keeps its default proxy.
                    if (paramProxy.propUse)
                    {
                        // When a proxy is required but its info cannot be read, the download is
                        // not started and false is returned.
                        if ((m_proxy = paramProxy.GetProxyInfo()) == null)
                        {
                            fe.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not get proxy server info.");
                            throw fe;
                        }
                        i_downloadClient.Proxy = (IWebProxy)m_proxy;
                    }
                }

                //check network
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    // The network is checked again right before the transfer, because time may
                    // have passed since DoWork's check.
                    fe.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));
                    throw fe;
                }
                else
                {
                    //downloadFile
                    i_downloadClient.DownloadFileAsync(imgUri, saveFileName);
                    // DownloadFileAsync returns at once; the outcome is signalled through
                    // downloadClient_DownloadFileCompleted.
                    rc = true;
                }
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---"); 
            }
            return rc;
        }
          
        /***********************************************************************  
        * Methodname           : DownloadFileCheck
        * Description          : 
        *                      : check off download file
        * Argument             : saveFileName   : save of file
        *                      : downloadFileSize : expected file size
        * Return               : true          : successful
        *                      : false         : error
        **********************************************************************/
        private bool DownloadFileCheck(string saveFilename, long downloadFileSize)
        {
            // Returns true only when the file exists and its length equals the expected size;
            // every failure is logged through EllerenException and returns false.
            bool rc = false;
            
            string strmsg = null;

            EllerenException fe = new EllerenException(this.i_className + "(DownloadFileCheck)");
            try
            {
                fe.NtLogOut(1, "Start--->");

                //check of file exit
                if (!System.IO.File.Exists(saveFilename))
                {
                    // A missing file is reported, and false is returned without touching the
                    // folder.
                    strmsg = string.Format("Can not find download file.({0})", saveFilename);
                    fe.SetParameter(EllerenException.OUT_MODE_ERROUT, strmsg);
                    throw fe;
                }
                //check of file size
                System.IO.FileInfo fi = new System.IO.FileInfo(saveFilename);
                // An exact byte match is required, e.g. an expected size of 1048576 with 1048000
                // bytes on disk fails.
                if (fi.Length != downloadFileSize)
                {
                    // The wrong-sized file is deleted so it cannot be used later.
                    System.IO.File.Delete(saveFilename);
                    strmsg = string.Format("Download file size is incorrect.({0})", saveFilename);
                    fe.SetParameter(EllerenException.OUT_MODE_ERROUT, strmsg);
                    throw fe;
                }
                rc = true;
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
            }
            return rc;
        }
        #endregion
        
        #region "Event of WebClient"
        private void downloadClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Only stores the percentage; the polling loop in DoWork forwards it to the UI through
            // ReportProgress.
            EllerenException fe = new EllerenException(this.i_className + "(downloadClient_DownloadProgressChanged)");

            try
            {
                //This event is activated on each 1% download progress of file.
                i_progressCount = e.ProgressPercentage;
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
        }

        private void downloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            EllerenException fe = new EllerenException(this.i_className + "(downloadClient_DownloadFileCompleted)");

            try
            {
                fe.NtLogOut(1, "Start--->");

                // Sets 100% for any completion, including errors and cancellation, and the
                // one-second sleep gives the polling loop time to report it before the loop stops.
                i_progressCount = 100;
                //It is wait for 100% display on the ProgressBar.
                System.Threading.Thread.Sleep(1000);
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
                // Clearing the flag in finally ends DoWork's polling loop even if the steps above
                // throw.
                i_IsbkWkExcuterRun = false;
            }
        }
        #endregion

        private bool CreateDownloadEnviroment()
        {
            bool rc = false;
            
            EllerenException fe = new EllerenException(this.i_className + "(CreateDownloadEnviroment)");
            try
            {
                fe.NtLogOut(1, "Start--->");
                
                // Gets the download folder path from FileResourceCtrl.
                i_downloadFolder = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
                if (System.IO.Directory.Exists(i_downloadFolder))
                {
                    // A recursive delete removes files left from any earlier run, so the size
                    // check only ever sees this run's file.
                    System.IO.Directory.Delete(i_downloadFolder, true);
                }
                // The folder is recreated empty; any IO failure ends up in the general catch and
                // returns false.
                System.IO.Directory.CreateDirectory(i_downloadFolder);

                rc = true;
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
            }
            return rc;
        }
                
        /***********************************************************************  
        * Methodname           : _CancelbtnCtrl
        * Description          : 
        *                      : Cancel button enabled or disabled
        *                      : 
        * Argument             : value         : enabled state of Cancel button
        * Return               : none
        **********************************************************************/
        protected void _CancelbtnCtrl(bool value)
        {
            WzdPanelPageProgress panelBase = null;

            panelBase = (WzdPanelPageProgress)objUserControl;

            // SetdefaultActive is called after every change to the Cancel button's state.
            panelBase.cancelbtnEnabled(value);
            panelBase.SetdefaultActive();

        }
        /***********************************************************************  
        * Methodname           : GenerateEvent
        * Description          : 
        *                      : Cancel of panel
        *                      : 
        * Argument             : eventID       : event ID
        *                      : sender        : event source
        *                      : e             : event arguments
        * Return               : none
        **********************************************************************/
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException fe = new EllerenException(this.i_className + "(GenerateEvent)");
            try
            {
                fe.NtLogOut(1, "Start--->");

                // Only a Cancel click on the progress control stops the transfer and the worker
                // here.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    // Disable Cancel button
                    _CancelbtnCtrl(false);

                    // end download
                    if (i_downloadClient != null)
                    {
                        // The WebClient is cancelled only while a transfer is running.
                        if (i_downloadClient.IsBusy)
                        {
                            i_downloadClient.CancelAsync();
                        }
                    }

                    // Sets CancellationPending, which DoWork reads before the download starts and
                    // in its finally block.
                    i_BkWkWaitter.CancelAsync();
                    // Waits one second on the calling thread after both cancel requests.
                    System.Threading.Thread.Sleep(1000);

                }
            }
            catch (EllerenException fe1)
            {
                fe1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                fe.SetParameter(ex.Message);
                fe.NtErrOutWithDialog();
            }
            finally
            {
                fe.NtLogOut(1, "End <---");
                // This finally block runs for every eventID, so any event routed here stops
                // DoWork's polling loop and sets CANCEL status, which DoWork and
                // RunWorkerCompleted then treat as a cancelled download.
                i_IsbkWkExcuterRun = false;
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }
    }
}
