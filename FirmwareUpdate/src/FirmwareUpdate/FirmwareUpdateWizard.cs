/*
 * Shows a firmware update's progress page and drives its background worker: CreateProgressPage
 * installs the panel, InitializeWorker builds a BackgroundWorker wired to CallBack and two UI
 * handlers, and preProcessing starts it, so these three must run in that order. Progress enters
 * through callbackfunc and ExecuteProgressUpdate, which report it under lockObject until the
 * shared status turns to cancel. Outcome state lives in the ActionInfoFirmware.Instance singleton,
 * and its FirmwareUpdateInforStatus chooses between the next page and an error box followed by
 * back navigation. postProcessing reads the same status to copy new parameter files beside the old
 * ones and delete tmpFolder, and a cancel click forces that status to cancel.
 */
namespace FirmwareUpdate
{
    /// <summary>
    /// Each wizard callback here follows one pattern. It builds a EllerenException labelled with
    /// folderPath and a step name and logs entry at level 1. It then does the work. A EllerenException
    /// failure is shown in its own mode, and any other exception has its message wrapped into the
    /// prepared one. Most steps log exit in a finally block, so entry and exit lines stay paired
    /// whether the step succeeds or fails.
    /// </summary>
    internal class FirmwareUpdateWizard : SolmeBex.AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every log and error text built in this class. It is set once in the
        /// constructor, and the static helpers read it by casting t back to FirmwareUpdateWizard.
        /// </summary>
        private string folderPath;

        /// <summary>
        /// Created by InitializeWorker and started by ExecutePreProcessing. ExecuteProgressUpdate
        /// reports through it, so it must exist before any progress arrives.
        /// </summary>
        private System.ComponentModel.BackgroundWorker callBackgroundWorker;

        private int value;

        /// <summary>
        /// Source path of the new parameter file. After a successful update, ExecutePostProcessing
        /// copies it into the folder of the old parameter file and keeps only its file name.
        /// </summary>
        private string newParametrFileFullPath;

        /// <summary>
        /// Guards the ReportProgress calls in ExecuteProgressUpdate, so progress coming from more
        /// than one thread is queued one call at a time.
        /// </summary>
        private object lockObject;

        private string NewPRMFileFullPath;

        /// <summary>
        /// Chooses the progress text. When true, the detail line carries the backup time; when
        /// false, only the action line is set and the detail is left null.
        /// </summary>
        private bool isIFFWUpdateFile;

        /// <summary>
        /// Cleared when the page is created. While it is set, the next progress event re-enables
        /// cancel and clears it again, so the re-enable happens once for each time the flag is set.
        /// </summary>
        private bool isRebootDisplayed;

        /// <summary>
        /// When true, ExecutePostProcessing also copies the new PRM file beside the old one and
        /// rewrites PrinterCondition.NewPRMFileFullPath to point at the copy.
        /// </summary>
        private bool isBavkProject;

        /// <summary>
        /// Gives every flag a known start value and creates the lock before any progress can be
        /// reported. It also loads three localized action messages from the literal table. The
        /// third message uses the same key as the cancel button text that InitializeWorker sets.
        /// </summary>
        public FirmwareUpdateWizard()
        {
            // Read once here. Every method joins it with its own step name to label its log lines
            // and error dialogs.
            folderPath = (string)StringTable.DecodeSegment111();
            // Must exist before ExecuteProgressUpdate runs, because Monitor.Enter throws
            // ArgumentNullException on a null lock object.
            lockObject = new object();
            waittime = 20;
            waittimes = 15;
            isPrinterAlive = true;
            // The cancel, reboot and copy flags start at false, so a new wizard instance does not
            // inherit state from an earlier run.
            IsCancelClick = false;
            IsDisplayReboot = false;
            IsResultCancel = false;
            IsPrintAlive = false;
            IsCopiedParameters = false;
            IsPrmCopied = false;
            IsBRFcopied = false;
            // Each text is looked up once at construction and stored as a string. A language
            // change after this point does not alter these three messages.
            ActionCallBackMessage1 = ((RenteLio.Localize.AbStrLocalizer)RenteLio.Localize.PropLocalize.propLiteral).getString((string)StringTable.DecodeSegment002());
            ActionCallBackMessage2 = ((RenteLio.Localize.AbStrLocalizer)RenteLio.Localize.PropLocalize.propLiteral).getString((string)StringTable.DecodeSegment003());
            ActionCallBackMessage3 = ((RenteLio.Localize.AbStrLocalizer)RenteLio.Localize.PropLocalize.propLiteral).getString((string)StringTable.DecodeSegment004());
            isLanPrinter = false;
        }

        /// <summary>
        /// Installs a new WzdPanelPageProgress as base.panel and returns true. If it fails, it
        /// shows a dialog, returns false and leaves panel as it was. Every later cast of panel in
        /// InitializeWorker, the handlers, SetCancelEnabled and proc depends on this step having
        /// succeeded.
        /// </summary>
        protected override bool CreateProgressPage()
        {
            bool bRet = false;
            // Built before the try so the catch blocks and the finally can use it. Here it serves
            // as the log writer and, for failures that are not EllerenException, as the error
            // carrier.
            RenteLio.EllerenExcept.EllerenException oExc = new RenteLio.EllerenExcept.EllerenException(FirmwareUpdateWizard.Helpers.JoinMessage(folderPath, (string)StringTable.DecodeSegment044()));
            try
            {
                // Entry log at level 1. The matching exit log in finally runs whether or not the
                // page was created.
                FirmwareUpdateWizard.Helpers.LogOut((object)oExc, 1, (string)StringTable.DecodeSegment006());
                base.panel = new TelriVik.Firmware.WzdPanelPageProgress();
                // Reset for each new page, so a flag left from an earlier page cannot re-enable
                // cancel on the first progress event.
                isRebootDisplayed = false;
                bRet = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                // A EllerenException already carries its own output mode, so it is shown as it is
                // instead of being wrapped into oExc.
                FirmwareUpdateWizard.Helpers.ShowOutWithModeDialog((object)ex);
            }
            catch (System.Exception e)
            {
                // Other exceptions are reduced to their Message and attached to the prepared oExc.
                // The dialog then shows the folderPath label together with that text.
                FirmwareUpdateWizard.Helpers.SetExceptionParameter((object)oExc, FirmwareUpdateWizard.Helpers.GetExceptionMessage((object)e));
                FirmwareUpdateWizard.Helpers.ShowErrorDialog((object)oExc);
            }
            finally
            {
                FirmwareUpdateWizard.Helpers.LogOutOnExit((object)oExc, 1, (string)StringTable.DecodeSegment015());
            }
            return bRet;
        }

