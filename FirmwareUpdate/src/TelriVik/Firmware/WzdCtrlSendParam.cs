/*
 * Runs the wizard page that sends printer parameters on a background thread and shows progress
 * while it runs. createPanelPage puts a WzdPanelPageProgress on the page, initPanelPage builds the
 * BackgroundWorker and wires its three handlers, and preProcessing starts it, so those three must
 * run in that order. bkWkWaitter_DoWork refreshes the printer port, may build a PRM file, and from
 * step 2 on calls NtComDllCtrl.DownloadParametersFunction with callbackfunc, which pushes progress
 * to the bar and stops on cancel. The result is carried only by
 * ActionInfoFirmware.Instance.FirmwareUpdateInforStatus and i_Errorcode, which
 * bkWkWaitter_RunWorkerCompleted reads on the UI side to warn, report an error or move the wizard.
 * The wizard overrides and worker handlers catch their own exceptions, so a failure ends as a
 * false return or a status value rather than a thrown exception.
 */
using System;
using System.Drawing;
using RenteLio.Localize;
using System.Windows.Forms;
using RenteLio.EllerenExcept;
using SolmeBex;
using RenteLio.NtComDll;
using System.ComponentModel;
using System.Threading;
using System.Text;
using RenteLio.ComConst;

namespace TelriVik.Firmware
{
    class WzdCtrlSendParam : AbWzdCtrl
    {
        #region private member

        /// <summary>
        /// Prefix for every EllerenException context string in this class, so log lines can be
        /// traced to this page and method.
        /// </summary>
        string i_className = "WzdCtrlSendParam";

        //サスペンド
        private System.ComponentModel.BackgroundWorker i_BkWkWaitter;
        /// <summary>
        /// Last percentage passed to callbackfunc. It is written on the worker side under
        /// syncObject, read by bkWkWaitter_ProgressChanged to draw the bar, reset to 0 at the start
        /// of each run and set to 100 in bkWkWaitter_RunWorkerCompleted.
        /// </summary>
        private int i_progressCount;
        /// <summary>
        /// Lock held in callbackfunc around storing the progress value and posting ReportProgress,
        /// so each stored value is posted in the same order it was written.
        /// </summary>
        private object syncObject = new object();
        /// <summary>
        /// Code shown in the EFW:018 error dialog. It is reset to 0 per run, then set to the port
        /// lookup result (1 or 2) or, through SetResult, to the nonzero return of a DLL call.
        /// </summary>
        private int i_Errorcode;
        #endregion

        #region public member
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WzdCtrlSendParam()
        {
            // Page numbers this control reports to the wizard manager: its own page and the page
            // that follows it.
            this.wzdPnlPangeNextNo = (int)WzdCtrlManager.wzdPanelPage.pnRestartPrinter4;
            this.wzdPnlPageNo = (int)WzdCtrlManager.wzdPanelPage.pnSendParam;

            //画面遷移が必要な場合は、Backgroundsをtrueにしてください。
            this.isBackground = true;
            //画面遷移が必要な場合は、isLastPanelをfalseにしてください。
            this.isLastPanel = false;
            //各ボタンのvisibleを制御する。
            this.isNextButton = false;
            // All six button flags are false, so navigation off this page is done in code by
            // bkWkWaitter_RunWorkerCompleted through doNextEvent and doBackEvent.
            this.isBackButton = false;
            this.isCancelButton = false;
            //各ボタンのenabledを制御する。
            this.isNextBtnVisible = false;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = false;

            //各ボタンの名称を指定する。為念、初期化
            this.nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            this.isDisplayBackCtrl = false;
        }//end of public WzdCtrlSendParam()
        #endregion

        #region protected method

