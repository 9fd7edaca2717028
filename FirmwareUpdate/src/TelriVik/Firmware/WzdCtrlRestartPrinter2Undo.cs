/*
 * Drives one firmware-update wizard page that has the user restart the printer, built on the
 * AbWzdCtrl base, which holds the shared button flags and the objUserControl panel.
 * createPanelPage builds the WzdPanelPageReStart2Undo panel and links it back to this controller,
 * initPanelPage fills its static texts, and preProcessing then swaps images and texts by printer
 * model and by the firmware step number. Later steps enable Next at once; earlier steps show
 * agree/disagree radio buttons, and GenerateEvent enables Next only on the agree event. Every
 * method logs start and end, routes exceptions to the EllerenException handlers, and returns false
 * when anything throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Localize;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Both the page layout and the state of the Next button depend on ActionInfoFirmware.Instance,
    /// so this class reads the shared printer condition and step number instead of holding its own
    /// copy.
    /// </summary>
    class WzdCtrlRestartPrinter2Undo : AbWzdCtrl
    {
        /// <summary>
        /// Prefixed to each method name when building the EllerenException context, so log lines
        /// read like "WzdCtrlRestartPrinter2Undo(preProcessing)".
        /// </summary>
        private string i_className = "WzdCtrlRestartPrinter2Undo";

        public WzdCtrlRestartPrinter2Undo()
        {
            // This page is number 14 and moving forward leads to page 17.
            wzdPnlPangeNextNo = 17;
            wzdPnlPageNo = 14;

            isBackground = false;
            isLastPanel = false;
            // Next starts disabled; only preProcessing (for step 3 or later) or an agree event in
            // GenerateEvent turns it on.
            isNextButton = false;
            isBackButton = true;
            isCancelButton = true;

            isNextBtnVisible = true;
            isBackBtnVisible = true;
            isCancelBtnVisible = true;

            nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            isDisplayBackCtrl = true;
        }

        // Panel生成処理
        protected override bool createPanelPage()
        {

            bool wkReturn = false;
            WzdPanelPageReStart2Undo wkObjWzdPanelPageReStart2 = null;
            // Created before the try so that the catch and finally blocks can log against it even
            // when the work inside fails.
            EllerenException wkObjEllerenEx = new EllerenException(i_className + "(createPanelPage)");
            try
            {
                wkObjEllerenEx.NtLogOut(1, "Start--->");

                // objUserControl must be set here before initPanelPage, preProcessing,
                // postProcessing or GenerateEvent run, because each of them casts it to
                // WzdPanelPageReStart2Undo.
                objUserControl = new WzdPanelPageReStart2Undo();
                wkObjWzdPanelPageReStart2 = (WzdPanelPageReStart2Undo)objUserControl;
                // Gives the panel a reference to this controller; the panel's
                // EVENTID_CLICK_RBTB_AGREE constant is the value GenerateEvent compares against.
                wkObjWzdPanelPageReStart2.setWzdCtrlInstance(this);
                wkReturn = true;
            }
            catch (EllerenException wkEllerenEx)
            {
                wkEllerenEx.NtOutwithMode();
            }
            catch (Exception wkEx)
            {
                wkObjEllerenEx.SetParameter(wkEx.Message);
                wkObjEllerenEx.NtErrOutWithDialog();
            }
            finally
            {
                wkObjEllerenEx.NtLogOut(1, "End <---");
            }
            return wkReturn;
        }

        // Panel初期化処理
        protected override bool initPanelPage()
        {

            bool wkReturn = false;
            WzdPanelPageReStart2Undo wkObjWzdPanelPageReStart2 = null;

            EllerenException wkObjEllerenEx = new EllerenException(i_className + "(initPanelPage)");
            try
            {
                wkObjEllerenEx.NtLogOut(1, "Start--->");

                // If createPanelPage failed, objUserControl can be null and the first call below
                // throws, which the general catch turns into an error dialog and a false result.
                wkObjWzdPanelPageReStart2 = (WzdPanelPageReStart2Undo)objUserControl;

                // テキスト―
                wkObjWzdPanelPageReStart2.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageRestart3Msg1"));

                wkObjWzdPanelPageReStart2.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageCommonMsg2"));
                wkObjWzdPanelPageReStart2.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageRestart3Msg2"));
                // Msg4 and Msg5 get default texts here, but preProcessing overwrites both on every
                // display, so these values only show until then.
                wkObjWzdPanelPageReStart2.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PageRestart2Msg3"));
                wkObjWzdPanelPageReStart2.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageRestart2Msg4"));
                wkObjWzdPanelPageReStart2.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg6")); 
                wkObjWzdPanelPageReStart2.localizeBtnErrorInfo(PropLocalize.propLiteral.getString("FW_PageCommonMsg4"));

                // サーバーに接続するラジオボタン
                wkObjWzdPanelPageReStart2.localizeRbtnAgree(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg7"));
                wkObjWzdPanelPageReStart2.localizeRbtnNOAgree(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg8"));  
                wkObjWzdPanelPageReStart2.localizeBtnPowerSwitch(PropLocalize.propLiteral.getString("FW_PageCommonMsg8"));
                     
                wkReturn = true;
            }
            catch (EllerenException wkEllerenEx)
            {
                wkEllerenEx.NtOutwithMode();
            }
            catch (Exception wkEx)
            {
                wkObjEllerenEx.SetParameter(wkEx.Message);
                wkObjEllerenEx.NtErrOutWithDialog();
            }
            finally
            {
                wkObjEllerenEx.NtLogOut(1, "End <---");
            }
            return wkReturn;
        }


        /// <summary>
        /// 前処理(パネルに表示する前に実行されるメソッド)
        /// </summary>
        /// <returns>true:正常終了</returns>
        public override bool preProcessing()
        {
            bool wkReturn = false;
            WzdPanelPageReStart2Undo wkObjWzdPanelPage = null;
            string wkStrSwitch = null;
            string wkStrSwitchUnDo = null;
            string wkStrTmp = null;

            EllerenException wkObjEllerenEx = new EllerenException(i_className + "(preProcessing)");
            try
            {
                wkObjEllerenEx.NtLogOut(1, "Start--->");

                wkObjWzdPanelPage = (WzdPanelPageReStart2Undo)objUserControl;

                // イメージ-----------------------------
                wkObjWzdPanelPage.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey1)));
                wkObjWzdPanelPage.localizeImage2(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey2)));
                wkObjWzdPanelPage.localizeImage3(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));
                
                // S/W 2マーク
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type == true)
                {
                    wkObjWzdPanelPage.PowerSwtVisible(true);
                }
                else
                {
                    wkObjWzdPanelPage.PowerSwtVisible(false);
                }

                // OFF状態

                wkStrSwitch    = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                // wkStrSwitch is the switch-OFF label shown in Msg3, while wkStrSwitchUnDo fills
                // the {0} placeholder of Msg4.
                wkStrSwitchUnDo  = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);

                // RestartPrinter2表示切替
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 3)
                {
                    // 3以上
                    wkObjWzdPanelPage.KeyPicVisible(false);
                    wkObjWzdPanelPage.LCDPicVisible(false);

                    // 電源ボタン、アラームボタン 判定
                    wkObjWzdPanelPage.RadiobtnVisible(false);

                    wkStrTmp = PropLocalize.propLiteral.getString("FW_PageRestart2Msg3");
                    wkObjWzdPanelPage.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageRestart2Msg4"));
                    // No radio buttons are shown in this branch, so Next would otherwise stay
                    // disabled with no way to turn it on.
                    isNextButton = true;
                }
                else
                {
                    // 1,2
                    wkObjWzdPanelPage.KeyPicVisible(true);
                    wkObjWzdPanelPage.LCDPicVisible(true);

                    // 電源ボタン、アラームボタン 判定
                    wkObjWzdPanelPage.RadiobtnVisible(true);

                    wkStrTmp = PropLocalize.propLiteral.getString("FW_PageRestart2Msg3Undo");
                    wkObjWzdPanelPage.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageRestart2Msg4Undo"));
                }

                // テキストセット-------------------------
                wkObjWzdPanelPage.localizeLbPageMsg4(string.Format(wkStrTmp, wkStrSwitchUnDo));
                wkObjWzdPanelPage.localizeLbPageMsg3(wkStrSwitch);

                // Asks the main window to refresh, so the button state changed above takes effect
                // on screen.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                wkReturn = true;
            }
            catch (EllerenException wkEllerenEx)
            {
                wkEllerenEx.NtOutwithMode();
            }
            catch (Exception wkEx)
            {
                wkObjEllerenEx.SetParameter(wkEx.Message);
                wkObjEllerenEx.NtErrOutWithDialog();
            }
            finally
            {
                wkObjEllerenEx.NtLogOut(1, "End <---");
            }
            return wkReturn;
        }

        /// <summary>
        /// 後処理(パネル移動後に実行されるメソッド)
        /// </summary>
        /// <returns>true:正常終了</returns>
        public override bool postProcessing()
        {
            bool wkReturn = false;
            WzdPanelPageReStart2Undo wkObjWzdPanelPage = null;
            EllerenException wkObjEllerenEx = new EllerenException(i_className + "(postProcessing)");
            try
            {
                wkObjEllerenEx.NtLogOut(1, "Start--->");

                wkObjWzdPanelPage = (WzdPanelPageReStart2Undo)objUserControl;

                // The switch-picture dialog exists only for the 2-type switch, so it is closed
                // only in that case.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type == true)
                {
                    wkObjWzdPanelPage.SWPicDigClose();
                }

                wkReturn = true;
            }
            catch (EllerenException wkEllerenEx)
            {
                wkEllerenEx.NtOutwithMode();
            }
            catch (Exception wkEx)
            {
                wkObjEllerenEx.SetParameter(wkEx.Message);
                wkObjEllerenEx.NtErrOutWithDialog();
            }
            finally
            {
                wkObjEllerenEx.NtLogOut(1, "End <---");
            }
            return wkReturn;
        }

        /// <summary>
        /// コントロール内で発生するイベントの処理を行うメソッド
        /// </summary>
        /// <param name="eventID">イベントを一意とするID</param>
        /// <param name="sender">起因内容</param>
        /// <param name="e">起因内容</param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException wkObjEllerenEx = new EllerenException(i_className + "(GenerateEvent)");
            try
            {
                wkObjEllerenEx.NtLogOut(1, "Start--->");

                // Any event other than the agree click, including the disagree click, disables
                // Next, so Next follows whichever event came last.
                if (eventID == WzdPanelPageReStart2Undo.EVENTID_CLICK_RBTB_AGREE)
                {
                    // rbtAgreeクリック時の処理
                    isNextButton = true;
                }
                else
                {
                    isNextButton = false;
                }

                // Without this refresh the main window would keep showing the old enabled state of
                // Next.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

            }
            catch (EllerenException wkEllerenEx)
            {
                wkEllerenEx.NtOutwithMode();
            }
            catch (Exception wkEx)
            {
                wkObjEllerenEx.SetParameter(wkEx.Message);
                wkObjEllerenEx.NtErrOutWithDialog();
            }
            finally
            {
                wkObjEllerenEx.NtLogOut(1, "End <---");
            }
        }
    }
}
