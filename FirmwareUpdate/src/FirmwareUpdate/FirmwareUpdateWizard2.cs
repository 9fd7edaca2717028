/*
 * Checks the connected printer on a BackgroundWorker while a progress panel is shown, then moves
 * the wizard forward or back depending on the result. The calls must come in order:
 * ShowProgressPage creates the panel, InitializeWorker builds the worker and wires its events, and
 * preProcessing starts it. DoWork runs off the UI thread and never touches the panel. Every
 * outcome is written into the shared ActionInfoFirmware.Instance.FirmwareUpdateInforStatus, and
 * CompletedWork reads that status on completion to choose the message and the direction.
 * postProcessing and GenerateEvent also read or write the same status, and callbackfunc stops
 * reporting progress once it becomes CANCEL.
 */
using System;
using System.Text;
using SolmeBex;
using RenteLio;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using TelriVik.Firmware;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Management;

namespace FirmwareUpdate {
internal partial class FirmwareUpdateWizard2 : AbWzdCtrl
{
    /// <summary>
    /// Context prefix for every EllerenException built here; each method appends its own segment to
    /// it. It is set once in the constructor.
    /// </summary>
    private string   strClassName  ;

    /// <summary>
    /// Created only in InitializeWorker, so preProcessing and callbackfunc assume InitializeWorker
    /// has already run.
    /// </summary>
    private BackgroundWorker backgroundWorker;
    /// <summary>
    /// Last percentage DoWork reported: 0 when the check starts and 100 once the version check has
    /// passed.
    /// </summary>
    private int  progressPercentage;
    /// <summary>
    /// Lock object used only by callbackfunc so that concurrent progress reports go through one at
    /// a time.
    /// </summary>
    private object obj     ;
    /// <summary>
    /// DoWork sets this true before its first report, so the first ProgressChanged event enables
    /// the cancel button and then clears it. ShowProgressPage resets it to false.
    /// </summary>
    private bool flg_firstprogress = false;

