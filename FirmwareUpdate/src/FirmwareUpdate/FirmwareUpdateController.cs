/*
 * Copies a printer's parameters to a local file on a BackgroundWorker, then routes the wizard
 * according to the outcome. The two page-setup overrides create the progress page and then the
 * worker, in that order. preProcessing builds folders under the install directory and starts the
 * worker. OnDoWork finds the device and runs BackUpParameters, which calls the native reader with
 * callbackfunc as its progress sink and retries when the user asks. All routing runs through the
 * shared ActionInfoFirmware.Instance.FirmwareUpdateInforStatus, which OnDoWork,
 * SetStatusFromResult and GenerateEvent write and which callbackfunc, OnRunWorkerCompleted and
 * postProcessing read; every method logs and reports failures through a EllerenException rather than
 * letting them escape.
 */
using TelriVik.Firmware;
using SolmeBex;
using RenteLio;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace FirmwareUpdate;

internal partial class FirmwareUpdateController : AbWzdCtrl
{
    /// <summary>
    /// Prefix for every EllerenException built here; each method appends its own segment so log lines
    /// show which method wrote them.
    /// </summary>
    private string className = (string)StringTable.TextAt6302Of42();

    private WebClient webClient;

    private BackgroundWorker worker;

    /// <summary>
    /// Starts true and is cleared both by a cancel click and by the download-completed handler.
    /// </summary>
    private bool isDownloading = true;

    /// <summary>
    /// When set, OnProgressChanged uses the ROM-check action text, but isBackingUp is tested
    /// afterwards and overrides it.
    /// </summary>
    private bool isCheckingRom;

    /// <summary>
    /// Set by OnDoWork just before its first ReportProgress, so from then on every progress update
    /// shows the backup action and detail texts.
    /// </summary>
    private bool isBackingUp;

    /// <summary>
    /// Kept as a field so the detail label keeps its last text across progress updates; it stays
    /// null until the first backup update.
    /// </summary>
    private string detailText;

    /// <summary>
    /// saveFolder, tmpFolder and undoParamFolder are all filled by PrepareFolders, so anything that
    /// reads them needs preProcessing to have run first.
    /// </summary>
    private string saveFolder;

    private string tmpFolder;

    private string undoParamFolder;

    private string parameterFolder;

    /// <summary>
    /// Rebuilt at the start of every BackUpParameters call, so each retry uses a fresh path.
    /// </summary>
    private string prmFilePath;

    private int downloadPercent;

    /// <summary>
    /// Chooses the action text in OnProgressChanged when no backup is running; values outside 0 to
    /// 3 leave that text null.
    /// </summary>
    private int progressStage;

    /// <summary>
    /// Enables the Cancel button on the first progress report only; OnDoWork sets it true again on
    /// each run.
    /// </summary>
    private bool isFirstProgress;

    /// <summary>
    /// Lock taken by callbackfunc around ReportProgress, so callbacks arriving from the native call
    /// never report at the same time.
    /// </summary>
    private object syncRoot = new object();

