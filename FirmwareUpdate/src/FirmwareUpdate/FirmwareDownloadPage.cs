/*
 * Downloads up to four firmware files over HTTP for one wizard page, checks and unpacks each one,
 * and then, when required, fetches a PRM file and backs up the printer's parameters through
 * NtComDllCtrl. Setup runs in steps that depend on each other. The page-creation override builds
 * the progress panel, z() attaches a BackgroundWorker and labels to it, and preProcessing()
 * prepares the folders and starts the worker. The worker thread waits on an asynchronous WebClient
 * by polling m_DownLoadFlag, reports progress to the panel, and records its outcome in the shared
 * ActionInfoFirmware.Instance.FirmwareUpdateInforStatus. The completion handler reads that status
 * to move forward or back, postProcessing() copies the resulting files into save folders under the
 * model and serial number, and a cancel click goes through GenerateEvent.
 */
using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.XmlParam.EllerenProxy;
using TelriVik.Firmware;
using RenteLio.Initialize;
using System.IO;
using System.ComponentModel;
using RenteLio.ComConst;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.NtComDll;
using System.Threading;
using RenteLio.Code;
using RenteLio.Archive;

namespace FirmwareUpdate
{
    internal partial class FirmwareDownloadPage : AbWzdCtrl
    {
        //ダウンロードするファイルの数
        private static int DownLoadFileMaxNumber = 4;

        /// <summary>
        /// Prefix for every logger context in this class. Each method builds its EllerenException
        /// from this text plus its own suffix.
        /// </summary>
        string m_strModuleName;
        /// <summary>
        /// Created on the first ExecuteFirmwareDL call and reused for every file of one run, so
        /// handlers, credentials and proxy are attached once. The worker's finally sets it back to
        /// null, so the next run builds a fresh client. GenerateEvent cancels it when it is busy.
        /// </summary>
        WebClient m_httpWebClient;
        /// <summary>
        /// Created in z() and started in preProcessing(). DoWork runs __get_downloadFirmware off
        /// the UI thread, and the ProgressChanged and RunWorkerCompleted handlers update the panel
        /// and pick the next page.
        /// </summary>
        BackgroundWorker m_bgDownLoadFirmware;

        /// <summary>
        /// Wait flag for the current file. The worker sets it true before each transfer and loops
        /// until Evt_HttpWebClientDownloadComplete or GenerateEvent sets it false.
        /// </summary>
        bool m_DownLoadFlag;
        /// <summary>
        /// True while a downloaded file is being size-checked and unpacked. The progress handler
        /// then shows a separate action label instead of the per-file label.
        /// </summary>
        bool m_DecompFlag;
        /// <summary>
        /// When true, the progress handler shows the shared action label and clears the detail
        /// text. It outranks the other two phase flags; the worker resets it to false for each
        /// file.
        /// </summary>
        bool _fleMovePRMFile = false;
        /// <summary>
        /// Set for the parameter-backup phase. The progress handler then shows the same action
        /// label as _fleMovePRMFile and replaces the detail text with a label plus the old firmware
        /// backup time.
        /// </summary>
        bool _fleParameterConvertFile = false;

        /// <summary>
        /// Local target of the current transfer, built from the download folder, the joining text
        /// DecodeText089 and the last segment of the URL.
        /// </summary>
        string m_DLFirmware_FileFullPath;
        /// <summary>
        /// Install folder plus DOWNLOAD_FOLDER_FIRMWARE. Get_AcquisitionFolderPath deletes and
        /// recreates it on every run, and archives are unpacked into it.
        /// </summary>
        string m_DLFirmware_DirName;
        /// <summary>
        /// File name of the current download, taken from the URL and shown as the panel's detail
        /// line. The progress handler also writes this field: a composed label in the parameter
        /// phase, and null when _fleMovePRMFile is set.
        /// </summary>
        string m_DLFirmware_FileName;
        /// <summary>
        /// Root of the save tree; the ROM, PRM and UPPARM folders sit below it under the model name
        /// and serial number.
        /// </summary>
        string m_DLFirmware_DirName_SAVE;
        /// <summary>
        /// Temp folder, deleted and recreated on each run and deleted again when a run ends without
        /// GETOK_ROM. Its path is published as PrinterCondition.tmpFolder.
        /// </summary>
        string m_DLFirmware_DirName_TMP;
        /// <summary>
        /// Save folder for the old and new ROM images that postProcessing() copies. It is never
        /// deleted here, so copies from earlier runs stay unless they are overwritten.
        /// </summary>
        string m_DLFirmware_DirName_ROM;
        /// <summary>
        /// Save folder for the old PRM file and, if there is one, the new PRM file.
        /// </summary>
        string m_DLFirmware_DirName_PRM;
        /// <summary>
        /// Save folder for the copy of the old parameter backup file.
        /// </summary>
        string m_DLFirmware_DirName_PRM_UP;
        /// <summary>
        /// Folder of the parameter backup file; the worker creates it if it is missing before the
        /// backup starts.
        /// </summary>
        string m_DLFirmware_DirName_PARAMETER;
        /// <summary>
        /// PRM file path passed to the PRM fetch and the parameter backup. It is set on each call
        /// to Get_BackupParameter.
        /// </summary>
        string m_DLFirmware_File_PRM;
        /// <summary>
        /// Latest percentage from the WebClient progress event. It is reset to 0 for each file,
        /// forced to 100 on completion, and sent again by the worker's wait loop every 100 ms.
        /// </summary>
        int m_DownLoadPercent;
        /// <summary>
        /// Download loop index from 0 to 3. It is cast to DownloadFileDataManager.downloadFile to
        /// choose which file to fetch.
        /// </summary>
        int m_DownLoadFileNo;
        /// <summary>
        /// Copy of the loop index, taken only for files that have a URL. The progress handler maps
        /// it to the per-file label, so skipped files never change what the panel shows.
        /// </summary>
        int m_DLROM_IndexNo;
        /// <summary>
        /// Set true when the worker starts. The first progress event after that enables the cancel
        /// button and clears the flag, so the button is enabled once per run.
        /// </summary>
        bool _fleMoveFile;

        /// <summary>
        /// Guards ReportProgress calls coming from OnCallBack, which NtComDllCtrl invokes during
        /// the parameter backup.
        /// </summary>
        object m_lockPercent = new object();
        /// <summary>
        /// Set by Get_BackupParameter when it has to fetch the PRM file itself. Once set, a failed
        /// backup or a cancel click resets PrinterCondition.OldPRMFileFullPath to null.
        /// </summary>
        bool _isNewPRMFile = false;