        /// <summary>
        /// Creates the worker, attaches its three handlers and prepares the panel texts. It does
        /// not start the worker; ExecutePreProcessing does that later. If a step fails it shows a
        /// dialog and returns false, and callBackgroundWorker may then exist with only some of its
        /// handlers attached.
        /// </summary>
        protected override bool InitializeWorker()
        {
            bool bRet = false;
            TelriVik.Firmware.WzdPanelPageProgress wPanel = null;
            RenteLio.EllerenExcept.EllerenException oExc = new RenteLio.EllerenExcept.EllerenException(FirmwareUpdateWizard.Helpers.JoinStartMessage(folderPath, (string)StringTable.DecodeSegment042()));
            try
            {
                FirmwareUpdateWizard.Helpers.LogOutOnStart((object)oExc, 1, (string)StringTable.DecodeSegment006());
                // Each run creates a new worker that replaces the earlier one. The handlers
                // attached below go only to this new instance.
                callBackgroundWorker = new System.ComponentModel.BackgroundWorker();
                // Must be true before any ReportProgress call. While it is false, BackgroundWorker
                // throws InvalidOperationException from ExecuteProgressUpdate.
                FirmwareUpdateWizard.Helpers.SetWorkerReportsProgress((object)callBackgroundWorker, true);
                // CallBack runs on a thread-pool thread once the worker starts. The other two
                // handlers are raised through the synchronization context captured at
                // RunWorkerAsync, so they run on the UI thread when the worker is started from
                // there, which lets them touch the panel.
                FirmwareUpdateWizard.Helpers.AddDoWorkHandler((object)callBackgroundWorker, (object)new System.ComponentModel.DoWorkEventHandler(CallBack));
                FirmwareUpdateWizard.Helpers.AddRunWorkerCompletedHandler((object)callBackgroundWorker, (object)new System.ComponentModel.RunWorkerCompletedEventHandler(CallBackCompleted));
                FirmwareUpdateWizard.Helpers.AddProgressChangedHandler((object)callBackgroundWorker, (object)new System.ComponentModel.ProgressChangedEventHandler(CallBackProgressChanged));
                // The cast throws InvalidCastException, caught below, if CreateProgressPage has
                // not installed a WzdPanelPageProgress.
                wPanel = (TelriVik.Firmware.WzdPanelPageProgress)FirmwareUpdateWizard.Helpers.GetWizardProgressPage((object)this);
                // Cancel button text and the first action text come from the literal table. The
                // detail line and both page messages start empty.
                wPanel.localizebtnCancel(FirmwareUpdateWizard.Helpers.LocalizeButtonText(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer(), (string)StringTable.DecodeSegment004()));
                wPanel.localizeLbAction(FirmwareUpdateWizard.Helpers.LocalizeActionText(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer2(), (string)StringTable.DecodeSegment102()));
                wPanel.localizeLbDetail("");
                wPanel.localizeLbPageMsg1("");
                wPanel.localizeLbPageMsg2("");
                // Cancel starts hidden and disabled. SetCancelEnabled later changes only the
                // enabled state, never visibility.
                wPanel.cancelbtnVisible(false);
                wPanel.cancelbtnEnabled(false);
                // Last step before success. If anything above throws, the panel never receives the
                // wizard reference and bRet stays false.
                wPanel.setWzdCtrlInstance(this);
                bRet = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                FirmwareUpdateWizard.Helpers.ShowOutWithModeDialog2((object)ex);
            }
            catch (System.Exception e)
            {
                FirmwareUpdateWizard.Helpers.SetExceptionParameter2((object)oExc, FirmwareUpdateWizard.Helpers.GetExceptionMessage2((object)e));
                FirmwareUpdateWizard.Helpers.ShowErrorDialog2((object)oExc);
            }
            finally
            {
                FirmwareUpdateWizard.Helpers.LogOutOnExit2((object)oExc, 1, (string)StringTable.DecodeSegment015());
            }
            return bRet;
        }

        /// <summary>
        /// Delegates to ExecutePreProcessing, which starts the worker. It returns false when the
        /// worker could not be started.
        /// </summary>
        public override bool preProcessing()
        {
            return FirmwareUpdateWizard.Helpers.ExecutePreProcessing((object)this);
        }

        /// <summary>
        /// Delegates to ExecutePostProcessing, which reads the final status and either moves the
        /// new files into place or only removes tmpFolder.
        /// </summary>
        public override bool postProcessing()
        {
            return FirmwareUpdateWizard.Helpers.ExecutePostProcessing((object)this);
        }

        /// <summary>
        /// Progress entry taking a percentage. It returns true while the status is not cancel; once
        /// the status is cancel it reports nothing and returns false.
        /// </summary>
        public bool callbackfunc(int x)
        {
            return FirmwareUpdateWizard.Helpers.ExecuteProgressUpdate((object)this, x);
        }

