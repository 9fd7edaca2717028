/*
 * Runs the wizard page that shows firmware update progress. It builds the progress form, runs the
 * update on a BackgroundWorker, passes progress values to the form and, when the worker ends,
 * moves the wizard forward or back by a status kept in the shared ActionInfoFirmware singleton.
 * SetupWizardPage must run before preProcessing, because it creates the worker and attaches the
 * handlers that preProcessing then starts. Progress goes from TryReportProgress through
 * ReportProgress to updating_ProgressChanged, which BackgroundWorker raises on the thread that
 * called RunWorkerAsync. The same shared status is set here by result codes and by the cancel
 * event, and postProcessing reads it to place saved parameter files and clear the temporary
 * folder.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using SolmeBex;
using RenteLio;
using RenteLio.Localize;
using RenteLio.NtComVersion;
using RenteLio.MemDebug;
using RenteLio.ComConst;
using RenteLio.UIParts;
using RenteLio.EllerenExcept;
using RenteLio.EllerenDlgBoxCtrl;
using RenteLio.NtComDll;
using RenteLio.NtMcrParserDll;
using TelriVik.Firmware;
using NtMstIfDefDll;

namespace FirmwareUpdate
{
    /********************************************************************/
    /// <summary>
    /// Processing part.
    /// ウィザード進捗状況表示ﾌｫｰﾑｺﾝﾄﾛｰﾙ
    /// </summary>
    /********************************************************************/
    internal partial class FirmwareUpdateWizard : AbWzdCtrl
    {
        /// <summary>
        /// タイトル
        /// </summary>
        private string thisClassName = (string)StringTable.StringAt14864Length42();

        // for refresh progressBar.
        BackgroundWorker panelUpdateWorker = null;
        int progressValue = 0;
        /// <summary>
        /// Full path of the parameter file that postProcessing copies, after a successful update,
        /// into the folder of the old parameter file.
        /// </summary>
        string save_file;
        string detailMsg;
        // starting this worker, set true.
        object progressBarLock = new object();

        // Backup mode: shows the estimated backup time while processing.
        private bool isBackupMode;
        // The cancel button is enabled on the next progress report.
        private bool cancelEnableRequested;
        /// <summary>
        /// When true, postProcessing also copies the new PRM file next to the old PRM file and
        /// points NewPRMFileFullPath at the copy.
        /// </summary>
        private bool isPRMEdit;

        /// <summary>
        /// This class is abstract class methodoverride.
        /// </summary>
        public FirmwareUpdateWizard()
        {
	        // Sets the page-flow fields inherited from AbWzdCtrl for this page; the numeric values
	        // are passed on as they are and are read by the base wizard.
	        transitionPage   = 20;
	        buttonInfomation = 15;
	        isPageChange     = true;
	        isParmUpdate     = false;
	        isParmEdit       = false;
	        firmUpdate       = false;
	        isSkipPage       = false;
	        isBackPage       = false;
	        isErrorPage      = false;
	        isFinishPage     = false;

            // The three localized strings are looked up once here and kept in inherited fields, so
            // later lookups of the same keys are not needed.
            localizedString_Action = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            localizedString_ESTIMATE_TIME = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            localizedcancel_button = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());

	        // The page starts unlocked.
	        isPageLocked     = false;
        }

        /// <summary>
        /// 進捗ページのフォームを作成する
        /// </summary>
        /// <returns>成功の時はtrue、失敗はfalse返却</returns>
        protected override bool CreateProgressPage()
        {
            bool status = false;
            // Each method builds its own EllerenException from the class title plus a method label
            // and logs entry and exit through it. A thrown EllerenException reports itself through
            // NtOutwithMode, and any other exception's message is passed into this object and
            // reported through NtErrOutWithDialog.
            EllerenException wzdEllerenException = new EllerenException(thisClassName + (string)StringTable.DecodeText015());
            try
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText005());
                // The new form replaces the inherited form field, which every other method here
                // casts back to WzdPanelPageProgress.
                form = new WzdPanelPageProgress();
                // A pending request to enable cancel is dropped for each new page, so the first
                // progress report on this page only enables the button if the request is made
                // again.
                cancelEnableRequested = false;
                status = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception e)
            {
                wzdEllerenException.SetParameter(e.Message);
                wzdEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            // Stays false if creating the form threw, so the caller sees the failure only through
            // this value.
            return status;
        }

        /// <summary>
        /// メインボタン押下時処理
        /// </summary>
        /// <returns>成功の時はtrue、失敗はfalse返却</returns>
        public override bool preProcessing()
        {
            bool status = false;
            EllerenException wzdEllerenException = new EllerenException(thisClassName + (string)StringTable.DecodeText007());
            try
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText005());

                // Start the background processing.
                panelUpdateWorker.RunWorkerAsync();

                // Reached only if RunWorkerAsync returned. If the worker is still null because
                // SetupWizardPage has not run, or if it is already busy, the call throws, the
                // catch reports it, and false is returned.
                status = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception e)
            {
                wzdEllerenException.SetParameter(e.Message);
                wzdEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return status;
        }
        /// <summary>
        /// 進捗ページの初期設定処理
        /// </summary>
        /// <returns>成功の時はtrue、失敗はfalse返却</returns>
        protected override bool SetupWizardPage()
        {
            bool status = false;
            WzdPanelPageProgress processingForm = null;

            EllerenException wzdEllerenException = new EllerenException(thisClassName + (string)StringTable.DecodeText009());
            try
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText005());

                //startProgressBar
                panelUpdateWorker = new BackgroundWorker();
                // ReportProgress throws unless this is true, so TryReportProgress depends on it.
                // The three handlers are attached before preProcessing starts the worker, so the
                // first progress report and the completion both reach this page.
                panelUpdateWorker.WorkerReportsProgress = true;
                panelUpdateWorker.DoWork += new DoWorkEventHandler(updating_DoWork);
                panelUpdateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(EndUpdatingProgress);
                panelUpdateWorker.ProgressChanged += new ProgressChangedEventHandler(updating_ProgressChanged);


                //Get the form.
                processingForm = (WzdPanelPageProgress)form;

                #region UI渡し

                // Display a localized by a cancel button and therefore.
                processingForm.localizebtnCancel(PropLocalize.propLiteral.getString((string)StringTable.DecodeText019()));

                // Display a localization by the action.
                processingForm.localizeLbAction
                        (PropLocalize.propLiteral.getString((string)StringTable.DecodeText191()));

                // Detailed message display
                processingForm.localizeLbDetail("");

                // Localize Title
                processingForm.localizeLbPageMsg1("");
                processingForm.localizeLbPageMsg2("");

                // 取消ボタンを表示しない
                processingForm.cancelbtnVisible(false);

                // The cancel button starts hidden and disabled. Only updating_ProgressChanged,
                // through cancelEnableRequested, or a direct SetCancelEnabled call turns it on
                // again.
                processingForm.cancelbtnEnabled(false);

                // 親クラスへの参照を渡す
                processingForm.setWzdCtrlInstance(this);

                #endregion
                // Set only after the form got its localized texts and its back-reference to this
                // page. Any failure before this returns false.
                status = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception e)
            {
                wzdEllerenException.SetParameter(e.Message);
                wzdEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText006());

            }

            return status;
        }

        /// <summary>
        /// メインスレッドからワーカーにプログレスバーの更新値を送る
        /// </summary>
        /// <param name="val">プログレスバーの値（0～100）</param>
        /// <returns>bool 成功の時はtrue、失敗の時はfalse</returns>
        public bool TryReportProgress(int val)
        {

            // Progress is passed on only while the shared status is not CANCEL. After the cancel
            // event sets that status, every call returns false and nothing more reaches the form,
            // which the caller can use to stop its work.
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                lock (progressBarLock)
                {
                    // The lock makes concurrent callers report one at a time. ReportProgress posts
                    // the value, and the form is updated later in updating_ProgressChanged, not
                    // here.
                    panelUpdateWorker.ReportProgress(val);
                }
                return true;
            }
            else
            {
                // Nothing is reported here, and the progress bar keeps its last value.
                return false;
            }

        }

        /// <summary>
        /// プログレスバーと進捗メッセージを更新する。
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">progress data</param>
        private void updating_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WzdPanelPageProgress UpdatingFWForm = null;
            string displayedAction = null;
            string errorLogMessage = null;
            string detailMessage = null;
            int progresspercentage;

            EllerenException wzdEllerenException = new EllerenException(thisClassName + (string)StringTable.DecodeText163());

            try
            {
                UpdatingFWForm = (WzdPanelPageProgress)form;
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText005());

                // This runs on the thread that started the worker, so enabling the button here
                // updates the form from that thread. The flag is cleared so the request is carried
                // out once.
                if (cancelEnableRequested)
                {
                    SetCancelEnabled(true);
                    cancelEnableRequested = false;
                }
                
                UpdatingFWForm = (WzdPanelPageProgress)form;

                progresspercentage = e.ProgressPercentage;

                // Backup mode shows its own action text and a detail line that ends with the
                // estimated backup time from ActionInfoFirmware, put into the localized format
                // string.
                if (isBackupMode)
                {
                    errorLogMessage = PropLocalize.propLiteral.getString((string)StringTable.StringAt2420Length54());
                    detailMessage = PropLocalize.propLiteral.getString((string)StringTable.StringAt9684Length96())
                                    + String.Format(PropLocalize.propLiteral.getString((string)StringTable.DecodeText074()),
                                                    ActionInfoFirmware.Instance.GetNewFWBackupTime());
                }
                else
                {
                    // In normal mode detailMessage stays null, and localizeLbDetail gets null
                    // instead of the detail text.
                    errorLogMessage = PropLocalize.propLiteral.getString((string)StringTable.DecodeText191());
                }
                displayedAction = errorLogMessage;

                // Update Progress status
                UpdatingFWForm.localizeLbAction(displayedAction);
                UpdatingFWForm.localizeLbDetail(detailMessage);

                //Progress bar value change
                if (progresspercentage > 100)
                {
                    // Values above 100 are capped, so 130 shows as 100. Values below 0 are passed
                    // on unchanged.
                    progresspercentage = 100;
                }
                UpdatingFWForm.setProgressValue(progresspercentage);
                // Update forces the form to repaint at once, so the new label and bar value show
                // before the next queued report.
                UpdatingFWForm.Update();

            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception f)
            {
                wzdEllerenException.SetParameter(f.Message);
                wzdEllerenException.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// ワーカー完了時、更新結果に応じて次ページへ進むか、エラーを表示して前ページへ戻る。
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">completion data</param>
        private void EndUpdatingProgress(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException wzdEllerenException = new EllerenException(thisClassName + (string)StringTable.DecodeText161());
            try
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText005());

                // The outcome is read from the shared status, not from the completion arguments,
                // so whatever the worker and ExeFirmwareUpdate last wrote decides the next page.
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {


                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK:
                        // The thread that raised this event is blocked for one second before the
                        // wizard moves to the next page, and the page does not repaint or respond
                        // during that time.
                        Thread.Sleep(1000);                        
                        //次ページ
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        // Every failure case shows a localized message with the shared error title
                        // and an error icon, then sends the wizard one page back.
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText179()), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText180())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText181())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText182())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText183())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;


                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText184())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText185())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText186())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    // The two device-detection cases differ from the others only in using a
                    // warning icon and a separate title.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText187()), PropLocalize.propLiteral.getString((string)StringTable.DecodeText188()), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeText189()), PropLocalize.propLiteral.getString((string)StringTable.DecodeText188()), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;

                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText190())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;


                    // Every status not listed above falls here, including CANCEL and
                    // PARAMETER_RECEIVE_OK, so the wizard shows the general error and goes back.
                    default:
                        MessageBox.Show((PropLocalize.propMessage.getString((string)StringTable.DecodeText165())), PropLocalize.propLiteral.getString((string)StringTable.DecodeText071()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }

            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception e3)
            {
                wzdEllerenException.SetParameter(e3.Message);
                wzdEllerenException.NtErrOutWithDialog();
            }

            finally
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText006());
            }

        }

        /// <summary>
        /// Converts the result code of a completed operation into the firmware update status.
        /// </summary>
        /// <param name="i_Result"> Treatment result</param>
        private void ExeFirmwareUpdate(int i_Result)
        {
            EllerenException wzdEllerenException = new EllerenException(thisClassName + (string)StringTable.DecodeText178());
            try
            {
                // Maps a numeric result to the shared status. For example, -3 sets TRANSFER, so
                // EndUpdatingProgress later shows the transfer-error message and goes back.
                switch (i_Result)
                {
                    // Result Convert
                    case 0:
                        // Result 0 gives PARAMETER_RECEIVE_OK, not UPDATE_OK, and
                        // EndUpdatingProgress advances only on UPDATE_OK.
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
                    // Codes outside 0 to -8 (for example 1 or -9) leave the status as it was.
                    default:
                        break;
                }
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception f)
            {
                wzdEllerenException.SetParameter(f.Message);
                wzdEllerenException.NtErrOutWithDialog();
            }
        }

        /// <summary>
        /// FWUpdateの進捗状況を伝えるプログレスバー
        /// TellProgress to FWUpdate 
        /// </summary>
        /// <param name="value_">progressbar value(%)</param>
        private void UpdateProgressBar(int value_)
        {
            // Writes straight to the form with the same upper cap of 100 as
            // updating_ProgressChanged. It does not take progressBarLock, change the labels or
            // call Update.
            WzdPanelPageProgress updatingFWForm = (WzdPanelPageProgress)form;
            if (value_ > 100)
            {
                value_ = 100;
            }
            // Set progressBar
            updatingFWForm.setProgressValue(value_);            
        }

        /// <summary>
        /// 実行対象機種のパラメーターを保存する
        /// Saves the parameter of an execution object model.
        /// </summary>
        /// <returns>operation result</returns>
        public override bool postProcessing()
        {
            // Becomes true only when all steps finish without an exception. A failed copy
            // therefore returns false and skips the folder cleanup that follows it.
            bool idReturn = false;
            string iml_copyPath = null;
            string fileConcatNameold = null;
            string fileConcatNameNew = null;
            EllerenException wzdEllerenException = new EllerenException(thisClassName + (string)StringTable.DecodeText004());

            try
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText005());

                // If firmware Update is Success, Do.
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK)
                {
                    // When the target takes the IFFWUpdate path, nothing is copied and the
                    // temporary folder is not deleted, even after a successful update.
                    if (!ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate) // IFFWUPDATE is PrinterType is not target.
                    {

                        /************************************/
                        /**       file Copy for CP          */
                        /************************************/
                        iml_copyPath = Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                        // The copy keeps the file name of save_file and puts it in the folder of
                        // the old parameter file, overwriting any file already there.
                        fileConcatNameold = Path.GetFileName(save_file);
                        File.Copy(save_file,
                                            iml_copyPath + (string)StringTable.DecodeText089() + fileConcatNameold, true);

                        // Later steps in this method and SavedParametrFolderPath now refer to the
                        // copy, not to save_file.
                        ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath = iml_copyPath
                                                                                                + (string)StringTable.DecodeText089()
                                                                                                + fileConcatNameold;
                        /**      file Copy for CP end*/

                        if (isPRMEdit==true)
                        {
                            /**************************************/
                            /* PRM save Operation                 */
                            /* Path is include saved prm file is. */
                            /**************************************/
                            iml_copyPath = Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath);
                            // The new PRM file keeps its own name and is copied into the folder of
                            // the old PRM file, with overwrite allowed. NewPRMFileFullPath is then
                            // changed to the copied location.
                            fileConcatNameNew = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath);
                            File.Copy(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath,
                                                iml_copyPath + (string)StringTable.DecodeText089() + fileConcatNameNew, true);

                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = iml_copyPath
                                                                                            + (string)StringTable.DecodeText089()
                                                                                            + fileConcatNameNew;
                        }


                        // Clear ActionInfo.Instance.PrinterCondition.tmpFolder
                        if (Directory.Exists(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder))
                        {
                            // Deleted only after both copies, so any source file inside the
                            // temporary folder can still be read when it is copied. The delete is
                            // recursive.
                            Directory.Delete(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder, true);
                        }

                        //Global PrinterCondition.SavedParametrFolderPath Update.
                        ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath = Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath);
                    }
                }
                else
                {
                    // Falled FW Update, Remove directory.
                    if (Directory.Exists(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder))
                    {
                        // After any status other than UPDATE_OK, only the temporary folder is
                        // removed. The parameter paths stay as they were.
                        Directory.Delete(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder, true);
                    }
                }
                // A missing temporary folder is not an error, because both deletes check
                // Directory.Exists first.
                idReturn = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception e)
            {
                wzdEllerenException.SetParameter(e.Message);
                wzdEllerenException.NtErrOutWithDialog();
            }

            finally
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText006());


            }

            return idReturn;
        }

        /// <summary>
        /// Cancel button Enabled change.
        /// </summary>
        /// <param name="enabled">True or false about Btn is Enabled</param>
        protected void SetCancelEnabled(bool enabled)
        {
            // Casts the inherited form, so it must be called after CreateProgressPage. It also
            // calls SetdefaultActive on the form after changing the button.
            WzdPanelPageProgress processingForm = null;
            processingForm = (WzdPanelPageProgress)form;
            processingForm.cancelbtnEnabled(enabled);
            processingForm.SetdefaultActive();
        }

        /// <summary>
        /// Handles an event of the progress page.
        /// The cancel click disables the cancel button and clears the new PRM file path.
        /// </summary>
        /// <param name="eventID">event id</param>
        /// <param name="sender">event source</param>
        /// <param name="e">event data</param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException wzdEllerenException = new EllerenException(thisClassName + (string)StringTable.DecodeText039());
            try
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText005());
                // Only the cancel-click event disables the button and clears NewPRMFileFullPath.
                // Other event ids do nothing inside the try block.
                if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                    SetCancelEnabled(false);
                    // Clearing this path means a later PRM copy in postProcessing has no file name
                    // to work with.
                    ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = null;
                }
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (Exception f)
            {
                wzdEllerenException.SetParameter(f.Message);
                wzdEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                wzdEllerenException.NtLogOut(1, (string)StringTable.DecodeText006());
                // This runs in finally, so every event that reaches this method sets the status to
                // CANCEL, whatever its id and even if handling threw. After that,
                // TryReportProgress returns false, and EndUpdatingProgress takes its default
                // branch unless the status is written again.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }

        /// <summary>
        /// Builds the label of the new firmware version.
        /// </summary>
        /// <returns>version label</returns>
        protected string BuildVersionLabel()
        {
            // Example: "3.07" splits into "3" and "07". "07" parses to 7, and the label is "3"
            // followed by 7 put into the format string from StringTable.
            string romVersion = ActionInfoFirmware.Instance.New_romVersion;
            string[] versionParts;
            int minorVersion;
            string versionLabel;
            char[] separators = new char[] { '.' };
            // Only '.' separates the parts. A version with no dot leaves one part, so reading
            // index 1 throws, and this method has no catch to stop the exception reaching the
            // caller.
            versionParts = romVersion.Split(separators);
            // int.Parse drops leading zeros, so "07" and "7" give the same label. A non-numeric
            // second part throws FormatException.
            minorVersion = int.Parse(versionParts[1].ToString());
            // Parts after the second are ignored, so "3.07.1" gives the same label as "3.07".
            versionLabel = versionParts[0] + String.Format((string)StringTable.DecodeText177(), minorVersion);
            return versionLabel;
        }

    }
}