    /// <summary>
    /// Fills the inherited settings with fixed values and three localized strings looked up once
    /// here. The panel and the worker are created later, not in the constructor.
    /// </summary>
    public FirmwareUpdateWizard2()
    {
        this.strClassName = (string)StringTable.TextAt11378Of50();
        this.obj = new object();
        __n3fa3454d96333fde8d620741 = 21;
        __nc5383d74e734367e19be43f8 = 15;
        __n616640bdbdbc96da3e7e3c80 = true;
        __n3d3349087c730588af439d31 = false;
        __n533d2978eadb09ee0026ac71 = false;
        __n401df8852b47f7aaf76f2d73 = false;
        __ndbc95e79fb9bd86347b16794 = false;
        __nb5da8e88f67daa8c2746bbdd = false;
        __ndfd7d29c05086126e73ea61d = false;
        __n9649ab416e87a58af2d1df7b = false;
        __n3804750dd9dabb8f909b2f7a = RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment002());
        __nbb0cd9a692cca395308cff9a = RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment003());
        __nbd8140fadb68551617b361fe = RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment004());
        __nbfe45deaec55893893ba27fa = false;
    }
    
    /// <summary>
    /// Creates a fresh progress panel and stores it in the inherited field that the other methods
    /// cast back to WzdPanelPageProgress. Returns true only if nothing threw; otherwise the error
    /// is logged or shown and false is returned.
    /// </summary>
    protected override bool ShowProgressPage()
    /****************************************/
    /* 引数     無し                        */            
    /* 戻り値   正常:true 異常 false       */         
    /****************************************/
    {
        bool            bRtn = false;
        EllerenException   me    ;
        // Every method builds its EllerenException up front. It writes the entry and exit log lines
        // and reports any non-Elleren exception in a dialog, while a thrown EllerenException is output
        // in its own mode.
        me=new EllerenException(strClassName+(String)StringTable.DecodeSegment044());  
        try{
            me.NtLogOut(1, (String)StringTable.DecodeSegment006()); 
            
            __n63c094373a4b57e1d7c51a7a = new TelriVik.Firmware.WzdPanelPageProgress ();

            this.flg_firstprogress = false;
            bRtn=true;
        }
        catch(EllerenException mwe){
            mwe.NtOutwithMode();
        }
        catch (Exception e){
            me.SetParameter(e.Message);
            me.NtErrOutWithDialog();
        }
        finally{
            me.NtLogOut(1, (String)StringTable.DecodeSegment015());
        }
        return(bRtn);
    }

    /// <summary>
    /// Prepares the worker and the panel; it must run after ShowProgressPage, because the panel it
    /// configures comes from there. Returns false if any step throws.
    /// </summary>
    protected override bool InitializeWorker()
    /****************************************/
    /* 引数     なし                        */            
    /* 戻り値   正常:true 異常 false       */         
    /****************************************/
    {
        bool    bRtn = false;
        WzdPanelPageProgress wpp = null;
        EllerenException   me=new EllerenException(strClassName+(String)StringTable.DecodeSegment042());
        try{
            me.NtLogOut(1, (String)StringTable.DecodeSegment006());
            
            this.backgroundWorker=new System.ComponentModel.BackgroundWorker();
            // ReportProgress throws InvalidOperationException unless this is true, and both DoWork
            // and callbackfunc depend on it.
            this.backgroundWorker.WorkerReportsProgress=true;
            // DoWork runs the check, CompletedWork acts on the resulting status, and
            // WorkProgressChanged moves the bar.
            this.backgroundWorker.DoWork+=new DoWorkEventHandler(DoWork);
            this.backgroundWorker.RunWorkerCompleted+=new RunWorkerCompletedEventHandler(CompletedWork);
            this.backgroundWorker.ProgressChanged+=new ProgressChangedEventHandler(WorkProgressChanged);
          
            // If ShowProgressPage did not store a panel here, the calls below throw; the general
            // catch then shows a dialog and the method returns false.
            wpp     = (WzdPanelPageProgress)  __n63c094373a4b57e1d7c51a7a;
            wpp.localizebtnCancel(RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment004()));
            
            wpp.localizeLbAction (RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment102()));
            wpp.localizeLbDetail (""); 
            wpp.localizeLbPageMsg1("");
            wpp.localizeLbPageMsg2(""); 
            
            // The cancel button starts hidden and disabled. WorkProgressChanged later enables it
            // through SetCancelButtonEnabled but never makes it visible.
            wpp.cancelbtnVisible(false);
            wpp.cancelbtnEnabled(false);

            // Passes this controller to the panel.
            wpp.setWzdCtrlInstance(this);
            
            bRtn=true;
        }
        catch(EllerenException mwe){
            mwe.NtOutwithMode();
        }
        catch (Exception e){
            me.SetParameter(e.Message);
            me.NtErrOutWithDialog();
        }
        finally{
            me.NtLogOut(1, (String)StringTable.DecodeSegment015());
        }
        return(bRtn);
    }

    /// <summary>
    /// Starts the worker and returns true at once, without waiting for the check to finish. A
    /// second start while the worker is still busy throws InvalidOperationException, which is shown
    /// in a dialog and returns false.
    /// </summary>
    public override bool preProcessing()
    /****************************************/
    /* 引数     無し                        */            
    /* 戻り値   正常:true 異常 false       */         
    /****************************************/
    {
        bool                bRtn=false;
        WzdPanelPageProgress wpp=null;
        String s=null;

        EllerenException me=new EllerenException(strClassName+(String)StringTable.DecodeSegment041());
        try
        {   
            me.NtLogOut(1, (String)StringTable.DecodeSegment006());                         /* LOG取得開始                    */
            wpp = (WzdPanelPageProgress)__n63c094373a4b57e1d7c51a7a;
            s = RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment102());
            s = RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment034());
            backgroundWorker.RunWorkerAsync();
            bRtn = true;
        }
        catch (EllerenException mwe){
            mwe.NtOutwithMode();
        }
        catch (Exception e){
            me.SetParameter(e.Message);
            me.NtErrOutWithDialog();
        }
        finally{
            me.NtLogOut(1, (String)StringTable.DecodeSegment015());
        }
        return(bRtn);
        
    }
    
    /// <summary>
    /// Only when the check ended in UNDO_OK does it record the folder of OldParameterFileFullPath
    /// as SavedParametrFolderPath. For example, a path like C:\a\old.prm gives C:\a, and any other
    /// status leaves the folder unchanged.
    /// </summary>
    public override bool postProcessing()
    /****************************************/
    /* 引数     無し                        */            
    /* 戻り値   正常:true 異常 false       */         
    /****************************************/
    {
        bool        bRtn=false;

        EllerenException me=new EllerenException(strClassName+(String)StringTable.DecodeSegment040());
        try
        {
            me.NtLogOut(1, (String)StringTable.DecodeSegment006());       /* LOG取得開始                    */
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK) {
                ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath = Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
            }
            bRtn = true;
        }
        catch(EllerenException mwe){
            mwe.NtOutwithMode();
        }
        catch (Exception e){
            me.SetParameter(e.Message);
            me.NtErrOutWithDialog();
        }
        finally{
            me.NtLogOut(1, (String)StringTable.DecodeSegment015());
        }
        return(bRtn);
    }

    /// <summary>
    /// Reports progress x and returns true unless the shared status is CANCEL, in which case it
    /// reports nothing and returns false so the caller can stop.
    /// </summary>
    public bool callbackfunc(int x) {
        if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL) {
            bool lockTaken = false;
            try
            {
                // The ref lockTaken form lets the finally block release the lock only if it was
                // actually acquired, even when ReportProgress throws.
                Monitor.Enter(obj,ref lockTaken);
                backgroundWorker.ReportProgress(x);
            }
            finally
            {
                if (lockTaken) {
                    Monitor.Exit(obj);
                }
            }
            return (true);
        }
        return (false);
    }

    /// <summary>
    /// Runs on the worker thread. Each failed step sets a specific status and then throws the
    /// prepared EllerenException, which the matching catch outputs. No exception escapes, so
    /// CompletedWork relies only on the status and never on e.Error.
    /// </summary>
    private void DoWork(object sender, DoWorkEventArgs e){
    StringBuilder Firmware  = new StringBuilder(256);
    StringBuilder Spc       = new StringBuilder(256);
    StringBuilder Engine    = new StringBuilder(256);
    int    PercentCount=0;
    StringBuilder Fi=new StringBuilder(256);
    StringBuilder EI=new StringBuilder(256);
    String s=null;
    int iRtn=0;

    EllerenException me=new EllerenException(strClassName+(String)StringTable.DecodeSegment039() );
    NtComDllCtrl.callback callbackObj = new RenteLio.NtComDll.NtComDllCtrl.callback(this.callbackfunc);
    try
    {
        me.NtLogOut(1, (String)StringTable.DecodeSegment006());                          /* LOG取得開始                    */
        // Set before the first report so that the first progress event turns on the cancel button.
        this.flg_firstprogress = true;                                                   /* プログレスバーfirst_flag=TRUE   */
        this.progressPercentage = 0;
        // Resets the bar to 0 before any device access.
        backgroundWorker.ReportProgress(this.progressPercentage);                       /* プログレスバー再表示           */
        System.Threading.Thread.Sleep(100);

        // Builds the target version string from New_romVersion. For "3.02" the parts are "3" and
        // "02", the minor part parses to 2, and the result is "3" + segment 064 + 2 formatted by
        // segment 092. A null value, a missing '.' or a non-numeric minor part throws here; the
        // general catch shows it, and the status keeps its earlier value.
        string new_romVersion = ActionInfoFirmware.Instance.New_romVersion;
        String[] main_version = new_romVersion.Split('.');
        int    old_version_command = int.Parse(main_version[1].ToString());
        string new_version_command = main_version[0] + ((String)StringTable.DecodeSegment064() + String.Format((String)StringTable.DecodeSegment092(), old_version_command)); 

        // DeviceCheck returns 0 for one printer, 1 for several and 2 for none. Any other value
        // leaves the status unchanged, so the check below fails unless the status was already
        // PORTGETOK.
        iRtn = DeviceCheck();
        switch (iRtn) {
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

        if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK) {
            // The device check code is written into the logged error text.
            s = String.Format((String)StringTable.DecodeSegment018(), iRtn);
            me.SetParameter(EllerenException.OUT_MODE_ERROUT,s);
            throw (me);
        }

        // Reads the device state into 256-capacity builders that the call fills. Code 0 means
        // GETOK, -1 maps to PROTOPENNG and any other code to TIMEOUT; for example, code 3 is
        // treated as a timeout.
        iRtn = NtComDllCtrl.GetRefreshedStatus(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                    ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name,
                    Firmware,
                    Spc,
                    Engine,
                    ref PercentCount, Fi, EI);
        switch (iRtn) {
            case 0:
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;
                break;
            case -1:
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                break;
            default:
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TIMEOUT;
                break;
        }
        if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK) {
            s = String.Format((String)StringTable.DecodeSegment108(), iRtn);
            me.SetParameter(EllerenException.OUT_MODE_ERROUT,s);
            throw (me);
        }
        // Both the firmware and Spc strings are needed below, so an empty one is reported as
        // GET_STATAS before any comparison.
        if (Firmware.ToString() == null
            || Spc.ToString() == null
            || Firmware.ToString().Equals("")
            || Spc.ToString().Equals("")) {
            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS;
            s = (String)StringTable.DecodeSegment109();
            me.SetParameter(EllerenException.OUT_MODE_ERROUT,s);
            throw (me);
        }

        /* v3.2 互換性判定 */
        if(!Spc.ToString().Equals(new_version_command)) {
                // Spc must equal the target string exactly, using ordinal, case-sensitive
                // comparison. On a mismatch the message holds the device's Spc and the target
                // built as part 0 + segment 064 + the parsed minor number, without the segment 092
                // formatting.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION;
                s = String.Format((String)StringTable.DecodeSegment110(), Spc.ToString(), (main_version[0]+(String)StringTable.DecodeSegment064()+old_version_command));
                me.SetParameter(EllerenException.OUT_MODE_ERROUT, s);
                throw (me); 
        }

        // From here on, New_romVersion holds the device's own Spc string, and later readers such
        // as ComputeTargetRomVersion parse that value.
        ActionInfoFirmware.Instance.New_romVersion = Spc.ToString();                        /* 切り替え後様次式       */
        progressPercentage = 100;
        backgroundWorker.ReportProgress(this.progressPercentage);
        System.Threading.Thread.Sleep(1000);

        // UNDO_OK is set last, so CompletedWork sees success only if every check above passed.
        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK;
    }
    catch(EllerenException mwe){
        // The status was already set by the step that threw. For an unexpected exception it keeps
        // whatever value it had: a parse failure after DEVICE_GETOK, for example, leaves
        // DEVICE_GETOK, which CompletedWork handles in its default branch.
        mwe.NtOutwithMode();
    }
    catch (Exception ex){
        me.SetParameter(ex.Message);
        me.NtErrOutWithDialog();
    }
    finally{
        me.NtLogOut(1, (String)StringTable.DecodeSegment015());
    }
    }

    /// <summary>
    /// Handles progress on the thread that raised ProgressChanged, which is the UI thread when the
    /// worker was created there. It resets the action label, clamps the value to at most 100 (150
    /// becomes 100) and forces a repaint. Negative values are passed through unchanged.
    /// </summary>
    private void WorkProgressChanged(object sender, ProgressChangedEventArgs e){
    WzdPanelPageProgress    wpp=null;
    String s=null, _l=null;
    
    EllerenException me=new EllerenException(strClassName+(String)StringTable.DecodeSegment032());
    try {
        wpp=(WzdPanelPageProgress)__n63c094373a4b57e1d7c51a7a;
        me.NtLogOut(1, (String)StringTable.DecodeSegment006());
        // Runs only once per check, because the flag is cleared right after the button is enabled.
        if ( this.flg_firstprogress == true ) {
           SetCancelButtonEnabled(true);
           this.flg_firstprogress=false;
        }
        
        wpp=(WzdPanelPageProgress)this.__n63c094373a4b57e1d7c51a7a;
        int i=e.ProgressPercentage;
        s=RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment102());
        _l=s;
        wpp.localizeLbAction(_l);
        if (i > 100){
            i = 100;
        }
        wpp.setProgressValue(i);
        wpp.Update();
    }
    catch (EllerenException mwe) {
        mwe.NtOutwithMode();
    }
    catch (Exception ex) {
        me.SetParameter(ex.Message);
        me.NtErrOutWithDialog();
    }
    }
    
    /// <summary>
    /// Chooses the next wizard step from the final status. UNDO_OK waits one second and then moves
    /// next. Each known failure shows its own localized message with a Stop icon and goes back.
    /// Several printers or no printer use a Warning icon with a separate caption, and any other
    /// status, including CANCEL, shows a generic error and goes back.
    /// </summary>
    private void CompletedWork(object sender, RunWorkerCompletedEventArgs e){
    EllerenException me=new EllerenException(strClassName+(String)StringTable.DecodeSegment021());
    try
    {   
        me.NtLogOut(1, (String)StringTable.DecodeSegment006());

        switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus){
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK:
                System.Threading.Thread.Sleep(1000);
                InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment026()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            // Besides the statuses DoWork sets, the codes mapped in CancelButtonEnabledChanged
            // also have branches here.
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment027()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment028()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment094()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment095()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment096()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment097()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment098()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment029()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment030()),MessageBoxButtons.OK,MessageBoxIcon.Warning);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment031()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment030()),MessageBoxButtons.OK,MessageBoxIcon.Warning);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment099()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Stop);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
            default:
                MessageBox.Show(RenteLio.Localize.PropLocalize.propMessage.getString((String)StringTable.DecodeSegment080()),RenteLio.Localize.PropLocalize.propLiteral.getString((String)StringTable.DecodeSegment025()),MessageBoxButtons.OK,MessageBoxIcon.Error);
                InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                break;
        }
    }
    
    catch (EllerenException mwe){
        mwe.NtOutwithMode();
    }
    catch (Exception ex){
        me.SetParameter(ex.Message);
        me.NtErrOutWithDialog();
    }
    finally{
        me.NtLogOut(1, (String)StringTable.DecodeSegment015());
    }
    }

    /// <summary>
    /// Maps a return code from 0 to -8 onto a status; any other code leaves the status as it is.
    /// For example, -3 gives TRANSFER, which CompletedWork shows with message segment 028 before
    /// going back.
    /// </summary>
    private void CancelButtonEnabledChanged(int flg) {
    EllerenException       me=new EllerenException(strClassName+(String)StringTable.DecodeSegment093());
    try
    {
        int storeflg=flg;
        switch (storeflg) {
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
    catch (EllerenException mwe){
        mwe.NtOutwithMode();
    }
    catch (Exception ex){
        me.SetParameter(ex.Message);
        me.NtErrOutWithDialog();
    }
    }

    /// <summary>
    /// Applies the same 100 cap as WorkProgressChanged but does not reset the label or repaint.
    /// Because it touches the panel directly, it has to run on the UI thread.
    /// </summary>
    private void ProgressPercentageChanged(int i)
    {
    WzdPanelPageProgress        wpp=null;
    
    wpp     = (WzdPanelPageProgress)  __n63c094373a4b57e1d7c51a7a;
    if (i > 100){
        i = 100;
    }
    wpp.setProgressValue(i);
    }
    
    /// <summary>
    /// Sets the cancel button state and then calls SetdefaultActive on the panel. Both
    /// WorkProgressChanged and GenerateEvent go through this method.
    /// </summary>
    protected void SetCancelButtonEnabled(bool i)
    {
    WzdPanelPageProgress        wpp=null;
    
    wpp     = (WzdPanelPageProgress)  __n63c094373a4b57e1d7c51a7a; 
    wpp.cancelbtnEnabled(i);
    wpp.SetdefaultActive();
    }
    
    /// <summary>
    /// Handles events coming from the panel. A cancel click disables the button, but the status is
    /// set to CANCEL in the finally block for every event ID, even when logging or disabling
    /// throws. After that, callbackfunc stops reporting progress.
    /// </summary>
    public override void GenerateEvent(int eventID, object sender, System.EventArgs e){
        /****************************************/
        /*UI コントロールからの起床契機を捕らえる*/         
        /****************************************/
        EllerenException me=new EllerenException(strClassName+(String)StringTable.DecodeSegment046());
        try
        {
            me.NtLogOut(1, (String)StringTable.DecodeSegment006());
            if (eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK){
                SetCancelButtonEnabled(false);
            }
        }
        catch (EllerenException mwe){
            mwe.NtOutwithMode();
        }
        catch (Exception ex){
            me.SetParameter(ex.Message);
            me.NtErrOutWithDialog();
        }
        finally{
            me.NtLogOut(1, (String)StringTable.DecodeSegment015());
            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
        }
    }
    
    /// <summary>
    /// Parses New_romVersion the same way DoWork does, but joins part 0 straight to the segment 092
    /// formatting without segment 064. For "3.02" it gives "3" + the formatted 2. It has no try
    /// block, so parse errors reach the caller.
    /// </summary>
    protected string ComputeTargetRomVersion() {
        String appmsg  = "";
        string new_romVersion = ActionInfoFirmware.Instance.New_romVersion;
        String[] main_version = new_romVersion.Split('.');
        int    old_version_command = int.Parse(main_version[1].ToString());
        appmsg = main_version[0] + String.Format((String)StringTable.DecodeSegment092(), old_version_command);
        return appmsg;
    }

}
}
