/*
 * Runs the wizard page that asks the user to agree to a parameter update before moving on.
 * createPanelPage builds the WzdPanelPageUpdateFW panel and hands it this controller.
 * initPanelPage fills its labels and radio-button captions, and preProcessing loads the page
 * image. GenerateEvent enables Next only after the agree event arrives, then redraws the main
 * window. Each step logs its start and end and reports any exception. A step returns false if it
 * throws, and the panel-filling steps rely on createPanelPage having run first.
 */
using System;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.NtComDll;
using RenteLio.Localize;
using SolmeBex;
using System.Windows.Forms;
using System.Drawing;
using RenteLio.XmlParam.Firmware;


namespace TelriVik.Firmware
{
    class WzdCtrlConfirmParmUpdate : AbWzdCtrl
    {
        /// <summary>
        /// Used as the prefix of every logger's context name, for example
        /// "WzdCtrlConfirmParmUpdate(initPanelPage)".
        /// </summary>
        string i_className = "WzdCtrlConfirmParmUpdate";

        //*************************************************************************************
        // 定　義：コンストラクタ
        // 機　能：プロパティの設定
        // パラメータ：なし
        // 戻り値：なし
        // ノート：
        //*************************************************************************************
        public WzdCtrlConfirmParmUpdate() : base()
        {
            // Both values come from WzdCtrlManager.wzdPanelPage, whose implicit numbering gives
            // pnRestartPrinter4 = 19 and pnEnd = 20.
            wzdPnlPangeNextNo = (int)WzdCtrlManager.wzdPanelPage.pnRestartPrinter4;
            wzdPnlPageNo = (int)WzdCtrlManager.wzdPanelPage.pnEnd;

            isBackground = false;     // 背景画像無し
            isLastPanel = false;      // 最終パネルではない

            // Next starts disabled but visible. It becomes enabled only when GenerateEvent
            // receives the agree event, which makes the user choose before going on.
            isNextButton = false;     // 次ボタン
            isBackButton = false;    // 戻るボタン
            isCancelButton = true;    // キャンセルボタン
            isNextBtnVisible = true;  // 次ボタン
            // Back is both disabled and hidden on this page, so Cancel is the only way out before
            // the user agrees.
            isBackBtnVisible = false; // 戻るボタン
            isCancelBtnVisible = true;    // キャンセルボタン

            // All three captions come from the localized literal table, including those for
            // buttons that are hidden.
            nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            isDisplayBackCtrl = true;
        }

        //*************************************************************************************
        // 定　義：createPanelPage()
        // 機　能：
        // パラメータ：なし
        // 戻り値：bool	削除失敗：fals	削除成功：true
        // ノート：
        //*************************************************************************************
        override protected bool createPanelPage()
        {
            // Stays false unless the panel is created and linked without an exception.
            bool ret = false;
            WzdPanelPageUpdateFW pnlpnlpage = null;
            // One logger per call, named after the class and method. It writes the start and end
            // lines and wraps any non-EllerenException for the error dialog.
            EllerenException loge = new EllerenException(i_className + "(createPanelPage)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // objUserControl must hold a WzdPanelPageUpdateFW, because initPanelPage and
                // preProcessing cast it back to that type.
                objUserControl = new WzdPanelPageUpdateFW();
                
                pnlpnlpage = (WzdPanelPageUpdateFW)objUserControl;
                // Hands this controller to the panel. GenerateEvent then compares incoming event
                // ids with the panel's EVENTID_CLICK_RBTB_AGREE.
                pnlpnlpage.setWzdCtrlInstance(this);
                ret = true;
            }
            catch (EllerenException miwsex)
            {
                // An EllerenException reports itself using its own output mode, and ret remains
                // false.
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Any other exception's message is put into the logger and shown in an error
                // dialog, and ret remains false.
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //*************************************************************************************
        // 定　義：initPanelPage()
        // 機　能：
        // パラメータ：なし
        // 戻り値：bool	初期化失敗：fals	初期化成功：true
        // ノート：
        //*************************************************************************************
        override protected bool initPanelPage()
        {
            bool ret = false;
            WzdPanelPageUpdateFW pnlpnlpage = null;
            EllerenException loge = new EllerenException(i_className + "(initPanelPage)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // If createPanelPage has not stored a WzdPanelPageUpdateFW, this cast or the calls
                // after it throw, and the generic catch returns false.
                pnlpnlpage = (WzdPanelPageUpdateFW)objUserControl;

                pnlpnlpage.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageUpdateParmMsg1"));     // 基本説明
                pnlpnlpage.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageCommonMsg3")); // 追加説明1
                pnlpnlpage.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageUpdateParmMsg2")); // 追加説明2
                pnlpnlpage.localizeLbPageMsg4(null); // 追加説明3
                pnlpnlpage.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageUpdateParmMsg3")); // 追加説明4
                pnlpnlpage.localizerbtnAgree(PropLocalize.propLiteral.getString("FW_PageUpdateParmMsg4")); //確認
                pnlpnlpage.localizerbtnNOAgree(PropLocalize.propLiteral.getString("FW_PageUpdateParmMsg5")); // いいえ
                // The panel's error area starts hidden every time the page is initialized.
                pnlpnlpage.ErrorInfoVisible(false);

                ret = true;

            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //*************************************************************************************
        // 定　義：preProcessing()
        // 機　能：パネル表示前の処理
        // パラメータ：なし
        // 戻り値：bool	失敗：false	成功：true
        // ノート：
        //*************************************************************************************
        override public bool preProcessing()
        {
            bool ret = false;
            EllerenException loge = new EllerenException(i_className + "(preProcessing)");
            WzdPanelPageUpdateFW pnlpnlpage = null;
            string confirmResFilekeyName;
            try
            {
                loge.NtLogOut(1, "Start--->");


                pnlpnlpage = (WzdPanelPageUpdateFW)objUserControl;
                // The image key is read from PrinterCondition, so the picture shown depends on
                // what an earlier step stored there.
                confirmResFilekeyName = ActionInfoFirmware.Instance.PrinterCondition.ConfirmParmUpdate_ResFileKey;
                // A new Bitmap is loaded on every preProcessing call. A missing or unreadable
                // resource file throws, which is caught below and makes the method return false.
                pnlpnlpage.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(confirmResFilekeyName)));
                ret = true;
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //*************************************************************************************
        // 定　義：postProcessing()
        // 機　能：パネル表示後の処理
        // パラメータ：なし
        // 戻り値：bool	失敗：false	成功：true
        // ノート：
        //*************************************************************************************
        override public bool postProcessing()
        {
            bool ret = false;
            EllerenException loge = new EllerenException(i_className + "(postProcessing)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // Nothing is done after the page is shown apart from logging, so this always
                // returns true.
                ret = true;
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //*************************************************************************************
        // 定　義：GenerateEvent
        // 機　能：イベント通知受信
        // パラメータ：int          eventID	イベントID
        //         Object    sender	    呼元オブジェクト
        //         EventArgs e	        引数
        // 戻り値：なし
        // ノート：
        //*************************************************************************************
        public override void GenerateEvent(int eventID, Object sender, EventArgs e)
        {
            EllerenException loge = new EllerenException(i_className + "(GenerateEvent)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // Every event other than the agree click disables Next. For example, choosing
                // agree and then not-agree turns Next off again.
                if (eventID == WzdPanelPageUpdateFW.EVENTID_CLICK_RBTB_AGREE)
                {
                    isNextButton = true;
                }
                else
                {
                    isNextButton = false;
                }
                // Redraws the main window so the changed Next state becomes visible at once.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
        }
    }
}
