/*
 * Drives one wizard page that downloads the firmware files into a fresh work folder, checks and
 * unpacks each one, and for printers that need it backs up the printer's parameters before moving
 * on. preProcessing prepares the folders and starts a BackgroundWorker. bkWkWaitter_DoWork then
 * starts each WebClient download and polls a flag that the download-completed handler or a cancel
 * click clears, while bkWkWaitter_ProgressChanged redraws the progress panel. The shared
 * ActionInfoFirmware status is the hand-off between these steps: the worker, the cancel handler,
 * the device scan and SetResult write it, and bkWkWaitter_RunWorkerCompleted and postProcessing
 * read it to choose the message and the next page. postProcessing then copies the files it relies
 * on into per-model, per-serial save folders and repoints the stored paths at those copies.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;

using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.Localize;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.ComConst;
using RenteLio.Code;
using RenteLio.XmlParam;
using RenteLio.XmlParam.EllerenProxy;
using RenteLio.Initialize;
using RenteLio.Archive;

using SolmeBex;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Wizard page numbered 9 that moves on to 10 by default; its overrides plug it into AbWzdCtrl,
    /// and everything after preProcessing runs on a BackgroundWorker.
    /// </summary>
    class WzdCtrlDownloadFirmware : AbWzdCtrl
    {
        /// <summary>firmware data count</summary>
        private static int DOWNLOAD_DATA_MAX = 4;
        /// <summary>
        /// Created lazily by DownloadFile and reused for every file in one run. bkWkWaitter_DoWork
        /// sets it back to null when it finishes, and GenerateEvent cancels it only while it is
        /// busy.
        /// </summary>
        private System.Net.WebClient i_downloadClient;
        /// <summary>
        /// Created in initPanelPage, so initPanelPage must run before preProcessing starts the
        /// worker and before callbackfunc or GenerateEvent touch it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker i_BkWkWaitter = null;
        /// <summary>the classname for exception</summary>
        private string i_className = "WzdCtrlDownloadFirmware";
        /// <summary>
        /// Wait flag for the polling loop in bkWkWaitter_DoWork: set true before each download
        /// starts and set false by downloadClient_DownloadFileCompleted or by GenerateEvent, which
        /// ends the loop.
        /// </summary>
        private bool i_IsbkWkExcuterRun = true;
        /// <summary>
        /// These flags choose the action label in bkWkWaitter_ProgressChanged; when more than one
        /// is set, the later check there wins.
        /// </summary>
        private bool i_Isverification = false;
        private bool i_Isparameterconverting = false;
        private bool i_Isparameteruploding = false;

        /// <summary>temporary file name</summary>
        private string i_tempFileName = null;
        /// <summary>download file folder</summary>
        private string i_downloadFolder = null;
        /// <summary>download file name</summary>
        private string i_downloadFileName = null;
        /// <summary>
        /// Root of the per-printer backup folders; the ROM, PRM and parameter folders below hang
        /// off it through model and serial subfolders, all built in CreateDownloadEnviroment.
        /// </summary>
        private string i_saveFolder = null;
        /// <summary>
        /// Scratch folder that CreateDownloadEnviroment empties and recreates, and that
        /// _DeleteParamFile removes when a run does not end in GETOK_ROM; the parameter backup file
        /// is written under it.
        /// </summary>
        private string i_tmpFolder = null;
        private string i_saveROMFolder = null;
        private string i_savePRMFolder = null;
        private string i_saveUPPARMFolder = null;
        /// <summary>
        /// Set on the first call of MakeParameterFileFullpath to the temp folder plus the model
        /// name, and kept for the life of this instance.
        /// </summary>
        private string i_SaveParameterFolder = null;
        /// <summary>
        /// PRM file path handed to the native backup calls; reset on each BackupParamertersStep
        /// call and then set either to a new path in the download folder or to the stored
        /// OldPRMFileFullPath.
        /// </summary>
        private string i_savePRMfileFullpath = null;
        /// <summary>
        /// Last percentage written by downloadClient_DownloadProgressChanged and forced to 100 on
        /// completion; the worker's polling loop reads it every 100 ms.
        /// </summary>
        private int i_progressCount = 0;
        /// <summary>
        /// Loop index over the download kinds, from 0 up to DOWNLOAD_DATA_MAX - 1.
        /// i_DownloadDatakind copies it only when a kind is actually downloaded, so the label
        /// matches the file in progress.
        /// </summary>
        private int i_DownloadDataCount = 0;
        private int i_DownloadDatakind = 0;
        /// <summary>
        /// One-shot flag: the worker sets it once its network check passes, and the first progress
        /// event after that enables the cancel button and clears it, so the button stays disabled
        /// until the worker is really running.
        /// </summary>
        private bool i_CancelReady = false;
        /// <summary>
        /// True once BackupParamertersStep decides to read the PRM file from the printer. It tells
        /// the error and cancel paths to clear OldPRMFileFullPath so that a later attempt reads the
        /// file again. Only BackupParamertersStep sets it, and only to true.
        /// </summary>
        private bool i_IsgetPRMmachine = false;
        /// <summary>sync object</summary>
        private object syncObject = new object();
        /// <summary>
        /// constructor
        /// </summary>
        public WzdCtrlDownloadFirmware(): base()
        {
            // set wizard page number
            this.wzdPnlPangeNextNo = 10;
            // This page is number 9 and leads to 10 unless postProcessing picks another page.
            this.wzdPnlPageNo = 9;
            // All of the wizard's own buttons are hidden and disabled; the progress panel supplies
            // its own cancel button instead.
            this.isBackground = true;
            this.isLastPanel = false;
            // set button control
            this.isNextButton = false;
            this.isBackButton = false;
            this.isCancelButton = false;
            this.isNextBtnVisible = false;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;
            // Captions are still loaded from the localized literal table even though these buttons
            // stay hidden.
            this.nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");
            this.isDisplayBackCtrl = false;
        }
        /// <summary>
        /// Imprement for Wizard.
        /// </summary>
        /// <returns>Return a result.</returns>
        protected override bool createPanelPage()
        {
            // Result stays false if building the panel throws; the error is reported here and not
            // passed up.
            bool result = false;
            EllerenException excep = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                excep.NtLogOut(1, "Start--->");

                // create user control instance
                objUserControl = new WzdPanelPageProgress();
                // Reset so that a page built again starts with the cancel button waiting for the
                // worker once more.
                i_CancelReady = false;
                result = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                excep.SetParameter(e.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
            return result;
        }

        /// <summary>
        /// Imprement for Wizard.
        /// </summary>
        /// <returns>Return a result.</returns>
        protected override bool initPanelPage()
        {
            bool result = false;
            WzdPanelPageProgress wzdPnlProgress = null;
            EllerenException excep = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                excep.NtLogOut(1, "Start--->");
                // A new worker is built on each initPanelPage call. Its handlers are attached
                // here, before preProcessing calls RunWorkerAsync, so no event can fire without a
                // handler.
                i_BkWkWaitter = new System.ComponentModel.BackgroundWorker();

                // Progress reporting must be on because the worker, callbackfunc and the polling
                // loop all call ReportProgress; cancellation support lets GenerateEvent call
                // CancelAsync.
                i_BkWkWaitter.WorkerReportsProgress = true;
                i_BkWkWaitter.DoWork += new System.ComponentModel.DoWorkEventHandler(bkWkWaitter_DoWork);
                i_BkWkWaitter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
                i_BkWkWaitter.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);
                i_BkWkWaitter.WorkerSupportsCancellation = true;

                wzdPnlProgress = (WzdPanelPageProgress)this.objUserControl;
                wzdPnlProgress.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
                wzdPnlProgress.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageDownloadFirmAction"));
                wzdPnlProgress.localizeLbDetail("");
                wzdPnlProgress.localizeLbPageMsg1("");
                wzdPnlProgress.localizeLbPageMsg2("");
                // The cancel button is shown but disabled here; the first progress report after
                // the worker starts enables it through i_CancelReady.
                wzdPnlProgress.cancelbtnVisible(true);
                wzdPnlProgress.cancelbtnEnabled(false);
                
                // Hands this controller to the panel whose EVENTID_CANCEL_CLICK is handled in
                // GenerateEvent.
                wzdPnlProgress.setWzdCtrlInstance(this);

                result = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                excep.SetParameter(e.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }

            return result;
        }

        /// <summary>
        /// Imprement for Wizard.
        /// </summary>
        /// <returns>Return a result.</returns>
        public override bool preProcessing()
        {
            bool result = false;
            EllerenException excep = new EllerenException(i_className + "(preProcessing)");

            try
            {
                // Order matters: CreateDownloadEnviroment sets up the folders and paths that the
                // worker and DownloadFile use, and no worker is started if that setup fails.
                excep.NtLogOut(1, "Start--->");

                // make temp folder

                if (!CreateDownloadEnviroment())
                {
                    // CreateDownloadEnviroment has already reported its own error when it returns
                    // false; this adds an error for this page and makes the method return false.
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not create download enviroment.");
                    throw excep;
                }
                // start background wizard process
                i_BkWkWaitter.RunWorkerAsync();
                // RunWorkerAsync returns at once, so true here only means the background run has
                // begun; its outcome arrives later in bkWkWaitter_RunWorkerCompleted.
                result = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                excep.SetParameter(e.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }

            return result;
        }
        /// <summary>
        /// Imprement for Wizard.
        /// </summary>
        /// <returns>Return a result.</returns>
        public override bool postProcessing()
        {
            bool result = false;
            string oldromname = null;
            string newromname = null;
            string oldprmname = null;
            string newprmname = null;
            string oldparmname = null;

            EllerenException excep = new EllerenException(i_className + "(postProcessing)");

            try
            {
                excep.NtLogOut(1, "Start--->");
                // The status left by the worker decides everything below: only GETOK_ROM continues
                // to page 10, and any other value sends the wizard to page 20.
                ActionInfoFirmware.FIRMWARE_STATUS Retfirmwareupdatestate = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;

                if (Retfirmwareupdatestate == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM)
                {
                    // Files are copied only when this is not an interface-firmware update, the
                    // same condition the worker checks before its parameter backup.
                    if (!ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
                    {
                        // When the confirm step reports the same PRM file, the new PRM path is
                        // pointed at the old one, so both copies below come from one file.
                        if (StepConditionConfirm.IsSamePRMFile() == true)
                        {
                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
                        }
                        // Path.GetFileName keeps only the name, so the copies land directly in the
                        // save folders. A null path gives a null name, which is how an absent new
                        // PRM file is detected below.
                        oldromname = System.IO.Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath);
                        newromname = System.IO.Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath);
                        oldprmname = System.IO.Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath);
                        newprmname = System.IO.Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath);
                        oldparmname = System.IO.Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);

                        // Copies overwrite earlier files of the same name. The old and new ROM,
                        // old PRM and old parameter paths must all be set; if any source is null
                        // or missing, File.Copy throws, the generic catch reports it, and the
                        // method returns false before any next page number is set.
                        System.IO.File.Copy(ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath, i_saveROMFolder + "\\" + oldromname, true);
                        System.IO.File.Copy(ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath, i_saveROMFolder + "\\" + newromname, true);
                        System.IO.File.Copy(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath, i_savePRMFolder + "\\" + oldprmname, true);
                        System.IO.File.Copy(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, i_saveUPPARMFolder + "\\" + oldparmname, true);
                        // The new PRM file is optional: an empty or null name means there is
                        // nothing to copy.
                        if (!(newprmname == null || newprmname == ""))
                        {
                            System.IO.File.Copy(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, i_savePRMFolder + "\\" + newprmname, true);
                        }
                        // After copying, the shared paths are repointed at the copies in the save
                        // folders. CreateDownloadEnviroment never empties the save folders on
                        // later runs, unlike the download and temp folders.
                        ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath = i_saveROMFolder + "\\" + oldromname;
                        ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath = i_saveROMFolder + "\\" + newromname;
                        ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = i_savePRMFolder + "\\" + oldprmname;
                        ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = i_saveUPPARMFolder + "\\" + oldparmname;
                        // A missing new PRM file is stored as null rather than as a bare folder
                        // path.
                        if (newprmname == null || newprmname == "")
                        {
                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = null;
                        }
                        else
                        {
                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = i_savePRMFolder + "\\" + newprmname;
                        }
                    }

                    // Success goes to page 10, and an information box is shown to the user.
                    base.propNextPanelPageNo = 10;
                    MessageBox.Show(PropLocalize.propMessage.getString("IFW:001"),PropLocalize.propLiteral.getString("CaptionInformation"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Every other status, including cancel and all errors, goes to page 20.
                    base.propNextPanelPageNo = 20;
                }
                result = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                excep.SetParameter(e.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }

            return result;
        }

        /// <summary>
        /// Code imprement for download.
        /// Using by CPrgCtrl.callback delegate.
        /// </summary>
        public bool callbackfunc(int x)
        {
            // Called by the native parameter-backup routine through the NtComDllCtrl.callback
            // delegate with a progress value. It returns false once the shared status is CANCEL,
            // which GenerateEvent sets on a cancel click.
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                // Update status
                lock (syncObject)
                {
                    // The lock serializes the ReportProgress calls made from this callback. x is
                    // passed on unchanged, and values above 100 are clamped in
                    // bkWkWaitter_ProgressChanged.
                    i_BkWkWaitter.ReportProgress(x);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Process thread for background wizard process.
        /// </summary>
        /// <param name="sender">Object information for sender.</param>
        /// <param name="e">Event information.</param>
        private void bkWkWaitter_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            long downloadFileSize = 0;
            string downloadFileURL = null;
            string excepMsg;
            string uncompfilename = null;
            DownloadFileDataManager downloadFileDataManager = null;
            AbDownloadFileData downloadFileData = null;
            string FWresultmessage =null;
            // Starts at -10, not 0, so the backup loop below runs at least once; only 0 from
            // BackupParamertersStep ends that loop normally.
            int Retparamterbackup = -10;
            // Result of GetRefreshedDeviceport: 0 for one printer, 1 for several, 2 for none.
            int Getprmret = 0;


            
            EllerenException excep = new EllerenException(i_className + "(bkWkWaitter_DoWork)");

            try
            {
                excep.NtLogOut(1, "Start--->");
                // check Internet connection
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    // With no network, a warning-dialog mode is set and the throw skips all work,
                    // leaving the status as it was before this run; the completed handler picks
                    // its branch from that earlier value.
                    excep.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));
                    throw excep;
                }

                // From here on a cancel is meaningful, so the next progress event enables the
                // cancel button. The status is set to EXIST_ROM as the in-progress value, and
                // OldPRMFileFullPath is cleared so BackupParamertersStep reads the PRM file from
                // the printer afresh.
                i_CancelReady = true;
                // Set up individual flags
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM;
              
                // The flag of parameter off-load failure status management -->
                ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                // <--- The flag of parameter off-load failure status management

                //Delegate definition of callback processing
                NtComDllCtrl.callback cbStatus = new RenteLio.NtComDll.NtComDllCtrl.callback(callbackfunc);
                // The manager supplies one data object per download kind; create must succeed
                // before any kind is requested.
                downloadFileDataManager = new DownloadFileDataManager();

                if (!downloadFileDataManager.create())
                {
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not create DownloadFileDataManager.");
                    throw excep;
                }

                // Each pass handles one kind, cast from the index to
                // DownloadFileDataManager.downloadFile: indexes 0 to 3 when DOWNLOAD_DATA_MAX is
                // 4.
                i_DownloadDataCount = 0;
                while (i_DownloadDataCount < DOWNLOAD_DATA_MAX)
                {
                    // A cancel is noticed here only between files. GenerateEvent has already set
                    // the status to CANCEL, so the catch below marks the worker result as
                    // cancelled.
                    if (i_BkWkWaitter.CancellationPending)
                    {
                        ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                        excepMsg = string.Format("The cancel request was received1. ");
                        excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                        throw excep;
                    }

                    downloadFileData = downloadFileDataManager.GetDownloadFileData((DownloadFileDataManager.downloadFile)i_DownloadDataCount);
                    // A kind with no URL is skipped silently. A kind with a URL must download,
                    // pass the size check and unpack, or the whole run fails.
                    if (downloadFileData.GetDownloadURL(out downloadFileURL, out downloadFileSize))
                    {
                        // The expected unpacked file name is worked out before the download so
                        // that its presence can be checked after unpacking.
                        uncompfilename = downloadFileData.MakeUnCompdFilename(i_downloadFolder, downloadFileURL);

                        // Per-file state is reset before the transfer starts: progress back to 0,
                        // all label flags off, and the wait flag on so the loop below waits for
                        // this file's completion event.
                        i_DownloadDatakind = i_DownloadDataCount;
                        i_progressCount = 0;
                        i_Isverification = false;
                        i_Isparameteruploding = false;
                        i_Isparameterconverting = false;
                        i_IsbkWkExcuterRun = true;
                        // The archive is saved in the download folder under the text after the
                        // last slash of the URL.
                        i_downloadFileName = System.IO.Path.GetFileName(downloadFileURL);
                        i_tempFileName = i_downloadFolder + "\\" + i_downloadFileName;
                        ActionInfoFirmware.Instance.PrinterCondition.DownloadFileExistFolder_Path = i_downloadFolder;
                        // First report for this file; while i_CancelReady is set, this is the
                        // event that enables the cancel button.
                        i_BkWkWaitter.ReportProgress(i_progressCount);

                        // DownloadFile only starts an asynchronous transfer, so false means the
                        // transfer never began.
                        if (DownloadFile(downloadFileURL, i_tempFileName)) 
                        {
                            // Busy-waits in 100 ms steps, re-reporting the percentage stored by
                            // the WebClient handler, until the completion handler or GenerateEvent
                            // clears the flag.
                            while (i_IsbkWkExcuterRun)
                            {
                                i_BkWkWaitter.ReportProgress(i_progressCount);
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(100);
                            }
                            // The completion handler runs whether the transfer succeeded, failed
                            // or was cancelled, so the status is checked here; a cancel click has
                            // set it to CANCEL.
                            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                            {
                                // File check

                                i_Isverification = true;
                                // Progress drops back to 0 with the verification flag on, so the
                                // panel shows the check label while the size check and unpacking
                                // run.
                                i_BkWkWaitter.ReportProgress(0);
                                System.Threading.Thread.Sleep(100);
                                // The size check is what detects a failed or partial transfer; a
                                // mismatch deletes the file and fails the run with NOGET_ROM.
                                if (!DownloadFileCheck(i_tempFileName, downloadFileSize))
                                {
                                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_ROM;// Set up individual flags
                                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not download update program.(proc2)");
                                    throw excep;
                                }

                                // Unpacks into the same download folder; a failure is recorded as
                                // NOUNCOMP_ROM.
                                if (!RLArchive.UnCompress_rlarp(i_tempFileName, i_downloadFolder))
                                {
                                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOUNCOMP_ROM;// Set up individual flags
                                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not uncompress.(proc2)");
                                    throw excep;
                                }

                                // Even after a successful unpack, the file named by
                                // MakeUnCompdFilename must exist. If it is missing, the run fails
                                // with the status still at EXIST_ROM, and the completed handler
                                // shows its generic error.
                                if (!File.Exists(uncompfilename))
                                {
                                    excepMsg = string.Format("Can not find download file.({0})", uncompfilename);
                                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                                    throw excep;
                                }
                                i_Isverification = false;

                                excepMsg = string.Format("Download and File Check OK {0}", i_downloadFileName);
                                excep.NtLogOut(1, excepMsg);

                                // Shows a full bar for this file before the next kind starts again
                                // from 0.
                                i_BkWkWaitter.ReportProgress(100);

                            }
                            else
                            {
                                // Cancelled during the transfer: the run leaves through the catch,
                                // where the CANCEL status marks the worker result as cancelled.
                                excepMsg = string.Format("The cancel request was received2. ");
                                excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                                throw excep;

                            }
                        }
                        else
                        {
                            // The transfer could not be started, for example on a malformed URL, a
                            // failed proxy lookup or no network; DownloadFile has already reported
                            // the cause.
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_ROM;// Set up individual flags
                            excep.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not download update firmware.(proc1)");
                            throw excep;
                        }
                    }
                    // The index advances whether or not this kind had a URL.
                    i_DownloadDataCount++;
                }
                // The parameter backup runs only for a non-interface firmware update, only when
                // nothing has cancelled, and only when the confirm step says the PRM file is to be
                // fetched; otherwise the run goes straight to GETOK_ROM.
                if (!ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
                {
                    if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                    {
                        if (StepConditionConfirm.IsPRMFileGet())
                        {
                            // Progress bar shutter of parameter when the parameter acquisition implementation stage starts
                            i_Isparameteruploding = true;
                            // Progress restarts at 0 under the uploading-parameter label, which
                            // also replaces the detail file name with the backup-time text.
                            i_BkWkWaitter.ReportProgress(0);
                            System.Threading.Thread.Sleep(100);

                            // The device scan runs again before the backup, so the stored port
                            // paths match the printer that is connected now.
                            Getprmret = GetRefreshedDeviceport();
                            // Codes 1 and 2 are also written to the status inside
                            // GetRefreshedDeviceport, and mapping them here keeps both in step.
                            // Any result other than 0 ends the run, and the completed handler then
                            // shows the several-printers or no-printer warning.
                            switch (Getprmret)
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
                                excepMsg = string.Format("Error Get Refreshed Device port.[{0}]", Getprmret);
                                excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                                throw excep;
                            }
                            // As long as it is no change in parameter file path maintenance in device information
                            ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = this.MakeParameterFileFullpath();


                            // The parameter file path has just been built fresh with a timestamp.
                            // Its folder lies under the temp folder, so it is removed again if the
                            // run does not succeed.
                            if (!Directory.Exists(i_SaveParameterFolder))
                            {
                                Directory.CreateDirectory(i_SaveParameterFolder);
                            }

                            //Backup of printer parameter-->
                            while (Retparamterbackup != 0)
                            {
                                // Backup loop: 0 ends it, 1 fails at once and SetResult turns it
                                // into a cancel, and any other code asks the user whether to
                                // retry.
                                Retparamterbackup = this.BackupParamertersStep();
                                if (Retparamterbackup == 1)
                                {
                                    SetResult(Retparamterbackup);
                                    throw excep;
                                }
                                else if (Retparamterbackup != 0)
                                {
                                    // The message text takes a line break as its format argument;
                                    // answering Yes runs BackupParamertersStep again.
                                    FWresultmessage = string.Format(PropLocalize.propMessage.getString("EFW:013"), '\n');
                                    if (MessageBox.Show(FWresultmessage, PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                    {
                                        excep.NtLogOut(1, "retry upload pram file.");
                                    }
                                    else
                                    {
                                        // Answering No turns the code into a status through
                                        // SetResult. Codes that SetResult does not map leave the
                                        // status at DEVICE_PORTGETOK, which the completed handler
                                        // reports with its generic error.
                                        SetResult(Retparamterbackup);
                                        throw excep;
                                    }
                                }
                            }

                            i_BkWkWaitter.ReportProgress(100);
                        }
                    }
                }
                // Reached only when every required download and any backup succeeded; this is the
                // only value that the completed handler and postProcessing treat as success.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM;

            }
            catch (EllerenException ex)
            {
                // A CANCEL status makes the worker result cancelled; other errors keep their own
                // status for the completed handler to report.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    e.Cancel = true;
                }
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are reported here but leave the status untouched, so the
                // completed handler acts on whatever status was last set.
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                // Any outcome other than success removes the temp folder, together with any
                // parameter backup written into it.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM)
                {
                    this._DeleteParamFile();
                }
                // Dropping the client makes the next DownloadFile call build a new one with fresh
                // credentials and proxy settings.
                i_downloadClient = null;
                // A cancel request still pending at this point hands CANCEL to
                // InitProgramDownloadInfo, however the run ended.
                if (i_BkWkWaitter.CancellationPending)
                {
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                    excepMsg = string.Format("The cancel request was received. ");
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                }

                excep.NtLogOut(1, "End <---");
            }
        }
        /// <summary>
        /// Process thread for background wizard process.
        /// </summary>
        /// <param name="sender">Object information for sender.</param>
        /// <param name="e">Event information.</param>
        private void bkWkWaitter_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress wzdPnlProgress = null;
            string status = null;


            // temp1 holds a label chosen by a flag and takes priority over temp3, the label chosen
            // by download kind.
            string temp1 = null;
            string temp3 = null;

            EllerenException excep = new EllerenException(i_className + "(bkWkWaitter_ProgressChanged)");

            try
            {
                // Raised through the synchronization context captured when RunWorkerAsync was
                // called, normally the UI thread, so the panel can be updated directly here.
                excep.NtLogOut(1, "Start--->");

                // Enable cancel button after transmitting data several times
                if (i_CancelReady)
                {
                    // Enables the cancel button once, on the first report after the worker has
                    // passed its network check.
                    this._CancelbtnCtrl(true);
                    i_CancelReady = false;
                }

                wzdPnlProgress = (WzdPanelPageProgress)this.objUserControl;

                int iProgress = e.ProgressPercentage;

                // Later checks overwrite temp1, so the uploading label beats the verification
                // label, and the converting label beats both.
                if (i_Isverification)
                {
                    temp1 = PropLocalize.propLiteral.getString("FW_PageDownloadDataCheckAction");
                }
                // While parameters upload, the detail line shows the old firmware's backup time
                // instead of a file name. This overwrites the shared i_downloadFileName.
                if (i_Isparameteruploding)
                {
                    temp1 = PropLocalize.propLiteral.getString("FW_PageDownloadUploadingparameter");
                    i_downloadFileName = PropLocalize.propLiteral.getString("FW_PageDownloadUploadingparameterTime") + (string.Format(PropLocalize.propLiteral.getString("FW_PageCommonMsg7"), ActionInfoFirmware.Instance.GetOldFWBackupTime()));
                }
                if (i_Isparameterconverting)
                {
                    temp1 = PropLocalize.propLiteral.getString("FW_PageDownloadUploadingparameter");
                    i_downloadFileName = null;
                }
                else
                {
                    // Kinds 0 and 1 share the firmware label, while 2 and 3 each have their own
                    // PRM label; any other kind leaves temp3 null.
                    switch (i_DownloadDatakind)
                    {
                        default:
                            break;
                        case 0:
                            temp3 = PropLocalize.propLiteral.getString("FW_PageDownloadFirmAction");
                            break;
                        case 1:
                            temp3 = PropLocalize.propLiteral.getString("FW_PageDownloadFirmAction");
                            break;
                        case 2:
                            temp3 = PropLocalize.propLiteral.getString("FW_PageDownloadPRMAction1");                            
                            break;
                        case 3:
                            temp3 = PropLocalize.propLiteral.getString("FW_PageDownloadPRMAction2");
                            break;
                    }
                }

                // Example: kind 2 with no flag set leaves temp1 null, so the PRM label from temp3
                // is shown; during verification the check label is shown instead.
                if(temp1 == null)
                {
                    status = temp3;
                }
                else
                {
                    status = temp1;
                }
                wzdPnlProgress.localizeLbAction(status);
                wzdPnlProgress.localizeLbDetail(i_downloadFileName);

                // Values above 100, which can come straight from callbackfunc, are clamped, and
                // the thread pauses for a second before showing the full bar.
                if (iProgress > 100)
                {
                    iProgress = 100;
                    System.Threading.Thread.Sleep(1000);
                }
                // Update repaints the panel at once instead of waiting for the next paint message.
                wzdPnlProgress.setProgressValue(iProgress);
                wzdPnlProgress.Update();
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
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
        /// <summary>
        /// Process thread for background wizard process.
        /// </summary>
        /// <param name="sender">Object information for sender.</param>
        /// <param name="e">Event information.</param>
        private void bkWkWaitter_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            EllerenException excep = new EllerenException(i_className + "(bkWkWaitter_RunWorkerCompleted)");

            try
            {
                excep.NtLogOut(1, "Start--->");

                // Runs when bkWkWaitter_DoWork returns, however it ended, and chooses its action
                // only from the shared status, not from e.Cancelled or e.Error.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                // Each failure status shows its own localized message and goes back a page; a
                // cancel goes back without a message.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                { 
                    // Success is the only case that moves forward.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM:

                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_NG:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:003"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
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

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_CONVERT_NG:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:014"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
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
                    // The two device-scan results are shown as warnings rather than errors.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:001"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:002"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // Statuses with no case of their own, such as NOGET_ROM, NOUNCOMP_ROM,
                    // DEVICE_PORTGETOK or the in-progress EXIST_ROM, show the generic download
                    // error.
                    default:
                        MessageBox.Show(PropLocalize.propMessage.getString("EFW:002"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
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

        /// <summary>
        /// Download processing.
        /// </summary>
        /// <param name="downloadurl">URL contents to download</param>
        /// <param name="saveFileName">File name to be downloaded</param>
        /// <returns>false: Error, true: download started</returns>
        private bool DownloadFile(string downloadurl, string saveFileName)
        {
            // Returns true once an asynchronous transfer has started; actual completion is
            // signalled later through downloadClient_DownloadFileCompleted.
            bool result = false;
            string codeName = null;
            string codeKey = null;
            // new Uri throws on a malformed URL; the generic catch reports it and the method
            // returns false.
            Uri downloadUri = null;
            //Added for XML information proxy server support -->
            System.Net.WebProxy webProxy = null;
            // webProxy is filled only when a new client is built, so a reused client keeps the
            // proxy it was given at that time.
            XmlParamProxy XmlParamProxyInstance = null;
            //<-- Added for XML information proxy server support

            EllerenException excep = new EllerenException(i_className + "(DownloadFile)");

            try
            {
                excep.NtLogOut(1, "Start--->");

                // Url to download
                downloadUri = new Uri(downloadurl);

                // Authentication information
                CodeCtrl.CodeString(false, RenteLio.ComConst.AbComConst.CODE_FLG3_PARAM, RenteLio.ComConst.AbComConst.BASE_AUTH_USER1 + RenteLio.ComConst.AbComConst.BASE_AUTH_USER2, ref codeName);
                // User name and password are built from constant parts through CodeCtrl.CodeString
                // on every call, but they are applied only when a new client is created.
                CodeCtrl.CodeString(false, RenteLio.ComConst.AbComConst.CODE_FLG3_PARAM, RenteLio.ComConst.AbComConst.BASE_AUTH_PASSWD1 + RenteLio.ComConst.AbComConst.BASE_AUTH_PASSWD2, ref codeKey);

                // One client serves all files of a run. Handlers and credentials are attached only
                // when it is created, because attaching them again on reuse would raise each event
                // more than once.
                if (i_downloadClient == null)
                {
                    i_downloadClient = new WebClient();
                    i_downloadClient.DownloadProgressChanged
                        += new DownloadProgressChangedEventHandler(downloadClient_DownloadProgressChanged);
                    i_downloadClient.DownloadFileCompleted
                        += new System.ComponentModel.AsyncCompletedEventHandler(downloadClient_DownloadFileCompleted);
                    i_downloadClient.Credentials = new System.Net.NetworkCredential(codeName, codeKey);
                    //Added for XML information proxy server support -->
                    XmlParamProxyInstance = InitData.Instance.ParamProxyInstance;
                    // With the proxy option on, a missing proxy definition fails the download
                    // before the client is used.
                    if (XmlParamProxyInstance.propUse)
                    {
                        webProxy = XmlParamProxyInstance.GetProxyInfo();
                        if (webProxy == null)
                        {
                            excep.SetParameter(EllerenException.OUT_MODE_ERROUT, "Can not get proxy server info.");
                            throw excep;
                        }
                    }
                    //<-- Added for XML information proxy server support
                }
                //Added for XML information proxy server support -->
                if (webProxy != null)
                {
                    i_downloadClient.Proxy = webProxy;
                }
                //<-- Added for XML information proxy server support
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    // The network is checked again just before the transfer, since time may have
                    // passed since the worker's own check.
                    excep.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("WCOM:003"));
                    throw excep;
                }

                // Progress and completion arrive later through the two handlers attached above.
                i_downloadClient.DownloadFileAsync(downloadUri, saveFileName);
                result = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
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

            return result;
        }
        /// <summary>
        /// File confirmation
        /// </summary>
        /// <param name="saveFilename">File name to be downloaded</param>
        /// <param name="downloadFileSize">Size of file to be downloaded</param>
        /// <returns>false: Error, true: normal end</returns>
        private bool DownloadFileCheck(string saveFilename, long downloadFileSize)
        {
            // Returns true only when the file exists and its length equals the size that came with
            // the URL. For example, 1048576 bytes expected against 1000000 on disk deletes the
            // file and returns false.
            bool result = false;
            string excepMsg = null;

            EllerenException excep = new EllerenException(i_className + "(DownloadFileCheck)");

            try
            {
                excep.NtLogOut(1, "Start--->");

                // Is there a specified downloaded file
                if (!File.Exists(saveFilename))
                {
                    excepMsg = string.Format("Can not find download file.({0})", saveFilename);
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                    throw excep;
                }
                // Are the size of the specified downloaded file ok 
                FileInfo fileInfo = new FileInfo(saveFilename);
                if (fileInfo.Length != downloadFileSize)
                {
                    // The bad file is deleted so it cannot be unpacked later.
                    File.Delete(saveFilename);
                    excepMsg = string.Format("Download file size is incorrect.({0})", saveFilename);
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                    throw excep;
                }

                result = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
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

            return result;
        }



        /// <summary>
        /// Parameter Backup (group for upload).
        /// </summary>
        private int BackupParamertersStep()
        {
            // Returns the native result code: 0 on success, 1 handled as a cancel by the caller,
            // other values mapped by SetResult. This method itself uses -4 for unexpected
            // exceptions.
            int retcode = 0;
            string saveFileNamepath = null;
            string excepMsg = null;
            EllerenException excep = new EllerenException(i_className + "(SetResult)");

            try
            {
                excep.NtLogOut(1, "Start--->");

                // Defining a delegate for callback processing
                RenteLio.NtComDll.NtComDllCtrl.callback cbStatus = new RenteLio.NtComDll.NtComDllCtrl.callback(callbackfunc);

                // Cleared on each call so a retry never reuses the path from an earlier attempt.
                i_savePRMfileFullpath = null;
                // A null OldPRMFileFullPath, as the worker leaves it at the start of each run,
                // means the PRM file must first be read from the printer.
                if (ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath == null)
                {
                    i_IsgetPRMmachine=true;

                    
                    saveFileNamepath = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);

                    
                    // Example: download folder D, model name M and firmware 1.5 give D\M_V105
                    // followed by the PRM extension.
                    this.i_savePRMfileFullpath =
                        saveFileNamepath+"\\" +
                        ActionInfoFirmware.Instance.ModelName + "_V" +
                        this.ConvertOldFWVesion() + "." + RenteLio.ComConst.AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION;
                }
                else
                {
                    i_savePRMfileFullpath = ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
                }

                // Parameter file from printer MRL-IV and after i_savePRMfileFullpath

                if (i_IsgetPRMmachine)
                {
                    // A command type containing MRL-III selects the XP communication type and
                    // anything else selects WQ; the backup call below makes the same choice.
                    if (ActionInfoFirmware.Instance.MrlComandType.IndexOf("MRL-III") >= 0)
                    {
                        retcode = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag
                            , ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, i_savePRMfileFullpath, RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_XP);
                    }
                    else
                    {
                        retcode = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag
                            , ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, i_savePRMfileFullpath, RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_WQ);
                    }
                    // A failed PRM read ends the step with the native code, and the catch clears
                    // OldPRMFileFullPath again.
                    if (retcode != 0)
                    {
                        excepMsg = string.Format("Error get PRMFile from printer.[{0}]", retcode);
                        excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                        throw excep;
                    }
                    // Stored so that the backup below and postProcessing both use the file just
                    // read.
                    ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = i_savePRMfileFullpath;
                }
                // Getting the parameter file from printer MRL-IV or later i_saveoldparamertername

                if (ActionInfoFirmware.Instance.MrlComandType.IndexOf("MRL-III") >= 0)
                {
                    // Reads the printer's parameters into OldParameterFileFullPath, which the
                    // worker set just before calling, and reports progress through callbackfunc.
                    retcode = NtComDllCtrl.BackUpParametersFunction(RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_XP,
                        ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                        i_savePRMfileFullpath, ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, cbStatus);
                }
                else
                {
                    retcode = NtComDllCtrl.BackUpParametersFunction(RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_WQ,
                        ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                        i_savePRMfileFullpath, ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, cbStatus);
                }
                if (retcode != 0)
                {
                    excepMsg = string.Format("Error get PARMFile from printer.[{0}]", retcode);
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                    throw excep;
                }

                // The parameters are marked as acquired only after a zero result.
                ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited = true;

                excepMsg = string.Format("Backup printer paramerter sucseed {0}", ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                excep.NtLogOut(1, excepMsg);
            }
            catch (EllerenException ex)
            {
                // The nonzero native code is returned. If the PRM file came from the printer, its
                // path is cleared so that the next attempt reads it again.
                if (i_IsgetPRMmachine)
                {
                    ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                }
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Unexpected exceptions become -4, which SetResult maps to SYSTEM.
                retcode = -4;
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
            }
            return retcode;
        }
        /// <summary>
        /// Sets a result.
        /// </summary>
        private void SetResult(int ErrID)
        {
            EllerenException excep = new EllerenException(i_className + "(SetResult)");

            try
            {
                // Maps BackupParamertersStep codes to statuses: 1 to cancel, 0 to received, and -1
                // to -8 to the failure statuses that the completed handler reports; any other code
                // leaves the status unchanged.
                switch (ErrID)
                {
                    case 1:
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                        break;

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
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
        }
        /// <summary>
        /// Callback handler for DownloadProgressChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            EllerenException excep = new EllerenException(i_className + "(downloadClient_DownloadProgressChanged)");

            try
            {
                // Only the percentage is stored; the worker's polling loop forwards it with
                // ReportProgress.
                i_progressCount = e.ProgressPercentage;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Callback handler for downloadclient File completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            EllerenException excep = new EllerenException(i_className + "(downloadClient_DownloadFileCompleted)");

            try
            {
                excep.NtLogOut(1, "Start--->");

                // Forces 100 and waits a second before releasing the worker so the full bar can be
                // shown; this runs the same way for success, failure and cancel.
                i_progressCount = 100;
                System.Threading.Thread.Sleep(1000);
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
                // Cleared in finally so the worker's wait loop always ends, even if the steps
                // above throw.
                i_IsbkWkExcuterRun = false;
            }
        }

        /// <summary>
        /// Sets every folder field from the install directory stored in the registry and prepares
        /// the folders. It returns false, after reporting the error, if the registry read or any
        /// folder operation fails.
        /// </summary>
        private bool CreateDownloadEnviroment()
        {
            bool result = false;
            string excepMsg;
            // Per-printer part of the save paths; for example, model M and serial 42 give \M\42.
            string BackuptrnasferinfoFolder = null; 
            EllerenException excep = new EllerenException(i_className + "(CreateDownloadEnviroment)");

            try
            {
                excep.NtLogOut(1, "Start--->");

                // install folder get
                BackuptrnasferinfoFolder =
                    "\\" + ActionInfoFirmware.Instance.PrinterModelName +
                    "\\" + ActionInfoFirmware.Instance.PrinterSerialNo;


                // Buffer of REG_MAX_KEY_SIZE characters for the install directory value; any
                // result other than NT_SUCCESS from GetSzEntry stops the setup.
                StringBuilder sbRegFile = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE,
                    InitData.Instance.RegWeb,
                    AbComConst.REG_KEY_INSTALLDIR,
                    sbRegFile) != AbComConst.NT_SUCCESS)
                {
                    excepMsg = "Registry value not get.(" + AbComConst.REG_KEY_INSTALLDIR + ")";
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                    throw excep;
                }
                // The install folder is also published on ActionInfoFirmware for other steps to
                // use.
                ActionInfoFirmware.Instance.InstallFolderPath = sbRegFile.ToString();

                // The download, save and temp folders are built by plain string concatenation onto
                // the install folder.
                i_downloadFolder = sbRegFile.ToString() + AbComConst.DOWNLOAD_FOLDER_FIRMWARE;
                i_saveFolder = sbRegFile.ToString() + AbComConst.SAVE_FOLDER;
                i_tmpFolder = sbRegFile.ToString() + AbComConst.TMP_FOLDER;
               
                // Each save folder joins the save root, the model and serial part and a per-type
                // suffix; for example, save root S gives S\M\42 followed by the ROM folder name.
                i_saveROMFolder = i_saveFolder +   BackuptrnasferinfoFolder +  AbComConst.ROM_FOLDER;
                i_savePRMFolder = i_saveFolder +   BackuptrnasferinfoFolder +  AbComConst.PRM_FOLDER;

                i_saveUPPARMFolder = i_saveFolder + BackuptrnasferinfoFolder + AbComConst.UPPARM_FOLDER;

                //	↓　フォルダの存在チェック
                if (Directory.Exists(i_downloadFolder))
                {
                    // The download folder is removed with its contents and then recreated, so each
                    // run starts with no files left over from an earlier one.
                    Directory.Delete(i_downloadFolder, true);
                }

                //	↑　フォルダの存在チェック


                // temp folder create
                Directory.CreateDirectory(i_downloadFolder);

                //	↓　フォルダの存在チェック
                if (Directory.Exists(i_tmpFolder))
                {
                    // The temp folder is wiped and recreated the same way.
                    Directory.Delete(i_tmpFolder, true);
                }

                //	↑　フォルダの存在チェック


                // temp folder create
                Directory.CreateDirectory(i_tmpFolder);

                // The save folders are only created, never emptied, so copies from earlier runs
                // remain; CreateDirectory does nothing when a folder already exists.
                Directory.CreateDirectory(i_saveROMFolder);
                Directory.CreateDirectory(i_savePRMFolder);
                Directory.CreateDirectory(i_saveUPPARMFolder);

                // Other steps find the temp folder through PrinterCondition.
                ActionInfoFirmware.Instance.PrinterCondition.tmpFolder = i_tmpFolder;

                result = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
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

            return result;
        }
        /// <summary>
        /// Cancel Button control
        /// </summary>
        protected void _CancelbtnCtrl(bool value)
        {
            WzdPanelPageProgress progressWzdPanel = null;
            progressWzdPanel = (WzdPanelPageProgress)this.objUserControl;

            // Casts the page's user control, so this works only after createPanelPage has built
            // the progress panel.
            progressWzdPanel.cancelbtnEnabled(value);
            progressWzdPanel.SetdefaultActive();
        }
        /// <summary>
        /// View version conversion for firmware application
        /// </summary>
        /// <returns></returns>
        protected string ConvertOldFWVesion()
        {        
            // Turns a dotted version into the major part plus a two-digit minor: 1.5 gives 105,
            // 2.10 gives 210 and 2.100 gives 2100; any parts after the second dot are dropped.
            string OldFWversin = ActionInfoFirmware.Instance.PrinterFWVersion;
            string[] fwverttmp = OldFWversin.Split('.');
            // A version with no dot or with a non-numeric minor part throws here, and this method
            // has no catch of its own.
            int refwversion = int.Parse(fwverttmp[1].ToString());
            string re = fwverttmp[0] + string.Format("{0:D2}",refwversion);
            return re;
        }
        /// <summary>
        /// Same conversion as above, applied to the new ROM version.
        /// </summary>
        protected string ConvertNewFWVesion()
        {
            string NewFWversin = ActionInfoFirmware.Instance.New_romVersion;
            string[] fwverttmp = NewFWversin.Split('.');
            int refwversion = int.Parse(fwverttmp[1].ToString());
            string re = fwverttmp[0] + string.Format("{0:D2}", refwversion);
            return re;
        }
        protected string MakeParameterFileFullpath()
        {
            string returndir = null;
            // The folder is fixed on the first call, and later calls reuse it even if the model
            // name has since changed.
            if (i_SaveParameterFolder == null)
            {
                i_SaveParameterFolder = i_tmpFolder + "\\" + ActionInfoFirmware.Instance.PrinterModelName;
            }
            // The name is serial, model, a 14-digit yyyyMMddHHmmss timestamp, then Ver and the
            // converted old version, for example 42_M_ followed by the timestamp and _Ver105. Two
            // calls within the same second produce the same name.
            returndir = i_SaveParameterFolder + "\\" +
                        ActionInfoFirmware.Instance.PrinterSerialNo + "_" +
                        ActionInfoFirmware.Instance.PrinterModelName + "_" +
                        DateTime.Now.ToString("yyyyMMddHHmmss") + 
                        "_Ver" + this.ConvertOldFWVesion()  + "." + RenteLio.ComConst.AbComConst.FIRMWARE_PARAMETER_EXTENSION;
            return returndir;
        }

#region Imprements for WizardManager.

        /// <summary>
        /// Imprements for onGenerateEvent in wzdManager.
        /// </summary>
        /// <param name="eventID">gererate id.</param>
        /// <param name="sender">Object information for sender.</param>
        /// <param name="e">Event information.</param>
        public override void GenerateEvent(int eventID, object sender, System.EventArgs e)
        {
            EllerenException excep = new EllerenException(i_className + "(GenerateEvent)");

            try
            {
                excep.NtLogOut(1, "Start--->");
                // If event reason is Cancel
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    // ---Parameter acquiring function cancel-->
                    if (i_IsgetPRMmachine)
                    {
                        // A PRM file read from the printer during this run is forgotten, so that a
                        // later run reads it again.
                        ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                    }
                    // <---Parameter acquiring function cancel
                    // Cancel button control
                    this._CancelbtnCtrl(false);

                    // The transfer is cancelled only while busy; its completion handler still runs
                    // and clears the wait flag.
                    if (i_downloadClient != null && i_downloadClient.IsBusy)
                    {
                        i_downloadClient.CancelAsync();
                    }
                    // Also asks the worker to stop; the worker checks this between files and again
                    // in its finally block.
                    i_BkWkWaitter.CancelAsync();
                    // Sleep in preparation for Background thread of UI state transition
                    System.Threading.Thread.Sleep(1000);
                }

            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, "End <---");
                // These run in finally, so any event routed here, not only the cancel click, ends
                // the worker's wait loop and sets the status to CANCEL. After that, callbackfunc
                // returns false and the worker treats the current file as cancelled.
                i_IsbkWkExcuterRun = false;

                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }
        /// <summary>
        /// Deletes the temporary folder.
        /// </summary>
        private void _DeleteParamFile()
        {
            EllerenException excep = new EllerenException(i_className + "(_DeleteParamFile)");
            try
            {
                // Removes the whole temp folder, not just the parameter file; if the folder does
                // not exist, nothing happens.
                if (Directory.Exists(i_tmpFolder))
                {
                    Directory.Delete(i_tmpFolder, true);
                }
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }

        }
        /// <summary>
        /// Device available information acquisition
        /// </summary>
        /// <returns>0: one printer, 1: several printers, 2: no printer</returns>
        private int GetRefreshedDeviceport()
        {
            // Returns 0 when exactly one printer is found across both buses, 1 for two or more in
            // total and 2 for none, and also writes the matching status for 1 and 2.
            int retcode = 0;

            /*  USB2.0     */
            StringBuilder StatPath_Name = null;
            StringBuilder StatPath_Name_Serial = null;
            StringBuilder PlotPath_Name = null;
            int USBDeviceNumber = 0;
            /*  IEEE1394     */
            StringBuilder StatPath_GUID = null;
            string IEEE1394_Stat = RenteLio.ComConst.AbComConst.FIRMWARE_1394_STAT;
            string IEEE1394_Plot = RenteLio.ComConst.AbComConst.FIRMWARE_1394_PLOT;
            int IEEE1394DeviceNumber = 0;

            string excepMsg = null;
            string excepMsg1 = null;
            string excepMsg2 = null;

            EllerenException excep = new EllerenException(i_className + "(Getdeviceport)");

            try
            {
                // 256-character buffers for the native calls to fill.
                StatPath_Name = new StringBuilder(256);
                StatPath_Name_Serial = new StringBuilder(256);
                PlotPath_Name = new StringBuilder(256);
                StatPath_GUID = new StringBuilder(256);

                excep.NtLogOut(1, "Start--->");

                /* Acquire USB 2.0 (normal) */
                NtComDllCtrl.GetDevicePorts(
                    AbCondition.i_USB2_Device_Flag,
                    StatPath_Name, StatPath_Name_Serial, PlotPath_Name, null,
                    ref USBDeviceNumber);

                /* Acquire IEEE1394 */
                NtComDllCtrl.GetDevicePorts(AbCondition.i_IEEE1394_Device_Flag,
                    null, null, null, StatPath_GUID, ref IEEE1394DeviceNumber);

                // Example: one USB and one IEEE1394 printer add up to 2, which counts as several
                // even though each bus has only one.
                if ((USBDeviceNumber + IEEE1394DeviceNumber) >= 2)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
                    excepMsg1 = string.Format("Error USB Device_Number = {0}", USBDeviceNumber);
                    excepMsg2 = string.Format("Error 1394 Device_Number = {0}", IEEE1394DeviceNumber);
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg1 + excepMsg2);
                    retcode = 1;
                    throw excep;
                }

                if (USBDeviceNumber == 0 && IEEE1394DeviceNumber == 0)
                {
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
                    excepMsg = "Error The printer is not connected. ";
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, excepMsg);
                    retcode = 2;
                    throw excep;
                }
                excepMsg = "Number of USB2.0 Printers = ";
                excepMsg += USBDeviceNumber.ToString();
                excep.NtLogOut(1, excepMsg);
                excepMsg = "Number of IEEE1394 Printers = ";
                excepMsg += IEEE1394DeviceNumber.ToString();
                excep.NtLogOut(1, excepMsg);

                // With exactly one printer in total, a USB count of 1 selects the USB paths;
                // otherwise the single device is on IEEE1394.
                if (USBDeviceNumber == 1)//USB port is used when a device is only one of them.
                {
                    // Stored paths are replaced only when they differ, and each change is logged
                    // as old-->new.
                    if (ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name !=
                        StatPath_Name_Serial.ToString() ||
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name !=
                        PlotPath_Name.ToString())
                    {
                        excepMsg = string.Format("StatPath: {0}-->{1}",
                            ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name,
                            StatPath_Name_Serial.ToString());
                        excep.NtLogOut(1, excepMsg);
                        excepMsg = string.Format("PlotPath: {0}-->{1}",
                            ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                            PlotPath_Name.ToString());
                        excep.NtLogOut(1, excepMsg);

                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = StatPath_Name_Serial.ToString();
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = PlotPath_Name.ToString();
                    }
                }
                else//IEEE1394 port is used when a device is only one of them.
                {
                    string guid = StatPath_GUID.ToString(); ;
                    // The GUID is inserted into the two constant templates at fixed character
                    // offsets, so each template must be at least that long or Insert throws.
                    IEEE1394_Stat = IEEE1394_Stat.Insert(31, guid);
                    IEEE1394_Plot = IEEE1394_Plot.Insert(24, guid);
                    if (ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != IEEE1394_Stat.ToString() ||
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != IEEE1394_Plot.ToString())
                    {
                        excepMsg = string.Format("StatPath: {0}-->{1}",
                            ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name,
                            IEEE1394_Stat.ToString());
                        excep.NtLogOut(1, excepMsg);
                        excepMsg = string.Format("PlotPath: {0}-->{1}",
                            ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                            IEEE1394_Plot.ToString());
                        excep.NtLogOut(1, excepMsg);

                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = IEEE1394_Stat.ToString();
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = IEEE1394_Plot.ToString();
                    }
                }
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }

            return retcode;
        }
    }
    
#endregion

}
