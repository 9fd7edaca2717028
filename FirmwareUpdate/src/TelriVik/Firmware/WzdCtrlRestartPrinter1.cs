/*
 * Controls the printer-restart page of the wizard: page 10, leading to page 11, with the Back
 * button hidden. createPanelPage puts a WzdPanelPageReStart1 into objUserControl; initPanelPage,
 * preProcessing and postProcessing all cast that object, so it must exist before they run.
 * initPanelPage fills in fixed localized labels and buttons. preProcessing adds what depends on
 * ActionInfoFirmware.Instance.PrinterCondition: two images, the visibility of the power switch
 * display and the texts of labels 3 and 4. GenerateEvent sets isNextButton from the agree and
 * disagree events and asks the main window to update. Each bool method returns true only when its
 * try block completes.
 */
using System;

using RenteLio.Localize;
using RenteLio.EllerenExcept;

using SolmeBex;
namespace TelriVik.Firmware
{
    /// <summary>
    /// セットアップウィザードのページコントロールクラス
    /// インストール確認ページコントロールクラス[プリンターの再起動]
    /// </summary>
    internal class WzdCtrlRestartPrinter1 :AbWzdCtrl
    {
        /// <summary>
        /// Used to build the context name of each method's EllerenException, such as
        /// "WzdCtrlRestartPrinter1(preProcessing)".
        /// </summary>
        private string i_className = "WzdCtrlRestartPrinter1";
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WzdCtrlRestartPrinter1()
        {
            //次のページコントロール番号
            this.wzdPnlPangeNextNo = 11;
            //自分のページコントロール番号
            this.wzdPnlPageNo = 10;
            //背景モードはFALSE固定
            this.isBackground = false;
            //終了ページフラグ。本ページではFALSE固定
            this.isLastPanel = false;
            //次へボタンが押下されているか（UI操作で抑止するためこのフラグは使用しない）
            this.isNextButton = false;
            //戻るボタンが押下されているか（UI操作で抑止するためこのフラグは使用しない）
            this.isBackButton = false;
            //Cancelボタンが押下されているか（UI操作で抑止するためこのフラグは使用しない）
            this.isCancelButton = true;
            //次へボタンの可視/不可視（Trueで可視）
            this.isNextBtnVisible = true;
            //戻るボタンの可視/不可視（Trueで可視）
            this.isBackBtnVisible = false;
            //Cancelボタンの可視/不可視（Trueで可視）
            this.isCancelBtnVisible = true;
            //"btnNext"文言
            this.nameNextButton = PropLocalize.propLiteral.getString("btnNext");
            //"btnBack"文言
            this.nameBackButton = PropLocalize.propLiteral.getString("btnBack");
            //"btnCancel"文言
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            // 戻るボタンコントロールを表示する場合はtrue、非表示にする場合はfalse
            this.isDisplayBackCtrl = true;
        }