        public FirmwareDownloadPage()
        {
            m_strModuleName = (string)StringTable.DecodeText1352();
            // Starts true so the worker's wait loop blocks until a transfer finishes or is
            // cancelled. The worker sets it again before each file.
            this.m_DownLoadFlag = true;

            // Assigns fixed starting values: two numbers and eight flags, of which only the first
            // flag is true.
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

            // Looks up three localized literals once. The third uses the same key that z() uses
            // for the cancel button text, and the flag after them starts false.
            __n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            __nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            __nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            __nbfe45deaec55893893ba27fa = false;
        }

        protected override bool __n354f1a6f3a95332079c1475b()
        {
            bool returnBuf = false;
            // Every method here uses the same pattern. An EllerenException is created up front as
            // the log object, and entry and exit are logged. On failure the method fills that
            // object and throws it, and its own catch reports it through NtOutwithMode. Any other
            // exception is reported with a dialog. Bool results stay false on any failure, so the
            // return value is the only failure signal the caller gets.
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText015());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());

                // Builds the progress panel stored in __n63c094373a4b57e1d7c51a7a. z(), the
                // progress handler and __set_enableThreadStop all cast that field, so this must
                // run before them.
                __n63c094373a4b57e1d7c51a7a = new WzdPanelPageProgress();
                // Cleared so no progress event can enable the cancel button before the worker sets
                // this flag itself.
                _fleMoveFile = false;

