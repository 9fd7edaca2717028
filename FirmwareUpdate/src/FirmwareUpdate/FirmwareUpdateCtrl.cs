/*
 * Runs the progress page of a firmware-update wizard whose background job checks for a single
 * connected printer and backs up its parameters before the wizard moves on. The wizard base calls
 * InitializePages to create the progress panel, SetupProgressPage to build the BackgroundWorker,
 * and preProcessing to prepare working folders and start do_Work. do_Work records its outcome in
 * the shared ActionInfoFirmware.Instance.FirmwareUpdateInforStatus, and do_RunWorkerCompleted and
 * postProcessing read that status to choose a message and the next page. The native backup call
 * reports progress through ReportWorkerProgress, and a cancel click sets the same status to
 * CANCEL.
 */
using RenteLio.Localize;
using TelriVik.Firmware;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.Initialize;
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.ComponentModel;
using System.Threading;
using RenteLio.ComConst;
using System.Text;
using Microsoft.Win32;

namespace FirmwareUpdate
{
    internal partial class FirmwareUpdateCtrl : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every EllerenException context in this class; each method appends its own
        /// StringTable tag so log lines show which method wrote them.
        /// </summary>
        private string className;
        private WebClient webClient;
        private BackgroundWorker worker;
        private bool isProcessing;
        private bool isCommChecking;
        /// <summary>
        /// Set by do_Work just before the first backup progress report; while true,
        /// do_ProgressChanged shows the backup message and backup-time detail instead of the
        /// progressEvent message.
        /// </summary>
        private bool isBackingUp;
        /// <summary>
        /// Detail line for the progress panel, rebuilt in do_ProgressChanged during backup and sent
        /// to localizeLbDetail on every progress event.
        /// </summary>
        private string detailText;
        private string saveFolder;
        private string tmpFolder;
        /// <summary>
        /// Folder under saveFolder, keyed by printer model and serial number, that postProcessing
        /// copies the received parameter file into; built and created by PrepareWorkFolders.
        /// </summary>
        private string undoParmFolder;
        private string parameterFolder;
        /// <summary>
        /// Reset and rebuilt on each BackupPRM_Func call, so a retry after a failed attempt
        /// recomputes the PRM path from the current printer state.
        /// </summary>
        private string prmFilePath;
        private int downloadPercent;
        /// <summary>
        /// Chooses the action message in do_ProgressChanged when no backup is running; values 0 and
        /// 1 give the same text, and other values leave the message null.
        /// </summary>
        private int progressEvent;
        /// <summary>
        /// Handshake between threads: do_Work sets it at start, and the first progress event on the
        /// UI side enables the cancel button and clears it.
        /// </summary>
        private bool firstProgress;
        /// <summary>
        /// Lock taken by ReportWorkerProgress so that callback-driven ReportProgress calls run one
        /// at a time.
        /// </summary>
        private object progressLock;

        /// <summary>
        /// Sets the log prefix, the lock object and the base-class settings; the DecodeText019
        /// string stored here uses the same key as the cancel button label in SetupProgressPage.
        /// </summary>
        public FirmwareUpdateCtrl()
        {
            this.className = StringTable.DecodeText0092();
            this.isProcessing = true;
            this.progressLock = new object();
            this.__n3fa3454d96333fde8d620741 = 10;
            this.__nc5383d74e734367e19be43f8 = 9;
            this.__n616640bdbdbc96da3e7e3c80 = true;
            this.__n3d3349087c730588af439d31 = false;
            this.__n533d2978eadb09ee0026ac71 = false;
            this.__n401df8852b47f7aaf76f2d73 = false;
            this.__ndbc95e79fb9bd86347b16794 = false;
            this.__nb5da8e88f67daa8c2746bbdd = false;
            this.__ndfd7d29c05086126e73ea61d = false;
            this.__n9649ab416e87a58af2d1df7b = false;
            this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString(StringTable.DecodeText017());
            this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString(StringTable.DecodeText018());
            this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString(StringTable.DecodeText019());

            this.__nbfe45deaec55893893ba27fa = false;
        }