    /// <summary>
    /// Only sets base wizard state here; the progress page and the worker are built later by the
    /// two setup overrides.
    /// </summary>
    public FirmwareUpdateController()
    {
        __n3fa3454d96333fde8d620741 = 10;
        __nc5383d74e734367e19be43f8 = 9;
        __n616640bdbdbc96da3e7e3c80 = true;
        __n3d3349087c730588af439d31 = false;
        __n533d2978eadb09ee0026ac71 = false;
        __n401df8852b47f7aaf76f2d73 = false;
        __ndbc95e79fb9bd86347b16794 = false;
        __nb5da8e88f67daa8c2746bbdd = false;
        __ndfd7d29c05086126e73ea61d = false;
        __n9649ab416e87a58af2d1df7b = false;
        __n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment002());
        __nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment003());
        __nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());
        __nbfe45deaec55893893ba27fa = false;
    }

    /// <summary>
    /// Creates the progress page and stores it in the base field that every other method casts back
    /// to WzdPanelPageProgress, so it must run before the worker setup and before any progress
    /// arrives. Returns false, after showing the error, if creation throws.
    /// </summary>
    protected override bool __n354f1a6f3a95332079c1475b()
    {
        bool result = false;
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment044());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            base.__n63c094373a4b57e1d7c51a7a = new WzdPanelPageProgress();
            isFirstProgress = false;
            return true;
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
            return result;
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
            return result;
        }
        finally
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
        }
    }

    /// <summary>
    /// Builds the worker and wires its three handlers. ReportProgress throws unless
    /// WorkerReportsProgress is true, and CancelAsync throws unless WorkerSupportsCancellation is
    /// true, so both flags are required. The cast of the page field fails if the page override has
    /// not run; that failure is shown in a dialog and false is returned.
    /// </summary>
    protected override bool __nc84c17c197060b18cc4cdc98()
    {
        bool result = false;
        WzdPanelPageProgress wzdPanelPageProgress = null;
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment042());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += OnDoWork;
            worker.RunWorkerCompleted += OnRunWorkerCompleted;
            worker.ProgressChanged += OnProgressChanged;
            worker.WorkerSupportsCancellation = true;
            wzdPanelPageProgress = (WzdPanelPageProgress)base.__n63c094373a4b57e1d7c51a7a;
            wzdPanelPageProgress.localizebtnCancel(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004()));
            wzdPanelPageProgress.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment232()));
            wzdPanelPageProgress.localizeLbDetail("");
            wzdPanelPageProgress.localizeLbPageMsg1("");
            wzdPanelPageProgress.localizeLbPageMsg2("");
            // The Cancel button is shown but disabled; OnProgressChanged enables it on the first
            // report, so a cancel can only start once the worker is running.
            wzdPanelPageProgress.cancelbtnVisible(true);
            wzdPanelPageProgress.cancelbtnEnabled(false);
            // GenerateEvent handles this page's EVENTID_CANCEL_CLICK.
            wzdPanelPageProgress.setWzdCtrlInstance(this);
            return true;
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
            return result;
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
            return result;
        }
        finally
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
        }
    }

    /// <summary>
    /// Folders are prepared on the calling thread before the worker starts, so OnDoWork and
    /// postProcessing can rely on tmpFolder and undoParamFolder. If PrepareFolders fails, the
    /// worker is never started and false is returned.
    /// </summary>
    public override bool preProcessing()
    {
        bool result = false;
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment041());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            if (!PrepareFolders())
            {
                ex.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeSegment222());
                // The exception is thrown only to jump to the catch below, which writes it using
                // the error-output mode set on the line above.
                throw ex;
            }
            // RunWorkerAsync throws InvalidOperationException if the worker is still busy; the
            // catch below turns that into a dialog and a false result.
            worker.RunWorkerAsync();
            return true;
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
            return result;
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
            return result;
        }
        finally
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
        }
    }

    /// <summary>
    /// Reads the status that OnDoWork left behind. Only PARAMETER_RECEIVE_OK leads to page 10;
    /// every other status leads to page 21.
    /// </summary>
    public override bool postProcessing()
    {
        bool result = false;
        string text = null;
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment040());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            switch (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
            {
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK:
                    // Only the file name is kept, so the copy in the undo folder has the same name
                    // as the backup.
                    text = Path.GetFileName(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                    // The copy overwrites any earlier file of that name. If it throws, the catch
                    // returns false before the page number is set and before tmpFolder is removed.
                    File.Copy(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, undoParamFolder + (string)StringTable.DecodeSegment062() + text, true);
                    // Later steps that read OldParameterFileFullPath now get the copy in the undo
                    // folder rather than the original backup location.
                    TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = undoParamFolder + (string)StringTable.DecodeSegment062() + text;
                    base.propNextPanelPageNo = 10;
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.TextAt208Of14()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment023()), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                default:
                    base.propNextPanelPageNo = 21;
                    break;
            }

            // Runs on both outcomes, so the temporary folder made by PrepareFolders is removed
            // whenever this method completes without an exception.
            if (Directory.Exists(tmpFolder))
            {
                Directory.Delete(tmpFolder, true);
            }

            return true;
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
            return result;
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
            return result;
        }
        finally
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
        }
    }

    /// <summary>
    /// Progress sink handed to the native backup call. While the shared status is not CANCEL, it
    /// reports x to the worker and returns true. Once GenerateEvent has set CANCEL, it stops
    /// reporting and returns false, which is the only cancel signal the native caller receives
    /// through this delegate.
    /// </summary>
    public bool callbackfunc(int x)
    {
        if (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                // ReportProgress only posts the value; OnProgressChanged runs later through the
                // context captured by RunWorkerAsync, not on this thread.
                worker.ReportProgress(x);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs on the worker thread. The order is: device lookup, then the status check, then
    /// parameter backup with a retry loop. Each failure path throws the local EllerenException so the
    /// catch and finally can set e.Cancel and remove the temporary folder.
    /// </summary>
    private void OnDoWork(object sender, DoWorkEventArgs e)
    {
        string text = null;
        // Placeholder that BackUpParameters overwrites on the first pass of the loop.
        int num = -10;
        int num2 = 0;
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment039());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            isFirstProgress = true;
            num2 = FindDevicePort();
            // Only return values 0, 1 and 2 are mapped; any other value leaves the status
            // unchanged, and unless that status already was PORTGETOK the step fails just below,
            // with the raw code in the message.
            switch (num2)
            {
                case 0:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK;
                    break;
                case 1:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
                    break;
                case 2:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
                    break;
            }

            if (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
            {
                text = string.Format((string)StringTable.DecodeSegment018(), num2);
                ex.SetParameter(EllerenException.OUT_MODE_ERROUT, text);
                throw ex;
            }

            // Moves the status off PORTGETOK; a cancel click after this point switches it to
            // CANCEL, and the check below then skips the backup.
            TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM;
            _ = new NtComDllCtrl.callback(callbackfunc);
            if (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                isBackingUp = true;
                // Fires the first progress update after isBackingUp is set, so OnProgressChanged
                // enables Cancel and shows the backup text straight away.
                worker.ReportProgress(0);
                Thread.Sleep(100);
                TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = CreateOldParameterFilePath();
                // CreateDirectory also makes any missing parent folders.
                if (!Directory.Exists(parameterFolder))
                {
                    _ = Directory.CreateDirectory(parameterFolder);
                }

                // Loops only when the user answers Yes to the retry question. A result of 1 ends
                // the loop without asking, and 0 breaks out as success.
                while (true)
                {
                    num = BackUpParameters();
                    if (num == 1)
                    {
                        // SetStatusFromResult maps 1 to CANCEL, so the catch below marks the run
                        // as cancelled.
                        SetStatusFromResult(num);
                        throw ex;
                    }

                    if (num != 0)
                    {
                        text = string.Format(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment239()), '\n');
                        if (MessageBox.Show(text, PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                        {
                            ex.NtLogOut(1, (string)StringTable.TextAt4720Of44());
                            continue;
                        }

                        // For example, a result of -3 becomes DW_FWUP_STATUS_TRANSFER and
                        // OnRunWorkerCompleted shows that message. A code that SetStatusFromResult
                        // does not list, such as -9, leaves EXIST_ROM, which reaches the default
                        // message instead.
                        SetStatusFromResult(num);
                        throw ex;
                    }

                    break;
                }

                // Fills the bar after a successful read, because the callback may not have reached
                // 100.
                worker.ReportProgress(100);
            }

            // Reached both after a successful backup and when the backup was skipped because the
            // status was already CANCEL.
            TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
        }
        catch (EllerenException ex2)
        {
            if (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                // Setting e.Cancel makes the completion arguments report Cancelled; the routing in
                // OnRunWorkerCompleted still uses only the shared status.
                e.Cancel = true;
            }

            ex2.NtOutwithMode();
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
        }
        finally
        {
            // Any outcome other than success removes the temporary folder at once; on success,
            // postProcessing removes it instead.
            if (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK)
            {
                DeleteTmpFolder();
            }
            // CancellationPending is true only after GenerateEvent has called CancelAsync on this
            // worker.
            if (worker.CancellationPending)
            {
                TelriVik.Firmware.ActionInfoFirmware.Instance.InitProgramDownloadInfo(TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                text = string.Format((string)StringTable.DecodeSegment221());
                ex.SetParameter(EllerenException.OUT_MODE_ERROUT, text);
            }
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
        }
    }

    /// <summary>
    /// Runs on the thread that started the worker, once for each ReportProgress call. It picks the
    /// action text by flag and stage, copies the retained detail text and moves the bar. Both
    /// labels are rewritten on every call.
    /// </summary>
    private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        WzdPanelPageProgress wzdPanelPageProgress = null;
        string text = null;
        string text2 = null;
        string text3 = null;
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment032());
        try
        {
            int num;
            // The first report enables the Cancel button that the setup override left disabled.
            if (isFirstProgress)
            {
                SetCancelButtonEnabled(true);
                isFirstProgress = false;
            }
            wzdPanelPageProgress = (WzdPanelPageProgress)base.__n63c094373a4b57e1d7c51a7a;
            num = e.ProgressPercentage;
            if (isCheckingRom)
            {
                text2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment214());
            }

            if (isBackingUp)
            {
                text2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment230());
                detailText = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment231()) + string.Format(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment034()), TelriVik.Firmware.ActionInfoFirmware.Instance.GetOldFWBackupTime());
            }
            else
            {
                switch (progressStage)
                {
                    case 0:
                        text3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment232());
                        break;
                    case 1:
                        text3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment232());
                        break;
                    case 2:
                        text3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment233());
                        break;
                    case 3:
                        text3 = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment234());
                        break;
                }
            }
            // A flag-based text (ROM check or backup) wins over the stage-based text; if neither
            // is set, the action label receives null.
            text = ((text2 != null) ? text2 : text3);
            wzdPanelPageProgress.localizeLbAction(text);
            wzdPanelPageProgress.localizeLbDetail(detailText);
            // Values above 100 are cut to 100 before the bar is set, and the UI thread then pauses
            // for a second; values below 0 pass through unchanged.
            if (num > 100)
            {
                num = 100;
                Thread.Sleep(1000);
            }
            wzdPanelPageProgress.setProgressValue(num);
            // Control.Update repaints at once, so the bar and labels refresh even while further
            // progress messages are queued.
            wzdPanelPageProgress.Update();
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
        }
    }

    /// <summary>
    /// Runs after OnDoWork ends, whether it succeeded, failed or was cancelled. Routing depends
    /// only on the shared status: success moves forward, CANCEL goes back silently, and every other
    /// status shows its message and goes back.
    /// </summary>
    private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment021());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            (InstanceMainForm.WzdMainFormInterrupt).UpdateMainWindow();
            switch (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
            {
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK:
                    InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_NG:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment024()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment026()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment027()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment028()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment094()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_CONVERT_NG:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment228()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment095()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment096()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment097()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment098()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                // The two device-lookup results use a different caption and a warning icon, unlike
                // the error cases above.
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment029()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment030()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment031()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment030()), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
                // Catches any status not listed, including EXIST_ROM left by an unmapped backup
                // code, and statuses left by FindDevicePort values other than 0, 1 and 2.
                default:
                    MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment229()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                    break;
            }
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
        }
        finally
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
        }
    }

    /// <summary>
    /// Returns 0 on success or the nonzero code of the native call that failed. When no PRM file
    /// path is known yet, the PRM file is first fetched into the download folder, and the backup
    /// then reads the parameters using it. The XP command type is used when MrlComandType contains
    /// the DecodeSegment106 text, and WQ otherwise.
    /// </summary>
    private int BackUpParameters()
    {
        string text = null;
        int num = 0;
        bool flag = false;
        string text2 = null;
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment093());
        try
        {
            NtComDllCtrl.callback callback = new NtComDllCtrl.callback(callbackfunc);
            prmFilePath = null;
            // Nothing in this method stores the built path back into OldPRMFileFullPath, so each
            // retry fetches the PRM file again.
            if (TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath == null)
            {
                flag = true;
                text = TelriVik.Firmware.FileResourceCtrl.Instance.GetFolderNamePath(TelriVik.Firmware.FileResourceCtrl.FolderID.fdDownload);
                // The path is the download folder, then a separator segment, the model name,
                // segment 105, BuildParameterFileName(), segment 064 and the PRM extension.
                prmFilePath = text + (string)StringTable.DecodeSegment062() + TelriVik.Firmware.ActionInfoFirmware.Instance.ModelName + (string)StringTable.DecodeSegment105() + BuildParameterFileName() + (string)StringTable.DecodeSegment064() + AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION;
            }
            else
            {
                prmFilePath = TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
            }

            if (flag)
            {
                num = ((TelriVik.Firmware.ActionInfoFirmware.Instance.MrlComandType.IndexOf((string)StringTable.DecodeSegment106()) >= 0) ? NtComDllCtrl.GetPRMMainFunction(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, prmFilePath, AbComConst.FIRMWARE_COMTYPE_XP) : NtComDllCtrl.GetPRMMainFunction(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, prmFilePath, AbComConst.FIRMWARE_COMTYPE_WQ));
                if (num != 0)
                {
                    text2 = string.Format((string)StringTable.DecodeSegment225(), num);
                    ex.SetParameter(EllerenException.OUT_MODE_ERROUT, text2);
                    // Throwing skips the backup call; the catch returns this same nonzero num to
                    // the retry loop in OnDoWork.
                    throw ex;
                }
            }

            // callback reports progress through callbackfunc and returns false once the status is
            // CANCEL; the file is written to OldParameterFileFullPath, which OnDoWork set before
            // the loop.
            num = ((TelriVik.Firmware.ActionInfoFirmware.Instance.MrlComandType.IndexOf((string)StringTable.DecodeSegment106()) >= 0) ? NtComDllCtrl.BackUpParametersFunction(AbComConst.FIRMWARE_COMTYPE_XP, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, prmFilePath, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, callback) : NtComDllCtrl.BackUpParametersFunction(AbComConst.FIRMWARE_COMTYPE_WQ, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, prmFilePath, TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, callback));
            if (num != 0)
            {
                text2 = string.Format((string)StringTable.DecodeSegment226(), num);
                ex.SetParameter(EllerenException.OUT_MODE_ERROUT, text2);
                throw ex;
            }

            // Set only after the native call returns 0.
            TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited = true;
            text2 = string.Format((string)StringTable.DecodeSegment227(), TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
            ex.NtLogOut(1, text2);
            return num;
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
            return num;
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
            return (num != 0) ? num : -9;
        }
    }

    /// <summary>
    /// Converts a BackUpParameters code into the shared status that OnRunWorkerCompleted routes on.
    /// 1 means cancel, 0 means success, and -1 to -8 each map to one error status. Any other code
    /// leaves the status unchanged.
    /// </summary>
    private void SetStatusFromResult(int result)
    {
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment093());
        try
        {
            switch (result)
            {
                case 1:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                    break;
                case 0:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
                    break;
                case -1:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                    break;
                case -5:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA;
                    break;
                case -6:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG;
                    break;
                case -7:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH;
                    break;
                case -2:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO;
                    break;
                case -3:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER;
                    break;
                case -4:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM;
                    break;
                case -8:
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG;
                    break;
            }
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
        }
    }

    /// <summary>
    /// Keeps only the latest percentage; nothing in this method updates the page.
    /// </summary>
    private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment207());
        try
        {
            downloadPercent = e.ProgressPercentage;
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
        }
    }

    private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment206());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            // Forces 100 whatever the last reported value was; isDownloading is cleared in the
            // finally block, so it is cleared even if logging throws.
            downloadPercent = 100;
            Thread.Sleep(1000);
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
        }
        finally
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
            isDownloading = false;
        }
    }

    /// <summary>
    /// Reads the install directory from the machine registry and builds saveFolder, tmpFolder and
    /// undoParamFolder from it. tmpFolder is deleted and made again so every run starts with it
    /// empty. Returns false, with the error already output, if the registry read or any folder step
    /// fails.
    /// </summary>
    private bool PrepareFolders()
    {
        bool result = false;
        string text;
        string text2 = null;
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment065());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            // Yields a separator, the model name, a separator and the serial number, so each
            // printer gets its own undo folder under saveFolder.
            text2 = (string)StringTable.DecodeSegment062() + TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterModelName + (string)StringTable.DecodeSegment062() + TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterSerialNo;
            StringBuilder stringBuilder = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
            if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, stringBuilder) != AbComConst.NT_SUCCESS)
            {
                text = (string)StringTable.DecodeSegment066() + AbComConst.REG_KEY_INSTALLDIR + (string)StringTable.DecodeSegment067();
                ex.SetParameter(EllerenException.OUT_MODE_ERROUT, text);
                throw ex;
            }

            TelriVik.Firmware.ActionInfoFirmware.Instance.InstallFolderPath = stringBuilder.ToString();
            // The folder names are appended directly to the registry value, so
            // AbComConst.SAVE_FOLDER and TMP_FOLDER must carry their own leading separator if the
            // install path has no trailing one.
            saveFolder = "" + stringBuilder + AbComConst.SAVE_FOLDER;
            tmpFolder = "" + stringBuilder + AbComConst.TMP_FOLDER;
            undoParamFolder = saveFolder + text2 + AbComConst.UNDOPARM_FOLDER;
            if (Directory.Exists(tmpFolder))
            {
                Directory.Delete(tmpFolder, true);
            }

            _ = Directory.CreateDirectory(tmpFolder);
            // CreateDirectory makes every missing level of saveFolder plus the model and serial
            // folders, and does nothing if the undo folder already exists, so earlier undo files
            // are kept.
            _ = Directory.CreateDirectory(undoParamFolder);
            // Shared with other steps through PrinterCondition, so they see the same temporary
            // folder.
            TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.tmpFolder = tmpFolder;
            return true;
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
            return result;
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
            return result;
        }
        finally
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
        }
    }

    /// <summary>
    /// Called from the UI thread only: from the first progress update and from the cancel click.
    /// </summary>
    protected void SetCancelButtonEnabled(bool enabled)
    {
        WzdPanelPageProgress wzdPanelPageProgress = null;
        wzdPanelPageProgress = (WzdPanelPageProgress)base.__n63c094373a4b57e1d7c51a7a;
        wzdPanelPageProgress.cancelbtnEnabled(enabled);
        wzdPanelPageProgress.SetdefaultActive();
    }

    /// <summary>
    /// Splits PrinterFWVersion on dots, keeps the first part as text, and passes the second part as
    /// an int to format string 092. For "1.05", the result is "1" followed by 5 formatted that way;
    /// a third part such as ".3" is ignored. A version with no dot throws IndexOutOfRangeException,
    /// and a non-numeric second part throws FormatException; both reach the caller.
    /// </summary>
    protected string BuildParameterFileName()
    {
        string fWVersion = TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterFWVersion;
        string[] array = fWVersion.Split('.');
        int num = int.Parse(array[1].ToString());
        string text = string.Format((string)StringTable.DecodeSegment092(), num);
        return array[0] + text;
    }

    /// <summary>
    /// Uses the same scheme on New_romVersion, so ROM and parameter names follow one format.
    /// </summary>
    protected string BuildNewRomFileName()
    {
        string fWVersion = TelriVik.Firmware.ActionInfoFirmware.Instance.New_romVersion;
        string[] array = fWVersion.Split('.');
        int num = int.Parse(array[1].ToString());
        string text = string.Format((string)StringTable.DecodeSegment092(), num);
        return array[0] + text;
    }

    /// <summary>
    /// Handles wizard events on the UI thread; only EVENTID_CANCEL_CLICK does anything. Its finally
    /// block sets the status to CANCEL and clears isDownloading for every event ID. After that,
    /// callbackfunc stops reporting and returns false, and OnDoWork's catch marks the run as
    /// cancelled.
    /// </summary>
    public override void GenerateEvent(int eventID, object sender, EventArgs e)
    {
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment046());
        try
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment006());
            if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
            {
                // Disabled first so a second click cannot arrive while the cancel is in progress.
                SetCancelButtonEnabled(false);
                if (webClient != null && webClient.IsBusy)
                {
                    webClient.CancelAsync();
                }

                // CancelAsync only sets CancellationPending; the worker sees the cancel through
                // the status change in the finally block, and OnDoWork checks the flag when it
                // ends.
                worker.CancelAsync();
                // Blocks the UI thread for one second before the status is switched to CANCEL in
                // the finally block.
                Thread.Sleep(1000);
            }
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
        }
        finally
        {
            ex.NtLogOut(1, (string)StringTable.DecodeSegment015());
            isDownloading = false;
            TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
        }
    }

    /// <summary>
    /// Removes tmpFolder and everything in it if it exists. A failure is shown in a dialog and not
    /// rethrown, so the finally block in OnDoWork still runs to the end.
    /// </summary>
    private void DeleteTmpFolder()
    {
        EllerenException ex = new EllerenException(className + (string)StringTable.DecodeSegment224());
        try
        {
            if (Directory.Exists(tmpFolder))
            {
                Directory.Delete(tmpFolder, true);
            }
        }
        catch (EllerenException ex2)
        {
            ex2.NtOutwithMode();
        }
        catch (Exception ex3)
        {
            ex.SetParameter(ex3.Message);
            ex.NtErrOutWithDialog();
        }
    }
}