        /// <summary>
        /// プリビュー画面を作成する
        /// </summary>
        /// <returns>true:正常/false:異常</returns>
        protected override bool createPanelPage()
        {
            bool rtn = false;
            EllerenException phasedexp = new EllerenException(i_className + "(createPanelPage)");

            // Same error pattern as every method here: an EllerenException reports itself in its
            // own output mode, any other exception is wrapped in phasedexp and shown in a dialog,
            // and the finally block always logs the end.
            try
            {
                phasedexp.NtLogOut(1, "Start--->");

                // プロパティの作成
                base.objUserControl = new WzdPanelPageProgress();

                // The WzdPanelPageProgress stored here is what initPanelPage and UpdateProgress
                // cast objUserControl to, so this must run before either of them.
                rtn = true;
            }
            catch (EllerenException txex)
            {
                txex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                phasedexp.SetParameter(ex.Message);
                phasedexp.NtErrOutWithDialog();
            }
            finally
            {
                phasedexp.NtLogOut(1, "End <---");
            }
            return rtn;
        }
    //end   of private Boolean createPanelPage()

        /// <summary>
        /// プリビュー画面を初期化
        /// </summary>
        /// <returns>true:正常/false:異常</returns>
        protected override bool initPanelPage()
        {
        bool rtn = false;
        WzdPanelPageProgress userControl = null;
        EllerenException phasedexp = new EllerenException(i_className + "(initPanelPage)");

        // A new worker is created on every call, so calling this again replaces the previous
        // worker and its handlers.
        try
        {
            phasedexp.NtLogOut(1, "Start--->");

                //サスペンド追加
                i_BkWkWaitter = new System.ComponentModel.BackgroundWorker();

                //イベントハンドラの登録
                i_BkWkWaitter.WorkerReportsProgress = true;
                // WorkerReportsProgress must be true before callbackfunc calls ReportProgress, or
                // that call throws InvalidOperationException. DoWork runs on a pool thread. When
                // the worker is started from the UI thread, ProgressChanged and RunWorkerCompleted
                // run back on the UI thread, which is why only those two handlers touch controls
                // and dialogs.
                i_BkWkWaitter.DoWork +=
                    new DoWorkEventHandler(bkWkWaitter_DoWork);
                i_BkWkWaitter.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(bkWkWaitter_RunWorkerCompleted);
                i_BkWkWaitter.ProgressChanged +=
                    new ProgressChangedEventHandler(bkWkWaitter_ProgressChanged);

            // プロパティの作成
            userControl = (WzdPanelPageProgress)base.objUserControl;

            //表示文字のローカライズ
            userControl.localizebtnCancel(PropLocalize.propLiteral.getString("btnCancel"));
            
            //lbActionの初期化  
            userControl.localizeLbAction(
                PropLocalize.propLiteral.getString("FW_PageSendParamAction"));
            //lbDetailの初期化
            userControl.localizeLbDetail("");
            //lbPageMsg1の初期化
            userControl.localizeLbPageMsg1("");
            //lbPageMsg2の初期化
            userControl.localizeLbPageMsg2("");
                    
            // Reaching here needs objUserControl to be the control built by createPanelPage. If it
            // is null or of another type, the cast or the first localize call throws, the generic
            // catch shows a dialog, and the method returns false.
            rtn = true;
        }
        catch (EllerenException txex)
        {
            txex.NtOutwithMode();
        }
        catch (Exception ex)
        {
            phasedexp.SetParameter(ex.Message);
            phasedexp.NtErrOutWithDialog();
        }
        finally
        {
            phasedexp.NtLogOut(1, "End <---");
        }
        return rtn;
    }
        //end   of private Boolean initPanelPage()

        /// <summary>
        /// フリップ前の処理
        /// </summary>
        /// <returns>true:正常/false:異常</returns>
        public override Boolean preProcessing()
        {
            Boolean rtn = false;
            EllerenException phasedexp = new EllerenException(i_className + "(preProcessing)");

            try
            {
                phasedexp.NtLogOut(1, "Start--->");

                //サスペンド
                i_BkWkWaitter.RunWorkerAsync();

                // RunWorkerAsync returns at once, so true only means the send was started; its
                // result arrives later in bkWkWaitter_RunWorkerCompleted. If initPanelPage has not
                // run, or the worker is still busy from an earlier start, the call throws and this
                // method returns false.
                rtn = true;
            }
            catch (EllerenException txex)
            {
                txex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                phasedexp.SetParameter(ex.Message);
                phasedexp.NtErrOutWithDialog();
            }
            finally
            {
                phasedexp.NtLogOut(1, "End <---");
            }
            return rtn;
        }
        //end   of public Boolean preProcessing()
        /// <summary>
        /// フリップ後の処理を行な
        /// </summary>
        /// <returns>true:正常/false:異常</returns>
        public override Boolean postProcessing()
        {
            Boolean rtn = false;
            EllerenException phasedexp = new EllerenException(i_className + "(postProcessing)");

            try
            {
                phasedexp.NtLogOut(1, "Start--->");

                // Nothing is done after the flip besides logging, so this returns true unless
                // logging itself throws.
                rtn = true;
            }
            catch (EllerenException txex)
            {
                txex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                phasedexp.SetParameter(ex.Message);
                phasedexp.NtErrOutWithDialog();
            }
            finally
            {
                phasedexp.NtLogOut(1, "End <---");
            }
            return rtn;
        }
        //end   of public Boolean postProcessing()
        #endregion