        /// <summary>
        /// ページインスタンス
        /// </summary>
        /// <returns>結果（true:正常、false:エラー）</returns>
        protected override bool createPanelPage()
        {
            // Stays false unless every step of the try block succeeds.
            bool                  ret = false;
            WzdPanelPageReStart1  panel = null;
            EllerenException ex = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                ex.NtLogOut(1, "Start--->");

                //ページコントロールインスタンスを生成
                this.objUserControl = new WzdPanelPageReStart1();

                //WzdPanelPageReStart1クラスにアップキャスト
                panel = (WzdPanelPageReStart1)this.objUserControl;

                //ページコントロールインスタンスをセット
                panel.setWzdCtrlInstance(this);

                // Reached only after the panel has been created and given this controller, so a
                // failure in either step leaves the result false.
                ret = true;
            }
            catch (EllerenException ey)
            {
                // An EllerenException from a callee is output through its own mode handling rather
                // than being rewrapped.
                ey.NtOutwithMode();
            }
            catch (Exception e)
            {
                // Any other exception is wrapped in this method's EllerenException so the message
                // names this class and method.
                ex.SetParameter(e.Message);
                ex.NtErrOutWithDialog();
            }
            finally
            {
                // The End trace is written on success and on failure alike.
                ex.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /// <summary>
        /// ページインスタンスを初期化
        /// </summary>
        /// <returns>結果（true:正常、false:エラー）</returns>
        protected override bool initPanelPage()
        {
            bool                  ret = false;
            WzdPanelPageReStart1  panel = null;
            EllerenException ex = new EllerenException(i_className + "(initPanelPage)");

            // Every label set below depends on objUserControl being a WzdPanelPageReStart1 created
            // by createPanelPage. Otherwise the general catch reports the error and false is
            // returned.
            try
            {
                //トレースアウト
                ex.NtLogOut(1, "Start--->");

                //WzdPanelPageReStart1クラスにアップキャスト
                panel = (WzdPanelPageReStart1)this.objUserControl;

                // 端末の再起動表示
                panel.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageRestart1Msg1"));

                // コンピューターを再起動してください。
                panel.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageCommonMsg2"));

                // プリンタ電源スイッチの状態を以下に示します。スイッチは3秒以上連続で押下してください。
                panel.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageRestart1Msg8"));

                // プリンタの電源スイッチの状態は押下した後も以下のように変化します。次の画面に移動したら通常のインストールが完了しています。
                panel.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PageRestart1Msg3"));

                // 前の画面に戻りそうでなければ
                panel.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageRestart1Msg10"));

                // プリンタの状態を再度確認する
                panel.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PageRestart1Msg5"));

                // Web管理ツールのログイン画面を開く
                panel.localizeLbPageMsg7(PropLocalize.propLiteral.getString("FW_PageCommonMsg3"));

                // プリンタの状態
                panel.localizeLbPageMsg8(PropLocalize.propLiteral.getString("FW_PageRestart1Msg6"));

                // プリンタ電源スイッチの状態
                panel.localizeLbPageMsg9(PropLocalize.propLiteral.getString("FW_PageRestart1Msg7"));

                // 18sec
                panel.localizeLbPageMsg10(PropLocalize.propLiteral.getString("FW_PageRestart1Msg13"));

                // 同意する
                panel.localizerbtnAgree(PropLocalize.propLiteral.getString("FW_PageRestart1Msg11"));

                // 同意しない
                panel.localizerbtnNOAgree(PropLocalize.propLiteral.getString("FW_PageRestart1Msg12"));
                // エラー発生状態を示す文言
                panel.localizeBtnErrorInfo(PropLocalize.propLiteral.getString("FW_PageCommonMsg4"));

                // 電源スイッチ
                panel.localizeBtnPowerSwitch(PropLocalize.propLiteral.getString("FW_PageCommonMsg8"));

                // preProcessing writes labels 3 and 4 again with text chosen by the printer
                // condition. If it runs after this method, its text is what remains on those two
                // labels.
                ret = true;
            }
            catch (EllerenException ey)
            {
                // EllerenExceptions keep their own context and are output as they are.
                ey.NtOutwithMode();
            }
            catch (Exception e)
            {
                ex.SetParameter(e.Message);
                // Other exceptions are reported through this method's EllerenException with a
                // dialog, and ret stays false.
                ex.NtErrOutWithDialog();
            }
            finally
            {
                //トレースアウト
                ex.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /// <summary>
        /// 前処理
        /// </summary>
        /// <returns>結果（true:正常、false:異常）</returns>
        public override bool preProcessing()
        {
            bool                  ret = false;
            WzdPanelPageReStart1  panel = null;
            // These hold the texts looked up from the printer condition's OFF and ON localize
            // keys; they are null until then.
            string readString1=null;
            string readString2=null;
            EllerenException ex = new EllerenException(i_className + "(preProcessing)");

            try
            {
                //トレースアウト
                ex.NtLogOut(1, "Start--->");

                //WzdPanelPageReStart1クラスにアップキャスト
                panel = (WzdPanelPageReStart1)this.objUserControl;
                // Both images are loaded from resource file paths selected by keys on the current
                // printer condition. The System.Drawing.Bitmap constructor throws if the file
                // cannot be loaded as an image; that exception goes to the general catch and the
                // method returns false.
                panel.localizeImage1(new System.Drawing.Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart1_ResFileKey)));
                // Image 2 comes from the PropPowerSwitch key of the same condition object as image
                // 1.
                panel.localizeImage2(new System.Drawing.Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));

                // スイッチ状態表示の表示/非表示を切り替える
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                {
                    // The power switch display is shown only for the 2-type switch and hidden for
                    // every other type. The if/else is equivalent to passing IsSwichButton_2Type
                    // directly.
                    panel.PowerSwtVisible(true);
                }
                else
                {
                    panel.PowerSwtVisible(false);
                }

                // テキストボックスの文言を決める
                // PowerSwitchtypeOFFは sdエラー発生とか各種プリンタのスイッチの状態を書いてある
                readString1 = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                // The OFF text goes to label 3 and the ON text to label 4, replacing the values
                // initPanelPage gave them.
                readString2 = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeON);
                panel.localizeLbPageMsg3(readString1);
                panel.localizeLbPageMsg4(readString2);
                // Reached only after both images and both texts are set; a failure in any lookup
                // leaves false.
                ret = true;
            }
            catch (EllerenException ey)
            {
                // EllerenExceptions from the lookups are output without rewrapping.
                ey.NtOutwithMode();
            }
            catch (Exception e)
            {
                ex.SetParameter(e.Message);
                // Any other failure, such as an unloadable image file, is reported in a dialog
                // under this method's context name.
                ex.NtErrOutWithDialog();
            }
            finally
            {
                //トレースアウト
                ex.NtLogOut(1, "End <---");
            }
            // false here means at least one of the images or labels may not have been set.
            return ret;
        }

