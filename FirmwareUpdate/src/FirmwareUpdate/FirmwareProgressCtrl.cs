/*
 * Runs the progress page of a firmware-update wizard and moves the wizard on once a background
 * update finishes. The calls must come in order: __n354f1a6f3a95332079c1475b creates the panel, z
 * sets up the worker and panel, and preProcessing starts the worker. While it runs,
 * ProgressChanged moves the panel's bar, and GenerateEvent handles the panel's cancel click. When
 * it ends, RunWorkerCompleted picks the next page from the status held in the shared
 * ActionInfoFirmware.Instance. The panel field, bwExecFwUp and that shared status are the state
 * the methods pass between them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using SolmeBex;
using RenteLio;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.ComConst;

using TelriVik.Firmware;
using System.Threading;

namespace FirmwareUpdate {
    internal partial class FirmwareProgressCtrl : AbWzdCtrl {

        /*
         * 構成大項目
         * 1.Data Member
         * 2.Constructor
         * 3.Override Method
         * 4.Event Handler
         */
        #region 1.Data Member
        private string _strClassName = (string)StringTable.StringAt12256Length42();
        /// <summary>
        /// Stays null until z runs. z fills it, preProcessing starts it and GenerateEvent asks it
        /// to cancel, so those two methods depend on z having run first.
        /// </summary>
        private BackgroundWorker bwExecFwUp;
        private int _downloadedRomOffset = 0;
        #endregion

        #region 2.Constructor
        /// <summary>
        /// The main program constructor
        /// </summary>
        public FirmwareProgressCtrl()
        {
            __n3fa3454d96333fde8d620741 = 6;
            __nc5383d74e734367e19be43f8 = 5;

            this.__n616640bdbdbc96da3e7e3c80 = true;
            this.__n3d3349087c730588af439d31 = false;
            this.__n533d2978eadb09ee0026ac71 = false;
            this.__n401df8852b47f7aaf76f2d73 = false;
            this.__ndbc95e79fb9bd86347b16794 = false;
            this.__nb5da8e88f67daa8c2746bbdd = false;
            this.__ndfd7d29c05086126e73ea61d = false;
            this.__n9649ab416e87a58af2d1df7b = false;
            this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            this.__nbfe45deaec55893893ba27fa = false;
        }
        #endregion

        #region 3.Override Method
        /// <summary>
        /// Builds the page's panel and stores it in __n63c094373a4b57e1d7c51a7a. z,
        /// UpdateProgressBar and SetCancelState later cast that field back to WzdPanelPageProgress,
        /// so this method must run before any of them.
        /// </summary>
        protected override bool __n354f1a6f3a95332079c1475b()
        {
            bool ret = false;
            // Each method below uses the same wrapper: an EllerenException tagged with the class
            // name plus a method string, an entry log, and an exit log in finally.
            // EllerenExceptions report themselves with NtOutwithMode, and other exceptions are
            // wrapped by message and shown in a dialog. When a method returns bool, any caught
            // exception leaves it false.
            EllerenException ellerenException = new EllerenException(_strClassName + (string)StringTable.DecodeText015());
            try
            {
                //---<<UIPatterns-Level-Start>>-------

                ellerenException.NtLogOut(1, (string)StringTable.DecodeText005()); 

                this.__n63c094373a4b57e1d7c51a7a = new TelriVik.Firmware.WzdPanelPageProgress();

                //---<<UIPatterns-Level-End>>---------           
                ret = true;
            }
            catch (EllerenException elleren)
            {
                elleren.NtOutwithMode();

            }
            catch (Exception exX)
            {
                ellerenException.SetParameter(exX.Message);
                ellerenException.NtErrOutWithDialog(); 
            }
            finally
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return ret;
        }

        /// <summary>
        /// Prepares the worker and the panel for a run. If the panel field is still null, the cast
        /// below yields null and the first localize call throws a NullReferenceException. The
        /// general catch then reports it, and the method returns false.
        /// </summary>
        protected override bool z()
        {
            bool ret = false;
            TelriVik.Firmware.WzdPanelPageProgress cWzd = null;  
            EllerenException ellerenException = new EllerenException(_strClassName + (string)StringTable.DecodeText009());
            try
            {
                //---<<UIPatterns-Level-Start>>-------

                ellerenException.NtLogOut(1, (string)StringTable.DecodeText005()); 
                
               // WorkerSupportsCancellation is enabled so that CancelAsync can request a stop.
               this.bwExecFwUp = new BackgroundWorker();
               // Without this flag, any call to ReportProgress on the worker throws
               // InvalidOperationException, and ProgressChanged would never fire.
               this.bwExecFwUp.WorkerReportsProgress = true;
               this.bwExecFwUp.WorkerSupportsCancellation = true;
               // Each run of z replaces bwExecFwUp with a new worker, so handlers are attached to
               // that new instance and never pile up on an old one.
               this.bwExecFwUp.DoWork += new DoWorkEventHandler(this.bwExecFwUp_DoWork);
               this.bwExecFwUp.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwExecFwUp_RunWorkerCompleted);
               this.bwExecFwUp.ProgressChanged += new ProgressChangedEventHandler(bwExecFwUp_ProgressChanged);
               
               cWzd = (TelriVik.Firmware.WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
               cWzd.localizebtnCancel(PropLocalize.propLiteral.getString((string)StringTable.DecodeText019()));
               cWzd.localizeLbAction(PropLocalize.propLiteral.getString((string)StringTable.DecodeText191()));
               cWzd.localizeLbDetail("");
               cWzd.localizeLbPageMsg1("");
               cWzd.localizeLbPageMsg2("");
               // The cancel button starts hidden and disabled. Within this class SetCancelState is
               // only ever called with false, so nothing here turns the button back on.
               cWzd.cancelbtnVisible(false);
               cWzd.cancelbtnEnabled(false); ////inactive before read start
               cWzd.setWzdCtrlInstance(this);
               
               
                //---<<UIPatterns-Level-End>>---------           

                ret = true;
            }
            catch (EllerenException elleren)
            {
                elleren.NtOutwithMode();
            }
            catch (Exception exX)
            {
                ellerenException.SetParameter(exX.Message);
                ellerenException.NtErrOutWithDialog(); 
            }
            finally
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return ret;
        }

        /// <summary>
        /// Starts the worker so DoWork runs on a thread-pool thread and this call returns at once.
        /// If z has not run, bwExecFwUp is null and the call throws. If a run is still busy,
        /// RunWorkerAsync throws InvalidOperationException. In both cases the general catch reports
        /// the error and the method returns false.
        /// </summary>
        public override bool preProcessing()
        {
            bool ret = false;
            EllerenException ellerenException = new EllerenException(_strClassName + (string)StringTable.DecodeText007());
            try
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText005());

                // Start the firmware update
                this.bwExecFwUp.RunWorkerAsync();

                ret = true;
            }
            catch (EllerenException elleren)
            {
                elleren.NtOutwithMode();
            }
            catch (Exception exX)
            {
                ellerenException.SetParameter(exX.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return ret;
        }

        /// <summary>
        /// Only writes the entry and exit logs. It returns true unless the logging itself throws.
        /// </summary>
        public override bool postProcessing()
        {
            bool ret = false;
            EllerenException ellerenException = new EllerenException(_strClassName + (string)StringTable.DecodeText004());
            try
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText005());

                ret = true;
            }
            catch (EllerenException elleren)
            {
                elleren.NtOutwithMode();
            }
            catch (Exception exX)
            {
                ellerenException.SetParameter(exX.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText006());
            }
            return ret;
        }

        #endregion

        #region 4.Event Handler
        /// <summary>
        /// Once the worker has been started from the UI thread, BackgroundWorker raises this on
        /// that thread. That is why the panel can be updated directly here without marshalling.
        /// </summary>
        private void bwExecFwUp_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            EllerenException ellerenException = new EllerenException(_strClassName + (string)StringTable.DecodeText163());
            try
            {
                // Update the Progress bar in the main window
                UpdateProgressBar(e.ProgressPercentage);
            }
            catch (EllerenException elleren)
            {
                elleren.NtOutwithMode();
            }
            catch (Exception exX)
            {
                ellerenException.SetParameter(exX.Message);
                ellerenException.NtErrOutWithDialog(); 
            }
        }

        /// <summary>
        /// The outcome comes from ActionInfoFirmware.Instance.FirmwareUpdateInforStatus, not from
        /// e.Error or e.Cancelled. So whatever status is stored when this handler runs decides
        /// which page the wizard shows next.
        /// </summary>
        private void bwExecFwUp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EllerenException ellerenException = new EllerenException(_strClassName + (string)StringTable.DecodeText161());
            try
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText005()); 
                
                // Update the main window
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                // Firmware update finished. 
                // So the status should come back,
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // OK or Error ?
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK:

                        // OK
                        //Transition "next" page(smile)
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();

                        break;
            
                    // This case and the next one show a warning icon with the same caption, then
                    // go back a page. The error cases below use the error icon instead.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:

                        System.Windows.Forms.MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText187())

                          , PropLocalize.propLiteral.getString((string)StringTable.DecodeText188())
                          , (MessageBoxButtons)MessageBoxButtons.OK
                          , (MessageBoxIcon)MessageBoxIcon.Warning);
                          
                        //prev screen(before wizard)
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                      
                        break;
                      
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
    
                        System.Windows.Forms.MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText189())
                          , PropLocalize.propLiteral.getString((string)StringTable.DecodeText188())
                          , (MessageBoxButtons)MessageBoxButtons.OK
                          , (MessageBoxIcon)MessageBoxIcon.Warning);
                                                  
                        //Transition "previous" page(sad)
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();

                        break;

                    // This case and DW_FWUP_STATUS_DEVICE_GET_STATAS show the same message and
                    // caption, then go back a page.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:

                        System.Windows.Forms.MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText179())
                          , PropLocalize.propLiteral.getString((string)StringTable.DecodeText071())
                          , (MessageBoxButtons)MessageBoxButtons.OK
                          , (MessageBoxIcon)MessageBoxIcon.Error);
                        //Transition "previous" page(sad)
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();


                        break;
                    
                    
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS:
                        System.Windows.Forms.MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText179())
                          , PropLocalize.propLiteral.getString((string)StringTable.DecodeText071())
                          , (MessageBoxButtons)MessageBoxButtons.OK
                          , (MessageBoxIcon)MessageBoxIcon.Error);
                        //Transition "previous" page(sad)
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();

                        break;
                        
                    // Shows no message box. It stores a new progress word and refreshes the window
                    // again so that word is displayed. It then sets propNextPanelPageNo to 20
                    // before raising doNextEvent, so the page number is already in place when the
                    // next event fires.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
                        ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_NOTSUPORTPRN;
                        InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                        this.propNextPanelPageNo = 20;
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                        
                    // Takes every status not listed above. That includes DW_FWUP_STATUS_CANCEL,
                    // which GenerateEvent stores, so a completed run after a cancel shows this
                    // error box and goes back.
                    default :

                        System.Windows.Forms.MessageBox.Show(
                            PropLocalize.propMessage.getString((string)StringTable.DecodeText165())
                          , PropLocalize.propLiteral.getString((string)StringTable.DecodeText071())
                          , (MessageBoxButtons)MessageBoxButtons.OK
                          , (MessageBoxIcon)MessageBoxIcon.Error);
                        //Transition "previous" page(sad)
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();

                        break;
                }
                
            }
            catch (EllerenException elleren)
            {
                elleren.NtOutwithMode();
            }
            catch (Exception exX)
            {
                ellerenException.SetParameter(exX.Message);
                ellerenException.NtErrOutWithDialog(); 
                
            }
            finally
            {
               ellerenException.NtLogOut(1, (string)StringTable.DecodeText006());                 
            }
        }
        #endregion

        #region Normal Method

        // Update the progress bar
        private void UpdateProgressBar(int iValue)
        {
            TelriVik.Firmware.WzdPanelPageProgress cWzd = null;  
            cWzd = (TelriVik.Firmware.WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;

            // Avoid that the label show the value bigger than 100% 
            if (iValue > 100){
                iValue = 100;
            }
            cWzd.setProgressValue((int)iValue);


        }

        /// <summary>
        /// Sets whether the panel's cancel button is enabled, then calls the panel's
        /// SetdefaultActive.
        /// </summary>
        protected void SetCancelState(bool bValue)
        {
            TelriVik.Firmware.WzdPanelPageProgress cWzd = null;  
            cWzd = (TelriVik.Firmware.WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
            cWzd.cancelbtnEnabled((bool)bValue);
            cWzd.SetdefaultActive();  
        }

		/**This is event handle method of WzdCtrl(MessageCancel)
		 * Receive the delegated EventID.So We can process conditionally.
		 * @param eventID set EventID of FwUpdate
		 * @return void
		 */
        public override void GenerateEvent(int eventID, Object sender, EventArgs e)
        {
            // Only EVENTID_CANCEL_CLICK triggers an action here; any other eventID is just logged.
            // Even so, the finally block sets the shared status to DW_FWUP_STATUS_CANCEL for every
            // eventID and even after a caught exception. RunWorkerCompleted later reads that
            // value.
            EllerenException ellerenException
                = new EllerenException(_strClassName + (string)StringTable.DecodeText039());
            try
            {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText005());

                //Panel specific user event
                //If eventID equals event of cancel click, execute following the process.
                if (eventID == TelriVik.Firmware.WzdPanelPageProgress.EVENTID_CANCEL_CLICK)
                {
                        //When cancelling,inactive cancelbtn to prevent double-click.
                        this.SetCancelState(false);
                        //Cancel bwExecFwUp already running.
                        this.bwExecFwUp.CancelAsync();
                        // CancelAsync only sets CancellationPending on the worker and does not
                        // stop it, so the worker ends only if DoWork checks that flag. The Sleep
                        // then blocks the calling thread for one second before the status is
                        // changed in finally.
                        System.Threading.Thread.Sleep(1000);
                }
            }
            catch (EllerenException elleren)
            {
                elleren.NtOutwithMode();
            }
            catch (Exception exX)
            {
                ellerenException.SetParameter(exX.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                //---<<UIPatterns-Level-End>>----------
                ellerenException.NtLogOut(1, (string)StringTable.DecodeText006());

                //Firmware status is changed to DW_FWUP_STATUS_CANCEL.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
            }
        }
        #endregion
    }
}