        /// <summary>
        /// Turns each reported percentage into panel changes. If isRebootDisplayed is set, it
        /// re-enables cancel once, then picks the action and detail text by isIFFWUpdateFile, caps
        /// the value at 100 and repaints. Errors are shown in a dialog. Unlike the other steps,
        /// this handler writes no exit log.
        /// </summary>
        private void CallBackProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            TelriVik.Firmware.WzdPanelPageProgress wPanel = null;
            string tmpActionValue = null;
            string tmpDetail = null;
            string tmpArea = null;
            int p;
            RenteLio.EllerenExcept.EllerenException oExc = new RenteLio.EllerenExcept.EllerenException(FirmwareUpdateWizard.Helpers.JoinStartMessage6(folderPath, (string)StringTable.DecodeSegment032()));
            try
            {
                wPanel = (TelriVik.Firmware.WzdPanelPageProgress)FirmwareUpdateWizard.Helpers.GetWizardProgressPage3((object)this);
                FirmwareUpdateWizard.Helpers.LogOutOnStart5((object)oExc, 1, (string)StringTable.DecodeSegment006());
                // Runs once per setting of the flag, which is cleared right after cancel is
                // enabled, so later progress events leave the button alone.
                if (isRebootDisplayed)
                {
                    SetCancelEnabled(true);
                    isRebootDisplayed = false;
                }
                wPanel = (TelriVik.Firmware.WzdPanelPageProgress)FirmwareUpdateWizard.Helpers.GetWizardProgressPage4((object)this);
                // The value is whatever ExecuteProgressUpdate passed to ReportProgress, so it may
                // lie above 100 or below zero.
                p = FirmwareUpdateWizard.Helpers.GetProgressPercentage((object)e);
                // When isIFFWUpdateFile is set, the detail line is a localized prefix followed by
                // a localized format whose placeholder is filled with GetNewFWBackupTime.
                // string.Format throws FormatException if that format names an index above 0, and
                // the catch below turns that into a dialog.
                if (isIFFWUpdateFile)
                {
                    tmpArea = FirmwareUpdateWizard.Helpers.LocalizeText3(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer5(), (string)StringTable.DecodeSegment100());
                    tmpDetail = FirmwareUpdateWizard.Helpers.JoinStartMessage7(FirmwareUpdateWizard.Helpers.LocalizeText4(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer6(), (string)StringTable.DecodeSegment101()), FirmwareUpdateWizard.Helpers.FormatText9(FirmwareUpdateWizard.Helpers.LocalizeText5(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer7(), (string)StringTable.DecodeSegment034()), (object)TelriVik.Firmware.ActionInfoFirmware.Instance.GetNewFWBackupTime()));
                }
                else
                {
                    // In this branch only the action text changes. tmpDetail stays null and is
                    // passed to the panel as it is.
                    tmpArea = FirmwareUpdateWizard.Helpers.LocalizeText6(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer8(), (string)StringTable.DecodeSegment102());
                }
                tmpActionValue = tmpArea;
                wPanel.localizeLbAction(tmpActionValue);
                wPanel.localizeLbDetail(tmpDetail);
                // Values above 100 are cut to 100; for example, 130 becomes 100. Negative values
                // pass through unchanged.
                if (p > 100)
                {
                    p = 100;
                }
                wPanel.setProgressValue(p);
                // Control.Update repaints invalidated areas at once, so the new value appears
                // without waiting for the message loop.
                FirmwareUpdateWizard.Helpers.UpdateControl((object)wPanel);
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                FirmwareUpdateWizard.Helpers.ShowOutWithModeDialog6((object)ex);
            }
            catch (System.Exception e2)
            {
                FirmwareUpdateWizard.Helpers.SetExceptionParameter6((object)oExc, FirmwareUpdateWizard.Helpers.GetExceptionMessage6((object)e2));
                FirmwareUpdateWizard.Helpers.ShowErrorDialog6((object)oExc);
            }
        }

        /// <summary>
        /// Runs once after the worker ends and chooses what follows from FirmwareUpdateInforStatus
        /// alone. RunWorkerCompletedEventArgs, including any error thrown by CallBack, is not read.
        /// DW_FWUP_STATUS_UPDATE_OK moves to the next page; every other status shows a modal box
        /// and then moves back.
        /// </summary>
        private void CallBackCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            RenteLio.EllerenExcept.EllerenException oExc = new RenteLio.EllerenExcept.EllerenException(FirmwareUpdateWizard.Helpers.JoinStartMessage8(folderPath, (string)StringTable.DecodeSegment021()));
            try
            {
                FirmwareUpdateWizard.Helpers.LogOutOnStart6((object)oExc, 1, (string)StringTable.DecodeSegment006());
                // The status is read from the shared singleton at this moment, so whichever of
                // CallBack, setActionValue or HandleEvent wrote it last decides the branch.
                switch (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK:
                        // Blocks this thread for one second before moving on. When the worker was
                        // started from the UI thread, the window stops responding for that second.
                        FirmwareUpdateWizard.Helpers.SleepThread3(1000);
                        // doNextEvent is the only forward path in this switch. Every other branch
                        // calls doBackEvent after its message.
                        FirmwareUpdateWizard.Helpers.DoNextEvent(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                        // Each failure branch takes its body text from the message table and its
                        // caption from the literal table, offers OK only with the Hand icon, and
                        // then steps back. MessageBox.Show blocks until the user closes it, so
                        // navigation waits for that click.
                        FirmwareUpdateWizard.Helpers.ShowMessageBox(FirmwareUpdateWizard.Helpers.LocalizeText7(FirmwareUpdateWizard.Helpers.GetMessageLocalizer(), (string)StringTable.DecodeSegment026()), FirmwareUpdateWizard.Helpers.LocalizeText8(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer9(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt2());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox2(FirmwareUpdateWizard.Helpers.LocalizeText9(FirmwareUpdateWizard.Helpers.GetMessageLocalizer2(), (string)StringTable.DecodeSegment027()), FirmwareUpdateWizard.Helpers.LocalizeText10(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer10(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent2(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt3());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox3(FirmwareUpdateWizard.Helpers.LocalizeText11(FirmwareUpdateWizard.Helpers.GetMessageLocalizer3(), (string)StringTable.DecodeSegment028()), FirmwareUpdateWizard.Helpers.LocalizeText12(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer11(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent3(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt4());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox4(FirmwareUpdateWizard.Helpers.LocalizeText13(FirmwareUpdateWizard.Helpers.GetMessageLocalizer4(), (string)StringTable.DecodeSegment094()), FirmwareUpdateWizard.Helpers.LocalizeText14(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer12(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent4(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt5());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox5(FirmwareUpdateWizard.Helpers.LocalizeText15(FirmwareUpdateWizard.Helpers.GetMessageLocalizer5(), (string)StringTable.DecodeSegment095()), FirmwareUpdateWizard.Helpers.LocalizeText16(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer13(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent5(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt6());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox6(FirmwareUpdateWizard.Helpers.LocalizeText17(FirmwareUpdateWizard.Helpers.GetMessageLocalizer6(), (string)StringTable.DecodeSegment096()), FirmwareUpdateWizard.Helpers.LocalizeText18(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer14(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent6(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt7());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox7(FirmwareUpdateWizard.Helpers.LocalizeText19(FirmwareUpdateWizard.Helpers.GetMessageLocalizer7(), (string)StringTable.DecodeSegment097()), FirmwareUpdateWizard.Helpers.LocalizeText20(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer15(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent7(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt8());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox8(FirmwareUpdateWizard.Helpers.LocalizeText21(FirmwareUpdateWizard.Helpers.GetMessageLocalizer8(), (string)StringTable.DecodeSegment098()), FirmwareUpdateWizard.Helpers.LocalizeText22(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer16(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent8(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt9());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        // The two device lookup results use the Exclamation icon and a different
                        // caption key from the other failures, but they still step back
                        // afterwards.
                        FirmwareUpdateWizard.Helpers.ShowMessageBox9(FirmwareUpdateWizard.Helpers.LocalizeText23(FirmwareUpdateWizard.Helpers.GetMessageLocalizer9(), (string)StringTable.DecodeSegment029()), FirmwareUpdateWizard.Helpers.LocalizeText24(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer17(), (string)StringTable.DecodeSegment030()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        FirmwareUpdateWizard.Helpers.DoBackEvent9(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt10());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox10(FirmwareUpdateWizard.Helpers.LocalizeText25(FirmwareUpdateWizard.Helpers.GetMessageLocalizer10(), (string)StringTable.DecodeSegment031()), FirmwareUpdateWizard.Helpers.LocalizeText26(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer18(), (string)StringTable.DecodeSegment030()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        FirmwareUpdateWizard.Helpers.DoBackEvent10(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt11());
                        break;
                    case TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox11(FirmwareUpdateWizard.Helpers.LocalizeText27(FirmwareUpdateWizard.Helpers.GetMessageLocalizer11(), (string)StringTable.DecodeSegment099()), FirmwareUpdateWizard.Helpers.LocalizeText28(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer19(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent11(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt12());
                        break;
                    // Any status without its own case lands here. That includes
                    // DW_FWUP_STATUS_CANCEL written by HandleEvent and
                    // DW_FWUP_STATUS_PARAMETER_RECEIVE_OK set by setActionValue for code 0.
                    default:
                        FirmwareUpdateWizard.Helpers.ShowMessageBox12(FirmwareUpdateWizard.Helpers.LocalizeText29(FirmwareUpdateWizard.Helpers.GetMessageLocalizer12(), (string)StringTable.DecodeSegment080()), FirmwareUpdateWizard.Helpers.LocalizeText30(FirmwareUpdateWizard.Helpers.GetLiteralLocalizer20(), (string)StringTable.DecodeSegment025()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        FirmwareUpdateWizard.Helpers.DoBackEvent12(FirmwareUpdateWizard.Helpers.GetMainFormInterrupt13());
                        break;
                }
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                FirmwareUpdateWizard.Helpers.ShowOutWithModeDialog7((object)ex);
            }
            catch (System.Exception e2)
            {
                FirmwareUpdateWizard.Helpers.SetExceptionParameter7((object)oExc, FirmwareUpdateWizard.Helpers.GetExceptionMessage7((object)e2));
                FirmwareUpdateWizard.Helpers.ShowErrorDialog7((object)oExc);
            }
            finally
            {
                FirmwareUpdateWizard.Helpers.LogOutOnExit6((object)oExc, 1, (string)StringTable.DecodeSegment015());
            }
        }

        /// <summary>
        /// Maps a numeric result code onto FirmwareUpdateInforStatus: 0 becomes
        /// PARAMETER_RECEIVE_OK, and -1 through -8 each become one failure status. For example, -3
        /// sets DW_FWUP_STATUS_TRANSFER, which CallBackCompleted later shows with its own message.
        /// Any other code leaves the status unchanged.
        /// </summary>
        private void setActionValue(int value)
        {
            // oExc is only used if the assignment throws. This method writes no entry or exit log.
            RenteLio.EllerenExcept.EllerenException oExc = new RenteLio.EllerenExcept.EllerenException(FirmwareUpdateWizard.Helpers.JoinStartMessage9(folderPath, (string)StringTable.DecodeSegment093()));
            try
            {
                int num = value;
                switch (num)
                {
                    // Zero is the only success code mapped here, and it maps to a parameter
                    // status, not to DW_FWUP_STATUS_UPDATE_OK.
                    case 0:
                        TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
                        break;
                    // Codes -1 to -8 match the failure cases in CallBackCompleted in the same
                    // order, from PROTOPENNG through PARAMETER_RECEIVEDATA_NG.
                    case -1:
                        TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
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
                    case -5:
                        TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA;
                        break;
                    case -6:
                        TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG;
                        break;
                    case -7:
                        TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH;
                        break;
                    case -8:
                        TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG;
                        break;
                }
            }
            catch (RenteLio.EllerenExcept.EllerenException ex)
            {
                FirmwareUpdateWizard.Helpers.ShowOutWithModeDialog8((object)ex);
            }
            catch (System.Exception e2)
            {
                FirmwareUpdateWizard.Helpers.SetExceptionParameter8((object)oExc, FirmwareUpdateWizard.Helpers.GetExceptionMessage8((object)e2));
                FirmwareUpdateWizard.Helpers.ShowErrorDialog8((object)oExc);
            }
        }

        /// <summary>
        /// Sets the bar directly with the same cap as the progress handler, so 250 shows as 100.
        /// Because it touches the panel itself, it must run on the thread that owns the panel.
        /// ExecuteProgressUpdate, by contrast, goes through the worker.
        /// </summary>
        private void proc(int value)
        {
            TelriVik.Firmware.WzdPanelPageProgress wPanel = null;
            wPanel = (TelriVik.Firmware.WzdPanelPageProgress)FirmwareUpdateWizard.Helpers.GetWizardProgressPage5((object)this);
            if (value > 100)
            {
                value = 100;
            }
            wPanel.setProgressValue(value);
        }

        /// <summary>
        /// Enables or disables the cancel button, then calls SetdefaultActive on the panel.
        /// HandleEvent passes false on a cancel click; the progress handler passes true when
        /// isRebootDisplayed is set.
        /// </summary>
        protected void SetCancelEnabled(bool DoCtrl)
        {
            TelriVik.Firmware.WzdPanelPageProgress wPanel = null;
            wPanel = (TelriVik.Firmware.WzdPanelPageProgress)FirmwareUpdateWizard.Helpers.GetWizardProgressPage6((object)this);
            wPanel.cancelbtnEnabled(DoCtrl);
            wPanel.SetdefaultActive();
        }

        /// <summary>
        /// Entry point for panel events. Every event goes to HandleEvent, which ends by setting the
        /// status to cancel whatever the event id.
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, System.EventArgs e)
        {
            FirmwareUpdateWizard.Helpers.HandleEvent((object)this, eventID, sender, (object)e);
        }

        /// <summary>
        /// Builds a version text from New_romVersion. It takes the part before the first dot, then
        /// parses the second part as an int and formats it with a fixed format. For "2.05" the
        /// parts are "2" and "05", the int is 5, and the result is "2" followed by 5 formatted.
        /// Parts after a second dot are ignored.
        /// </summary>
        protected string GetNextRomVersion()
        {
            string str1 = TelriVik.Firmware.ActionInfoFirmware.Instance.New_romVersion;
            // A version without a dot gives a one-element array, so text1[1] throws
            // IndexOutOfRangeException, and a null version throws NullReferenceException. There is
            // no try block here, so either exception reaches the caller.
            string[] text1 = FirmwareUpdateWizard.Helpers.SplitText2((object)str1, new char[1] { '.' });
            // int.Parse drops leading zeros and throws on bad input: "05" gives 5, "0a" throws
            // FormatException, and a value beyond Int32 range throws OverflowException.
            int result1 = FirmwareUpdateWizard.Helpers.ParseInt2(FirmwareUpdateWizard.Helpers.ToText12((object)text1[1]));
            string str = FirmwareUpdateWizard.Helpers.JoinStartMessage11(text1[0], FirmwareUpdateWizard.Helpers.FormatText10((string)StringTable.DecodeSegment092(), (object)result1));
            return str;
        }
        /// <summary>
        /// Static one-line wrappers around framework and library calls. They take object and cast
        /// inside, so a wrong runtime type surfaces here as InvalidCastException. Many come in
        /// numbered copies with identical bodies. The Execute methods and HandleEvent at the end
        /// hold the wizard logic and reach private instance state by casting t to
        /// FirmwareUpdateWizard.
        /// </summary>
        internal class Helpers
        {
            public Helpers()
            {
            }

            /// <summary>
            /// Plain concatenation. C# treats a null operand as empty, so a null folderPath yields
            /// just the step name.
            /// </summary>
            internal static string JoinMessage(string p0, string p1)
            {
                return p0 + p1;
            }

            /// <summary>
            /// Forwards the level and text to NtLogOut on the exception object, so p0 must be a
            /// EllerenException.
            /// </summary>
            internal static void LogOut(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Shows the exception according to its own output mode and returns the dialog result,
            /// which every caller here ignores.
            /// </summary>
            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            /// <summary>
            /// Reads only Message, so the stack trace and inner exceptions never reach the dialog.
            /// </summary>
            internal static string GetExceptionMessage(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            /// <summary>
            /// Attaches one text parameter to the prepared exception before it is shown.
            /// </summary>
            internal static void SetExceptionParameter(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            /// <summary>
            /// Shows the prepared exception as an error dialog. Callers discard the result.
            /// </summary>
            internal static System.Windows.Forms.DialogResult ShowErrorDialog(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            internal static void LogOutOnExit(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Same concatenation as JoinMessage, used to label the worker setup step with
            /// folderPath.
            /// </summary>
            internal static string JoinStartMessage(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnStart(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Called once in InitializeWorker, on a new worker that has not yet started.
            /// </summary>
            internal static void SetWorkerReportsProgress(object p0, bool p1)
            {
                ((System.ComponentModel.BackgroundWorker)p0).WorkerReportsProgress = p1;
            }

            /// <summary>
            /// Handlers added with += accumulate, so adding the same one twice to a worker would
            /// run CallBack twice for each start.
            /// </summary>
            internal static void AddDoWorkHandler(object p0, object p1)
            {
                ((System.ComponentModel.BackgroundWorker)p0).DoWork += (System.ComponentModel.DoWorkEventHandler)p1;
            }

            /// <summary>
            /// RunWorkerCompleted fires once per RunWorkerAsync call, after DoWork returns or
            /// throws.
            /// </summary>
            internal static void AddRunWorkerCompletedHandler(object p0, object p1)
            {
                ((System.ComponentModel.BackgroundWorker)p0).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)p1;
            }

            /// <summary>
            /// ProgressChanged fires once per ReportProgress call, through the same captured
            /// context as completion.
            /// </summary>
            internal static void AddProgressChangedHandler(object p0, object p1)
            {
                ((System.ComponentModel.BackgroundWorker)p0).ProgressChanged += (System.ComponentModel.ProgressChangedEventHandler)p1;
            }

            /// <summary>
            /// Returns the base panel as object. Callers cast it to WzdPanelPageProgress, which
            /// throws if another page type is installed.
            /// </summary>
            internal static object GetWizardProgressPage(object p0)
            {
                return ((SolmeBex.AbWzdCtrl)p0).panel;
            }

            /// <summary>
            /// propLiteral supplies labels and captions. Message box bodies come from propMessage,
            /// which GetMessageLocalizer returns.
            /// </summary>
            internal static object GetLiteralLocalizer()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            /// <summary>
            /// Looks up a key in the given localizer, so p0 must derive from AbStrLocalizer.
            /// </summary>
            internal static string LocalizeButtonText(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer2()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeActionText(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            /// <summary>
            /// Same body as ShowOutWithModeDialog; used by the catch in InitializeWorker.
            /// </summary>
            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog2(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage2(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter2(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog2(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            internal static void LogOutOnExit2(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Labels the pre-processing step in ExecutePreProcessing.
            /// </summary>
            internal static string JoinStartMessage2(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnStart2(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Used by ExecutePreProcessing. Its cast there fails before the worker starts if the
            /// panel is of another type.
            /// </summary>
            internal static object GetWizardProgressPage2(object p0)
            {
                return ((SolmeBex.AbWzdCtrl)p0).panel;
            }

            internal static object GetLiteralLocalizer3()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText1(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer4()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText2(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            /// <summary>
            /// RunWorkerAsync throws InvalidOperationException while the worker is already busy,
            /// and a null worker gives NullReferenceException. ExecutePreProcessing catches both
            /// and returns false.
            /// </summary>
            internal static void RunWorker(object p0)
            {
                ((System.ComponentModel.BackgroundWorker)p0).RunWorkerAsync();
            }

            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog3(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage3(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter3(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog3(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            internal static void LogOutOnExit3(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Labels the post-processing step in ExecutePostProcessing.
            /// </summary>
            internal static string JoinStartMessage3(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnStart3(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Returns null for a root path or a null input. The path joins then treat that null as
            /// empty, so the target would begin with the joined fixed text.
            /// </summary>
            internal static string GetDirectoryPath(string p0)
            {
                return System.IO.Path.GetDirectoryName(p0);
            }

            /// <summary>
            /// Takes the text after the last directory separator, so D\new.x gives new.x. A null
            /// input returns null.
            /// </summary>
            internal static string GetFileNameOf(string p0)
            {
                return System.IO.Path.GetFileName(p0);
            }

            /// <summary>
            /// Joins folder, fixed text and file name by plain concatenation, with no check for a
            /// doubled or missing separator.
            /// </summary>
            internal static string JoinPathParts(string p0, string p1, string p2)
            {
                return p0 + p1 + p2;
            }

            /// <summary>
            /// With p2 true, an existing target is overwritten. A missing source or target folder
            /// throws, and ExecutePostProcessing turns that into a dialog.
            /// </summary>
            internal static void CopyFile(string p0, string p1, bool p2)
            {
                System.IO.File.Copy(p0, p1, p2);
            }

            internal static string JoinPathParts2(string p0, string p1, string p2)
            {
                return p0 + p1 + p2;
            }

            /// <summary>
            /// Applied to OldPRMFileFullPath to find the folder that receives the new PRM file.
            /// </summary>
            internal static string GetDirectoryPath2(string p0)
            {
                return System.IO.Path.GetDirectoryName(p0);
            }

            internal static string GetFileNameOf2(string p0)
            {
                return System.IO.Path.GetFileName(p0);
            }

            internal static string JoinPathParts3(string p0, string p1, string p2)
            {
                return p0 + p1 + p2;
            }

            internal static void CopyFile2(string p0, string p1, bool p2)
            {
                System.IO.File.Copy(p0, p1, p2);
            }

            internal static string JoinPathParts4(string p0, string p1, string p2)
            {
                return p0 + p1 + p2;
            }

            /// <summary>
            /// Returns false for null, empty or inaccessible paths instead of throwing, so the
            /// delete after it only runs on a folder that was found.
            /// </summary>
            internal static bool DirectoryExists(string p0)
            {
                return System.IO.Directory.Exists(p0);
            }

            /// <summary>
            /// With p1 true, the folder is removed with all its contents. A file held open inside
            /// it makes the call throw IOException.
            /// </summary>
            internal static void DeleteDirectory(string p0, bool p1)
            {
                System.IO.Directory.Delete(p0, p1);
            }

            /// <summary>
            /// Applied to the new parameter path set just before, so it returns the old parameter
            /// folder that now holds the copy.
            /// </summary>
            internal static string GetDirectoryPath3(string p0)
            {
                return System.IO.Path.GetDirectoryName(p0);
            }

            /// <summary>
            /// Guards the delete in the branch that only cleans up.
            /// </summary>
            internal static bool DirectoryExists2(string p0)
            {
                return System.IO.Directory.Exists(p0);
            }

            internal static void DeleteDirectory2(string p0, bool p1)
            {
                System.IO.Directory.Delete(p0, p1);
            }

            /// <summary>
            /// Same body as ShowOutWithModeDialog; used by the catch in ExecutePostProcessing.
            /// </summary>
            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog4(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage4(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter4(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog4(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            internal static void LogOutOnExit4(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Monitor.Enter with a ref flag sets the flag to true only once the lock is held, so
            /// the finally in ExecuteProgressUpdate releases exactly when the lock was taken.
            /// </summary>
            internal static void EnterMonitor(object p0, ref bool p1)
            {
                System.Threading.Monitor.Enter(p0, ref p1);
            }

            /// <summary>
            /// Posts ProgressChanged to the worker's captured context and returns without waiting
            /// for the handler to run.
            /// </summary>
            internal static void ReportWorkerProgress(object p0, int p1)
            {
                ((System.ComponentModel.BackgroundWorker)p0).ReportProgress(p1);
            }

            /// <summary>
            /// Releasing a lock this thread does not hold throws SynchronizationLockException,
            /// which is why a lockTaken check comes before it.
            /// </summary>
            internal static void ExitMonitor(object p0)
            {
                System.Threading.Monitor.Exit(p0);
            }

            internal static string JoinStartMessage4(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnStart4(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            internal static void ReportWorkerProgress2(object p0, int p1)
            {
                ((System.ComponentModel.BackgroundWorker)p0).ReportProgress(p1);
            }

            /// <summary>
            /// Blocks the calling thread for p0 milliseconds.
            /// </summary>
            internal static void SleepThread(int p0)
            {
                System.Threading.Thread.Sleep(p0);
            }

            /// <summary>
            /// Splitting "1.2.3" on '.' gives three parts. A string with no separator gives one
            /// element, and empty parts are kept.
            /// </summary>
            internal static string[] SplitText(object p0, char[] p1)
            {
                return ((string)p0).Split(p1);
            }

            /// <summary>
            /// Throws NullReferenceException for a null argument.
            /// </summary>
            internal static string ToText(object p0)
            {
                return p0.ToString();
            }

            internal static int ParseInt(string p0)
            {
                return int.Parse(p0);
            }

            /// <summary>
            /// Throws FormatException when the format names an index above 0, and
            /// ArgumentNullException for a null format.
            /// </summary>
            internal static string FormatText(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            internal static string JoinStartMessage5(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static string FormatText2(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            /// <summary>
            /// Library output-mode constant, passed together with a message to the two-argument
            /// SetParameter.
            /// </summary>
            internal static int GetOutModeErrOut()
            {
                return RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT;
            }

            /// <summary>
            /// Two-argument SetParameter taking an int such as OUT_MODE_ERROUT and a text.
            /// </summary>
            internal static void SetExceptionParameterWithCode(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1, p2);
            }

            /// <summary>
            /// Local time, so the result shifts with the machine's time zone and clock changes.
            /// </summary>
            internal static System.DateTime GetCurrentTime()
            {
                return System.DateTime.Now;
            }

            internal static string GetFirmwareParameterExtension()
            {
                return RenteLio.ComConst.AbComConst.FIRMWARE_PARAMETER_EXTENSION;
            }

            /// <summary>
            /// Null elements count as empty, so {"a", null, "b"} gives "ab".
            /// </summary>
            internal static string ConcatTextArray(string[] p0)
            {
                return string.Concat(p0);
            }

            internal static string JoinPathParts5(string p0, string p1, string p2)
            {
                return p0 + p1 + p2;
            }

            internal static bool DirectoryExists3(string p0)
            {
                return System.IO.Directory.Exists(p0);
            }

            internal static string JoinPathParts6(string p0, string p1, string p2)
            {
                return p0 + p1 + p2;
            }

            /// <summary>
            /// Creates every missing folder on the path and returns its DirectoryInfo. A folder
            /// that already exists is not an error.
            /// </summary>
            internal static object CreateDirectory(string p0)
            {
                return System.IO.Directory.CreateDirectory(p0);
            }

            internal static string GetFirmwarePrmExtension()
            {
                return RenteLio.ComConst.AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION;
            }

            internal static string ConcatTextArray2(string[] p0)
            {
                return string.Concat(p0);
            }

            /// <summary>
            /// Culture-sensitive search that returns -1 when the text is absent and 0 for an empty
            /// search text.
            /// </summary>
            internal static int IndexOfText(object p0, string p1)
            {
                return ((string)p0).IndexOf(p1);
            }

            /// <summary>
            /// Returns one of the two com-type constants; GetComTypeWq returns the other.
            /// </summary>
            internal static int GetComTypeXp()
            {
                return RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_XP;
            }

            /// <summary>
            /// Passes the com type, two strings and an int straight to the library and returns its
            /// int result unchanged.
            /// </summary>
            internal static int GetPrmMainFunction(int p0, string p1, string p2, int p3)
            {
                return RenteLio.NtComDll.NtComDllCtrl.GetPRMMainFunction(p0, p1, p2, p3);
            }

            internal static int GetComTypeWq()
            {
                return RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_WQ;
            }

            internal static int GetPrmMainFunction2(int p0, string p1, string p2, int p3)
            {
                return RenteLio.NtComDll.NtComDllCtrl.GetPRMMainFunction(p0, p1, p2, p3);
            }

            internal static int IndexOfText2(object p0, string p1)
            {
                return ((string)p0).IndexOf(p1);
            }

            internal static int GetComTypeXp2()
            {
                return RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_XP;
            }

            /// <summary>
            /// p5 is cast to the library's callback delegate type, so any other delegate or object
            /// throws InvalidCastException here.
            /// </summary>
            internal static int BackUpParameters(int p0, int p1, string p2, string p3, string p4, object p5)
            {
                return RenteLio.NtComDll.NtComDllCtrl.BackUpParametersFunction(p0, p1, p2, p3, p4, (RenteLio.NtComDll.NtComDllCtrl.callback)p5);
            }

            internal static int GetComTypeWq2()
            {
                return RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_WQ;
            }

            internal static int BackUpParameters2(int p0, int p1, string p2, string p3, string p4, object p5)
            {
                return RenteLio.NtComDll.NtComDllCtrl.BackUpParametersFunction(p0, p1, p2, p3, p4, (RenteLio.NtComDll.NtComDllCtrl.callback)p5);
            }

            internal static string FormatText3(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            internal static int GetOutModeErrOut2()
            {
                return RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetExceptionParameterWithCode2(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1, p2);
            }

            /// <summary>
            /// Each object must be a StringBuilder. The ref int is passed through, so a value the
            /// library writes to it reaches the caller's variable.
            /// </summary>
            internal static int GetRefreshedStatus(int p0, string p1, object p2, object p3, object p4, ref int p5, object p6, object p7)
            {
                return RenteLio.NtComDll.NtComDllCtrl.GetRefreshedStatus(p0, p1, (System.Text.StringBuilder)p2, (System.Text.StringBuilder)p3, (System.Text.StringBuilder)p4, ref p5, (System.Text.StringBuilder)p6, (System.Text.StringBuilder)p7);
            }

            internal static string FormatText4(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            internal static int GetOutModeErrOut3()
            {
                return RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetExceptionParameterWithCode3(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1, p2);
            }

            internal static string ToText2(object p0)
            {
                return p0.ToString();
            }

            internal static string ToText3(object p0)
            {
                return p0.ToString();
            }

            internal static string ToText4(object p0)
            {
                return p0.ToString();
            }

            /// <summary>
            /// Ordinal value comparison. Two nulls compare equal, and null never equals a non-null
            /// string.
            /// </summary>
            internal static bool TextEquals(string p0, string p1)
            {
                return p0 == p1;
            }

            internal static string ToText5(object p0)
            {
                return p0.ToString();
            }

            internal static bool TextEquals2(string p0, string p1)
            {
                return p0 == p1;
            }

            internal static int GetOutModeErrOut4()
            {
                return RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetExceptionParameterWithCode4(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1, p2);
            }

            internal static string ToText6(object p0)
            {
                return p0.ToString();
            }

            internal static string FormatText5(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            internal static string JoinPathParts7(string p0, string p1, string p2)
            {
                return p0 + p1 + p2;
            }

            internal static bool TextEquals3(string p0, string p1)
            {
                return p0 == p1;
            }

            internal static string ToText7(object p0)
            {
                return p0.ToString();
            }

            /// <summary>
            /// Null arguments become empty and the others go through ToString, so ("v", 2, null)
            /// gives "v2".
            /// </summary>
            internal static string ConcatObjects(object p0, object p1, object p2)
            {
                return string.Concat(p0, p1, p2);
            }

            /// <summary>
            /// Two-placeholder format; a reference to {2} or higher throws FormatException.
            /// </summary>
            internal static string FormatText6(string p0, object p1, object p2)
            {
                return string.Format(p0, p1, p2);
            }

            internal static int GetOutModeErrOut5()
            {
                return RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetExceptionParameterWithCode5(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1, p2);
            }

            internal static string ToText8(object p0)
            {
                return p0.ToString();
            }

            internal static string FormatText7(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            internal static string JoinPathParts8(string p0, string p1, string p2)
            {
                return p0 + p1 + p2;
            }

            internal static bool TextEquals4(string p0, string p1)
            {
                return p0 == p1;
            }

            internal static string ToText9(object p0)
            {
                return p0.ToString();
            }

            internal static string ConcatObjects2(object p0, object p1, object p2)
            {
                return string.Concat(p0, p1, p2);
            }

            internal static string FormatText8(string p0, object p1, object p2)
            {
                return string.Format(p0, p1, p2);
            }

            internal static int GetOutModeErrOut6()
            {
                return RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetExceptionParameterWithCode6(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1, p2);
            }

            internal static string ToText10(object p0)
            {
                return p0.ToString();
            }

            internal static string ToText11(object p0)
            {
                return p0.ToString();
            }

            internal static void ReportWorkerProgress3(object p0, int p1)
            {
                ((System.ComponentModel.BackgroundWorker)p0).ReportProgress(p1);
            }

            internal static void SleepThread2(int p0)
            {
                System.Threading.Thread.Sleep(p0);
            }

            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog5(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage5(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter5(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog5(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            /// <summary>
            /// Returns false for null, invalid or inaccessible paths rather than throwing an
            /// exception.
            /// </summary>
            internal static bool FileExists(string p0)
            {
                return System.IO.File.Exists(p0);
            }

            /// <summary>
            /// Raises no error when the file is absent, but a missing folder or a read-only file
            /// makes it throw.
            /// </summary>
            internal static void DeleteFile(string p0)
            {
                System.IO.File.Delete(p0);
            }

            internal static void LogOutOnExit5(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Labels the log and error text of the progress handler.
            /// </summary>
            internal static string JoinStartMessage6(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static object GetWizardProgressPage3(object p0)
            {
                return ((SolmeBex.AbWzdCtrl)p0).panel;
            }

            internal static void LogOutOnStart5(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            internal static object GetWizardProgressPage4(object p0)
            {
                return ((SolmeBex.AbWzdCtrl)p0).panel;
            }

            /// <summary>
            /// p0 must be the ProgressChangedEventArgs of the current event.
            /// </summary>
            internal static int GetProgressPercentage(object p0)
            {
                return ((System.ComponentModel.ProgressChangedEventArgs)p0).ProgressPercentage;
            }

            internal static object GetLiteralLocalizer5()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText3(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer6()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText4(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer7()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText5(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static string FormatText9(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            internal static string JoinStartMessage7(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static object GetLiteralLocalizer8()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText6(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            /// <summary>
            /// p0 must be a Control. The repaint happens synchronously on the calling thread.
            /// </summary>
            internal static void UpdateControl(object p0)
            {
                ((System.Windows.Forms.Control)p0).Update();
            }

            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog6(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage6(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter6(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog6(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            internal static string JoinStartMessage8(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnStart6(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Supplies the one-second pause in CallBackCompleted before moving to the next page.
            /// </summary>
            internal static void SleepThread3(int p0)
            {
                System.Threading.Thread.Sleep(p0);
            }

            /// <summary>
            /// Returns the main form's wizard navigation interface, on which doNextEvent and
            /// doBackEvent are called.
            /// </summary>
            internal static object GetMainFormInterrupt()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            /// <summary>
            /// p0 must implement IfWzdMainFormInterrupt; the call asks the main form to advance the
            /// wizard.
            /// </summary>
            internal static void DoNextEvent(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doNextEvent();
            }

            /// <summary>
            /// Message box bodies come from propMessage, while their captions come from
            /// propLiteral.
            /// </summary>
            internal static object GetMessageLocalizer()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText7(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer9()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText8(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            /// <summary>
            /// Modal; blocks until the box is closed. CallBackCompleted discards the returned
            /// button because only OK is offered.
            /// </summary>
            internal static System.Windows.Forms.DialogResult ShowMessageBox(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt2()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            /// <summary>
            /// Asks the main form to go back one wizard step. Used after every failure box.
            /// </summary>
            internal static void DoBackEvent(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer2()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText9(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer10()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText10(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox2(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt3()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent2(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer3()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText11(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer11()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText12(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox3(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt4()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent3(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer4()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText13(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer12()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText14(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox4(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt5()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent4(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer5()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText15(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer13()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText16(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox5(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt6()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent5(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer6()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText17(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer14()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText18(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox6(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt7()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent6(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer7()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText19(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer15()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText20(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox7(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt8()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent7(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer8()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText21(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer16()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText22(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox8(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt9()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent8(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer9()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText23(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer17()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText24(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox9(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt10()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent9(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer10()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText25(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer18()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText26(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox10(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt11()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent10(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer11()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText27(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer19()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText28(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox11(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt12()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent11(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static object GetMessageLocalizer12()
            {
                return RenteLio.Localize.PropLocalize.propMessage;
            }

            internal static string LocalizeText29(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static object GetLiteralLocalizer20()
            {
                return RenteLio.Localize.PropLocalize.propLiteral;
            }

            internal static string LocalizeText30(object p0, string p1)
            {
                return ((RenteLio.Localize.AbStrLocalizer)p0).getString(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowMessageBox12(string p0, string p1, System.Windows.Forms.MessageBoxButtons p2, System.Windows.Forms.MessageBoxIcon p3)
            {
                return System.Windows.Forms.MessageBox.Show(p0, p1, p2, p3);
            }

            internal static object GetMainFormInterrupt13()
            {
                return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
            }

            internal static void DoBackEvent12(object p0)
            {
                ((SolmeBex.IfWzdMainFormInterrupt)p0).doBackEvent();
            }

            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog7(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage7(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter7(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog7(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            internal static void LogOutOnExit6(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            internal static string JoinStartMessage9(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog8(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage8(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter8(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog8(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            /// <summary>
            /// Used by proc, which therefore also needs a WzdPanelPageProgress panel.
            /// </summary>
            internal static object GetWizardProgressPage5(object p0)
            {
                return ((SolmeBex.AbWzdCtrl)p0).panel;
            }

            /// <summary>
            /// Used by SetCancelEnabled, which therefore also needs a WzdPanelPageProgress panel.
            /// </summary>
            internal static object GetWizardProgressPage6(object p0)
            {
                return ((SolmeBex.AbWzdCtrl)p0).panel;
            }

            internal static string JoinStartMessage10(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnStart7(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog9(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage9(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter9(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog9(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            internal static void LogOutOnExit7(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Consecutive dots give empty parts: "2..5" gives "2", "" and "5". The empty second
            /// part then fails int.Parse in GetNextRomVersion.
            /// </summary>
            internal static string[] SplitText2(object p0, char[] p1)
            {
                return ((string)p0).Split(p1);
            }

            internal static string ToText12(object p0)
            {
                return p0.ToString();
            }

            /// <summary>
            /// Parses using the current culture's number rules. A sign and surrounding whitespace
            /// are allowed, so " 7 " gives 7.
            /// </summary>
            internal static int ParseInt2(string p0)
            {
                return int.Parse(p0);
            }

            /// <summary>
            /// Receives the parsed int boxed as object, so any numeric specifiers in the format
            /// apply to it.
            /// </summary>
            internal static string FormatText10(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            /// <summary>
            /// Here it joins the first version part with the formatted second part rather than
            /// labelling a step.
            /// </summary>
            internal static string JoinStartMessage11(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static string GetFirmware1394Stat()
            {
                return RenteLio.ComConst.AbComConst.FIRMWARE_1394_STAT;
            }

            internal static string GetFirmware1394Plot()
            {
                return RenteLio.ComConst.AbComConst.FIRMWARE_1394_PLOT;
            }

            internal static string JoinStartMessage12(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnStart8(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            /// <summary>
            /// Four StringBuilder arguments and a ref int pass straight through. Arguments that are
            /// not StringBuilder throw InvalidCastException.
            /// </summary>
            internal static int GetDevicePorts(int p0, object p1, object p2, object p3, object p4, ref int p5)
            {
                return RenteLio.NtComDll.NtComDllCtrl.GetDevicePorts(p0, (System.Text.StringBuilder)p1, (System.Text.StringBuilder)p2, (System.Text.StringBuilder)p3, (System.Text.StringBuilder)p4, ref p5);
            }

            internal static int GetDevicePorts2(int p0, object p1, object p2, object p3, object p4, ref int p5)
            {
                return RenteLio.NtComDll.NtComDllCtrl.GetDevicePorts(p0, (System.Text.StringBuilder)p1, (System.Text.StringBuilder)p2, (System.Text.StringBuilder)p3, (System.Text.StringBuilder)p4, ref p5);
            }

            internal static string FormatText11(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            internal static string FormatText12(string p0, object p1)
            {
                return string.Format(p0, p1);
            }

            internal static int GetOutModeErrOut7()
            {
                return RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT;
            }

            internal static string JoinStartMessage13(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void SetExceptionParameterWithCode7(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1, p2);
            }

            internal static int GetOutModeErrOut8()
            {
                return RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT;
            }

            internal static void SetExceptionParameterWithCode8(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1, p2);
            }

            internal static string JoinStartMessage14(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnExit8(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            internal static string JoinStartMessage15(string p0, string p1)
            {
                return p0 + p1;
            }

            internal static void LogOutOnStart9(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            internal static string ToText13(object p0)
            {
                return p0.ToString();
            }

            internal static bool TextEquals5(string p0, string p1)
            {
                return p0 == p1;
            }

            internal static string ToText14(object p0)
            {
                return p0.ToString();
            }

            internal static bool TextEquals6(string p0, string p1)
            {
                return p0 == p1;
            }

            internal static string ToText15(object p0)
            {
                return p0.ToString();
            }

            internal static string FormatText13(string p0, object p1, object p2)
            {
                return string.Format(p0, p1, p2);
            }

            internal static string ToText16(object p0)
            {
                return p0.ToString();
            }

            internal static string FormatText14(string p0, object p1, object p2)
            {
                return string.Format(p0, p1, p2);
            }

            internal static void LogOutOnStart10(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            internal static string ToText17(object p0)
            {
                return p0.ToString();
            }

            internal static string ToText18(object p0)
            {
                return p0.ToString();
            }

            internal static string ToText19(object p0)
            {
                return p0.ToString();
            }

            /// <summary>
            /// Throws ArgumentOutOfRangeException when p1 is negative or past the string's length,
            /// as with inserting at 5 into "abc".
            /// </summary>
            internal static string InsertText(object p0, int p1, string p2)
            {
                return ((string)p0).Insert(p1, p2);
            }

            internal static string InsertText2(object p0, int p1, string p2)
            {
                return ((string)p0).Insert(p1, p2);
            }

            internal static string ToText20(object p0)
            {
                return p0.ToString();
            }

            internal static bool TextEquals7(string p0, string p1)
            {
                return p0 == p1;
            }

            internal static string ToText21(object p0)
            {
                return p0.ToString();
            }

            internal static bool TextEquals8(string p0, string p1)
            {
                return p0 == p1;
            }

            internal static string ToText22(object p0)
            {
                return p0.ToString();
            }

            internal static string FormatText15(string p0, object p1, object p2)
            {
                return string.Format(p0, p1, p2);
            }

            internal static string ToText23(object p0)
            {
                return p0.ToString();
            }

            internal static string FormatText16(string p0, object p1, object p2)
            {
                return string.Format(p0, p1, p2);
            }

            internal static void LogOutOnStart11(object p0, int p1, string p2)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).NtLogOut(p1, p2);
            }

            internal static string ToText24(object p0)
            {
                return p0.ToString();
            }

            internal static string ToText25(object p0)
            {
                return p0.ToString();
            }

            internal static System.Windows.Forms.DialogResult ShowOutWithModeDialog10(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtOutwithMode();
            }

            internal static string GetExceptionMessage10(object p0)
            {
                return ((System.Exception)p0).Message;
            }

            internal static void SetExceptionParameter10(object p0, string p1)
            {
                ((RenteLio.EllerenExcept.EllerenException)p0).SetParameter(p1);
            }

            internal static System.Windows.Forms.DialogResult ShowErrorDialog10(object p0)
            {
                return ((RenteLio.EllerenExcept.EllerenException)p0).NtErrOutWithDialog();
            }

            /// <summary>
            /// Reports x through the worker unless the status is already DW_FWUP_STATUS_CANCEL. It
            /// returns true after a report and false when it skips. The status check sits outside
            /// the lock, so a cancel that arrives during a report takes effect on the next call.
            /// </summary>
            internal static bool ExecuteProgressUpdate(object t, int x)
            {
                // Must start false. Monitor.Enter only ever sets it, and the finally reads it to
                // decide whether to release.
                bool lockTaken = false;
                if (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
                {
                    try
                    {
                        // Holding lockObject serializes the ReportProgress calls. The lock is
                        // released once the report is queued, not after the handler has run.
                        FirmwareUpdateWizard.Helpers.EnterMonitor(((FirmwareUpdateWizard)t).lockObject, ref lockTaken);
                        FirmwareUpdateWizard.Helpers.ReportWorkerProgress((object)((FirmwareUpdateWizard)t).callBackgroundWorker, x);
                    }
                    finally
                    {
                        // If Enter throws before acquiring the lock, the flag stays false and no
                        // Exit is attempted.
                        if (lockTaken) FirmwareUpdateWizard.Helpers.ExitMonitor((object)((FirmwareUpdateWizard)t).lockObject);
                    }
                    // True whenever the status was not cancel on entry, even for an out-of-range
                    // percentage. The cap at 100 is applied later in the handler.
                    return true;
                }
                // Reached only when the status was already cancel, so nothing is reported.
                return false;
            }

            /// <summary>
            /// Runs after the worker ends. On UPDATE_OK with PrinterCondition.IsIFFWUpdate false,
            /// it copies the new parameter file, plus the new PRM file when isBavkProject is set,
            /// into the folders of the old ones. It then repoints PrinterCondition at the copies
            /// and removes tmpFolder. On any other status it only removes tmpFolder. With UPDATE_OK
            /// and IsIFFWUpdate true, nothing changes and tmpFolder stays.
            /// </summary>
            internal static bool ExecutePostProcessing(object t)
            {
                bool bRet = false;
                string OldDirPath = null;
                string NewPRMFileName = null;
                string NewPrmFilePath = null;
                RenteLio.EllerenExcept.EllerenException oExc = new RenteLio.EllerenExcept.EllerenException(JoinStartMessage3(((FirmwareUpdateWizard)t).folderPath, (string)StringTable.DecodeSegment040()));
                try
                {
                    LogOutOnStart3((object)oExc, 1, (string)StringTable.DecodeSegment006());
                    // Any status other than UPDATE_OK, cancel included, takes the cleanup branch
                    // and leaves the stored paths untouched.
                    if (TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK)
                    {
                        if (!TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
                        {
                            // The target is the folder holding the old parameter file; an old file
                            // at D\old gives D. The copy keeps the new file's name.
                            OldDirPath = FirmwareUpdateWizard.Helpers.GetDirectoryPath(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
                            string NewParameterFileFileName = FirmwareUpdateWizard.Helpers.GetFileNameOf(((FirmwareUpdateWizard)t).newParametrFileFullPath);

                            // Overwrites any file of the same name in the old folder, so running
                            // this again after success replaces the earlier copy instead of
                            // failing.
                            FirmwareUpdateWizard.Helpers.CopyFile(((FirmwareUpdateWizard)t).newParametrFileFullPath, FirmwareUpdateWizard.Helpers.JoinPathParts(OldDirPath, (string)StringTable.DecodeSegment062(), NewParameterFileFileName), true);
                            // Set only after the copy has succeeded. If the copy throws,
                            // PrinterCondition keeps its earlier path and bRet stays false.
                            TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath = FirmwareUpdateWizard.Helpers.JoinPathParts2(OldDirPath, (string)StringTable.DecodeSegment062(), NewParameterFileFileName);
                            if (((FirmwareUpdateWizard)t).isBavkProject)
                            {
                                // The PRM copy goes to the folder of the old PRM file under the
                                // new PRM file's name. A null NewPRMFileFullPath, as left by a
                                // cancel click, makes File.Copy throw ArgumentNullException.
                                NewPrmFilePath = FirmwareUpdateWizard.Helpers.GetDirectoryPath2(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath);
                                NewPRMFileName = FirmwareUpdateWizard.Helpers.GetFileNameOf2(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath);
                                FirmwareUpdateWizard.Helpers.CopyFile2(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, FirmwareUpdateWizard.Helpers.JoinPathParts3(NewPrmFilePath, (string)StringTable.DecodeSegment062(), NewPRMFileName), true);
                                // Replaces the source path with the copy's path, so later reads of
                                // NewPRMFileFullPath point at the moved file.
                                TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = FirmwareUpdateWizard.Helpers.JoinPathParts4(NewPrmFilePath, (string)StringTable.DecodeSegment062(), NewPRMFileName);
                            }
                            // Deleted only after both copies, so any source kept inside tmpFolder
                            // is still present when it is copied.
                            if (FirmwareUpdateWizard.Helpers.DirectoryExists(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.tmpFolder))
                            {
                                FirmwareUpdateWizard.Helpers.DeleteDirectory(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.tmpFolder, true);
                            }
                            // Derived from the path set above, so it names the old parameter
                            // folder where the copy now lives.
                            TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath = FirmwareUpdateWizard.Helpers.GetDirectoryPath3(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath);
                        }
                    }
                    else
                    {
                        // On failure or cancel, the temporary folder is removed with all its
                        // contents and no file is moved.
                        if (FirmwareUpdateWizard.Helpers.DirectoryExists2(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.tmpFolder))
                        {
                            FirmwareUpdateWizard.Helpers.DeleteDirectory2(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.tmpFolder, true);
                        }
                    }
                    // Also true when nothing was copied, as for any failed status or the
                    // IsIFFWUpdate case. It is false only when an exception was caught.
                    bRet = true;
                }
                catch (RenteLio.EllerenExcept.EllerenException ex)
                {
                    FirmwareUpdateWizard.Helpers.ShowOutWithModeDialog4((object)ex);
                }
                catch (System.Exception e2)
                {
                    // A failed copy or delete ends up here. Files already copied stay in place,
                    // and PrinterCondition keeps whatever paths were set before the failure.
                    FirmwareUpdateWizard.Helpers.SetExceptionParameter4((object)oExc, FirmwareUpdateWizard.Helpers.GetExceptionMessage4((object)e2));
                    FirmwareUpdateWizard.Helpers.ShowErrorDialog4((object)oExc);
                }
                finally
                {
                    FirmwareUpdateWizard.Helpers.LogOutOnExit4((object)oExc, 1, (string)StringTable.DecodeSegment015());
                }
                return bRet;
            }

            /// <summary>
            /// Handles panel events for the wizard. A cancel click disables the button and clears
            /// PrinterCondition.NewPRMFileFullPath. For every event, cancel or not, the finally
            /// sets the status to DW_FWUP_STATUS_CANCEL. While that status holds,
            /// ExecuteProgressUpdate stops reporting, and CallBackCompleted and
            /// ExecutePostProcessing take their non-success branches.
            /// </summary>
            internal static void HandleEvent(object t, int p0, object p1, object p2)
            {
                RenteLio.EllerenExcept.EllerenException oExc = new RenteLio.EllerenExcept.EllerenException(JoinStartMessage10(((FirmwareUpdateWizard)t).folderPath, (string)StringTable.DecodeSegment046()));
                try
                {
                    LogOutOnStart7((object)oExc, 1, (string)StringTable.DecodeSegment006());
                    // Only EVENTID_CANCEL_CLICK disables the button and clears the path; other ids
                    // go straight to the finally.
                    if (p0 == TelriVik.Firmware.WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                    {
                        ((FirmwareUpdateWizard)t).SetCancelEnabled(false);
                        TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = null;
                    }
                }
                catch (RenteLio.EllerenExcept.EllerenException ex)
                {
                    FirmwareUpdateWizard.Helpers.ShowOutWithModeDialog9((object)ex);
                }
                catch (System.Exception e2)
                {
                    FirmwareUpdateWizard.Helpers.SetExceptionParameter9((object)oExc, FirmwareUpdateWizard.Helpers.GetExceptionMessage9((object)e2));
                    FirmwareUpdateWizard.Helpers.ShowErrorDialog9((object)oExc);
                }
                finally
                {
                    FirmwareUpdateWizard.Helpers.LogOutOnExit7((object)oExc, 1, (string)StringTable.DecodeSegment015());
                    // Placed in finally, so it runs for event ids other than cancel and even when
                    // the steps above throw.
                    TelriVik.Firmware.ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = TelriVik.Firmware.ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
                }
            }

            /// <summary>
            /// Starts the worker created by InitializeWorker and returns true. If the panel is not
            /// a WzdPanelPageProgress, a lookup fails, or the worker is missing or busy, it shows a
            /// dialog and returns false without starting anything.
            /// </summary>
            internal static bool ExecutePreProcessing(object t)
            {
                bool bRet = false;
                RenteLio.EllerenExcept.EllerenException oExc = new RenteLio.EllerenExcept.EllerenException(JoinStartMessage2(((FirmwareUpdateWizard)t).folderPath, (string)StringTable.DecodeSegment041()));
                try
                {
                    LogOutOnStart2((object)oExc, 1, (string)StringTable.DecodeSegment006());
                    _ = (TelriVik.Firmware.WzdPanelPageProgress)GetWizardProgressPage2(t);
                    LocalizeText1(GetLiteralLocalizer3(), (string)StringTable.DecodeSegment102());
                    LocalizeText2(GetLiteralLocalizer4(), (string)StringTable.DecodeSegment034());
                    // RunWorkerAsync returns at once. Progress and completion then arrive through
                    // the handlers attached in InitializeWorker.
                    RunWorker((object)((FirmwareUpdateWizard)t).callBackgroundWorker);
                    bRet = true;
                }
                catch (RenteLio.EllerenExcept.EllerenException ex)
                {
                    FirmwareUpdateWizard.Helpers.ShowOutWithModeDialog3((object)ex);
                }
                catch (System.Exception e2)
                {
                    FirmwareUpdateWizard.Helpers.SetExceptionParameter3((object)oExc, FirmwareUpdateWizard.Helpers.GetExceptionMessage3((object)e2));
                    FirmwareUpdateWizard.Helpers.ShowErrorDialog3((object)oExc);
                }
                finally
                {
                    FirmwareUpdateWizard.Helpers.LogOutOnExit3((object)oExc, 1, (string)StringTable.DecodeSegment015());
                }
                return bRet;
            }
        }
    }
}
