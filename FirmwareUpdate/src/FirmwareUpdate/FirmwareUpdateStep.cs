/*
 * Runs the download-and-flash page of a printer firmware wizard. preProcessing prepares folders
 * under the registry install directory and starts a BackgroundWorker. The worker downloads up to
 * four archives with a WebClient, checks each one's size, unpacks it and then drives the printer
 * through the base class's update steps. While a file downloads, the worker thread polls
 * isDownloading and downloadPercent, which the WebClient events and the cancel handler change, and
 * reports progress that OnWorkerProgressChanged turns into label, detail and bar text. The shared
 * ActionInfoFirmware status carries the outcome: OnWorkerCompleted picks the next or previous page
 * from it, and postProcessing copies the kept files into per-printer save folders only after
 * DW_FWUP_STATUS_UPDATE_OK.
 */
namespace FirmwareUpdate
{
    using TelriVik.Firmware;
    using TelriVik.Firmware.Step3;
    using SolmeBex;
    using RenteLio.Archive;
    using RenteLio.Code;
    using RenteLio.ComConst;
    using RenteLio.Initialize;
    using RenteLio.Localize;
    using RenteLio.EllerenExcept;
    using RenteLio.Network.WinNetworkCtrl;
    using RenteLio.NtComDll;
    using RenteLio.Properties;
    using RenteLio.XmlParam.EllerenProxy;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    internal partial class FirmwareUpdateStep : AbWzdStep3UpdateFW
    {
        /// <summary>
        /// Number of download slots that the loop in DownloadFirmwareFiles walks, from index 0 to
        /// 3. Each index is cast to DownloadFileDataManager.downloadFile, and
        /// OnWorkerProgressChanged has one label case for each of these four values. A different
        /// count needs the enum and that switch to cover the new range.
        /// </summary>
        private static int downloadFileCount = 4;
        /// <summary>
        /// Built by StartDownload on the first file of a run and reused for the later files, so its
        /// handlers, credentials and proxy are attached once per client. DownloadFirmwareFiles sets
        /// it back to null in its finally block, and HandleEvent checks it for null before asking
        /// whether it is busy.
        /// </summary>
        private WebClient webClient;
        /// <summary>
        /// Flag shared by the worker thread and the download callbacks. DownloadFirmwareFiles sets
        /// it true before each StartDownload and waits while it stays true. It is cleared by
        /// OnDownloadFileCompleted, by StartDownload when starting fails, and by HandleEvent.
        /// </summary>
        private bool isDownloading;
        /// <summary>
        /// Full path the archive is saved to: downloadFolder, the DecodeSegment062 text and the
        /// last segment of the URL. DownloadFirmwareFiles builds it and passes it to
        /// CheckDownloadedFile and UnCompressArchive.
        /// </summary>
        private string downloadFilePath;
        private string downloadFolder;
        /// <summary>
        /// Text for the progress page's detail label. DownloadFirmwareFiles sets it to the name of
        /// the downloaded file. OnWorkerProgressChanged replaces it with phase text, or with null,
        /// depending on the base flags before writing it to the page.
        /// </summary>
        private string detailText;
        /// <summary>
        /// Root for kept files: the registry install directory followed by SAVE_FOLDER.
        /// PrepareFolders builds romFolder, prmFolder and parameterFolder beneath it.
        /// </summary>
        private string saveFolder;
        /// <summary>
        /// Destination folders that PostProcessing copies ROM, PRM and parameter files into. Each
        /// is saveFolder, then a folder made from the printer's model name and serial number, then
        /// a fixed subfolder constant, so files of different printers stay apart.
        /// </summary>
        private string romFolder;
        private string prmFolder;
        private string parameterFolder;
        /// <summary>
        /// The temporary directory, the DecodeSegment062 text and the printer model name.
        /// OnWorkerDoWork builds the fallback old PRM path and the old parameter path inside it.
        /// </summary>
        private string modelTempFolder;
        private string reservedText;
        /// <summary>
        /// Paths that OnWorkerDoWork records for the current run. A new instance is made each time
        /// the worker starts, and PostProcessing reads it after the worker has finished.
        /// </summary>
        private PropFWSaveFiles saveFiles;
        /// <summary>
        /// Last download percentage for the current file. OnDownloadProgressChanged writes it and
        /// OnDownloadFileCompleted forces it to 100. DownloadFirmwareFiles resets it to 0 for each
        /// file and forwards it to the page every 500 ms.
        /// </summary>
        private int downloadPercent;
        /// <summary>
        /// Loop counter for the download slots. It advances for every slot, including slots skipped
        /// because they have no URL.
        /// </summary>
        private int fileIndex;
        /// <summary>
        /// Copy of fileIndex, taken only when a slot really downloads, so the per-file label names
        /// the slot being fetched. For example, if slot 1 has no URL, the label keeps slot 0's text
        /// until slot 2 starts.
        /// </summary>
        private int currentFileIndex;
        /// <summary>
        /// Set true at the start of each download run. The first progress event then enables the
        /// cancel button once and clears the flag, so later events leave the button's state to
        /// HandleEvent.
        /// </summary>
        private bool isFirstProgress;

        /// <summary>
        /// Sets up this wizard page as number 21, with page 10 as its next page, running in the
        /// background. Every standard wizard button is disabled and hidden, so the progress page's
        /// own cancel button, set up in initPanelPage, is the only control offered while the update
        /// runs. Button captions are still loaded through the localizer.
        /// </summary>
        public FirmwareUpdateStep()
        {
            // DownloadFirmwareFiles sets this again before each file, so this starting value only
            // matters before the first download begins.
            this.isDownloading = true;
            // i_className is the prefix that every method here joins with its own string to name
            // its exception and log object.
            base.i_className = StringTable.TextAt17504Of30();
            base.syncObject = new object();
            // OnWorkerCompleted overwrites this with 22 for DW_FWUP_STATUS_ERROR_ROM before
            // raising the next event; for other statuses it stays 10.
            base.wzdPnlPangeNextNo = 10;
            base.wzdPnlPageNo = 21;
            base.isBackground = true;
            base.isLastPanel = false;
            base.isNextButton = false;
            base.isBackButton = false;
            base.isCancelButton = false;
            base.isNextBtnVisible = false;
            base.isBackBtnVisible = false;
            base.isCancelBtnVisible = false;
            // The DecodeSegment004 key is used again in initPanelPage for the progress page's
            // cancel caption.
            base.nameNextButton = PropLocalize.propLiteral.getString(StringTable.DecodeSegment002());
            base.nameBackButton = PropLocalize.propLiteral.getString(StringTable.DecodeSegment003());
            base.nameCancelButton = PropLocalize.propLiteral.getString(StringTable.DecodeSegment004());
            base.isDisplayBackCtrl = false;
        }

        /// <summary>
        /// Builds the BackgroundWorker that will run the update and fills in the progress page's
        /// first texts. It does not start the worker; PreProcessing does that after the folders
        /// exist. Like the other methods here, it names an exception object after itself and logs
        /// entry and exit through it. A thrown exception of that type goes to NtOutwithMode; any
        /// other exception's message is stored in the object and shown with NtErrOutWithDialog.
        /// Both error paths return false.
        /// </summary>
        protected override bool initPanelPage()
        {
            bool result;
            WzdPanelPageProgress page = null;
            EllerenException log = new EllerenException(Helper.ComposeName(base.i_className, StringTable.DecodeSegment042()));
            try
            {
                Helper.WriteLogEntry1(log, 1, StringTable.DecodeSegment006());
                // A new worker replaces any earlier one each time the page is initialised, and all
                // three handlers are subscribed to the new instance.
                this.progressWorker = new BackgroundWorker();
                // WorkerReportsProgress must be true, or ReportProgress in DownloadFirmwareFiles
                // throws InvalidOperationException. The WorkerSupportsCancellation setting below
                // lets HandleEvent call CancelAsync without that exception.
                Helper.SetWorkerReportsProgress(this.progressWorker, true);
                Helper.AddWorkerDoWork(this.progressWorker, new DoWorkEventHandler(this.OnWorkerDoWork));
                Helper.AddWorkerRunCompleted(this.progressWorker, new RunWorkerCompletedEventHandler(this.OnWorkerCompleted));
                Helper.AddWorkerProgressChanged(this.progressWorker, new ProgressChangedEventHandler(this.OnWorkerProgressChanged));
                Helper.SetWorkerSupportsCancellation(this.progressWorker, true);
                // objUserControl must be a WzdPanelPageProgress. Any other type makes this cast
                // throw InvalidCastException, which ends in the general catch and a false result.
                page = (WzdPanelPageProgress) Helper.GetWzdControlContent1(this);
                page.localizebtnCancel(Helper.LocalizeText1(Helper.GetLiteralProvider1(), StringTable.DecodeSegment004()));
                page.localizeLbAction(Helper.LocalizeText2(Helper.GetLiteralProvider2(), StringTable.DecodeSegment232()));
                // The detail line and the first message line start empty. OnWorkerProgressChanged
                // fills the detail line once progress arrives.
                page.localizeLbDetail("");
                page.localizeLbPageMsg1("");
                // Second message line: the localized GetText69 string used as a format string,
                // with DecodeSegment048 as its only argument.
                page.localizeLbPageMsg2(Helper.FormatText1(Helper.LocalizeText3(Helper.GetLiteralProvider3(), (string)StringTable.GetText69()), StringTable.DecodeSegment048()));
                // The cancel button starts visible and enabled. OnWorkerProgressChanged hides it
                // once the ROM update phase begins.
                page.cancelbtnVisible(true);
                page.cancelbtnEnabled(true);
                // Gives the page a reference to this step. GenerateEvent forwards page events to
                // Helper.HandleEvent, which acts on EVENTID_CANCEL_CLICK.
                page.setWzdCtrlInstance(this);
                result = true;
            }
            catch (EllerenException exception)
            {
                Helper.GetOutWithMode1(exception);
                result = false;
            }
            catch (Exception exception2)
            {
                Helper.SetErrorText1(log, Helper.GetExceptionMessage1(exception2));
                Helper.ShowErrorDialog1(log);
                result = false;
            }
            finally
            {
                // The exit log entry sits in finally, so it is written whether the body succeeded
                // or threw.
                Helper.WriteLogEntry2(log, 1, StringTable.DecodeSegment015());
            }
            return result;
        }

        /// <summary>
        /// Prepares the folders and starts the worker; the body is in Helper.PreProcessing.
        /// </summary>
        public override bool preProcessing()
        {
            return Helper.PreProcessing(this);
        }

        /// <summary>
        /// Body is in Helper.PostProcessing, which copies kept files after a successful update and
        /// sets the next page.
        /// </summary>
        public override bool postProcessing()
        {
            return Helper.PostProcessing(this);
        }

        /// <summary>
        /// Handles the worker's ReportProgress calls. It turns the base class phase flags and the
        /// current slot into the action label, the detail label and the bar value. The phase checks
        /// run in a fixed order and each match overwrites the earlier text, so romUpdating, checked
        /// last, wins over all others. When no phase flag is set, the label falls back to the
        /// per-file text chosen from currentFileIndex.
        /// </summary>
        private void OnWorkerProgressChanged(object eventSender, ProgressChangedEventArgs eventArgs)
        {
            WzdPanelPageProgress page;
            int num;
            EllerenException exception = new EllerenException(Helper.ComposeName4(base.i_className, StringTable.DecodeSegment032()));
            try
            {
                Helper.WriteLogEntry9(exception, 1, StringTable.DecodeSegment006());
                // The first event of a run enables the cancel button. DownloadFirmwareFiles sets
                // isFirstProgress again at the start of each run.
                if (this.isFirstProgress)
                {
                    base.SetCancelButtonState(true);
                    this.isFirstProgress = false;
                }
                page = (WzdPanelPageProgress) Helper.GetWzdControlContent2(this);
                // The percentage passed to ReportProgress: 0 or 100 at phase changes, or
                // downloadPercent while a file downloads.
                num = Helper.GetProgressPercent1(eventArgs);
                // After a successful update, the method throws its own exception object at once.
                // The catch below passes it to NtOutwithMode, and no label or bar is changed.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK)
                {
                    throw exception;
                }
                string text = null;
                string text2 = null;
                string text3 = null;
                // Each base flag that is set replaces text, and some also replace or clear
                // detailText. For example, with only IsRunning set, text comes from
                // DecodeSegment230, and detail joins DecodeSegment231 with the old firmware backup
                // time formatted into DecodeSegment034.
                if (base.progressRunning)
                {
                    text = Helper.LocalizeText6(Helper.GetLiteralProvider5(), StringTable.DecodeSegment038());
                    this.detailText = Helper.ComposeName5(Helper.LocalizeText7(Helper.GetLiteralProvider6(), StringTable.DecodeSegment033()), Helper.FormatText4(Helper.LocalizeText8(Helper.GetLiteralProvider7(), StringTable.DecodeSegment034()), ActionInfoFirmware.Instance.GetNewFWUpdateTime()));
                }
                // DownloadFirmwareFiles raises SpareFlagOne while it checks and unpacks a finished
                // download. It changes only the action text, so the detail label keeps the file
                // name.
                if (base.SpareFlagOne)
                {
                    text = Helper.LocalizeText9(Helper.GetLiteralProvider8(), StringTable.DecodeSegment214());
                }
                if (base.IsRunning)
                {
                    text = Helper.LocalizeText10(Helper.GetLiteralProvider9(), StringTable.DecodeSegment230());
                    this.detailText = Helper.ComposeName6(Helper.LocalizeText11(Helper.GetLiteralProvider10(), StringTable.DecodeSegment231()), Helper.FormatText5(Helper.LocalizeText12(Helper.GetLiteralProvider11(), StringTable.DecodeSegment034()), ActionInfoFirmware.Instance.GetOldFWBackupTime()));
                }
                // SpareFlagTwo uses the same DecodeSegment230 text as the IsRunning branch, but
                // clears the detail line.
                if (base.SpareFlagTwo)
                {
                    text = Helper.LocalizeText13(Helper.GetLiteralProvider12(), StringTable.DecodeSegment230());
                    this.detailText = null;
                }
                // ROM update phase: its text overrides every earlier branch, the detail line is
                // cleared and the cancel button is hidden. Nothing in this method shows the button
                // again.
                if (base.romUpdating)
                {
                    text = Helper.LocalizeText14(Helper.GetLiteralProvider13(), StringTable.DecodeSegment043());
                    this.detailText = null;
                    page.cancelbtnVisible(false);
                }
                else
                {
                    // Per-file label by slot. Slots 0 and 1 use the same DecodeSegment232 text,
                    // which is also the page's first action label; slots 2 and 3 have their own
                    // texts. A slot outside 0 to 3 leaves text2 null.
                    switch (this.currentFileIndex)
                    {
                        case 0:
                            text2 = Helper.LocalizeText15(Helper.GetLiteralProvider14(), StringTable.DecodeSegment232());
                            break;

                        case 1:
                            text2 = Helper.LocalizeText16(Helper.GetLiteralProvider15(), StringTable.DecodeSegment232());
                            break;

                        case 2:
                            text2 = Helper.LocalizeText17(Helper.GetLiteralProvider16(), StringTable.DecodeSegment233());
                            break;

                        case 3:
                            text2 = Helper.LocalizeText18(Helper.GetLiteralProvider17(), StringTable.DecodeSegment234());
                            break;
                    }
                }
                // A phase text takes priority over the per-file text. If both are null, the action
                // label is set to null.
                if (text != null)
                {
                    text3 = text;
                }
                else
                {
                    text3 = text2;
                }
                page.localizeLbAction(text3);
                page.localizeLbDetail(this.detailText);
                // A value above 100 is clamped to 100 and followed by a one-second pause on the
                // thread running this handler. Values from 0 to 100 go straight to the bar.
                if (num > 100)
                {
                    num = 100;
                    Helper.Sleep1(1000);
                }
                page.setProgressValue(num);
                // Control.Update repaints the page's invalid areas right away instead of waiting
                // for the next paint message.
                Helper.UpdateControl1(page);
            }
            catch (EllerenException exception2)
            {
                Helper.GetOutWithMode5(exception2);
            }
            catch (Exception exception3)
            {
                Helper.SetErrorText5(exception, Helper.GetExceptionMessage5(exception3));
                Helper.ShowErrorDialog5(exception);
            }
            finally
            {
                Helper.WriteLogEntry10(exception, 1, StringTable.DecodeSegment015());
            }
        }

        /// <summary>
        /// Runs on the worker thread and fetches, verifies and unpacks each download slot in turn.
        /// It returns true only when all four slots were handled and the status became
        /// DW_FWUP_STATUS_GETOK_ROM. Each download is started asynchronously and awaited by polling
        /// isDownloading. The file is then checked against the size its slot reported and unpacked
        /// into downloadFolder. Any failure either sets a status other than GETOK_ROM or leaves
        /// EXIST_ROM in place, and the finally block then deletes the temporary directory.
        /// </summary>
        private bool DownloadFirmwareFiles()
        {
            // num receives the expected archive size from GetDownloadURL. CheckDownloadedFile
            // compares it with the saved file's length.
            long num = 0L;
            string downloadUrl = null;
            string message;
            string fileName = null;
            DownloadFileDataManager manager = null;
            AbDownloadFileData fileData = null;
            bool flag = false;
            EllerenException exception = new EllerenException(Helper.ComposeName7(base.i_className, StringTable.DecodeSegment039()));
            try
            {
                Helper.WriteLogEntry11(exception, 1, StringTable.DecodeSegment006());
                // Checked before any state changes, so with no network the status and the shared
                // paths are left as they were.
                if (!Helper.IsNetworkAvailable1())
                {
                    Helper.SetErrorParameter9(exception, Helper.GetOutModeWarn1(), Helper.LocalizeText19(Helper.GetMessageResources2(), StringTable.DecodeSegment086()));
                    throw exception;
                }
                // Re-arms the one-time cancel-button enable in OnWorkerProgressChanged for this
                // run.
                this.isFirstProgress = true;
                // EXIST_ROM is the working status during the downloads. Failures that do not set
                // their own status, such as a missing unpacked file, leave it here, and
                // OnWorkerCompleted then takes its default back branch.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM;
                // Cleared so that OnWorkerDoWork can tell whether a path was supplied during this
                // run. If it is still null there, a fallback path inside the model temp folder is
                // used.
                ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                // When create() returns false, the method throws before the loop, so no file is
                // fetched.
                manager = new DownloadFileDataManager();
                if (!manager.create())
                {
                    Helper.SetErrorParameter10(exception, Helper.GetOutModeErrOut9(), StringTable.DecodeSegment235());
                    throw exception;
                }
                this.fileIndex = 0;
                // Slots run one at a time in enum order 0, 1, 2, 3. The next slot starts only
                // after the previous one was downloaded, checked and unpacked.
                while (this.fileIndex < downloadFileCount)
                {
                    // Cancellation is checked here, between slots only. A cancel during a download
                    // is seen through isDownloading and the CANCEL status that HandleEvent sets.
                    if (Helper.IsWorkerCancelPending2(this.progressWorker))
                    {
                        ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                        message = Helper.FormatText6(StringTable.DecodeSegment217(), new object[0]);
                        Helper.SetErrorParameter11(exception, Helper.GetOutModeErrOut10(), message);
                        throw exception;
                    }
                    fileData = manager.GetDownloadFileData((DownloadFileDataManager.downloadFile) this.fileIndex);
                    // A slot whose GetDownloadURL returns false is skipped without any report,
                    // fileIndex still advances, and the run can still end with GETOK_ROM. For
                    // example, if only slots 0 and 2 have URLs, two files are fetched and slots 1
                    // and 3 are passed over.
                    if (fileData.GetDownloadURL(out downloadUrl, out num))
                    {
                        // Expected path of the unpacked file inside downloadFolder. Checking that
                        // it exists after UnCompressArchive is the last test for the slot.
                        fileName = fileData.MakeUnCompdFilename(this.downloadFolder, downloadUrl);
                        this.currentFileIndex = this.fileIndex;
                        this.downloadPercent = 0;
                        // The phase flags are cleared so the label shows the per-file text for the
                        // new slot, and downloadPercent restarts at 0.
                        base.SpareFlagOne = false;
                        base.IsRunning = false;
                        base.SpareFlagTwo = false;
                        // isDownloading must be true before StartDownload. The completion handler
                        // may clear it as soon as the download ends; setting it afterwards could
                        // overwrite that and keep the loop below waiting with no download running.
                        this.isDownloading = true;
                        // The URL's last segment is used both as the detail text and as the saved
                        // archive's name.
                        this.detailText = Helper.GetFileNameOf7(downloadUrl);
                        this.downloadFilePath = Helper.ConcatThree13(this.downloadFolder, StringTable.DecodeSegment062(), this.detailText);
                        // Publishes the download folder in the shared PrinterCondition.
                        ActionInfoFirmware.Instance.PrinterCondition.DownloadFileExistFolder_Path = this.downloadFolder;
                        // The bar is reset to 0 before the new download starts.
                        Helper.ReportWorkerProgress1(this.progressWorker, 0);
                        // When StartDownload returns false, no download was queued and
                        // isDownloading is already cleared, so the run stops here with NOGET_ROM.
                        if (!this.StartDownload(downloadUrl, this.downloadFilePath))
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_ROM;
                            Helper.SetErrorParameter12(exception, Helper.GetOutModeErrOut11(), StringTable.DecodeSegment236());
                            throw exception;
                        }
                        // Waits for the asynchronous download. Every 500 ms it forwards
                        // downloadPercent, which OnDownloadProgressChanged keeps current, and
                        // pumps messages. The loop has no time limit; it ends only when
                        // OnDownloadFileCompleted, StartDownload or HandleEvent clears
                        // isDownloading.
                        while (this.isDownloading)
                        {
                            Helper.ReportWorkerProgress2(this.progressWorker, this.downloadPercent);
                            Helper.ProcessUiEvents();
                            Helper.Sleep2(500);
                        }
                        // The wait ends the same way after success, error or cancel. Only the
                        // CANCEL status, set by HandleEvent, marks a cancel here; a failed
                        // transfer shows up in the size check below.
                        if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                        {
                            // SpareFlagOne switches the action label to its phase text while the
                            // file is checked and unpacked. The report of 0 and the 100 ms pause
                            // give the page a chance to show it.
                            base.SpareFlagOne = true;
                            Helper.ReportWorkerProgress3(this.progressWorker, 0);
                            Helper.Sleep3(100);
                            // A missing or wrong-sized archive gives NOGET_ROM.
                            // CheckDownloadedFile has already deleted a wrong-sized file.
                            if (!this.CheckDownloadedFile(this.downloadFilePath, num))
                            {
                                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_ROM;
                                Helper.SetErrorParameter13(exception, Helper.GetOutModeErrOut12(), StringTable.DecodeSegment219());
                                throw exception;
                            }
                            // Unpacks the archive into downloadFolder, beside the archive, with
                            // RLArchive.UnCompress_rlarp. A false result gives NOUNCOMP_ROM.
                            if (!Helper.UnCompressArchive(this.downloadFilePath, this.downloadFolder))
                            {
                                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOUNCOMP_ROM;
                                Helper.SetErrorParameter14(exception, Helper.GetOutModeErrOut13(), StringTable.DecodeSegment237());
                                throw exception;
                            }
                            // The archive can unpack without producing the expected file. This
                            // check keeps the EXIST_ROM status and throws with the missing path in
                            // the message.
                            if (!Helper.FileExists1(fileName))
                            {
                                message = Helper.FormatText7(StringTable.DecodeSegment209(), fileName);
                                Helper.SetErrorParameter15(exception, Helper.GetOutModeErrOut14(), message);
                                throw exception;
                            }
                            // Success for the slot is logged with the file name. The bar then
                            // shows full for half a second, and the phase flag is dropped before
                            // the next slot.
                            message = Helper.FormatText8(StringTable.DecodeSegment238(), this.detailText);
                            Helper.WriteLogEntry12(exception, 1, message);
                            Helper.ReportWorkerProgress4(this.progressWorker, 100);
                            Helper.Sleep4(500);
                            base.SpareFlagOne = false;
                        }
                        else
                        {
                            // Cancel branch: throwing stops the slot loop, and the catch below
                            // stays silent because the status is CANCEL.
                            message = Helper.FormatText9(StringTable.DecodeSegment220(), new object[0]);
                            Helper.SetErrorParameter16(exception, Helper.GetOutModeErrOut15(), message);
                            throw exception;
                        }
                    }
                    this.fileIndex++;
                }
                // Reached only after every slot passed all checks. GETOK_ROM also keeps the
                // finally block from deleting the temporary directory.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM;
                flag = true;
            }
            catch (EllerenException exception2)
            {
                // A cancelled run produces no message here. Any other thrown exception of this
                // type is shown through NtOutwithMode.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    Helper.GetOutWithMode6(exception2);
                }
            }
            catch (Exception exception3)
            {
                // Other exceptions, for example from the manager or the archive call, are shown in
                // a dialog. The status stays as it was at that point, and the result stays false.
                Helper.SetErrorText6(exception, Helper.GetExceptionMessage6(exception3));
                Helper.ShowErrorDialog6(exception);
            }
            finally
            {
                // Any outcome other than GETOK_ROM removes the temporary directory that
                // PrepareFolders created.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM)
                {
                    base.DeleteTempDirectory();
                }
                // Dropping the WebClient makes the next run's StartDownload build a new one with
                // fresh handlers, credentials and proxy.
                this.webClient = null;
                // If a worker cancel is still pending, the download info is reset to CANCEL and a
                // message is stored in the exception object. Nothing is thrown from the finally
                // block.
                if (Helper.IsWorkerCancelPending3(this.progressWorker))
                {
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                    message = Helper.FormatText10(StringTable.DecodeSegment221(), new object[0]);
                    Helper.SetErrorParameter17(exception, Helper.GetOutModeErrOut16(), message);
                }
                Helper.WriteLogEntry13(exception, 1, StringTable.DecodeSegment015());
            }
            return flag;
        }

        /// <summary>
        /// Reads the install directory from the registry and derives every folder this step uses
        /// from it. It clears the download and temporary folders and makes sure the per-printer
        /// save folders exist. It returns true only when all folders were created. Any failure is
        /// reported and gives false, which makes PreProcessing refuse to start the worker.
        /// </summary>
        private bool PrepareFolders()
        {
            bool flag = false;
            string str;
            string modelFolder = null;
            EllerenException exception = new EllerenException(Helper.ComposeName8(base.i_className, StringTable.DecodeSegment065()));
            try
            {
                Helper.WriteLogEntry14(exception, 1, StringTable.DecodeSegment006());
                // Per-printer part of the save paths: DecodeSegment062, the model name,
                // DecodeSegment062 again and the serial number.
                modelFolder = Helper.ConcatFour(StringTable.DecodeSegment062(), ActionInfoFirmware.Instance.PrinterModelName, StringTable.DecodeSegment062(), ActionInfoFirmware.Instance.PrinterSerialNo);
                // The registry value is read into a StringBuilder with a capacity of
                // REG_MAX_KEY_SIZE. Its text then begins every folder path below.
                StringBuilder regDataBuffer = new StringBuilder(Helper.GetRegMaxKeySize());
                // GetSzEntry reads REG_KEY_INSTALLDIR under the InitData RegWeb key of
                // REG_LOCAL_MACHINE. Any status other than NT_SUCCESS stops the method before any
                // folder is touched.
                int num = Helper.GetRegistryString(Helper.GetRegLocalMachine(), Helper.GetRegWeb(Helper.GetInitDataInstance1()), Helper.GetRegInstallDirKey1(), regDataBuffer);
                if (num != Helper.GetNtSuccess())
                {
                    str = Helper.ConcatThree14(StringTable.DecodeSegment066(), Helper.GetRegInstallDirKey2(), StringTable.DecodeSegment067());
                    Helper.SetErrorParameter18(exception, Helper.GetOutModeErrOut17(), str);
                    throw exception;
                }
                // The install folder is also recorded in the shared firmware info.
                ActionInfoFirmware.Instance.InstallFolderPath = Helper.ToStringOf1(regDataBuffer);
                // string.Concat over objects calls ToString on the StringBuilder, so each folder
                // is the install directory with the constant appended directly. No separator is
                // inserted here.
                this.downloadFolder = Helper.ConcatObjects1(regDataBuffer, Helper.GetDownloadFolderFirmware());
                this.saveFolder = Helper.ConcatObjects2(regDataBuffer, Helper.GetSaveFolder());
                this.tempDirectory = Helper.ConcatObjects3(regDataBuffer, Helper.GetTmpFolder());
                // For example, romFolder is saveFolder, then modelFolder, then ROM_FOLDER; the PRM
                // and upgrade-parameter folders follow the same pattern with their own constants.
                this.romFolder = Helper.ConcatThree15(this.saveFolder, modelFolder, Helper.GetRomFolder());
                this.prmFolder = Helper.ConcatThree16(this.saveFolder, modelFolder, Helper.GetPrmFolder());
                this.parameterFolder = Helper.ConcatThree17(this.saveFolder, modelFolder, Helper.GetUpPrmFolder());
                // downloadFolder and the temporary directory are deleted with their contents and
                // recreated, so no file from an earlier run remains. Directory.Delete throws if a
                // file inside is in use, and that ends in the general catch.
                if (Helper.DirectoryExists1(this.downloadFolder))
                {
                    Helper.DeleteDirectory1(this.downloadFolder, true);
                }
                Helper.CreateDirectory1(this.downloadFolder);
                if (Helper.DirectoryExists2(this.tempDirectory))
                {
                    Helper.DeleteDirectory2(this.tempDirectory, true);
                }
                Helper.CreateDirectory2(this.tempDirectory);
                // The save folders are only created, never emptied. CreateDirectory does nothing
                // for a folder that already exists, so earlier backups stay.
                Helper.CreateDirectory3(this.romFolder);
                Helper.CreateDirectory4(this.prmFolder);
                Helper.CreateDirectory5(this.parameterFolder);
                // Model-level folder under the fresh temporary directory. OnWorkerDoWork builds
                // the old PRM and parameter paths inside it.
                this.modelTempFolder = Helper.ConcatThree18(this.tempDirectory, StringTable.DecodeSegment062(), ActionInfoFirmware.Instance.PrinterModelName);
                Helper.CreateDirectory6(this.modelTempFolder);
                // tempDirectory is also published as PrinterCondition.tmpFolder.
                ActionInfoFirmware.Instance.PrinterCondition.tmpFolder = this.tempDirectory;
                flag = true;
            }
            catch (EllerenException exception2)
            {
                Helper.GetOutWithMode7(exception2);
            }
            catch (Exception exception3)
            {
                Helper.SetErrorText7(exception, Helper.GetExceptionMessage7(exception3));
                Helper.ShowErrorDialog7(exception);
            }
            finally
            {
                Helper.WriteLogEntry15(exception, 1, StringTable.DecodeSegment015());
            }
            return flag;
        }

        /// <summary>
        /// The worker's job: downloads the firmware files and notes in saveFiles those postProcessing
        /// keeps (the old and new ROM, the new parameter definitions, and the old parameter definitions
        /// and parameters the printer gives into the model's temporary folder, named as the other
        /// parameter backups are), brings the printer to update-idle, takes its parameters, sends the new
        /// ROM and waits for the printer to come back. Only a run through every step sets
        /// DW_FWUP_STATUS_UPDATE_OK; any other status is left for OnWorkerCompleted to act on.
        /// </summary>
        private void OnWorkerDoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            string prmPath;
            EllerenException exception = new EllerenException(base.i_className + StringTable.DecodeSegment046());
            try
            {
                exception.NtLogOut(1, StringTable.DecodeSegment006());
                // A new PropFWSaveFiles for each run, so paths from an earlier run cannot reach
                // PostProcessing.
                this.saveFiles = new PropFWSaveFiles();
                // A failed download skips the printer steps and leaves the status that
                // DownloadFirmwareFiles set, which OnWorkerCompleted then reads.
                if (this.DownloadFirmwareFiles())
                {
                    // The ROM and new PRM paths are taken from PrinterCondition as they stand
                    // after the downloads.
                    Helper.SetOldRomPath(this.saveFiles, ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath);
                    Helper.SetNewRomPath(this.saveFiles, ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath);
                    Helper.SetNewPrmPath(this.saveFiles, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath);
                    prmPath = ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
                    // Fallback old PRM path, used when no path was set during the run:
                    // modelTempFolder, DecodeSegment062, the model name, DecodeSegment105, the
                    // printer version string, DecodeSegment064 and the PRM extension.
                    if (prmPath == null)
                    {
                        prmPath = Helper.ConcatAll1(new string[] { this.modelTempFolder, StringTable.DecodeSegment062(), ActionInfoFirmware.Instance.ModelName, StringTable.DecodeSegment105(), base.BuildPrinterVersionString(), StringTable.DecodeSegment064(), Helper.GetPrmExtension1() });
                    }
                    Helper.SetOldPrmPath(this.saveFiles, prmPath);
                    // Old parameter path in the model temp folder. It joins the serial number, the
                    // model name and the local time as 14 digits from year to second, with
                    // DecodeSegment063 between them. DecodeSegment268, the version string,
                    // DecodeSegment064 and the parameter extension follow.
                    Helper.SetOldParamPath(this.saveFiles, Helper.ConcatAll2(new string[] { this.modelTempFolder, StringTable.DecodeSegment062(), ActionInfoFirmware.Instance.PrinterSerialNo, StringTable.DecodeSegment063(), ActionInfoFirmware.Instance.PrinterModelName, StringTable.DecodeSegment063(), Helper.GetNow1().ToString("yyyyMMddHHmmss"), StringTable.DecodeSegment268(), base.BuildPrinterVersionString(), StringTable.DecodeSegment064(), Helper.GetParameterExtension1() }));
                    // The printer steps run in this order and stop at the first false: wait for
                    // ready, run the update with the two old paths, send the ROM, then call
                    // WaitForRomUpgrade with 600. A false result leaves whatever status those
                    // steps set.
                    if (base.WaitForPrinterReady()
                        && base.RunFirmwareUpdate(this.saveFiles.propOldPRMPath, this.saveFiles.propOldParamPath)
                        && base.SendRomToPrinter()
                        && base.WaitForRomUpgrade(600))
                    {
                        // UPDATE_OK also makes OnWorkerProgressChanged stop updating the page and
                        // makes PostProcessing copy the kept files.
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK;
                    }
                }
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
            finally
            {
                exception.NtLogOut(1, StringTable.DecodeSegment015());
            }
        }

        /// <summary>
        /// Runs when OnWorkerDoWork returns. It refreshes the main window, then turns the shared
        /// status into wizard navigation. UPDATE_OK moves to the next page and CANCEL goes back.
        /// ERROR_ROM first redirects the next page to 22, then moves on. Every other status goes
        /// back; for example, a size mismatch sets NOGET_ROM and takes the default branch.
        /// </summary>
        private void OnWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            EllerenException exception = new EllerenException(Helper.ComposeName9(base.i_className, StringTable.DecodeSegment021()));
            try
            {
                Helper.WriteLogEntry16(exception, 1, StringTable.DecodeSegment006());
                Helper.UpdateMainWindow1(Helper.GetMainFormInterrupt1());
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK:
                        Helper.DoNextEvent1(Helper.GetMainFormInterrupt2());
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
                        Helper.DoBackEvent1(Helper.GetMainFormInterrupt3());
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_ERROR_ROM:
                        base.wzdPnlPangeNextNo = 22;
                        Helper.DoNextEvent2(Helper.GetMainFormInterrupt4());
                        break;

                    default:
                        Helper.DoBackEvent2(Helper.GetMainFormInterrupt5());
                        break;
                }
            }
            catch (EllerenException exception2)
            {
                Helper.GetOutWithMode8(exception2);
            }
            catch (Exception exception3)
            {
                Helper.SetErrorText8(exception, Helper.GetExceptionMessage8(exception3));
                Helper.ShowErrorDialog8(exception);
            }
            finally
            {
                Helper.WriteLogEntry17(exception, 1, StringTable.DecodeSegment015());
            }
        }

        /// <summary>
        /// Starts one asynchronous download of pURL into pSavePath and returns true once it is
        /// queued. The transfer's progress and end arrive later through OnDownloadProgressChanged
        /// and OnDownloadFileCompleted. On the first call of a run, it builds the WebClient with
        /// those handlers, credentials and, when configured, a proxy. A false result means no
        /// download is running and isDownloading is cleared.
        /// </summary>
        private bool StartDownload(string pURL, string pSavePath)
        {
            bool flag = false;
            string strCodeIn = null;
            string str = null;
            Uri address;
            WebProxy proxyWebInfo = null;
            XmlParamProxy proxyXMLPrarm = null;
            EllerenException exception = new EllerenException(Helper.ComposeName10(base.i_className, StringTable.DecodeSegment211()));
            try
            {
                Helper.WriteLogEntry18(exception, 1, StringTable.DecodeSegment006());
                // new Uri throws UriFormatException for a malformed URL, which ends in the general
                // catch with a dialog and false.
                address = new Uri(pURL);
                // The user name and the password are each joined from two constants and passed
                // through CodeCtrl.CodeString with CODE_FLG3_PARAM. The out values become the
                // NetworkCredential. They are computed on every call but attached only when a new
                // WebClient is built.
                Helper.CodeString1(false, Helper.GetCodeFlag3Param1(), Helper.ComposeName11(Helper.GetBaseAuthUser1(), Helper.GetBaseAuthUser2()), out strCodeIn);
                Helper.CodeString2(false, Helper.GetCodeFlag3Param2(), Helper.ComposeName12(Helper.GetBaseAuthPasswd1(), Helper.GetBaseAuthPasswd2()), out str);
                // The client is configured only when it is null. Handlers are therefore added once
                // per client, and each callback runs once per download.
                if (this.webClient == null)
                {
                    this.webClient = new WebClient();
                    Helper.AddWebClientProgress(this.webClient, new DownloadProgressChangedEventHandler(this.OnDownloadProgressChanged));
                    Helper.AddWebClientCompleted(this.webClient, new AsyncCompletedEventHandler(this.OnDownloadFileCompleted));
                    Helper.SetWebClientCredentials(this.webClient, new NetworkCredential(strCodeIn, str));
                    proxyXMLPrarm = (XmlParamProxy) Helper.GetParamProxyInstance(Helper.GetInitDataInstance2());
                    // Proxy use comes from the InitData proxy settings. When it is on but
                    // GetProxyInfo returns null, the method fails instead of downloading without
                    // the proxy.
                    if (Helper.GetProxyUse(proxyXMLPrarm))
                    {
                        proxyWebInfo = (WebProxy) Helper.GetProxyInfo2(proxyXMLPrarm);
                        if (proxyWebInfo == null)
                        {
                            Helper.SetErrorParameter19(exception, Helper.GetOutModeErrOut18(), StringTable.DecodeSegment212());
                            throw exception;
                        }
                        Helper.SetWebClientProxy(this.webClient, proxyWebInfo);
                    }
                }
                // Network availability is checked again for each file, after the client is set up.
                if (!Helper.IsNetworkAvailable2())
                {
                    Helper.SetErrorParameter20(exception, Helper.GetOutModeWarn2(), Helper.LocalizeText20(Helper.GetMessageResources3(), StringTable.DecodeSegment086()));
                    throw exception;
                }
                // DownloadFileAsync returns at once and writes the file in the background.
                // OnDownloadFileCompleted runs when it ends, including after an error or a
                // CancelAsync.
                Helper.StartDownloadAsync(this.webClient, address, pSavePath);
                flag = true;
            }
            catch (EllerenException exception2)
            {
                Helper.GetOutWithMode9(exception2);
            }
            catch (Exception exception3)
            {
                Helper.SetErrorText9(exception, Helper.GetExceptionMessage9(exception3));
                Helper.ShowErrorDialog9(exception);
            }
            finally
            {
                Helper.WriteLogEntry19(exception, 1, StringTable.DecodeSegment015());
                // Clears isDownloading on every failure path, so the flag does not stay set while
                // no download is running.
                if (!flag)
                {
                    this.isDownloading = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Accepts the downloaded archive only if it exists and its length equals the size the slot
        /// reported. For example, an expected 2,048,000 bytes against 2,047,488 on disk deletes the
        /// file and returns false. An expected size of 0 accepts only an empty file. Errors are
        /// reported here; the caller adds its own status and message.
        /// </summary>
        private bool CheckDownloadedFile(string pFilePathName, long pFileSize)
        {
            bool flag = false;
            string str = null;
            EllerenException exception = new EllerenException(Helper.ComposeName13(base.i_className, StringTable.DecodeSegment208()));
            try
            {
                Helper.WriteLogEntry20(exception, 1, StringTable.DecodeSegment006());
                if (!Helper.FileExists2(pFilePathName))
                {
                    str = Helper.FormatText11(StringTable.DecodeSegment209(), pFilePathName);
                    Helper.SetErrorParameter21(exception, Helper.GetOutModeErrOut19(), str);
                    throw exception;
                }
                FileInfo info = new FileInfo(pFilePathName);
                if (Helper.GetFileLength(info) != pFileSize)
                {
                    // The wrong-sized file is deleted before the error is raised, so no partial
                    // archive stays in downloadFolder.
                    Helper.DeleteFile1(pFilePathName);
                    str = Helper.FormatText12(StringTable.DecodeSegment210(), pFilePathName);
                    Helper.SetErrorParameter22(exception, Helper.GetOutModeErrOut20(), str);
                    throw exception;
                }
                flag = true;
            }
            catch (EllerenException exception2)
            {
                Helper.GetOutWithMode10(exception2);
            }
            catch (Exception exception3)
            {
                Helper.SetErrorText10(exception, Helper.GetExceptionMessage10(exception3));
                Helper.ShowErrorDialog10(exception);
            }
            finally
            {
                Helper.WriteLogEntry21(exception, 1, StringTable.DecodeSegment015());
            }
            return flag;
        }

        /// <summary>
        /// Raised by the WebClient while a file downloads; it only stores the percentage, which the
        /// worker's wait loop forwards to the page. DownloadProgressChangedEventArgs derives from
        /// ProgressChangedEventArgs, so the cast in GetProgressPercent2 holds.
        /// </summary>
        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            EllerenException exception = new EllerenException(Helper.ComposeName14(base.i_className, StringTable.DecodeSegment207()));
            try
            {
                this.downloadPercent = Helper.GetProgressPercent2(e);
            }
            catch (EllerenException exception2)
            {
                Helper.GetOutWithMode11(exception2);
            }
            catch (Exception exception3)
            {
                Helper.SetErrorText11(exception, Helper.GetExceptionMessage11(exception3));
                Helper.ShowErrorDialog11(exception);
            }
        }

        /// <summary>
        /// Raised by the WebClient when DownloadFileAsync ends, whether the download completed,
        /// failed or was cancelled. It does not read e.Error or e.Cancelled. A failed or partial
        /// file is caught afterwards by CheckDownloadedFile, and a cancel by the CANCEL status.
        /// </summary>
        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            EllerenException exception = new EllerenException(Helper.ComposeName15(base.i_className, StringTable.DecodeSegment206()));
            try
            {
                Helper.WriteLogEntry22(exception, 1, StringTable.DecodeSegment006());
                // The percentage is set to 100 first, and the flag is cleared only after a
                // one-second sleep. The 500 ms wait loop keeps running during that second, so it
                // reports 100 about twice before it sees the flag drop.
                this.downloadPercent = 100;
                Helper.Sleep5(1000);
            }
            catch (EllerenException exception2)
            {
                Helper.GetOutWithMode12(exception2);
            }
            catch (Exception exception3)
            {
                Helper.SetErrorText12(exception, Helper.GetExceptionMessage12(exception3));
                Helper.ShowErrorDialog12(exception);
            }
            finally
            {
                Helper.WriteLogEntry23(exception, 1, StringTable.DecodeSegment015());
                // Cleared in finally, so the worker's wait loop ends even if logging or the sleep
                // throws.
                this.isDownloading = false;
            }
        }

        /// <summary>
        /// Entry point for page events; all handling is in Helper.HandleEvent.
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            Helper.HandleEvent(this, eventID, sender, e);
        }

        /// <summary>
        /// Static helper nested in FirmwareUpdateStep, so it can reach the step's private fields
        /// and methods through a cast of its object parameter. Most members are one-line wrappers
        /// that cast an argument and make a single framework or library call. A failed cast throws
        /// InvalidCastException into the calling method's general catch. PreProcessing,
        /// PostProcessing and HandleEvent hold the real bodies of the matching overrides.
        /// </summary>
        internal class Helper
        {
            internal static string ComposeName(string pString1, string pString2)
            {
                return (pString1 + pString2);
            }

            internal static void WriteLogEntry1(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static void SetWorkerReportsProgress(object t, bool u)
            {
                ((BackgroundWorker) t).WorkerReportsProgress = u;
            }

            internal static void AddWorkerDoWork(object t, object u)
            {
                ((BackgroundWorker) t).DoWork += (DoWorkEventHandler) u;
            }

            internal static void AddWorkerRunCompleted(object t, object u)
            {
                ((BackgroundWorker) t).RunWorkerCompleted += (RunWorkerCompletedEventHandler) u;
            }

            internal static void AddWorkerProgressChanged(object t, object u)
            {
                ((BackgroundWorker) t).ProgressChanged += (ProgressChangedEventHandler) u;
            }

            internal static void SetWorkerSupportsCancellation(object t, bool u)
            {
                ((BackgroundWorker) t).WorkerSupportsCancellation = u;
            }

            internal static object GetWzdControlContent1(object t)
            {
                return ((FirmwareUpdateStep) t).objUserControl;
            }

            internal static object GetLiteralProvider1()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText1(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider2()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText2(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider3()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText3(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static string FormatText1(string t, object u)
            {
                return string.Format(t, u);
            }

            internal static DialogResult GetOutWithMode1(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage1(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText1(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog1(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry2(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName1(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry3(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static int GetOutModeErrOut1()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter1(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static void StartWorkerAsync(object t)
            {
                ((BackgroundWorker) t).RunWorkerAsync();
            }

            internal static DialogResult GetOutWithMode2(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage2(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText2(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog2(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry4(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName2(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry5(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string GetOldRomPath1(object t)
            {
                return ((PropFWSaveFiles) t).propOldRomPath;
            }

            internal static string GetFileNameOf1(string t)
            {
                return Path.GetFileName(t);
            }

            internal static string GetOldPrmPath1(object t)
            {
                return ((PropFWSaveFiles) t).propOldPRMPath;
            }

            internal static string GetFileNameOf2(string t)
            {
                return Path.GetFileName(t);
            }

            internal static string GetOldParamPath1(object t)
            {
                return ((PropFWSaveFiles) t).propOldParamPath;
            }

            internal static string GetFileNameOf3(string t)
            {
                return Path.GetFileName(t);
            }

            internal static string GetNewRomPath1(object t)
            {
                return ((PropFWSaveFiles) t).propNewRomPath;
            }

            internal static string GetFileNameOf4(string t)
            {
                return Path.GetFileName(t);
            }

            internal static string GetOldRomPath2(object t)
            {
                return ((PropFWSaveFiles) t).propOldRomPath;
            }

            internal static string ConcatThree1(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static void CopyFile1(string t, string u, bool v)
            {
                File.Copy(t, u, v);
            }

            internal static string GetOldPrmPath2(object t)
            {
                return ((PropFWSaveFiles) t).propOldPRMPath;
            }

            internal static string ConcatThree2(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static void CopyFile2(string t, string u, bool v)
            {
                File.Copy(t, u, v);
            }

            internal static string GetOldParamPath2(object t)
            {
                return ((PropFWSaveFiles) t).propOldParamPath;
            }

            internal static string ConcatThree3(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static void CopyFile3(string t, string u, bool v)
            {
                File.Copy(t, u, v);
            }

            internal static string GetNewRomPath2(object t)
            {
                return ((PropFWSaveFiles) t).propNewRomPath;
            }

            internal static string ConcatThree4(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static void CopyFile4(string t, string u, bool v)
            {
                File.Copy(t, u, v);
            }

            internal static string ConcatThree5(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static string ConcatThree6(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static string ConcatThree7(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static string ConcatThree8(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static string GetNewPrmPath1(object t)
            {
                return ((PropFWSaveFiles) t).propNewPRMPath;
            }

            internal static string GetNewPrmPath2(object t)
            {
                return ((PropFWSaveFiles) t).propNewPRMPath;
            }

            internal static string GetFileNameOf5(string t)
            {
                return Path.GetFileName(t);
            }

            internal static string GetNewPrmPath3(object t)
            {
                return ((PropFWSaveFiles) t).propNewPRMPath;
            }

            internal static string ConcatThree9(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static void CopyFile5(string t, string u, bool v)
            {
                File.Copy(t, u, v);
            }

            internal static string ConcatThree10(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static string GetNewParamPath1(object t)
            {
                return ((PropFWSaveFiles) t).propNewParamPath;
            }

            internal static string GetNewParamPath2(object t)
            {
                return ((PropFWSaveFiles) t).propNewParamPath;
            }

            internal static string GetFileNameOf6(string t)
            {
                return Path.GetFileName(t);
            }

            internal static string GetNewParamPath3(object t)
            {
                return ((PropFWSaveFiles) t).propNewParamPath;
            }

            internal static string ConcatThree11(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static void CopyFile6(string t, string u, bool v)
            {
                File.Copy(t, u, v);
            }

            internal static string ConcatThree12(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static void SetNextPanelPageNo1(object t, int u)
            {
                ((FirmwareUpdateStep) t).propNextPanelPageNo = u;
            }

            internal static void SetNextPanelPageNo2(object t, int u)
            {
                ((FirmwareUpdateStep) t).propNextPanelPageNo = u;
            }

            internal static DialogResult GetOutWithMode3(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage3(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText3(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog3(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry6(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName3(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry7(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static int GetOutModeErrOut2()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter2(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static object GetMessageResources1()
            {
                return PropLocalize.propMessage;
            }

            internal static string LocalizeText4(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider4()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText5(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static DialogResult ShowMessageBox(string t, string u, MessageBoxButtons v, MessageBoxIcon w)
            {
                return MessageBox.Show(t, u, v, w);
            }

            internal static void SetOldRomPath(object t, string u)
            {
                ((PropFWSaveFiles) t).propOldRomPath = u;
            }

            internal static void SetNewRomPath(object t, string u)
            {
                ((PropFWSaveFiles) t).propNewRomPath = u;
            }

            internal static int GetOutModeErrOut3()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter3(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static string GetPrmExtension1()
            {
                return AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION;
            }

            internal static string ConcatAll1(string[] t)
            {
                return string.Concat(t);
            }

            internal static DateTime GetNow1()
            {
                return DateTime.Now;
            }

            internal static string GetParameterExtension1()
            {
                return AbComConst.FIRMWARE_PARAMETER_EXTENSION;
            }

            internal static string ConcatAll2(string[] t)
            {
                return string.Concat(t);
            }

            internal static int GetOutModeErrOut4()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter4(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static void SetOldPrmPath(object t, string u)
            {
                ((PropFWSaveFiles) t).propOldPRMPath = u;
            }

            internal static void SetOldParamPath(object t, string u)
            {
                ((PropFWSaveFiles) t).propOldParamPath = u;
            }

            internal static int GetOutModeErrOut5()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter5(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static int ParseInt1(string t)
            {
                return Convert.ToInt32(t);
            }

            internal static int GetOutModeErrOut6()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter6(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static string FormatText2(string t, object u)
            {
                return string.Format(t, u);
            }

            internal static int GetOutModeErrOut7()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter7(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static object GetFwInfo1(object t)
            {
                return ((PropDevice) t).propFWInfo;
            }

            internal static string GetPrmExtension2()
            {
                return AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION;
            }

            internal static string ConcatAll3(string[] t)
            {
                return string.Concat(t);
            }

            internal static DateTime GetNow2()
            {
                return DateTime.Now;
            }

            internal static string GetParameterExtension2()
            {
                return AbComConst.FIRMWARE_PARAMETER_EXTENSION;
            }

            internal static string ConcatAll4(string[] t)
            {
                return string.Concat(t);
            }

            internal static void SetNewPrmPath(object t, string u)
            {
                ((PropFWSaveFiles) t).propNewPRMPath = u;
            }

            internal static void SetNewParamPath(object t, string u)
            {
                ((PropFWSaveFiles) t).propNewParamPath = u;
            }

            internal static void SetCancelFlag(object t, bool u)
            {
                ((CancelEventArgs) t).Cancel = u;
            }

            internal static DialogResult GetOutWithMode4(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage4(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText4(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog4(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static bool IsWorkerCancelPending1(object t)
            {
                return ((BackgroundWorker) t).CancellationPending;
            }

            internal static string FormatText3(string t, object[] u)
            {
                return string.Format(t, u);
            }

            internal static int GetOutModeErrOut8()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter8(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static void WriteLogEntry8(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName4(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry9(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static object GetWzdControlContent2(object t)
            {
                return ((FirmwareUpdateStep) t).objUserControl;
            }

            internal static int GetProgressPercent1(object t)
            {
                return ((ProgressChangedEventArgs) t).ProgressPercentage;
            }

            internal static object GetLiteralProvider5()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText6(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider6()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText7(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider7()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText8(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static string FormatText4(string t, object u)
            {
                return string.Format(t, u);
            }

            internal static string ComposeName5(string t, string u)
            {
                return (t + u);
            }

            internal static object GetLiteralProvider8()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText9(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider9()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText10(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider10()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText11(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider11()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText12(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static string FormatText5(string t, object u)
            {
                return string.Format(t, u);
            }

            internal static string ComposeName6(string t, string u)
            {
                return (t + u);
            }

            internal static object GetLiteralProvider12()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText13(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider13()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText14(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider14()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText15(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider15()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText16(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider16()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText17(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static object GetLiteralProvider17()
            {
                return PropLocalize.propLiteral;
            }

            internal static string LocalizeText18(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static void Sleep1(int t)
            {
                Thread.Sleep(t);
            }

            internal static void UpdateControl1(object t)
            {
                ((Control) t).Update();
            }

            internal static DialogResult GetOutWithMode5(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage5(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText5(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog5(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry10(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName7(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry11(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            /// <summary>
            /// Network test through WinNetworkCtrl, used before the slot loop and again before each
            /// download.
            /// </summary>
            internal static bool IsNetworkAvailable1()
            {
                return WinNetworkCtrl.IsNetworkAvailable();
            }

            internal static int GetOutModeWarn1()
            {
                return EllerenException.OUT_MODE_WARNDIALG;
            }

            internal static object GetMessageResources2()
            {
                return PropLocalize.propMessage;
            }

            internal static string LocalizeText19(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static void SetErrorParameter9(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static int GetOutModeErrOut9()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter10(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static bool IsWorkerCancelPending2(object t)
            {
                return ((BackgroundWorker) t).CancellationPending;
            }

            internal static string FormatText6(string t, object[] u)
            {
                return string.Format(t, u);
            }

            internal static int GetOutModeErrOut10()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter11(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static string GetFileNameOf7(string t)
            {
                return Path.GetFileName(t);
            }

            internal static string ConcatThree13(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static void ReportWorkerProgress1(object t, int u)
            {
                ((BackgroundWorker) t).ReportProgress(u);
            }

            internal static int GetOutModeErrOut11()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter12(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static void ReportWorkerProgress2(object t, int u)
            {
                ((BackgroundWorker) t).ReportProgress(u);
            }

            internal static void ProcessUiEvents()
            {
                Application.DoEvents();
            }

            internal static void Sleep2(int t)
            {
                Thread.Sleep(t);
            }

            internal static void ReportWorkerProgress3(object t, int u)
            {
                ((BackgroundWorker) t).ReportProgress(u);
            }

            internal static void Sleep3(int t)
            {
                Thread.Sleep(t);
            }

            internal static int GetOutModeErrOut12()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter13(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            /// <summary>
            /// Unpacks archive t into folder u with RLArchive. The bool result decides NOUNCOMP_ROM
            /// in DownloadFirmwareFiles.
            /// </summary>
            internal static bool UnCompressArchive(string t, string u)
            {
                return RLArchive.UnCompress_rlarp(t, u);
            }

            internal static int GetOutModeErrOut13()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter14(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static bool FileExists1(string t)
            {
                return File.Exists(t);
            }

            internal static string FormatText7(string t, object u)
            {
                return string.Format(t, u);
            }

            internal static int GetOutModeErrOut14()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter15(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static string FormatText8(string t, object u)
            {
                return string.Format(t, u);
            }

            internal static void WriteLogEntry12(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static void ReportWorkerProgress4(object t, int u)
            {
                ((BackgroundWorker) t).ReportProgress(u);
            }

            internal static void Sleep4(int t)
            {
                Thread.Sleep(t);
            }

            internal static string FormatText9(string t, object[] u)
            {
                return string.Format(t, u);
            }

            internal static int GetOutModeErrOut15()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter16(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static DialogResult GetOutWithMode6(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage6(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText6(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog6(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static bool IsWorkerCancelPending3(object t)
            {
                return ((BackgroundWorker) t).CancellationPending;
            }

            internal static string FormatText10(string t, object[] u)
            {
                return string.Format(t, u);
            }

            internal static int GetOutModeErrOut16()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter17(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static void WriteLogEntry13(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName8(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry14(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ConcatFour(string t, string u, string v, string w)
            {
                return (t + u + v + w);
            }

            internal static int GetRegMaxKeySize()
            {
                return AbComConst.REG_MAX_KEY_SIZE;
            }

            internal static int GetRegLocalMachine()
            {
                return AbComConst.REG_LOCAL_MACHINE;
            }

            internal static object GetInitDataInstance1()
            {
                return InitData.Instance;
            }

            internal static string GetRegWeb(object t)
            {
                return ((InitData) t).RegWeb;
            }

            internal static string GetRegInstallDirKey1()
            {
                return AbComConst.REG_KEY_INSTALLDIR;
            }

            /// <summary>
            /// Passes the StringBuilder to GetSzEntry, which fills it. PrepareFolders compares the
            /// int result with NT_SUCCESS.
            /// </summary>
            internal static int GetRegistryString(int t, string u, string v, object w)
            {
                return NtComDllCtrl.GetSzEntry(t, u, v, (StringBuilder) w);
            }

            internal static int GetNtSuccess()
            {
                return AbComConst.NT_SUCCESS;
            }

            internal static string GetRegInstallDirKey2()
            {
                return AbComConst.REG_KEY_INSTALLDIR;
            }

            internal static string ConcatThree14(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static int GetOutModeErrOut17()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter18(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static string ToStringOf1(object t)
            {
                return t.ToString();
            }

            internal static string GetDownloadFolderFirmware()
            {
                return AbComConst.DOWNLOAD_FOLDER_FIRMWARE;
            }

            /// <summary>
            /// string.Concat over an object array calls ToString on each element, so a
            /// StringBuilder contributes its current text.
            /// </summary>
            internal static string ConcatObjects1(object t, object u)
            {
                return string.Concat(new object[] { t, u });
            }

            internal static string GetSaveFolder()
            {
                return AbComConst.SAVE_FOLDER;
            }

            internal static string ConcatObjects2(object t, object u)
            {
                return string.Concat(new object[] { t, u });
            }

            internal static string GetTmpFolder()
            {
                return AbComConst.TMP_FOLDER;
            }

            internal static string ConcatObjects3(object t, object u)
            {
                return string.Concat(new object[] { t, u });
            }

            internal static string GetRomFolder()
            {
                return AbComConst.ROM_FOLDER;
            }

            internal static string ConcatThree15(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static string GetPrmFolder()
            {
                return AbComConst.PRM_FOLDER;
            }

            internal static string ConcatThree16(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static string GetUpPrmFolder()
            {
                return AbComConst.UPPARM_FOLDER;
            }

            internal static string ConcatThree17(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static bool DirectoryExists1(string t)
            {
                return Directory.Exists(t);
            }

            internal static void DeleteDirectory1(string t, bool u)
            {
                Directory.Delete(t, u);
            }

            internal static object CreateDirectory1(string t)
            {
                return Directory.CreateDirectory(t);
            }

            internal static bool DirectoryExists2(string t)
            {
                return Directory.Exists(t);
            }

            internal static void DeleteDirectory2(string t, bool u)
            {
                Directory.Delete(t, u);
            }

            internal static object CreateDirectory2(string t)
            {
                return Directory.CreateDirectory(t);
            }

            internal static object CreateDirectory3(string t)
            {
                return Directory.CreateDirectory(t);
            }

            internal static object CreateDirectory4(string t)
            {
                return Directory.CreateDirectory(t);
            }

            internal static object CreateDirectory5(string t)
            {
                return Directory.CreateDirectory(t);
            }

            internal static string ConcatThree18(string t, string u, string v)
            {
                return (t + u + v);
            }

            internal static object CreateDirectory6(string t)
            {
                return Directory.CreateDirectory(t);
            }

            internal static DialogResult GetOutWithMode7(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage7(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText7(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog7(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry15(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName9(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry16(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static object GetMainFormInterrupt1()
            {
                return InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void UpdateMainWindow1(object t)
            {
                ((IfWzdMainFormInterrupt) t).UpdateMainWindow();
            }

            internal static object GetMainFormInterrupt2()
            {
                return InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoNextEvent1(object t)
            {
                ((IfWzdMainFormInterrupt) t).doNextEvent();
            }

            internal static object GetMainFormInterrupt3()
            {
                return InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent1(object t)
            {
                ((IfWzdMainFormInterrupt) t).doBackEvent();
            }

            internal static object GetMainFormInterrupt4()
            {
                return InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoNextEvent2(object t)
            {
                ((IfWzdMainFormInterrupt) t).doNextEvent();
            }

            internal static object GetMainFormInterrupt5()
            {
                return InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent2(object t)
            {
                ((IfWzdMainFormInterrupt) t).doBackEvent();
            }

            internal static DialogResult GetOutWithMode8(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage8(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText8(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog8(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry17(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName10(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry18(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static int GetCodeFlag3Param1()
            {
                return AbComConst.CODE_FLG3_PARAM;
            }

            internal static string GetBaseAuthUser1()
            {
                return AbComConst.BASE_AUTH_USER1;
            }

            internal static string GetBaseAuthUser2()
            {
                return AbComConst.BASE_AUTH_USER2;
            }

            internal static string ComposeName11(string t, string u)
            {
                return (t + u);
            }

            /// <summary>
            /// The out string is set to null and handed to CodeCtrl.CodeString by ref, so the
            /// caller gets whatever that call leaves in it. The bool result is passed back.
            /// </summary>
            internal static bool CodeString1(bool t, int u, string v, out string w)
            {
                w = null;
                return CodeCtrl.CodeString(t, u, v, ref w);
            }

            internal static int GetCodeFlag3Param2()
            {
                return AbComConst.CODE_FLG3_PARAM;
            }

            internal static string GetBaseAuthPasswd1()
            {
                return AbComConst.BASE_AUTH_PASSWD1;
            }

            internal static string GetBaseAuthPasswd2()
            {
                return AbComConst.BASE_AUTH_PASSWD2;
            }

            internal static string ComposeName12(string t, string u)
            {
                return (t + u);
            }

            internal static bool CodeString2(bool t, int u, string v, out string w)
            {
                w = null;
                return CodeCtrl.CodeString(t, u, v, ref w);
            }

            internal static void AddWebClientProgress(object t, object u)
            {
                ((WebClient) t).DownloadProgressChanged += (DownloadProgressChangedEventHandler) u;
            }

            internal static void AddWebClientCompleted(object t, object u)
            {
                ((WebClient) t).DownloadFileCompleted += (AsyncCompletedEventHandler) u;
            }

            internal static void SetWebClientCredentials(object t, object u)
            {
                ((WebClient) t).Credentials = (ICredentials) u;
            }

            internal static object GetInitDataInstance2()
            {
                return InitData.Instance;
            }

            internal static object GetParamProxyInstance(object t)
            {
                return ((InitData) t).ParamProxyInstance;
            }

            internal static bool GetProxyUse(object t)
            {
                return ((XmlParamProxy) t).propUse;
            }

            internal static object GetProxyInfo2(object t)
            {
                return ((XmlParamProxy) t).GetProxyInfo();
            }

            internal static int GetOutModeErrOut18()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter19(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static void SetWebClientProxy(object t, object u)
            {
                ((WebClient) t).Proxy = (IWebProxy) u;
            }

            internal static bool IsNetworkAvailable2()
            {
                return WinNetworkCtrl.IsNetworkAvailable();
            }

            internal static int GetOutModeWarn2()
            {
                return EllerenException.OUT_MODE_WARNDIALG;
            }

            internal static object GetMessageResources3()
            {
                return PropLocalize.propMessage;
            }

            internal static string LocalizeText20(object t, string u)
            {
                return ((AbStrLocalizer) t).getString(u);
            }

            internal static void SetErrorParameter20(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static void StartDownloadAsync(object t, object u, string v)
            {
                ((WebClient) t).DownloadFileAsync((Uri) u, v);
            }

            internal static DialogResult GetOutWithMode9(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage9(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText9(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog9(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry19(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName13(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry20(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static bool FileExists2(string t)
            {
                return File.Exists(t);
            }

            internal static string FormatText11(string t, object u)
            {
                return string.Format(t, u);
            }

            internal static int GetOutModeErrOut19()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter21(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static long GetFileLength(object t)
            {
                return ((FileInfo) t).Length;
            }

            internal static void DeleteFile1(string t)
            {
                File.Delete(t);
            }

            internal static string FormatText12(string t, object u)
            {
                return string.Format(t, u);
            }

            internal static int GetOutModeErrOut20()
            {
                return EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetErrorParameter22(object t, int u, string v)
            {
                ((EllerenException) t).SetParameter(u, v);
            }

            internal static DialogResult GetOutWithMode10(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage10(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText10(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog10(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry21(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName14(string t, string u)
            {
                return (t + u);
            }

            internal static int GetProgressPercent2(object t)
            {
                return ((ProgressChangedEventArgs) t).ProgressPercentage;
            }

            internal static DialogResult GetOutWithMode11(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage11(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText11(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog11(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static string ComposeName15(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry22(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static void Sleep5(int t)
            {
                Thread.Sleep(t);
            }

            internal static DialogResult GetOutWithMode12(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage12(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText12(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog12(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry23(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            internal static string ComposeName16(string t, string u)
            {
                return (t + u);
            }

            internal static void WriteLogEntry24(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            /// <summary>
            /// WebClient.IsBusy is true while an asynchronous operation is running. HandleEvent
            /// cancels the client only then.
            /// </summary>
            internal static bool IsWebClientBusy(object t)
            {
                return ((WebClient) t).IsBusy;
            }

            internal static void CancelWebClient(object t)
            {
                ((WebClient) t).CancelAsync();
            }

            internal static void CancelWorker(object t)
            {
                ((BackgroundWorker) t).CancelAsync();
            }

            internal static void Sleep6(int t)
            {
                Thread.Sleep(t);
            }

            internal static DialogResult GetOutWithMode13(object t)
            {
                return ((EllerenException) t).NtOutwithMode();
            }

            internal static string GetExceptionMessage13(object t)
            {
                return ((Exception) t).Message;
            }

            internal static void SetErrorText13(object t, string u)
            {
                ((EllerenException) t).SetParameter(u);
            }

            internal static DialogResult ShowErrorDialog13(object t)
            {
                return ((EllerenException) t).NtErrOutWithDialog();
            }

            internal static void WriteLogEntry25(object t, int u, string v)
            {
                ((EllerenException) t).NtLogOut(u, v);
            }

            /// <summary>
            /// Runs when the page is entered. PrepareFolders must succeed before the worker starts,
            /// because DownloadFirmwareFiles writes into the folders it creates. If PrepareFolders
            /// fails, a DecodeSegment222 error is raised and the worker is not started.
            /// RunWorkerAsync throws InvalidOperationException if the worker is still busy, which
            /// ends in the general catch. Any failure returns false.
            /// </summary>
            internal static bool PreProcessing(object t)
            {
                bool flag = false;
                EllerenException exception = new EllerenException(Helper.ComposeName1(((FirmwareUpdateStep) t).i_className, StringTable.DecodeSegment041()));
                try
                {
                    try
                    {
                        Helper.WriteLogEntry3(exception, 1, StringTable.DecodeSegment006());
                        if (!((FirmwareUpdateStep) t).PrepareFolders())
                        {
                            Helper.SetErrorParameter1(exception, Helper.GetOutModeErrOut1(), StringTable.DecodeSegment222());
                            throw exception;
                        }
                        // RunWorkerAsync returns at once, so a true result only means the worker
                        // was started, not that the update succeeded.
                        Helper.StartWorkerAsync(((FirmwareUpdateStep) t).progressWorker);
                        flag = true;
                    }
                    catch (EllerenException exception2)
                    {
                        Helper.GetOutWithMode2(exception2);
                    }
                    catch (Exception exception3)
                    {
                        Helper.SetErrorText2(exception, Helper.GetExceptionMessage2(exception3));
                        Helper.ShowErrorDialog2(exception);
                    }
                }
                finally
                {
                    Helper.WriteLogEntry4(exception, 1, StringTable.DecodeSegment015());
                }
                return flag;
            }

            /// <summary>
            /// Runs when the page is left. After DW_FWUP_STATUS_UPDATE_OK without IsIFFWUpdate, it
            /// copies the old ROM, old PRM, old parameter and new ROM files named in saveFiles into
            /// the save folders, overwriting files of the same name. It then points
            /// PrinterCondition at the copies. Every other status only sets the next page to 20. A
            /// failed copy ends in a catch, returns false and skips setting the next page.
            /// </summary>
            internal static bool PostProcessing(object t)
            {
                bool flag = false;
                string outFileName = null;
                string str2 = null;
                string str3 = null;
                string str4 = null;
                string str5 = null;
                string str6 = null;
                EllerenException exception = new EllerenException(Helper.ComposeName2(((FirmwareUpdateStep) t).i_className, StringTable.DecodeSegment040()));
                try
                {
                    try
                    {
                        Helper.WriteLogEntry5(exception, 1, StringTable.DecodeSegment006());
                        switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                        {
                            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK:
                                if (!ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
                                {
                                    // When StepConditionConfirm.IsSamePRMFile returns true, the
                                    // new PRM path is set to the old one. That value lasts only if
                                    // saveFiles holds no new PRM path, because the block further
                                    // down replaces it otherwise.
                                    if (StepConditionConfirm.IsSamePRMFile())
                                    {
                                        ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
                                    }
                                    // Only file names are taken from the sources. Each copy lands
                                    // at its target folder, the DecodeSegment062 text and that
                                    // name: a source named F goes to romFolder + DecodeSegment062
                                    // + F.
                                    outFileName = Helper.GetFileNameOf1(Helper.GetOldRomPath1(((FirmwareUpdateStep) t).saveFiles));
                                    str2 = Helper.GetFileNameOf2(Helper.GetOldPrmPath1(((FirmwareUpdateStep) t).saveFiles));
                                    str3 = Helper.GetFileNameOf3(Helper.GetOldParamPath1(((FirmwareUpdateStep) t).saveFiles));
                                    str4 = Helper.GetFileNameOf4(Helper.GetNewRomPath1(((FirmwareUpdateStep) t).saveFiles));
                                    // All four copies run before any PrinterCondition path
                                    // changes, so if one throws, none of those paths move to the
                                    // save folders. File.Copy throws on a null or missing source.
                                    Helper.CopyFile1(Helper.GetOldRomPath2(((FirmwareUpdateStep) t).saveFiles), Helper.ConcatThree1(((FirmwareUpdateStep) t).romFolder, StringTable.DecodeSegment062(), outFileName), true);
                                    Helper.CopyFile2(Helper.GetOldPrmPath2(((FirmwareUpdateStep) t).saveFiles), Helper.ConcatThree2(((FirmwareUpdateStep) t).prmFolder, StringTable.DecodeSegment062(), str2), true);
                                    Helper.CopyFile3(Helper.GetOldParamPath2(((FirmwareUpdateStep) t).saveFiles), Helper.ConcatThree3(((FirmwareUpdateStep) t).parameterFolder, StringTable.DecodeSegment062(), str3), true);
                                    Helper.CopyFile4(Helper.GetNewRomPath2(((FirmwareUpdateStep) t).saveFiles), Helper.ConcatThree4(((FirmwareUpdateStep) t).romFolder, StringTable.DecodeSegment062(), str4), true);
                                    ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath = Helper.ConcatThree5(((FirmwareUpdateStep) t).romFolder, StringTable.DecodeSegment062(), outFileName);
                                    ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = Helper.ConcatThree6(((FirmwareUpdateStep) t).prmFolder, StringTable.DecodeSegment062(), str2);
                                    ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = Helper.ConcatThree7(((FirmwareUpdateStep) t).parameterFolder, StringTable.DecodeSegment062(), str3);
                                    ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath = Helper.ConcatThree8(((FirmwareUpdateStep) t).romFolder, StringTable.DecodeSegment062(), str4);
                                    // The new PRM and new parameter files are optional. Each is
                                    // copied and published only when its saveFiles path is not
                                    // null.
                                    if (Helper.GetNewPrmPath1(((FirmwareUpdateStep) t).saveFiles) != null)
                                    {
                                        str5 = Helper.GetFileNameOf5(Helper.GetNewPrmPath2(((FirmwareUpdateStep) t).saveFiles));
                                        Helper.CopyFile5(Helper.GetNewPrmPath3(((FirmwareUpdateStep) t).saveFiles), Helper.ConcatThree9(((FirmwareUpdateStep) t).prmFolder, StringTable.DecodeSegment062(), str5), true);
                                        ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = Helper.ConcatThree10(((FirmwareUpdateStep) t).prmFolder, StringTable.DecodeSegment062(), str5);
                                    }
                                    if (Helper.GetNewParamPath1(((FirmwareUpdateStep) t).saveFiles) != null)
                                    {
                                        str6 = Helper.GetFileNameOf6(Helper.GetNewParamPath2(((FirmwareUpdateStep) t).saveFiles));
                                        Helper.CopyFile6(Helper.GetNewParamPath3(((FirmwareUpdateStep) t).saveFiles), Helper.ConcatThree11(((FirmwareUpdateStep) t).parameterFolder, StringTable.DecodeSegment062(), str6), true);
                                        ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath = Helper.ConcatThree12(((FirmwareUpdateStep) t).parameterFolder, StringTable.DecodeSegment062(), str6);
                                    }
                                }
                                // Both branches set the next page to 20; only the UPDATE_OK branch
                                // copies files first.
                                Helper.SetNextPanelPageNo1(t, 20);
                                break;

                            default:
                                Helper.SetNextPanelPageNo2(t, 20);
                                break;
                        }
                        flag = true;
                    }
                    catch (EllerenException exception2)
                    {
                        Helper.GetOutWithMode3(exception2);
                    }
                    catch (Exception exception3)
                    {
                        Helper.SetErrorText3(exception, Helper.GetExceptionMessage3(exception3));
                        Helper.ShowErrorDialog3(exception);
                    }
                }
                finally
                {
                    Helper.WriteLogEntry6(exception, 1, StringTable.DecodeSegment015());
                }
                return flag;
            }

            /// <summary>
            /// Receives events forwarded by GenerateEvent and acts on the progress page's cancel
            /// click. It disables the cancel button, stops a running WebClient download, asks the
            /// worker to cancel and waits one second on the calling thread. Its finally block then
            /// clears isDownloading, which ends the worker's wait loop. It also sets the CANCEL
            /// status that DownloadFirmwareFiles, OnWorkerCompleted and PostProcessing act on.
            /// </summary>
            internal static void HandleEvent(object t, int u, object v, object w)
            {
                EllerenException exception = new EllerenException(Helper.ComposeName16(((FirmwareUpdateStep) t).i_className, StringTable.DecodeSegment046()));
                try
                {
                    Helper.WriteLogEntry24(exception, 1, StringTable.DecodeSegment006());
                    if (u == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                    {
                        // When parametersAcquired is set, the old PRM path in PrinterCondition is
                        // cleared.
                        if (((FirmwareUpdateStep) t).parametersAcquired)
                        {
                            ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                        }
                        ((FirmwareUpdateStep) t).SetCancelButtonState(false);
                        // webClient is null before the first download and after each run, so it is
                        // cancelled only when a client exists and is busy. CancelAsync also leads
                        // to OnDownloadFileCompleted running.
                        if ((((FirmwareUpdateStep) t).webClient != null) && Helper.IsWebClientBusy(((FirmwareUpdateStep) t).webClient))
                        {
                            Helper.CancelWebClient(((FirmwareUpdateStep) t).webClient);
                        }
                        // CancelAsync only sets CancellationPending. DownloadFirmwareFiles reads
                        // it between slots and again in its finally block.
                        Helper.CancelWorker(((FirmwareUpdateStep) t).progressWorker);
                        Helper.Sleep6(1000);
                    }
                }
                catch (EllerenException exception2)
                {
                    Helper.GetOutWithMode13(exception2);
                }
                catch (Exception exception3)
                {
                    Helper.SetErrorText13(exception, Helper.GetExceptionMessage13(exception3));
                    Helper.ShowErrorDialog13(exception);
                }
                finally
                {
                    Helper.WriteLogEntry25(exception, 1, StringTable.DecodeSegment015());
                    ((FirmwareUpdateStep) t).isDownloading = false;
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                }
            }
        }
    }
}