        /// <summary>
        /// 後処理
        /// </summary>
        /// <returns>結果（true:正常、false:異常）</returns>
        public override bool postProcessing()
        {
            bool ret = false;
            WzdPanelPageReStart1 panel = null;
            EllerenException ex = new EllerenException(i_className + "(postProcessing)");

            try
            {
                // The cast comes before the Start trace, so if it throws, the log shows an End
                // trace without a matching Start.
                panel = (WzdPanelPageReStart1)this.objUserControl;
                ex.NtLogOut(1, "Start--->");
                // SWPicDigClose is called only for the 2-type switch, the same condition under
                // which preProcessing made the power switch display visible.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                {
                    panel.SWPicDigClose();
                }
                // For other switch types nothing is closed and the method still returns true.
                ret = true;
            }
            catch (EllerenException ey)
            {
                ey.NtOutwithMode();
            }
            catch (Exception e)
            {
                ex.SetParameter(e.Message);
                // Non-Elleren exceptions, including a failed cast, are reported in a dialog under
                // this method's context name.
                ex.NtErrOutWithDialog();
            }
            finally
            {
                // The End trace is written whether or not the close step ran.
                ex.NtLogOut(1, "End <---");
            }
            return ret;
        }

        /// <summary>
        /// 入力チェック処理を呼ぶイベントです
        /// <remarks>
        /// アストユーザコントロールでイベント通知されるので、
        /// ここで各種の処理のメソッドを呼びます<br/>
        /// </remarks>
        /// </summary>
        /// <param name="eventID">処理ID</param>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException ex = new EllerenException(i_className + "(GenerateEvent)");

            try
            {
                ex.NtLogOut(1, "Start--->");

                // 同意するのイベント検出
                if (eventID == WzdPanelPageReStart1.EVENTID_CLICK_RBTB_AGREE)
                {
                    // Only the agree event ID enables Next. Every other ID, disagree or otherwise,
                    // clears the flag, which the constructor also starts at false.
                    this.isNextButton = true;
                }
                else
                {
                    // 同意しないのイベント検出
                    this.isNextButton = false;
                }

                // The main window update follows every event, whichever way the flag went.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
            }
            catch (EllerenException ey)
            {
                ey.NtOutwithMode();
            }
            catch (Exception ex2)
            {
                ex.SetParameter(ex2.Message);
                // The message of an unexpected exception is attached to this method's
                // EllerenException and shown in a dialog; the flag may already have changed.
                ex.NtErrOutWithDialog();
            }
            finally
            {
                // The End trace is written even if the main window update threw.
                ex.NtLogOut(1, "End <---");
            }
        }
    }
}