        /// <summary>
        /// Creates the progress panel and clears firstProgress; it returns true only if no
        /// exception occurred, and errors are reported through EllerenException rather than
        /// rethrown.
        /// </summary>
        protected override bool InitializePages()
        {
            bool result = false;
            // The same pattern recurs in most methods: build an EllerenException as logger and
            // error carrier, log entry and exit, and route thrown EllerenExceptions to
            // NtOutwithMode and any other exception to a dialog with its message.
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText015());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                // The panel is stored in the base field, and SetupProgressPage, do_ProgressChanged
                // and SetCancelButtonEnabled cast it back to WzdPanelPageProgress, so this must
                // run before any of them.
                this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPageProgress();
                this.firstProgress = false;		//プログレスバーrefresh利用フラグ
                result = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
            }
            return result;
        }

        /// <summary>
        /// Builds the BackgroundWorker and puts the progress panel into its starting state; because
        /// it reads the panel that InitializePages stored, it depends on that call having run
        /// first.
        /// </summary>
        protected override bool SetupProgressPage()
        {
            bool result = false;
            WzdPanelPageProgress wzdPanel = null;
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText009());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                this.worker = new BackgroundWorker();
                // Without WorkerReportsProgress, the ReportProgress calls in do_Work and
                // ReportWorkerProgress would throw InvalidOperationException.
                this.worker.WorkerReportsProgress = true;
                this.worker.DoWork += new DoWorkEventHandler(this.do_Work);
                this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.do_RunWorkerCompleted);
                this.worker.ProgressChanged += new ProgressChangedEventHandler(this.do_ProgressChanged);
                // Needed for GenerateEvent's worker.CancelAsync; a worker without cancellation
                // support throws InvalidOperationException on that call.
                this.worker.WorkerSupportsCancellation = true;
                wzdPanel = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
                wzdPanel.localizebtnCancel(PropLocalize.propLiteral.getString(StringTable.DecodeText019()));
                wzdPanel.localizeLbAction(PropLocalize.propLiteral.getString(StringTable.DecodeText0032()));
                wzdPanel.localizeLbDetail("");
                wzdPanel.localizeLbPageMsg1("");
                wzdPanel.localizeLbPageMsg2("");
                wzdPanel.cancelbtnVisible(true);
                // The cancel button is shown but disabled here; the first ProgressChanged event
                // enables it, once firstProgress has been set by do_Work.
                wzdPanel.cancelbtnEnabled(false);
                wzdPanel.setWzdCtrlInstance(this);
                result = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
            }
            return result;
        }

        /// <summary>
        /// Called before the page runs: it prepares the folders and starts the worker, returning
        /// true once the job is launched and false if folder setup or the start fails.
        /// </summary>
        public override bool preProcessing()
        {
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText007());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                // If PrepareWorkFolders fails, the worker is never started, so tmpFolder and
                // undoParmFolder are not left unset while do_Work runs.
                if (false == this.PrepareWorkFolders())
                {
                    ellerenExce.SetParameter(EllerenException.OUT_MODE_ERROUT, StringTable.StringAt10952Length70());
                    throw ellerenExce;
                }
                // RunWorkerAsync throws InvalidOperationException if the worker is still busy;
                // that case reaches the generic catch, and the method returns false.
                this.worker.RunWorkerAsync();
                return true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
            }
            return false;
        }

        /// <summary>
        /// Runs after the job: on a successful parameter receive it moves the backed-up parameter
        /// file into the undo folder and selects page 10, otherwise page 21, and it deletes
        /// tmpFolder in both cases.
        /// </summary>
        public override bool postProcessing()
        {
            bool result = false;
            string strPath = null;
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText004());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                var rsltstate = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;
                switch (rsltstate)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK:
                        // Example: with OldParameterFileFullPath "C:\w\p.dat", strPath is "p.dat",
                        // and the copy goes to undoParmFolder + DecodeText089 + "p.dat",
                        // overwriting any earlier copy.
                        strPath = System.IO.Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                        System.IO.File.Copy(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, this.undoParmFolder + StringTable.DecodeText089() + strPath, true);
                        // The shared path is repointed at the copy, so later steps read the
                        // parameter file from the undo folder rather than from its first location.
                        ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = this.undoParmFolder + StringTable.DecodeText089() + strPath;
                        propNextPanelPageNo = 10;
                        MessageBox.Show(PropLocalize.propMessage.getString(StringTable.DecodeText0082()), PropLocalize.propLiteral.getString(StringTable.DecodeText248()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        break;
                    default:
                        propNextPanelPageNo = 21;
                        break;
                }
                // tmpFolder is removed recursively whether or not the receive succeeded; an
                // exception here skips the return true, so the method returns false.
                if (Directory.Exists(this.tmpFolder) == true)
                {
                    Directory.Delete(this.tmpFolder, true);
                }
                return true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
            }
            return result;
        }

        /// <summary>
        /// Progress callback handed to the native backup call: it returns false without reporting
        /// once the shared status is CANCEL, and otherwise forwards the value to the worker and
        /// returns true.
        /// </summary>
        public bool ReportWorkerProgress(int value)
        {
            var status = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;
            if (status == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                return false;
            }

            // Monitor.Enter/Exit in try/finally works like a lock statement, releasing the lock
            // even if ReportProgress throws.
            object lockObj = this.progressLock;
            System.Threading.Monitor.Enter(lockObj);

            try
            {
                this.worker.ReportProgress(value);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }

            return true;
        }

        /// <summary>
        /// The worker job: it maps CheckPrinter's result to a status, stops unless exactly one
        /// printer port was found, then backs up parameters with a retry prompt, and sets
        /// PARAMETER_RECEIVE_OK only if every step succeeds.
        /// </summary>
        private void do_Work(object sender, DoWorkEventArgs e)
        {
            string strLog;
            string dialogMess = null;
            // Seeded with a nonzero value so that the backup loop below runs at least once.
            int backupResult = -10;
            int komocheck = 0;
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText164());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                // Lets the first progress event, which runs through the worker's ProgressChanged,
                // enable the cancel button.
                this.firstProgress = true;
                komocheck = this.CheckPrinter();

                // 0, 1 and 2 map to port found, several printers and no printer; any other value
                // leaves the status as it was, and the check below then treats it as a failure.
                switch (komocheck)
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
                    default:
                        break;
                }
                // Example: komocheck 2 sets NOPRINTER, the throw lands in the EllerenException
                // catch, and do_RunWorkerCompleted shows the DecodeText189 warning and goes back.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
                {
                    strLog = string.Format(StringTable.DecodeText192(), komocheck);
                    ellerenExce.SetParameter(EllerenException.OUT_MODE_ERROUT, strLog);
                    throw ellerenExce;
                }

                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM;

                // The status is read from the shared instance, which GenerateEvent on the UI
                // thread can set to CANCEL at any time, so this test reads its current value.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    // isBackingUp is set before ReportProgress(0), so the handler shows the backup
                    // text already on this first event.
                    this.isBackingUp = true;
                    this.worker.ReportProgress(0);
                    Thread.Sleep(100);


                    ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = this.CreateOldParameterFilePath();
                    if (Directory.Exists(this.parameterFolder) == false)
                    {
                        Directory.CreateDirectory(this.parameterFolder);
                    }



                    // Repeats until BackupPRM_Func returns 0; 1 ends the job as a cancel, and any
                    // other code asks the user whether to retry.
                    while (backupResult != 0)
                    {
                        backupResult = this.BackupPRM_Func();
                        // Code 1 becomes status CANCEL through ForFWErrStatusSet, so the catch
                        // below sets e.Cancel.
                        if (backupResult == 1)
                        {
                            this.ForFWErrStatusSet(backupResult);
                            throw ellerenExce;
                        }
                        if (backupResult != 0)
                        {
                            // This MessageBox is shown from the worker thread and blocks the job
                            // until the user answers; Yes loops back to another backup attempt.
                            dialogMess = string.Format(PropLocalize.propMessage.getString(StringTable.DecodeText0062()), '\n');
                            if (MessageBox.Show(
                                            dialogMess
                                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                                            , System.Windows.Forms.MessageBoxButtons.YesNo
                                            , System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.Yes)
                            {
                                ellerenExce.NtLogOut(1, StringTable.DecodeText0072());
                            }
                            else
                            {
                                // On No, the code becomes a status, e.g. -3 gives TRANSFER and
                                // then the DecodeText181 error; -10 has no mapping, which leaves
                                // status EXIST_ROM and gives the default error.
                                this.ForFWErrStatusSet(backupResult);
                                throw ellerenExce;
                            }
                        }
                    }

                    // Reaching 100 means the loop ended with backupResult 0.
                    this.worker.ReportProgress(100);
                }

                // Reached only when no exception was thrown, so postProcessing and
                // do_RunWorkerCompleted take their success branches only in this case.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
            }
            catch (EllerenException e1)
            {
                // e.Cancel is set only when the failure was recorded as CANCEL; other failures
                // complete normally with their error status.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    e.Cancel = true;
                }
                e1.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                // Any outcome other than a successful receive removes tmpFolder here, while on
                // success postProcessing removes it later.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK)
                {
                    this.DeleteTmpFolder();
                }
                // After a cancel request the download info is reset to CANCEL, and the cancel log
                // text is loaded into the exception object before the exit log.
                if (this.worker.CancellationPending == true)
                {
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                    strLog = string.Format(StringTable.StringAt2910Length66());
                    ellerenExce.SetParameter(EllerenException.OUT_MODE_ERROUT, strLog);
                }
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
            }
        }

        /// <summary>
        /// Runs for each ReportProgress call: it enables cancel on the first event, picks the
        /// action and detail text, and sets the bar after capping the value at 100.
        /// </summary>
        private void do_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress wzdPanel = null;
            string localizeString = null;
            string actionMsg = null;
            string actionMsg2 = null;
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText163());

            try
            {
                if ( this.firstProgress == true)
                {
                   this.SetCancelButtonEnabled(true);
                    this.firstProgress = false;
                }

                wzdPanel = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
                int persent = e.ProgressPercentage;
                if (this.isCommChecking == true)
                {
                    actionMsg = PropLocalize.propLiteral.getString(StringTable.StringAt17436Length60());
                }

                // The backup text overwrites any communication-check message, so during backup
                // actionMsg always comes from DecodeText001.
                if (this.isBackingUp == true)
                {
                    actionMsg = PropLocalize.propLiteral.getString(StringTable.DecodeText001());
                    this.detailText = PropLocalize.propLiteral.getString(StringTable.DecodeText0022()) + string.Format(PropLocalize.propLiteral.getString(StringTable.DecodeText074()), ActionInfoFirmware.Instance.GetOldFWBackupTime());
                }
                else
                {
                    switch (this.progressEvent)
                    {
                        case 0:
                            actionMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText0032());
                            break;
                        case 1:
                            actionMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText0032());
                            break;
                        case 2:
                            actionMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText0042());
                            break;
                        case 3:
                            actionMsg2 = PropLocalize.propLiteral.getString(StringTable.DecodeText0052());
                            break;
                        default:
                            break;
                    }
                }

                // A message set by the comm check or backup branch wins; otherwise the
                // progressEvent text is used, which may be null.
                if (actionMsg == null)
                {
                    localizeString = actionMsg2;
                }
                else
                {
                    localizeString = actionMsg;
                }
                wzdPanel.localizeLbAction(localizeString);
              
                wzdPanel.localizeLbDetail(this.detailText);
                // Values over 100 are capped and followed by a one-second pause, which blocks the
                // thread running this handler.
                if (persent > 100)
                {
                    persent = 100;
                    Thread.Sleep(1000);
                }
                wzdPanel.setProgressValue(persent);
                // Update repaints the panel at once so the new text and value show while the job
                // keeps sending events.
                wzdPanel.Update();
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Runs when do_Work ends: it refreshes the main window, then maps the final shared status
        /// to the next wizard step, moving forward on success and back with an error dialog
        /// otherwise.
        /// </summary>
        private void do_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText161());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                IfWzdMainFormInterrupt IfWzdMainForm = InstanceMainForm.WzdMainFormInterrupt;
                IfWzdMainForm.UpdateMainWindow();
                var rsltstate = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;
                switch (rsltstate)
                {
                    // Only a successful parameter receive moves the wizard forward, which leads to
                    // postProcessing's copy step.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK:
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    // A cancel goes back without a dialog, since the user caused it.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // Each error status below shows its own localized message under the
                    // DecodeText071 caption with a Hand icon, then goes back one step.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_NG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText249())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText179())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText180())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText181())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText182())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_CONVERT_NG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.StringAt12432Length14())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText183())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText184())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText185())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText186())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // The printer-count results use a different caption and a Warning icon rather
                    // than the error style.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText187())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText188())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.DecodeText189())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText188())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Warning);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // Any status not listed, such as EXIST_ROM left by an unmapped backup code,
                    // gets the generic StringAt5180Length14 message.
                    default:
                        MessageBox.Show(
                            PropLocalize.propMessage.getString(StringTable.StringAt5180Length14())
                            , PropLocalize.propLiteral.getString(StringTable.DecodeText071())
                            , System.Windows.Forms.MessageBoxButtons.OK
                            , System.Windows.Forms.MessageBoxIcon.Hand);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
            }
        }

        /// <summary>
        /// Performs one backup attempt: it fetches the PRM file first if none is known, then backs
        /// up parameters to OldParameterFileFullPath, returning 0 on success, the native nonzero
        /// code on failure, or -10 on an unexpected exception.
        /// </summary>
        private int BackupPRM_Func()
        {
            string downloadFolder = null;
            int result = 0;
            bool needGetPrm = false;
            string strLog = null;
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText178());
            try
            {
                // The delegate wraps ReportWorkerProgress, so native progress reaches the worker
                // and a cancel stops further reports.
                NtComDllCtrl.callback progressCallback = new NtComDllCtrl.callback(this.ReportWorkerProgress);
                this.prmFilePath = null;
                // A null OldPRMFileFullPath means no PRM file is known yet, so one is downloaded
                // into the download folder; otherwise the known path is reused and no fetch is
                // done.
                if (ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath == null)
                {
                    needGetPrm = true;
                    downloadFolder = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
                    // The file name joins the model name and the parsed current firmware version
                    // with two StringTable pieces, ending in the PRM extension.
                    this.prmFilePath = string.Concat(new string[]
                    {
                        downloadFolder,
                        StringTable.DecodeText089(),
                        ActionInfoFirmware.Instance.ModelName,
                        StringTable.StringAt3236Length4(),
                        this.ParseCurrentFirmwareVersion(),
                        StringTable.DecodeText120(),
                        AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION
                    });
                }
                else
                {
                    this.prmFilePath = ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
                }
                if (needGetPrm)
                {
                    // The communication type depends on whether MrlComandType contains
                    // StringAt8100Length14: XP if it does, WQ if not; the same test is repeated
                    // for the backup call below.
                    if (ActionInfoFirmware.Instance.MrlComandType.IndexOf(StringTable.StringAt8100Length14()) >= 0)
                    {
                        result = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, this.prmFilePath, AbComConst.FIRMWARE_COMTYPE_XP);
                    }
                    else
                    {
                        result = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, this.prmFilePath, AbComConst.FIRMWARE_COMTYPE_WQ);
                    }
                    // A nonzero fetch code is logged and thrown; the catch below keeps that code
                    // as the return value.
                    if (result != 0)
                    {
                        strLog = string.Format(StringTable.StringAt4874Length72(), result);
                        ellerenExce.SetParameter(EllerenException.OUT_MODE_ERROUT, strLog);
                        throw ellerenExce;
                    }
                }
                if (ActionInfoFirmware.Instance.MrlComandType.IndexOf(StringTable.StringAt8100Length14()) >= 0)
                {
                    result = NtComDllCtrl.BackUpParametersFunction(AbComConst.FIRMWARE_COMTYPE_XP, ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, this.prmFilePath, ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, progressCallback);
                }
                else
                {
                    result = NtComDllCtrl.BackUpParametersFunction(AbComConst.FIRMWARE_COMTYPE_WQ, ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, this.prmFilePath, ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, progressCallback);
                }
                if (result != 0)
                {
                    strLog = string.Format(StringTable.StringAt6602Length74(), result);
                    ellerenExce.SetParameter(EllerenException.OUT_MODE_ERROUT, strLog);
                    throw ellerenExce;
                }
                // The flag is set only after the backup call returns 0.
                ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited = true;
                strLog = string.Format(StringTable.StringAt1846Length74(), ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                ellerenExce.NtLogOut(1, strLog);
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception except)
            {
                // Only non-EllerenException failures are mapped to -10; an EllerenException keeps
                // the native code that was already in result.
                result = -10;
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            return result;
        }

        /// <summary>
        /// Turns a backup result code into the shared status that do_RunWorkerCompleted reads: 1
        /// gives CANCEL, 0 gives success, and -1 to -8 give specific errors.
        /// </summary>
        private void ForFWErrStatusSet(int errorCode)
        {
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText178());
            try
            {
                switch (errorCode)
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
                    // Codes outside 1 to -8, such as -10, leave the status unchanged.
                    default:
                        break;
                }
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Handler with the WebClient DownloadProgressChanged signature that only records the
        /// percentage in downloadPercent.
        /// </summary>
        private void fileDownloadStatsCheck(object sender, DownloadProgressChangedEventArgs e)
        {
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.StringAt8592Length80());
            try
            {
                this.downloadPercent = e.ProgressPercentage;
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// Handler with the WebClient DownloadFileCompleted signature: it marks the download at
        /// 100, pauses one second and clears isProcessing in finally, even if logging failed.
        /// </summary>
        private void fileDownloadCompleated(object sender, AsyncCompletedEventArgs e)
        {
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.StringAt13388Length76());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                this.downloadPercent = 100;
                Thread.Sleep(1000);
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
                this.isProcessing = false;
            }
        }

        /// <summary>
        /// Reads the install directory from the registry and derives the save, tmp and undo folders
        /// from it; it returns false and logs if the registry read or any folder operation fails.
        /// </summary>
        private bool PrepareWorkFolders()
        {
            bool result = false;
            string strLog;
            string newFolderName = null;
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText146());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                // Example: model "M" and serial "S" give DecodeText089 + "M" + DecodeText089 +
                // "S", so each printer gets its own undo folder.
                newFolderName = StringTable.DecodeText089() + ActionInfoFirmware.Instance.PrinterModelName + StringTable.DecodeText089() + ActionInfoFirmware.Instance.PrinterSerialNo;

                StringBuilder rws = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // Anything other than NT_SUCCESS from the registry read stops setup before any
                // folder is touched.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, rws) != AbComConst.NT_SUCCESS)
                {
                    strLog = StringTable.DecodeText122() + AbComConst.REG_KEY_INSTALLDIR + StringTable.DecodeText123();
                    ellerenExce.SetParameter(EllerenException.OUT_MODE_ERROUT, strLog);
                    throw ellerenExce;
                }

                ActionInfoFirmware.Instance.InstallFolderPath = rws.ToString();
                // Appending a string to the StringBuilder uses its text, so these paths start with
                // the install directory.
                this.saveFolder = rws + AbComConst.SAVE_FOLDER;
                this.tmpFolder = rws + AbComConst.TMP_FOLDER;
                this.undoParmFolder = this.saveFolder + newFolderName + AbComConst.UNDOPARM_FOLDER;
                // tmpFolder is deleted and recreated so each run starts with an empty one; the
                // undo folder is kept, since CreateDirectory does nothing on an existing folder.
                if (Directory.Exists(this.tmpFolder) == true)
                {
                    Directory.Delete(this.tmpFolder, true);
                }
                Directory.CreateDirectory(this.tmpFolder);
                Directory.CreateDirectory(this.undoParmFolder);
                // The tmp path is also published on the shared printer state for code outside this
                // class.
                ActionInfoFirmware.Instance.PrinterCondition.tmpFolder = this.tmpFolder;
                result = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
            }
            return result;
        }

        /// <summary>
        /// Sets the cancel button's enabled state and then calls SetdefaultActive on the panel; it
        /// reads the panel field, so InitializePages must have run.
        /// </summary>
        protected void SetCancelButtonEnabled(bool stusMode)
        {
            WzdPanelPageProgress wzdPanel = null;
            wzdPanel = (WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
            wzdPanel.cancelbtnEnabled(stusMode);	//ボタンのEnable入力
            wzdPanel.SetdefaultActive();
        }

        /// <summary>
        /// Example: version "1.05" splits into "1" and "05", parses to 5 and returns "1" plus 5
        /// formatted with DecodeText177; without a dot, parse[1] throws, and a non-numeric second
        /// part throws FormatException.
        /// </summary>
        protected string ParseCurrentFirmwareVersion()
        {
            string oldVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
            var parse = oldVersion.Split('.');
            int parseNum = int.Parse(parse[1].ToString());
            string strPath = parse[0] + string.Format(StringTable.DecodeText177(), parseNum);
            return strPath;
        }

        /// <summary>
        /// Same rule as ParseCurrentFirmwareVersion applied to New_romVersion: only the first two
        /// dot-separated parts are used, and the second is reformatted through DecodeText177.
        /// </summary>
        protected string ParseNewRomVersion()
        {
            string newVersion = ActionInfoFirmware.Instance.New_romVersion;
            string[] strArray = newVersion.Split('.');
            int intVal = int.Parse(strArray[1].ToString());
            string newFW = strArray[0] + string.Format(StringTable.DecodeText177(), intVal);
            return newFW;
        }

        /// <summary>
        /// Handles panel events: a cancel click disables the button and requests cancellation of
        /// the web download and the worker, and the finally block then sets the shared status to
        /// CANCEL.
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, System.EventArgs e)
        {
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.DecodeText039());
            try
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText005());
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    this.SetCancelButtonEnabled(false);
                    // CancelAsync is only called on an existing, busy WebClient.
                    if (this.webClient != null && this.webClient.IsBusy)
                    {
                        this.webClient.CancelAsync();
                    }
                    // This only requests cancellation; do_Work sees it through CancellationPending
                    // in its finally, and ReportWorkerProgress sees it through the CANCEL status
                    // set below.
                    this.worker.CancelAsync();
                    // Sleeps for one second on the calling thread before the finally block writes
                    // the CANCEL status.
                    Thread.Sleep(1000);
                }
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
            finally
            {
                ellerenExce.NtLogOut(1, StringTable.DecodeText006());
                this.isProcessing = false;
                // Writing CANCEL to the shared status makes ReportWorkerProgress return false and
                // sends do_RunWorkerCompleted down the silent back path.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }

        /// <summary>
        /// Removes tmpFolder recursively if it exists; a failure is shown in a dialog and not
        /// rethrown, so do_Work's finally block still completes.
        /// </summary>
        private void DeleteTmpFolder()
        {
            EllerenException ellerenExce = new EllerenException(this.className + StringTable.StringAt338Length36());
            try
            {
                if (Directory.Exists(this.tmpFolder) == true)
                {
                    Directory.Delete(this.tmpFolder, true);
                }
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
            }
            catch (Exception except)
            {
                ellerenExce.SetParameter(except.Message);
                ellerenExce.NtErrOutWithDialog();
            }
        }
    }
}