                returnBuf = true;
            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return returnBuf;
        }

        /*****************************************************************
        ' FUNCTION_NAME    controlFunc
        '
        ' Prepares the background worker and the progress panel.
        '
        '
        ' Result : True
        '
        *****************************************************************/
        protected override bool z()
        {
            bool returnBuf = false;

            WzdPanelPageProgress objProgressPanel = null;
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText009());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());

                // A new worker is built on each call, and its three handlers are attached only
                // here. preProcessing() starts this worker, so it depends on this method having
                // run.
                m_bgDownLoadFirmware = new BackgroundWorker();

                //非同期
                this.m_bgDownLoadFirmware.WorkerReportsProgress = true;
                this.m_bgDownLoadFirmware.DoWork += new DoWorkEventHandler(__get_downloadFirmware);
                this.m_bgDownLoadFirmware.RunWorkerCompleted += new RunWorkerCompletedEventHandler(__backgroud_get_downloadFirmwareCompleted);
                this.m_bgDownLoadFirmware.ProgressChanged += new ProgressChangedEventHandler(__backgroud_downloadFirmwareProgressChanged);
                // Cancellation support lets GenerateEvent call CancelAsync. The worker notices it
                // only through CancellationPending, which it checks at the top of each file and in
                // its finally block.
                this.m_bgDownLoadFirmware.WorkerSupportsCancellation = true;

                // Cast of the panel that the page-creation override built; an InvalidCastException
                // or null reference here is caught and makes this return false.
                objProgressPanel = (WzdPanelPageProgress)(this.__n63c094373a4b57e1d7c51a7a);

                objProgressPanel.localizebtnCancel(PropLocalize.propLiteral.getString((string)StringTable.DecodeText019()));
                objProgressPanel.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeText0032()));
                // Detail and message lines start empty; the progress handler fills the action and
                // detail lines once the worker reports.
                objProgressPanel.localizeLbDetail("");
                objProgressPanel.localizeLbPageMsg1("");
                objProgressPanel.localizeLbPageMsg2("");

                // The cancel button is shown but disabled. The worker's first progress report
                // enables it through _fleMoveFile and __set_enableThreadStop.
                objProgressPanel.cancelbtnVisible(true);

                objProgressPanel.cancelbtnEnabled(false);
                objProgressPanel.setWzdCtrlInstance(this);

                returnBuf = true;
            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return returnBuf;
        }

        /*****************************************************************
        ' FUNCTION_NAME    WizardControl_PreProcessEvent
        '
        ' Prepares the folders and starts the download.
        '
        '
        ' Result : True
        '
        '*****************************************************************/
        public override bool preProcessing()
        {
            bool returnBuf = false;

            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText007());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());

                // Folder paths must exist before the worker starts, because every path it builds
                // begins with m_DLFirmware_DirName. If the registry lookup or the folder work
                // fails, the worker is never started and this returns false.
                if (!Get_AcquisitionFolderPath())
                {
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.StringAt10952Length70());
                    throw objEllerenLog;
                }

                // RunWorkerAsync returns at once, so true here means only that the worker started.
                // The download result arrives later in the completion handler. Starting it while
                // it is still busy throws InvalidOperationException, which the generic catch
                // reports.
                m_bgDownLoadFirmware.RunWorkerAsync();
                returnBuf = true;
            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return returnBuf;
        }

        /*****************************************************************
        ' FUNCTION_NAME    WizardControl_PostProcessEvent
        '
        ' Processes the processing after a screen display.
        '
        '
        ' Result : True
        '
        *****************************************************************/
        public override bool postProcessing()
        {
            bool returnBuf = false;

            string strDirOldFileFullPathROM = null;
            string strDirNewFileFullPathROM = null;
            string strDirOldFileFullPathPRM = null;
            string strDirNewFileFullPathPRM = null;
            string strDirOldFileFullPathParameter = null;

            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText004());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());
                // Only a run that ended with GETOK_ROM copies files and goes to page 10. Any other
                // status goes to page 20 with no file work.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM)
                {
                    // When IsIFFWUpdate is true the copy step is skipped, but the page still moves
                    // to 10 and shows the information message.
                    if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate == false)
                    {
                        //前と同一ならそのままをNewにコピー
                        if (StepConditionConfirm.IsSamePRMFile())
                        {
                            // If StepConditionConfirm.IsSamePRMFile() returns true, the old PRM
                            // path is reused as the new one. The new-PRM copy below and the final
                            // NewPRMFileFullPath then both refer to a copy of the old PRM under
                            // the same name.
                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
                        }

                        // Only the file names are kept, and each file is copied into its save
                        // folder under the same name, overwriting any earlier copy.
                        // Path.GetFileName returns null for a null path and an empty string for a
                        // path ending in a separator, and the new-PRM checks below test for both.
                        strDirOldFileFullPathROM = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath);
                        strDirNewFileFullPathROM = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath);
                        strDirOldFileFullPathPRM = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath);
                        strDirNewFileFullPathPRM = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath);
                        strDirOldFileFullPathParameter = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);

                        // Old and new ROM images go to the ROM folder, the old PRM to the PRM
                        // folder, and the old parameter backup to the UPPARM folder. A missing
                        // source throws before any shared path is changed; the generic catch shows
                        // it and this returns false.
                        File.Copy(ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath, this.m_DLFirmware_DirName_ROM + (string)StringTable.DecodeText089() + strDirOldFileFullPathROM, true);
                        File.Copy(ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath, this.m_DLFirmware_DirName_ROM + (string)StringTable.DecodeText089() + strDirNewFileFullPathROM, true);
                        File.Copy(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath, this.m_DLFirmware_DirName_PRM + (string)StringTable.DecodeText089() + strDirOldFileFullPathPRM, true);
                        File.Copy(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath, this.m_DLFirmware_DirName_PRM_UP + (string)StringTable.DecodeText089() + strDirOldFileFullPathParameter, true);
                        //新規PRMFileがNULLでなければ
                        if ((strDirNewFileFullPathPRM != null) && (strDirNewFileFullPathPRM != ""))
                            File.Copy(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, this.m_DLFirmware_DirName_PRM + (string)StringTable.DecodeText089() + strDirNewFileFullPathPRM, true);
                        // After copying, the shared PrinterCondition paths are pointed at the
                        // copies. For example, an old ROM at <download folder> + joining text +
                        // a.bin becomes <ROM folder> + joining text + a.bin, so anything that
                        // reads these paths afterward gets the saved copy.
                        ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath = this.m_DLFirmware_DirName_ROM + (string)StringTable.DecodeText089() + strDirOldFileFullPathROM;
                        ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath = this.m_DLFirmware_DirName_ROM + (string)StringTable.DecodeText089() + strDirNewFileFullPathROM;
                        ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = this.m_DLFirmware_DirName_PRM + (string)StringTable.DecodeText089() + strDirOldFileFullPathPRM;
                        ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = this.m_DLFirmware_DirName_PRM_UP + (string)StringTable.DecodeText089() + strDirOldFileFullPathParameter;
                        //新規PRMFileがNULLの場合と""の場合
                        if ((strDirNewFileFullPathPRM == null) || (strDirNewFileFullPathPRM == ""))
                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = null;
                        else
                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = this.m_DLFirmware_DirName_PRM + (string)StringTable.DecodeText089() + strDirNewFileFullPathPRM;
                    }

                    // Page 10 follows a successful download and page 20 any other status. The
                    // information message below blocks until the user closes it.
                    this.propNextPanelPageNo = 10;
                    System.Windows.Forms.MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText1342()),
                                                         PropLocalize.propLiteral.getString((string)StringTable.DecodeText248()),
                                                         System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    this.propNextPanelPageNo = 20;
                }
                returnBuf = true;
            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return returnBuf;
        }

        /// <summary>
        /// Progress callback passed to NtComDllCtrl.BackUpParametersFunction as a delegate built in
        /// Get_BackupParameter. Once the shared status is CANCEL it returns false without
        /// reporting. Otherwise it forwards dwLastPos unchanged as a percentage, and the progress
        /// handler clamps values above 100.
        /// </summary>
        public bool OnCallBack(int dwLastPos)
        {
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                return false;
            }
            // ReportProgress is called from whatever thread the callback runs on; the lock keeps
            // only one such call in progress at a time.
            lock (m_lockPercent)
            {
                m_bgDownLoadFirmware.ReportProgress(dwLastPos);
                return true;
            }
        }

        /**************************************************************************
        Function Name:   __get_downloadFirmware(object, DoWorkEventArgs)
        Outline      :   Downloads and unpacks the firmware files, then backs up the parameters
                         
        Conditions   :   
            input    :   Nothing
            Output   :   Nothing
            Return   :   None
        ***************************************************************************/
        private void __get_downloadFirmware(object sender, DoWorkEventArgs e)
        {
            long fileLength = 0L;
            string strUri = null;
            string strErrMes = null;
            string strTmpFileFullPath = null;
            DownloadFileDataManager downloadManager = null;
            AbDownloadFileData downloadFileData = null;
            string strConfirmMes = null;
            // Starts at -10 so the backup loop runs at least once. Get_BackupParameter returns 0
            // on success, the error code from NtComDllCtrl on failure, or -4 for an unexpected
            // exception; a result of 1 is treated here as a cancel.
            int resultParameter = -10;
            int resultPort = 0;

            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText164());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());

                // Checked before any state changes. With no network, the status keeps whatever
                // value it had before, and the completion handler picks its branch from that
                // value.
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                            PropLocalize.propMessage.getString((string)StringTable.DecodeText025()));
                    throw objEllerenLog;
                }

                // Makes the first progress report of this run enable the cancel button.
                _fleMoveFile = true;
                // EXIST_ROM marks the run as in progress. A failure that does not set its own
                // status leaves this value, and the completion handler's default branch then shows
                // a generic error and goes back.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_EXIST_ROM;
                // Clearing the old PRM path makes Get_BackupParameter fetch the PRM file from the
                // printer again in this run.
                ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;

                downloadManager = new DownloadFileDataManager();

                if (!downloadManager.create())
                {
                    // If the manager cannot be created, no file is fetched and the status stays
                    // EXIST_ROM.
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText1292());
                    throw objEllerenLog;
                }

                //ファイルの数だけダウンロードをします
                for (m_DownLoadFileNo = 0; m_DownLoadFileNo < DownLoadFileMaxNumber; m_DownLoadFileNo++)
                {
                    // Checked once per file, before the next one starts. A cancel during a
                    // transfer is noticed through m_DownLoadFlag and the CANCEL status instead.
                    if (this.m_bgDownLoadFirmware.CancellationPending)
                    {
                        ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                        strErrMes = String.Format((string)StringTable.StringAt18934Length68());
                        objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                        throw objEllerenLog;
                    }

                    //ファイル毎にURLとファイルサイズを取得する
                    downloadFileData = downloadManager.GetDownloadFileData((DownloadFileDataManager.downloadFile)m_DownLoadFileNo);
                    if (downloadFileData.GetDownloadURL(out strUri, out fileLength) == true)
                    {
                        //解凍先のパスを作成する
                        strTmpFileFullPath = downloadFileData.MakeUnCompdFilename(m_DLFirmware_DirName, strUri);
                        m_DLROM_IndexNo = m_DownLoadFileNo;

                        // Resets state for each file: percentage to 0, phase flags off, and the
                        // wait flag on before the transfer starts, so a completion event from this
                        // file is what ends the wait.
                        m_DownLoadPercent = 0;
                        m_DecompFlag = false;
                        _fleParameterConvertFile = false;
                        _fleMovePRMFile = false;
                        this.m_DownLoadFlag = true;

                        // For example, a URL ending in /x/file1.bin gives the name file1.bin,
                        // which is saved directly in the download folder.
                        m_DLFirmware_FileName = Path.GetFileName(strUri);
                        m_DLFirmware_FileFullPath = m_DLFirmware_DirName + (string)StringTable.DecodeText089() + m_DLFirmware_FileName;

                        ActionInfoFirmware.Instance.PrinterCondition.DownloadFileExistFolder_Path = this.m_DLFirmware_DirName;

                        this.m_bgDownLoadFirmware.ReportProgress(m_DownLoadPercent);

                        // ExecuteFirmwareDL only starts the transfer. False means it could not
                        // start, for example with no network or no proxy available, and the run
                        // ends with NOGET_ROM.
                        if (ExecuteFirmwareDL(strUri,
                                              m_DLFirmware_FileFullPath) == false)
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_ROM;
                            objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText1302());
                            throw objEllerenLog;
                        }

                        //ダウンロードが終わるまで待つ
                        while (this.m_DownLoadFlag)
                        {
                            // Busy-wait that sends the latest percentage again every 100 ms. It
                            // ends when Evt_HttpWebClientDownloadComplete, after its one-second
                            // pause, or GenerateEvent clears m_DownLoadFlag. There is no timeout,
                            // so a transfer that never finishes keeps this loop running.
                            this.m_bgDownLoadFirmware.ReportProgress(m_DownLoadPercent);
                            System.Windows.Forms.Application.DoEvents();
                            System.Threading.Thread.Sleep(100);
                        }

                        // The shared status decides what happens to the file. After a cancel click
                        // it is CANCEL, and the run stops with e.Cancel set. Otherwise the file is
                        // checked and unpacked whatever way the transfer ended, and the size check
                        // rejects an incomplete file.
                        if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                        {
                            // m_DecompFlag switches the panel's action label, and the bar restarts
                            // at 0 for the check-and-unpack phase.
                            m_DecompFlag = true;
                            this.m_bgDownLoadFirmware.ReportProgress(0);

                            System.Threading.Thread.Sleep(100);

                            // A missing file or a size different from the one reported with the
                            // URL stops the run with NOGET_ROM.
                            if (this.ExecuteFirmwareDL_UnCompd(m_DLFirmware_FileFullPath,
                                                               fileLength) == false)
                            {
                                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOGET_ROM;
                                objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.StringAt0Length78());
                                throw objEllerenLog;
                            }

                            // Unpacks into the download folder itself. A failure sets
                            // NOUNCOMP_ROM, which the completion handler reports through its
                            // default branch.
                            if (RLArchive.UnCompress_rlarp(m_DLFirmware_FileFullPath, m_DLFirmware_DirName) == false)
                            {
                                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NOUNCOMP_ROM;
                                objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText1312());
                                throw objEllerenLog;
                            }
                            // The unpacked file that MakeUnCompdFilename named must now exist. If
                            // it is missing, the run stops with the status still EXIST_ROM.
                            if (!File.Exists(strTmpFileFullPath))
                            {
                                strErrMes = String.Format((string)StringTable.StringAt11606Length64(),
                                                          ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath);
                                objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                                throw objEllerenLog;
                            }

                            // Turning the flag off and reporting 100 returns the panel to the
                            // per-file label before the next file starts.
                            m_DecompFlag = false;

                            strErrMes = String.Format((string)StringTable.DecodeText1322(), m_DLFirmware_FileName);
                            objEllerenLog.NtLogOut(1, strErrMes);
                            this.m_bgDownLoadFirmware.ReportProgress(100);
                        }
                        else
                        {
                            // Reached when the status is CANCEL after the wait; the catch below
                            // then marks the worker result as cancelled.
                            strErrMes = String.Format((string)StringTable.StringAt14096Length68());
                            objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                            throw objEllerenLog;
                        }

                    }
                }

                //更新プログラムのPRMファイルとパラメータを取得する
                if (!ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate &&
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL &&
                    StepConditionConfirm.IsPRMFileGet())
                {
                    // The parameter phase runs only when IsIFFWUpdate is false, the run was not
                    // cancelled, and StepConditionConfirm.IsPRMFileGet() returns true. Otherwise
                    // the run goes straight to GETOK_ROM.
                    _fleParameterConvertFile = true;
                    this.m_bgDownLoadFirmware.ReportProgress(0);

                    System.Threading.Thread.Sleep(100);

                    // Result 0 maps to PORTGETOK, 1 to DEVICE_GET_PLURAL and 2 to
                    // DEVICE_GET_NOPRINTER, and any other value leaves EXIST_ROM. Every result
                    // except 0 stops the run. The completion handler shows a warning for 1 and 2
                    // and the generic error for anything else.
                    resultPort = Get_PrinterNowDevicePort();

                    switch (resultPort)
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
                        strErrMes = string.Format((string)StringTable.DecodeText192(), resultPort);
                        objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                        throw objEllerenLog;
                    }
                    // The parameter file's folder is created if it is missing, so the backup call
                    // can write the file there.
                    ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = Get_ParameterFileFullPath();
                    m_DLFirmware_DirName_PARAMETER = Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                    if (!Directory.Exists(m_DLFirmware_DirName_PARAMETER))
                    {
                        Directory.CreateDirectory(m_DLFirmware_DirName_PARAMETER);
                    }
                    // Retry loop. A result of 0 ends it, and 1 maps to CANCEL and stops. Any other
                    // code asks the user Yes/No: Yes retries the whole backup, No maps the code
                    // and stops. For example, -6 answered No gives PARAMETER_RECEIVE_NG, and that
                    // message is shown before going back. A code with no mapping, such as -9,
                    // leaves PORTGETOK and reaches the generic message.
                    while (resultParameter != 0)
                    {
                        resultParameter = Get_BackupParameter();
                        if (resultParameter == 1)
                        {
                            ErrorDataProcessing(resultParameter);
                            throw objEllerenLog;
                        }
                        if (resultParameter != 0)
                        {
                            // The confirmation text is formatted with a newline character as its
                            // only argument.
                            strConfirmMes = string.Format(PropLocalize.propMessage.getString((string)StringTable.DecodeText0062()), '\n');
                            if (MessageBox.Show(strConfirmMes,
                                                PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Error) == DialogResult.Yes)
                            {
                                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText1332());
                            }
                            else
                            {
                                ErrorDataProcessing(resultParameter);
                                throw objEllerenLog;
                            }
                        }
                    }
                    // Reported only after a successful backup, filling the bar for the parameter
                    // phase.
                    this.m_bgDownLoadFirmware.ReportProgress(100);

                }

                // Reached only when no step threw. GETOK_ROM keeps the temp folder in the finally
                // and makes the completion handler move to the next page.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM;
            }
            catch (EllerenException EllerenEx)
            {
                // e.Cancel marks the worker result as cancelled, but the completion handler
                // chooses its branch from the shared status, which is already CANCEL here.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    /* Backgroundのキャンセルボタンを押した場合は */
                    e.Cancel = true;
                }
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                // An unexpected exception leaves the status as it was, usually EXIST_ROM, so the
                // completion handler shows the generic error.
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                // Any ending other than GETOK_ROM removes the temp folder. The download folder
                // itself is left for Get_AcquisitionFolderPath to clear on the next run.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM)
                {
                    //ダウンロードフォルダのリカバリー
                    this.Delete_DownLoadFolder();
                }

                // Dropping the client makes the next run build a new one with fresh credentials
                // and proxy settings.
                m_httpWebClient = null;

                // A cancel that arrives after the last per-file check still resets the download
                // info to CANCEL here, even after a run that otherwise succeeded.
                if (this.m_bgDownLoadFirmware.CancellationPending)
                {
                    ActionInfoFirmware.Instance.InitProgramDownloadInfo(ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL);
                    strErrMes = String.Format((string)StringTable.StringAt2910Length66());
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);

                }

                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }
        }

        /*****************************************************************
        ' FUNCTION_NAME:    __backgroud_downloadFirmwareProgressChanged(Object, ProgressChangedEventArgs)
        '
        ' Outline : Use the progress display of the file that is being downloaded.
        '
        '
        ' Condition :
        '           input     :   
        '           output    :   Nothing
        '
        *****************************************************************/
        private void __backgroud_downloadFirmwareProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress objProgressPanel = null;
            string strMessage = null;
            string strAction = null;
            string strfileName = null;
            int percentProgress;
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText163());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());
                // On the first report of a run, the cancel button is enabled once.
                if (_fleMoveFile == true)
                {
                    __set_enableThreadStop(true);
                    _fleMoveFile = false;
                }

                objProgressPanel = (WzdPanelPageProgress)(this.__n63c094373a4b57e1d7c51a7a);
                percentProgress = e.ProgressPercentage;

                // Label priority is _fleMovePRMFile, then _fleParameterConvertFile, then
                // m_DecompFlag, because each later check overwrites strAction. With none set, the
                // per-file label chosen by m_DLROM_IndexNo is shown.
                if (m_DecompFlag == true)
                {
                    strAction = PropLocalize.propLiteral.getString((string)StringTable.StringAt17436Length60());
                }
                if (this._fleParameterConvertFile == true)
                {
                    strAction = PropLocalize.propLiteral.getString((string)StringTable.DecodeText001());
                    // In the parameter phase the detail line becomes a label followed by
                    // GetOldFWBackupTime() passed through a format text. This overwrites the
                    // shared file-name field that the worker set.
                    m_DLFirmware_FileName = PropLocalize.propLiteral.getString((string)StringTable.DecodeText0022()) +
                                            string.Format(PropLocalize.propLiteral.getString((string)StringTable.DecodeText074()),
                                                          ActionInfoFirmware.Instance.GetOldFWBackupTime());
                }
                if (this._fleMovePRMFile == true)
                {
                    strAction = PropLocalize.propLiteral.getString((string)StringTable.DecodeText001());
                    m_DLFirmware_FileName = null;
                }
                else
                {
                    // Indexes 0 and 1 share the same label, and 2 and 3 each have their own. Any
                    // other index leaves strfileName null, which then clears the action line.
                    switch (m_DLROM_IndexNo)
                    {
                        case 0:
                            strfileName = PropLocalize.propLiteral.getString((string)StringTable.DecodeText0032());
                            break;
                        case 1:
                            strfileName = PropLocalize.propLiteral.getString((string)StringTable.DecodeText0032());
                            break;
                        case 2:
                            strfileName = PropLocalize.propLiteral.getString((string)StringTable.DecodeText0042());
                            break;
                        case 3:
                            strfileName = PropLocalize.propLiteral.getString((string)StringTable.DecodeText0052());
                            break;
                        default:
                            break;
                    }
                }

                // A phase label, when one is set, replaces the per-file label.
                if (strAction == null)
                {
                    strMessage = strfileName;
                }
                else
                {
                    strMessage = strAction;
                }

                objProgressPanel.localizeLbAction(strMessage);
                objProgressPanel.localizeLbDetail(m_DLFirmware_FileName);

                // OnCallBack can pass values above 100. They are shown as 100 after a one-second
                // pause on the UI thread; for example, 130 becomes 100.
                if (percentProgress > 100)
                {
                    percentProgress = 100;
                    System.Threading.Thread.Sleep(1000);
                }
                objProgressPanel.setProgressValue(percentProgress);

                //再描画が必要
                objProgressPanel.Update();

            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }
        }

        /*****************************************************************
        ' FUNCTION_NAME:   __backgroud_get_downloadFirmwareCompleted(Object, RunWorkerCompletedEventArgs)
        '
        ' Outline : Moves to the next or previous page according to the download result.
        '
        '
        ' Condition :
        '           input     :   
        '           output    :   Nothing
        '
        *****************************************************************/
        private void __backgroud_get_downloadFirmwareCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText161());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());
                //画面遷移
                IfWzdMainFormInterrupt AbWzdFormInterrupt = InstanceMainForm.WzdMainFormInterrupt;

                // The main window is refreshed before any message box or page change.
                AbWzdFormInterrupt.UpdateMainWindow();

                // The shared status picks the next step; e.Cancelled and e.Error are not read.
                // GETOK_ROM goes forward and CANCEL goes back with no message. Each listed error
                // status shows its own error and goes back.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_ROM:
                        AbWzdFormInterrupt.doNextEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL:
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_FIRMWARE_SEND_NG:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText249()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText179()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText180()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText181()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText182()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_CONVERT_NG:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.StringAt12432Length14()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText183()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText184()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText185()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText186()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;

                    // The two device statuses from the port check show a warning with their own
                    // caption instead of an error.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText187()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText188()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText189()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText188()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                    // EXIST_ROM, PORTGETOK, NOGET_ROM, NOUNCOMP_ROM and any other unlisted status
                    // end here with a generic error, so download and unpack failures are reported
                    // this way.
                    default:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.StringAt5180Length14()),
                                        PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        AbWzdFormInterrupt.doBackEvent();
                        break;
                }
            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }
        }

        /**************************************************************************
        Function Name:   ExecuteFirmwareDL

        Outline      :   Starts the asynchronous download of one file
                         
        Conditions   :   
            input    :   uri, strDirectoryFile
            Output   :   Nothing
            Return   :   True when the download was started
        ***************************************************************************/
        private bool ExecuteFirmwareDL(string uri, String strDirectoryFile)
        {
            bool bRet = false;
            string strAccountID = null;
            string strPassword = null;
            Uri uriGet;
            WebProxy proxy = null;
            XmlParamProxy ellerenProxy = null;
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.StringAt20504Length28());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());

                // A malformed address makes new Uri throw; the generic catch shows it and this
                // returns false.
                uriGet = new Uri(uri);
                // Account name and password come from CodeCtrl.CodeString applied to constant
                // parts joined together. The results are used only as the client's
                // NetworkCredential.
                CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_USER1 + AbComConst.BASE_AUTH_USER2, out strAccountID);
                CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, AbComConst.BASE_AUTH_PASSWD1 + AbComConst.BASE_AUTH_PASSWD2, out strPassword);
                // Handlers, credentials and proxy are set only when the client is created, so a
                // proxy change during a run takes effect only on the next run.
                if (m_httpWebClient == null)
                {
                    m_httpWebClient = new WebClient();
                    //ダウンロードの状態が変化したら、イベントを引き渡す
                    m_httpWebClient.DownloadProgressChanged +=
                        new DownloadProgressChangedEventHandler(this.Evt_HttpWebClientDownloadProcChanged);
                    //非同期処理としてのダウンロードが完了したら、引き渡す
                    m_httpWebClient.DownloadFileCompleted +=
                        new AsyncCompletedEventHandler(Evt_HttpWebClientDownloadComplete);
                    m_httpWebClient.Credentials = new NetworkCredential(strAccountID, strPassword);

                    /* Miwsプロキシ情報の取得 */
                    ellerenProxy = InitData.Instance.ParamProxyInstance;
                    /* Miwsプロキシを使用するならＷｅｂクライアントのプロキシに設定 */
                    if (ellerenProxy.propUse == true)
                    {
                        // When the proxy setting is enabled but GetProxyInfo returns nothing
                        // usable, the transfer is not started.
                        proxy = (System.Net.WebProxy)ellerenProxy.GetProxyInfo();
                        if (proxy == null)
                        {
                            objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText022());
                            throw objEllerenLog;
                        }
                        m_httpWebClient.Proxy = (IWebProxy)proxy;
                    }
                }

                // Network availability is checked again before each file, not only at the start of
                // the run.
                if (!WinNetworkCtrl.IsNetworkAvailable())
                {
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                            PropLocalize.propMessage.getString((string)StringTable.DecodeText025()));
                    throw objEllerenLog;
                }

                //非同期でダウンロードする
                m_httpWebClient.DownloadFileAsync(uriGet, strDirectoryFile);

                // True means only that the transfer started. Its end arrives through
                // Evt_HttpWebClientDownloadComplete.
                bRet = true;

            }
            catch (EllerenException objEllerenException)
            {
                objEllerenException.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return bRet;
        }

        /**************************************************************************
        Function Name:   ExecuteFirmwareDL_UnCompd(String, long)

        Outline      :   Checks the downloaded file
                         
        Conditions   :   
            input    :   strDirectoryFile, lngDLFileSize
            Output   :   Nothing
            Return   :   True when the file exists and has the expected size
        ***************************************************************************/
        private bool ExecuteFirmwareDL_UnCompd(String strDirectoryFile, long lngDLFileSize)
        {
            bool bRet = false;
            string strErrMes = null;
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.StringAt12350Length38());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());

                // A missing file fails the check before its size is read.
                if (File.Exists(strDirectoryFile) == false)
                {
                    strErrMes = String.Format((string)StringTable.StringAt11606Length64(), strDirectoryFile);
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                    throw objEllerenLog;
                }

                FileInfo fileInfo = new FileInfo(strDirectoryFile);

                //チェックサム代わりにファイルの大きさをチェックしておきます。
                if (fileInfo.Length != lngDLFileSize)
                {
                    // A size mismatch deletes the file, so no partial download stays in the
                    // download folder, and the worker then sets NOGET_ROM. For example, 1,048,576
                    // bytes expected against 1,048,000 on disk fails.
                    File.Delete(strDirectoryFile);
                    strErrMes = String.Format((string)StringTable.StringAt10280Length74(), strDirectoryFile);
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                    throw objEllerenLog;
                }
                bRet = true;
            }
            catch (EllerenException objEllerenException)
            {
                objEllerenException.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return bRet;
        }

        /**************************************************************************
        Function Name:  Get_BackupParameter(void)

        Outline      :  PRM File とパラメータの取得
        
        Conditions   :  1.PRMファイルがない場合はプリンタから取得する
                        2.プリンタのパラメータをバックアップする
            input    :   Nothing
            Output   :    Nothing
            Return   :   Result code
         ***************************************************************************/
        private int Get_BackupParameter()
        {
            string strDownloadPath = null;
            int intRet = 0;
            string strErrMes = null;

            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText178());
            try
            {

                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());
                // Wraps OnCallBack so the backup call can report progress and learn of a cancel.
                NtComDllCtrl.callback callBackFunc = new NtComDllCtrl.callback(OnCallBack);

                m_DLFirmware_File_PRM = null;

                // A null old PRM path means the PRM file must be fetched from the printer into the
                // download folder.
                if (ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath == null)
                {
                    _isNewPRMFile = true;

                    //OldPRMFileFullPath が NullならPRMをダウンロードする
                    strDownloadPath = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
                    // The path joins the download folder, the joining text, the model name, a
                    // fixed text, the old firmware version from Get_ROMOldFileNameVersion, another
                    // fixed text and the PRM extension. A firmware version with no dot makes that
                    // call throw, and this method returns -4.
                    m_DLFirmware_File_PRM = string.Concat(new string[] {
                                                strDownloadPath,
                                                (string)StringTable.DecodeText089(),
                                                ActionInfoFirmware.Instance.ModelName,
                                                (string)StringTable.StringAt3236Length4(),
                                                Get_ROMOldFileNameVersion(),
                                                (string)StringTable.DecodeText120(),
                                                AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION });
                }
                else
                {
                    m_DLFirmware_File_PRM = ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
                }

                // _isNewPRMFile is never reset in this method. Once it is set, every later call
                // fetches the PRM again, even when OldPRMFileFullPath already holds a path.
                if (_isNewPRMFile == true)
                {
                    // The XP command type is used when MrlComandType contains a fixed text, WQ
                    // otherwise; the backup call below uses the same test.
                    if (ActionInfoFirmware.Instance.MrlComandType.IndexOf((string)StringTable.StringAt8100Length14()) >= 0)
                    {
                        intRet = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                                            ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                                            m_DLFirmware_File_PRM,
                                                            AbComConst.FIRMWARE_COMTYPE_XP);
                    }
                    else
                    {
                        intRet = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                                        m_DLFirmware_File_PRM,
                                                        AbComConst.FIRMWARE_COMTYPE_WQ);
                    }
                    // A non-zero code from the PRM fetch is returned unchanged, because the catch
                    // keeps intRet, and the worker then offers a retry.
                    if (intRet != 0)
                    {
                        strErrMes = String.Format((string)StringTable.StringAt4874Length72(), intRet);
                        objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                        throw objEllerenLog;
                    }

                    // Publishing the fetched path lets the backup call and postProcessing() use
                    // it.
                    ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = m_DLFirmware_File_PRM;
                }

                //プリンタからパラメーターを取得する。
                if (ActionInfoFirmware.Instance.MrlComandType.IndexOf((string)StringTable.StringAt8100Length14()) >= 0)
                {
                    // Reads the printer's parameters into OldParameterFileFullPath, using the PRM
                    // file and reporting progress through callBackFunc.
                    intRet = NtComDllCtrl.BackUpParametersFunction(AbComConst.FIRMWARE_COMTYPE_XP,
                                                        ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                                        m_DLFirmware_File_PRM,
                                                        ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath,
                                                        callBackFunc);
                }
                else
                {
                    intRet = NtComDllCtrl.BackUpParametersFunction(AbComConst.FIRMWARE_COMTYPE_WQ,
                                                        ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                                        m_DLFirmware_File_PRM,
                                                        ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath,
                                                        callBackFunc);
                }
                if (intRet != 0)
                {
                    strErrMes = String.Format((string)StringTable.StringAt6602Length74(), intRet);
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                    throw objEllerenLog;
                }


                // Set only after both calls returned 0.
                ActionInfoFirmware.Instance.PrinterCondition.IsParameteracquisited = true;
                strErrMes = String.Format((string)StringTable.StringAt1846Length74(), ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);

                objEllerenLog.NtLogOut(1, strErrMes);
            }
            catch (EllerenException objEllerenEx)
            {
                // Clearing the path after a failed fetch or backup makes the next attempt rebuild
                // it and fetch again.
                if (this._isNewPRMFile == true)
                {
                    ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                }
                objEllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                // -4 is the code ErrorDataProcessing maps to the SYSTEM status.
                intRet = -4;
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());

            }
            return intRet;
        }

        /**************************************************************************
        Function Name:   ErrorDataProcessing (int)

        Outline      :   Sets the status from the result code
                         
        Conditions   :   
            input    :   nErrorNo
            Output   :   Nothing
            Return   :   None
        ***************************************************************************/
        private void ErrorDataProcessing(int nErrorNo)
        {
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText178());
            try
            {
                // Codes 1 and -1 to -8 map to their statuses, and 0 maps to PARAMETER_RECEIVE_OK,
                // though the worker never passes 0. Any other code leaves the status unchanged.
                switch (nErrorNo)
                {
                    case 1:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                            break;
                        }
                    case 0:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
                            break;
                        }
                    case -1:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                            break;
                        }
                    case -2:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO;
                            break;
                        }
                    case -3:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER;
                            break;
                        }
                    case -4:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM;
                            break;
                        }
                    case -5:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA;
                            break;
                        }
                    case -6:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG;
                            break;
                        }
                    case -7:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH;
                            break;
                        }
                    case -8:
                        {
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG;
                            break;
                        }
                }
            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
        }

        /*****************************************************************
        '  Getting file
        '*****************************************************************/

        /**************************************************************************
        Function Name:   Evt_HttpWebClientDownloadProcChanged(object, System.Net.DownloadProgressChangedEventArgs)
        Outline       :   Keeps the download percentage
                         
        Conditions   :   
            input    :   Nothing
            Output   :   Nothing
            Return   :   None
        ***************************************************************************/
        private void Evt_HttpWebClientDownloadProcChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.StringAt8592Length80());
            try
            {
                // Only stores the value; the worker's wait loop forwards it to the panel.
                m_DownLoadPercent = e.ProgressPercentage;
            }
            catch (EllerenException objEllerenException)
            {
                objEllerenException.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();

            }
        }

        /**************************************************************************
        Function Name:   Evt_HttpWebClientDownloadComplete(object, System.ComponentModel.AsyncCompletedEventArgs)

        Outline      :   Ends the wait for the download
                         
        Conditions   :   
            input    :   Nothing
            Output   :   Nothing
            Return   :   None
        ***************************************************************************/
        private void Evt_HttpWebClientDownloadComplete(object sender, AsyncCompletedEventArgs e)
        {
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.StringAt13388Length76());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());
                // Runs the same way for success, error and cancel, because e is not read. The
                // one-second pause gives the wait loop time to report 100. The finally clears the
                // wait flag even if logging throws.
                m_DownLoadPercent = 100;
                System.Threading.Thread.Sleep(1000);
            }
            catch (EllerenException objEllerenException)
            {
                objEllerenException.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
                this.m_DownLoadFlag = false;
            }
        }


        /**************************************************************************
        Function Name:   Get_AcquisitionFolderPath(void)

        Outline      :   Downloadフォルダのパス取得
         
                         テンポラリフォルダ、ROM・PRM・パラメータフォルダを作成する
                         
        Conditions   :   
            input    :   Nothing
            Output   :   Nothing
            Return   :   True when the folders were created
        ***************************************************************************/
        bool Get_AcquisitionFolderPath()
        {
            bool errStat = false;
            string strErrMes;
            string strModelFolder = null;

            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText146());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());
                // For example, model M1 and serial S9 give joining text + M1 + joining text + S9,
                // which keeps the save folders of separate printers apart.
                strModelFolder = (string)StringTable.DecodeText089() + ActionInfoFirmware.Instance.PrinterModelName
                                 + (string)StringTable.DecodeText089() + ActionInfoFirmware.Instance.PrinterSerialNo;
                // The install folder is read from the local machine registry into a buffer of
                // REG_MAX_KEY_SIZE characters. Any result other than NT_SUCCESS stops folder
                // setup.
                StringBuilder newDownloaddir = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE,
                                            InitData.Instance.RegWeb,
                                            AbComConst.REG_KEY_INSTALLDIR,
                                            newDownloaddir) != AbComConst.NT_SUCCESS)
                {
                    strErrMes = (string)StringTable.DecodeText122() + AbComConst.REG_KEY_INSTALLDIR + (string)StringTable.DecodeText123();
                    objEllerenLog.SetParameter(EllerenException.OUT_MODE_ERROUT, strErrMes);
                    throw objEllerenLog;
                }

                ActionInfoFirmware.Instance.InstallFolderPath = newDownloaddir.ToString();

                // Paths are plain string joins onto the install folder, so the constants must
                // carry their own separators. The ROM, PRM and UPPARM folders nest under
                // SAVE_FOLDER plus the model and serial part.
                this.m_DLFirmware_DirName = newDownloaddir + AbComConst.DOWNLOAD_FOLDER_FIRMWARE;
                this.m_DLFirmware_DirName_SAVE = newDownloaddir + AbComConst.SAVE_FOLDER;
                this.m_DLFirmware_DirName_TMP = newDownloaddir + AbComConst.TMP_FOLDER;
                this.m_DLFirmware_DirName_ROM = this.m_DLFirmware_DirName_SAVE + strModelFolder + AbComConst.ROM_FOLDER;
                this.m_DLFirmware_DirName_PRM = this.m_DLFirmware_DirName_SAVE + strModelFolder + AbComConst.PRM_FOLDER;
                this.m_DLFirmware_DirName_PRM_UP = this.m_DLFirmware_DirName_SAVE + strModelFolder + AbComConst.UPPARM_FOLDER;

                // The download folder is deleted with its contents and recreated, so files from an
                // earlier run never count as this run's downloads.
                if (Directory.Exists(m_DLFirmware_DirName))
                {
                    Directory.Delete(m_DLFirmware_DirName, true);
                }

                Directory.CreateDirectory(m_DLFirmware_DirName);

                // The temp folder is emptied the same way on every run.
                if (Directory.Exists(m_DLFirmware_DirName_TMP))
                {
                    Directory.Delete(m_DLFirmware_DirName_TMP, true);
                }

                Directory.CreateDirectory(m_DLFirmware_DirName_TMP);
                // CreateDirectory does nothing for a folder that already exists, so saved ROM, PRM
                // and parameter copies survive from earlier runs.
                Directory.CreateDirectory(m_DLFirmware_DirName_ROM);
                Directory.CreateDirectory(m_DLFirmware_DirName_PRM);
                Directory.CreateDirectory(m_DLFirmware_DirName_PRM_UP);

                // Publishes the temp folder path through the shared PrinterCondition.
                ActionInfoFirmware.Instance.PrinterCondition.tmpFolder = m_DLFirmware_DirName_TMP;

                errStat = true;
            }
            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return errStat;
        }

        protected void __set_enableThreadStop(bool bSetValue)
        {
            WzdPanelPageProgress objProgressPanel = null;

            objProgressPanel = (WzdPanelPageProgress)(this.__n63c094373a4b57e1d7c51a7a);
            // True enables the cancel button and false disables it; the panel then returns to its
            // default active control.
            objProgressPanel.cancelbtnEnabled(bSetValue);

            objProgressPanel.SetdefaultActive();
        }

        /**************************************************************************
        Function Name:   Get_ROMOldFileNameVersion(void)

        Outline      :   
                         
        Conditions   :   
            input    :   Nothing
            Output   :   Nothing
            Return   :   None
        Description  :ROMの古いファイル名のバージョンを取得
        ***************************************************************************/
        protected string Get_ROMOldFileNameVersion()
        {
            string strVer;
            // Only the first two dot-separated parts are used. For example, "2.07" gives "2" and
            // 7, and the result is "2" followed by 7 passed through the DecodeText177 format. A
            // version with no dot throws IndexOutOfRangeException, and a non-numeric second part
            // throws FormatException.
            string[] strVers = ActionInfoFirmware.Instance.PrinterFWVersion.Split(new char[] { '.' });

            int iFWNumber = Int32.Parse(strVers[1].ToString());
            strVer = strVers[0] + String.Format((string)StringTable.DecodeText177(), iFWNumber);
            return strVer;
        }

        /**************************************************************************
        Function Name:   Get_ROMNewFileNameVersion(void)
        Outline      :   
                         
        Conditions   :   
            input    :   Nothing
            Output   :   Nothing
            Return   :   None
        Description  :ROMの新しいファイル名のバージョンを作る
        ***************************************************************************/
        protected string Get_ROMNewFileNameVersion()
        {
            string strVer;
            // Same rule as Get_ROMOldFileNameVersion, applied to New_romVersion: "3.1.4" uses only
            // "3" and 1.
            string[] strVers = ActionInfoFirmware.Instance.New_romVersion.Split(new char[] { '.' });
            int iFWNumber = Int32.Parse(strVers[1].ToString());
            strVer = strVers[0] + String.Format((string)StringTable.DecodeText177(), iFWNumber);
            return strVer;
        }

        /*****************************************************************
        ' Cancels the download when the cancel button is clicked.
        '*****************************************************************/
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.DecodeText039());
            try
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText005());
                // Only a cancel click disables the button and cancels the transfer and worker. A
                // cancelled WebClient still raises DownloadFileCompleted, which clears the wait
                // flag.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    // Clearing the old PRM path makes a later run fetch the PRM again instead of
                    // using a file that may be incomplete.
                    if (this._isNewPRMFile)
                    {
                        ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = null;
                    }
                    __set_enableThreadStop(false);
                    if (m_httpWebClient != null && m_httpWebClient.IsBusy)
                    {
                        m_httpWebClient.CancelAsync();
                    }
                    m_bgDownLoadFirmware.CancelAsync();
                    // The one-second pause runs on the caller's thread before the wait flag and
                    // status are set in the finally.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }
            finally
            {
                objEllerenLog.NtLogOut(1, (string)StringTable.DecodeText006());
                // The finally runs for every eventID, not only the cancel click. Any event passed
                // here clears the wait flag and sets the status to CANCEL, which the worker,
                // OnCallBack and the completion handler all read.
                this.m_DownLoadFlag = false;
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }

        /**************************************************************************
        Function Name:   Delete_DownLoadFolder

        Outline      :  Downloadフォルダのリカバリー
                         
        Conditions   :   
            input    :   Nothing
            Output   :   Nothing
            Return   :   None
        Description  :TMPフォルダを消す
        ***************************************************************************/
        private void Delete_DownLoadFolder()
        {
            EllerenException objEllerenLog = new EllerenException(this.m_strModuleName + (string)StringTable.StringAt338Length36());
            try
            {
                // Removes only the temp folder with its contents; the download folder and the save
                // folders are left as they are.
                if (Directory.Exists(m_DLFirmware_DirName_TMP))
                {
                    Directory.Delete(this.m_DLFirmware_DirName_TMP, true);
                }
            }
            catch (EllerenException EllerenEx)
            {
                EllerenEx.NtOutwithMode();
            }
            catch (Exception exc)
            {
                objEllerenLog.SetParameter(exc.Message);
                objEllerenLog.NtErrOutWithDialog();
            }

        }
    }
}