        #region コールバック処理
        /// <summary>
        /// コールバック関数のメソッド型デリゲート
        /// プログレスバーの値を更新する
        /// </summary>
        /// <param name="x">プログレスバーの値</param>
        /// <returns>次の送信を続けるか否かの判断文字列</returns>
        public Boolean callbackfunc(int x)
        {
            // DownloadParametersFunction receives this as csCallback. The return value decides
            // whether sending goes on: true while the shared status is anything but CANCEL, and
            // false once CANCEL has been set.
            if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus 
                        != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL)
            {
                lock (syncObject)
                {
                    // ReportProgress only posts a message. The UI handler then reads
                    // i_progressCount rather than the posted value, so if reports of 10 and 20
                    // queue up before the UI runs, both handlers draw 20.
                    i_progressCount = x;
                    i_BkWkWaitter.ReportProgress(x);
                }
                return true;
            }
            else {
                // On cancel, neither the progress value nor the bar is changed.
                return false;
            }
        }
        #endregion

        #region バックグラウンドプロセス
        //バックグラウンド処理:ファームウェア送信
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)
        {
            int rtn = 0;
            string strOutText = null;
            EllerenException phasedexp = new EllerenException(i_className + "(bkWkWaitter_DoWork)");

            try
            {
                phasedexp.NtLogOut(1, "Start--->");
                // Both are cleared so that a value from an earlier run cannot reach the bar or the
                // error dialog.
                this.i_progressCount = 0;
                this.i_Errorcode = 0;

                // コールバック関数のデリゲートを作成
                NtComDllCtrl.callback csCallback =
                    new NtComDllCtrl.callback(callbackfunc);

                // 送信可能なポートを再取得する
                rtn = GetRefreshedDeviceport();
                // The port lookup returns only 0, 1 or 2. It already sets the status for 1 and 2,
                // and this switch sets it again and adds PORTGETOK for 0. If the lookup fails with
                // an unexpected exception, it returns 0 and the run carries on as PORTGETOK.
                switch (rtn)
                {
                    case 0: // 正常
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK;
                        break;
                    case 1: // 複数
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
                        break;
                    case 2: // なし
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
                        break;
                }
                if (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK)
                {
                    // For example, two printers give rtn 1, so i_Errorcode becomes 1 and the log
                    // reads "Error Get Refreshed Device port.[1]". The completion handler still
                    // shows its WFW:001 warning, not this code.
                    strOutText = string.Format("Error Get Refreshed Device port.[{0}]", rtn);
                    i_Errorcode = rtn;
                    phasedexp.SetParameter(EllerenException.OUT_MODE_ERROUT, strOutText);
                    // Throwing here goes to the EllerenException catch below, which logs it.
                    // DoWork then ends without an exception, so RunWorkerCompleted decides the
                    // outcome from the status alone.
                    throw phasedexp;
                }

                //Firmware 2014.05.08 Image export START
               // 送信したファイルのPRMファイルのフルパスを作成
                if (ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath == null)
                {
                   // The PRM file name is built from the version: "2.10" splits into "2" and "10",
                   // and 10 formatted as D2 gives "210". A minor part of "5" or "05" both become
                   // "05", so "1.5" gives "105". A version with no '.' makes VerSplit[1] throw,
                   // which the generic catch turns into a dialog.
                   string[] VerSplit = ActionInfoFirmware.Instance.New_romVersion.Split('.');
                   int VerInt = int.Parse(VerSplit[1].ToString());
                   string strVer =  VerSplit[0] + string.Format("{0:D2}", VerInt);
                     ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath =
                     ActionInfoFirmware.Instance.PrinterCondition.DownloadFileExistFolder_Path
                     + "\\"
                     + ActionInfoFirmware.Instance.ModelName
                     + "_V"
                     + strVer
                     + "."
                     + AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION;
                    // The PRM file is generated only at steps 1 and 2, and only when no path is
                    // set yet. A path left from an earlier successful run is reused without
                    // calling the DLL again. At other steps rtn stays at the 0 from the port
                    // lookup.
                    if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 1)
                    {
                        rtn = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_MAINTENANCE);
                    }
                    if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 2)
                    {
                        // A command type containing "MRL-III" selects the XP comm type, and any
                        // other selects WQ. The same test picks the comm type for the download at
                        // steps 3 and above.
                        if (ActionInfoFirmware.Instance.MrlComandType.IndexOf("MRL-III") >= 0)
                        {
                            rtn = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_XP);
                        }
                        else
                        {
                            rtn = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_WQ);
                        }
                    }
                    if (rtn != 0)
                    {
                        // The path is cleared so that the next run builds and generates the PRM
                        // file again, instead of reusing a path whose generation failed.
                        ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = null;
                        SetResult(rtn);
                        throw phasedexp;
                    }
                }

                    // 送信するファームウェアの情報を作成
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 2)
                {
                    // At step 2 the download uses MAINTENANCE, while at step 2 the PRM generation
                    // above used XP or WQ. The download at step 3 and above uses XP or WQ. At step
                    // 1 there is no download, so rtn keeps the result of the PRM call or the port
                    // lookup.
                    rtn = NtComDllCtrl.DownloadParametersFunction(
                        RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_MAINTENANCE,
                                    // 解析したプリンタステータス
                                        ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                    // プリンタの印刷ポート名(システム名)
                                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                    // プリンタのPRMファイルフルパス名
                                        ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath,
                                    // プリンタのパラメータファイルフルパス名
                                        ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath,
                                        // コールバック関数のデリゲート
                                        csCallback);
                }
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 3)
                {
                    if (ActionInfoFirmware.Instance.MrlComandType.IndexOf("MRL-III") >= 0)
                    {
                        rtn = NtComDllCtrl.DownloadParametersFunction(
                            RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_XP,
                                        // 解析したプリンタステータス
                                            ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                        // プリンタの印刷ポート名(システム名)
                                            ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                        // プリンタのPRMファイルフルパス名
                                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath,
                                        // プリンタのパラメータファイルフルパス名
                                            ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath,
                                            // コールバック関数のデリゲート
                                            csCallback);
                    }
                    else
                    {
                        rtn = NtComDllCtrl.DownloadParametersFunction(
                            RenteLio.ComConst.AbComConst.FIRMWARE_COMTYPE_WQ,
                                        // 解析したプリンタステータス
                                            ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
                                        // プリンタの印刷ポート名(システム名)
                                            ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                                        // プリンタのPRMファイルフルパス名
                                            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath,
                                        // プリンタのパラメータファイルフルパス名
                                            ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath,
                                            // コールバック関数のデリゲート
                                            csCallback);
                    }
                }

                //サスペンド
                //Firmware 2014.05.08 Distribute Image Load END
                if (rtn != 0)
                {
                    // SetResult turns the nonzero DLL return into PROTOPENNG (-1) or
                    // PARAMETER_SEND_NG (any other value) and records it in i_Errorcode. The throw
                    // then goes straight to the EllerenException catch, skipping the success lines
                    // below.
                    SetResult(rtn);
                    throw phasedexp;
                }
                // Reached whenever rtn is 0. This includes steps where no download call was made,
                // such as step 1 after a successful PRM generation.
                ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK;
                //フリップが続行できるようにプロパティの状態を変更
                ActionInfoFirmware.Instance.PrinterCondition.IsParamConverted = true;
                phasedexp.NtLogOut(
                            1,
                            "Send printer paramerter sucseed");
            }
            catch (EllerenException txex)
            {
                txex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // An unexpected exception leaves the status at its last value, often PORTGETOK.
                // The completion handler then takes its default error branch with i_Errorcode
                // still 0.
                phasedexp.SetParameter(ex.Message);
                phasedexp.NtErrOutWithDialog();
            }
            finally
            {
                phasedexp.NtLogOut(1, "End <---");
            }
        }
        //end of private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e)

        //バックグラウンド処理:プログレスバーUI更新
        private void bkWkWaitter_ProgressChanged(
                object sender,
                ProgressChangedEventArgs e)
        {
            EllerenException phasedexp = new EllerenException(i_className + "(bkWkWaitter_ProgressChanged)");

            // Uses the shared field rather than e.ProgressPercentage, so the bar shows the newest
            // value stored by callbackfunc.
            try
            {
                //サスペンド追加
                UpdateProgress(i_progressCount);
            }
            catch (EllerenException txex)
            {
                txex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                phasedexp.SetParameter(ex.Message);
                phasedexp.NtErrOutWithDialog();
            }
        }

        //バックグラウンド処理が終了
        private void bkWkWaitter_RunWorkerCompleted(
                object sender,
                RunWorkerCompletedEventArgs e)
        {
            string strOutText = null;
            EllerenException phasedexp = new EllerenException(i_className + "(bkWkExcuter_RunWorkerCompleted)");

            try
            {
                //フリップバック無効
                phasedexp.NtLogOut(
                    1,
                    "Start--->");

                // The handler runs on the UI thread, so Thread.Sleep holds the UI for one second
                // before the main window is refreshed and the status is acted on.
                i_progressCount = 100;
                Thread.Sleep(1000);
                //Firmware 2014.05.08 Distribute Image Load START

                // WizardにGUIの更新を指定する※注意！WizardAccessInterruptにて宣言した関数を使用すること
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
                //フリップが始められる状況のかチェック
                switch (ActionInfoFirmware.Instance.FirmwareUpdateInforStatus)
                {
                    // Several printers were found. After the warning, doBackEvent is called twice,
                    // so the wizard steps back two pages from this one.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:001"),
                        PropLocalize.propLiteral.getString("CaptionWarn"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    // No printer was found. This is handled the same way as the plural case, with
                    // its own message, and steps back two pages.
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
                        MessageBox.Show(PropLocalize.propMessage.getString("WFW:002"),
                        PropLocalize.propLiteral.getString("CaptionWarn"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK:
                        //次画面に行く(更新画面UpdateProgress(i_progressCount)に戻る)。
                        InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                        break;
                    default:
                        // Any status other than the three above is treated as a send error. The
                        // dialog shows the code stored by SetResult or the port lookup in this run.
                        strOutText = string.Format(PropLocalize.propMessage.getString("EFW:018"), i_Errorcode);

                        // The default branch also covers PROTOPENNG and PARAMETER_SEND_NG from
                        // SetResult, a cancel status, and PORTGETOK left by an unexpected
                        // exception. For example, a DLL return of 5 puts 5 into the EFW:018 text.
                        MessageBox.Show(strOutText,
                        PropLocalize.propLiteral.getString("CaptionError"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                        break;
                }

                // This second one-second pause comes after the navigation call, so it holds the UI
                // thread again once the wizard has been told to move.
                i_progressCount = 100;
                Thread.Sleep(1000);
            }
            catch (EllerenException txex)
            {
                txex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                phasedexp.SetParameter(ex.Message);
                phasedexp.NtErrOutWithDialog();
            }
            finally
            {
                phasedexp.NtLogOut(
                    1,
                    "End <---");
            }
        }
        //end of private void bkWkWaitter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        #endregion

        #region ファームウェア送信結果通知

        /// <summary>ファームウェア送信結果通知</summary>
        /// <para>ダウンロード結果、ファームウェア送信結果からファームウェア送信を通知する</para>
        /// <returns>なし</returns>
        private void SetResult(int ErrID)
        {
            string strOutText = null;
            EllerenException phasedexp = new EllerenException(
                                        i_className + "(SetResult)");

            try
            {
                // The raw code is stored before the mapping, so the error dialog shows the DLL's
                // own number whichever status is chosen.
                i_Errorcode = ErrID;

                // エラーから通知コードを取得する。
                switch (ErrID)
                {
                    // A success code maps to the same status that DoWork sets directly on success.
                    case 0: // 成功
                            ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_OK; // SetResult
                        break;

                    case -1: // プロトコルオープンを失敗
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
                        break;

                    // Any other code, positive or below -1 (for example 5 or -2), maps to
                    // PARAMETER_SEND_NG. The text "Error Send Parm.[5]" is only set on the local
                    // phasedexp.
                    default: // パラメータコネクトを失敗
                        ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_SEND_NG;
                        strOutText = string.Format("Error Send Parm.[{0}]", ErrID);
                        phasedexp.SetParameter(EllerenException.OUT_MODE_ERROUT, strOutText);
                        break;

                }
            }
            catch (EllerenException txex)
            {
                txex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                phasedexp.SetParameter(ex.Message);
                phasedexp.NtErrOutWithDialog();
            }
        }

        #endregion

        #region privateMethod
        /// <summary>プログレスバーの値を更新する</summary>
        /// <para>プログレスバーの値を更新する</para>
        private void UpdateProgress(int progress)
        {
            WzdPanelPageProgress userControl = null;
            // Needs the WzdPanelPageProgress placed by createPanelPage. This runs from
            // bkWkWaitter_ProgressChanged, so it is on the UI thread.
            userControl = (WzdPanelPageProgress)base.objUserControl;

            //プログレスバーが１００になると終了してしまうので、符号を調整
            if (progress > 100) 
            {
                // A value such as 120 is cut to 100 after a one-second pause. Values of 100 and
                // below, including negative ones, go to the bar unchanged.
                progress = 100;
                Thread.Sleep(1000);
            }                  
            userControl.setProgressValue(progress);
        }
        #endregion

        #region Getdeviceport
        /// <summary>ファームウェア送信可能ポートを取得する</summary>
        /// 取得て完了ダイアログで使う情報もここで取得する
        /// <returns>正常：0 複数：1 なし：2</returns>
        private int GetRefreshedDeviceport()
        {
            // 0 means exactly one printer was found and its paths were refreshed. 1 and 2 are set
            // just before the throws below, and the catch blocks return them.
            int rtn = 0; //正常終了
            StringBuilder PStatusPath = null;
            StringBuilder PStatePath = null;
            StringBuilder PPlotPath = null;
            int PShareNumber = 0;
            StringBuilder cmStatusPath = null;
            String aStatusPath = RenteLio.ComConst.AbComConst.FIRMWARE_1394_STAT;
            String aPlotPath = RenteLio.ComConst.AbComConst.FIRMWARE_1394_PLOT;
            int cmShareNumber = 0;
            //Firmware onsite improvement 2014.11.25 add start
            string strOutText = null;
            string strOutText2 = null;
            //Firmware onsite improvement 2014.11.25 add end

            EllerenException phasedexp =
                new EllerenException(i_className + "(Getdeviceport)");

            try
            {
                // パス名を格納する配列を準備する。(可変長配列のデータには配列要素数の大きさは固定。)
                PStatusPath = new StringBuilder(256);
                // Fixed-capacity buffers of 256 characters that GetDevicePorts writes path text
                // into.
                PStatePath = new StringBuilder(256);
                PPlotPath = new StringBuilder(256);
                cmStatusPath = new StringBuilder(256);

                // The USB 2.0 call fills the three P buffers and passes null for the fourth, while
                // the IEEE1394 call fills only cmStatusPath. Each call writes its printer count
                // through the ref argument.
                phasedexp.NtLogOut(2, "Start--->");

                // USB2.0デバイスの取得処理
                NtComDllCtrl.GetDevicePorts(AbCondition.i_USB2_Device_Flag,
                                                                             PStatusPath,
                                                                             PStatePath,
                                                                             PPlotPath,
                                                                             null,
                                                                             ref PShareNumber);
                // IEEE1394デバイスの取得処理
                NtComDllCtrl.GetDevicePorts(AbCondition.i_IEEE1394_Device_Flag,
                                                                             null,
                                                                             null,
                                                                             null,
                                                                             cmStatusPath,
                                                                             ref cmShareNumber);

                //Firmware onsite improvement 2014.11.25 modify start
                // プリンタが２台以上認識された場合のエラー処理
                if ((PShareNumber + cmShareNumber) >= 2)
                {
                    // Counts are added across both buses, so one USB printer and one IEEE1394
                    // printer (1 + 1 = 2) count as several. The two log texts are joined with no
                    // separator.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
                    strOutText = string.Format("Error USB Device_Number = {0}", PShareNumber);
                    strOutText2 = string.Format("Error 1394 Device_Number = {0}", cmShareNumber);
                    phasedexp.SetParameter(EllerenException.OUT_MODE_ERROUT, strOutText + strOutText2);
                    rtn = 1; // プリンタが２台以上認識された
                    throw phasedexp;
                }
                // プリンタが接続されていない場合のエラー処理
                if ((PShareNumber == 0) && (cmShareNumber == 0))
                {
                    // Both counts must be 0 for this branch. With non-negative counts, code below
                    // here has exactly one printer, on one bus or the other.
                    ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
                    strOutText2 = "Error The printer is not connected. ";
                    phasedexp.SetParameter(EllerenException.OUT_MODE_ERROUT, strOutText2);
                    rtn = 2; // プリンタが接続されていない
                    throw phasedexp;
                }

                // 認識結果のアウトプット
                strOutText2 = "Number of USB2.0 Printers = "; 
                // Each count is logged at level 2 once the lookup has passed both checks.
                strOutText2 += PShareNumber.ToString();
                phasedexp.NtLogOut(2,  strOutText2);
                strOutText2 = "Number of IEEE1394 Printers = ";
                strOutText2 += cmShareNumber.ToString();
                phasedexp.NtLogOut(2, strOutText2);
                //Firmware onsite improvement 2014.11.25 modify end

                if (PShareNumber == 1)
                {
                    // USB2.0の設定
                    if ((ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != PStatusPath.ToString()) ||
                       (ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != PPlotPath.ToString()))
                    {
                        // The shared path names are written only when they differ from the stored
                        // ones, so an unchanged port produces no log lines and no writes.
                        strOutText2 = string.Format("StatPath: {0}-->{1}",
                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name,
                        PStatusPath.ToString());
                        phasedexp.NtLogOut(2, strOutText2);
                        strOutText2 = string.Format("PlotPath: {0}-->{1}",
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                        PPlotPath.ToString());
                        phasedexp.NtLogOut(2, strOutText2);
                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = PStatusPath.ToString();
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = PPlotPath.ToString();
                    }
                }
                else
                {
                    // IEEE1394の設定
                    String cm_Share_Number = cmStatusPath.ToString();
                    // The text returned in cmStatusPath is inserted into both 1394 templates, at
                    // index 31 of the status template and index 24 of the plot template, to form
                    // the paths compared below.
                    aStatusPath = aStatusPath.Insert(31, cm_Share_Number);
                    aPlotPath = aPlotPath.Insert(24, cm_Share_Number);
                    if ((ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != aStatusPath.ToString()) ||
                       (ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != aPlotPath.ToString()))
                    {
                        strOutText2 = string.Format("StatPath: {0}-->{1}",
                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name,
                        aStatusPath.ToString());
                        phasedexp.NtLogOut(2, strOutText2);
                        strOutText2 = string.Format("PlotPath: {0}-->{1}",
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
                        aPlotPath.ToString());
                        phasedexp.NtLogOut(2, strOutText2);
                        ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = aStatusPath.ToString();
                        ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = aPlotPath.ToString();
                    }
                }
            }
            catch (EllerenException txex)
            {
                // A throw from the checks above lands here with rtn already set to 1 or 2. Its
                // message was prepared with SetParameter and is output by NtOutwithMode.
                txex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // An unexpected exception returns whatever rtn holds at that point. This is 0 if
                // it occurs before either check, which DoWork then treats as a good port.
                phasedexp.SetParameter(ex.Message);
                phasedexp.NtErrOutWithDialog();
            }
            return (rtn);
        }
        //end of boolean GetRefreshedDeviceport()

        #endregion
    }
    //end of class WzdCtrlSendParam : AbWzdCtrl
}
//end of namespace TelriVik.Firmware
