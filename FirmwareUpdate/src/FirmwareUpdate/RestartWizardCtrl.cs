/*
 * Sets up one wizard page, WzdPanelPageReStart1, and records whether its agree button was chosen.
 * __n354f1a6f3a95332079c1475b creates the page and stores it in an inherited field. z,
 * preProcessing and postProcessing each cast that field back to the page type, so they need the
 * creation step to have succeeded first. preProcessing overwrites two of the labels that z fills.
 * Every method logs entry and exit around its work, reports any exception instead of rethrowing
 * it, and returns false on failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelriVik;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Localize;

using TelriVik.Firmware;

namespace FirmwareUpdate
{
    /// <summary>
    /// RestartWizardCtrl の概要の説明です。
    /// </summary>
    internal class RestartWizardCtrl : SolmeBex.AbWzdCtrl
    {
        /// <summary>
        /// Text read from the string table in the constructor; each method puts it in front of its
        /// own suffix to name the context of its exception helper.
        /// </summary>
        private String className;
		
		
        public RestartWizardCtrl()
        {
            className = (string)StringTable.DecodeText1012();
            __n3fa3454d96333fde8d620741 = 11;
            __nc5383d74e734367e19be43f8 = 10;
            __n616640bdbdbc96da3e7e3c80 = false;
            __n3d3349087c730588af439d31 = false;
            // Starts false, so the page begins without agreement; GenerateEvent sets it true only
            // for the agree event and false for every other event.
            __n533d2978eadb09ee0026ac71 = false;
            __n401df8852b47f7aaf76f2d73 = false;
            __ndbc95e79fb9bd86347b16794 = true;
            __nb5da8e88f67daa8c2746bbdd = true;
            __ndfd7d29c05086126e73ea61d = false;
            __n9649ab416e87a58af2d1df7b = true;
            // These three localized strings are looked up once, when the controller is built, and
            // are not refreshed later.
            __n3804750dd9dabb8f909b2f7a = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            __nbb0cd9a692cca395308cff9a = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            __nbd8140fadb68551617b361fe = RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            __nbfe45deaec55893893ba27fa = true;
        }


        ///<summary>
        /// 【WZD定義処理】画面制御インスタンス生成
        ///</summary>
        protected override bool __n354f1a6f3a95332079c1475b()
        {
            // Stays false unless the try block runs to its end, so any exception makes the method
            // return false.
            bool ret = false;

            WzdPanelPageReStart1 page = null;

            // Built before the try so that the general catch and the finally block can both use
            // it.
            RenteLio.EllerenExcept.EllerenException ws = new RenteLio.EllerenExcept.EllerenException(className
                + (string)StringTable.DecodeText015());
            try
            {
                // Pairs with the exit log in finally, which is written even when the body throws.
                ws.NtLogOut(1, (string)StringTable.DecodeText005());
                
				//Fw定義画面制御インスタンス生成
                this.__n63c094373a4b57e1d7c51a7a = new TelriVik.Firmware.WzdPanelPageReStart1();

                // Casts the stored page back to its concrete type and hands it this controller, so
                // the page holds a reference back to it.
                page = (TelriVik.Firmware.WzdPanelPageReStart1)this.__n63c094373a4b57e1d7c51a7a;
                page.setWzdCtrlInstance(this);

                ret = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException es)
            {
                // An EllerenException reports itself through its own output. Any other exception
                // gets its message attached to the local helper, which shows a dialog.
                es.NtOutwithMode();
            }
            catch (System.Exception err)
            {
                ws.SetParameter(err.Message);
                ws.NtErrOutWithDialog();
            }
            finally
            {
                ws.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return ret;
        }


        ///<summary>
        /// 【WZD定義処理】画面部品生成
        ///</summary>
        protected override bool z()
        {
            bool ret = false;

            WzdPanelPageReStart1 page = null;

            RenteLio.EllerenExcept.EllerenException ws = new RenteLio.EllerenExcept.EllerenException(className
                + (string)StringTable.DecodeText009());
            try
            {
                ws.NtLogOut(1, (string)StringTable.DecodeText005());

                // If the creation method never stored a page, this cast yields null. The first
                // page call then throws a NullReferenceException, which the general catch reports
                // as a dialog, and the method returns false.
                page = (TelriVik.Firmware.WzdPanelPageReStart1)this.__n63c094373a4b57e1d7c51a7a;



                //(1)メッセージ情報設定
                page.localizeLbPageMsg1(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText0952()));
                // The labels for messages 3 and 4 get fixed texts here, but preProcessing later
                // replaces them with the power switch OFF and ON texts.
                page.localizeLbPageMsg2(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.StringAt17636Length34()));
                page.localizeLbPageMsg3(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.StringAt8180Length38()));
                page.localizeLbPageMsg4(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.StringAt9112Length38()));
                page.localizeLbPageMsg5(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText0962()));
                page.localizeLbPageMsg6(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText0972()));
                page.localizeLbPageMsg7(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText011()));
                page.localizeLbPageMsg8(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText0982()));
                page.localizeLbPageMsg9(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText0992()));
                page.localizeLbPageMsg10(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText1002()));
                // Label texts for the agree and not-agree choices. Choosing agree is the only
                // event that sets the agreement flag in GenerateEvent.
                page.localizerbtnAgree(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.StringAt18818Length40()));
                page.localizerbtnNOAgree(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.StringAt18038Length40()));
                page.localizeBtnErrorInfo(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText081()));
                // The power switch button is labelled here even when preProcessing hides it.
                page.localizeBtnPowerSwitch(RenteLio.Localize.PropLocalize.propLiteral.getString((string)StringTable.DecodeText014()));

                ret = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException es)
            {
                es.NtOutwithMode();
            }
            catch (System.Exception err)
            {
                ws.SetParameter(err.Message);
                ws.NtErrOutWithDialog();
            }
            finally
            {
                ws.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return ret;
        }


        ///<summary>
        /// 【前処理】前処理
        ///</summary>
        public override bool preProcessing()
        {
            WzdPanelPageReStart1 page = null;

            bool ret = false;

            //変数初期化
            RenteLio.EllerenExcept.EllerenException ws = new RenteLio.EllerenExcept.EllerenException(className
                + (string)StringTable.DecodeText007());
            try
            {
                ws.NtLogOut(1, (string)StringTable.DecodeText005());

                // Same cast as in z, so it relies on the page having been created first.
                page = (TelriVik.Firmware.WzdPanelPageReStart1)this.__n63c094373a4b57e1d7c51a7a;

                //画像設定
                page.localizeImage1(new Bitmap(TelriVik.Firmware.FileResourceCtrl.Instance.GetResFileNamePath(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.ReStart1_ResFileKey)));
                // Both images are loaded from file paths resolved through the printer condition
                // keys. If a file cannot be loaded, Bitmap throws, the dialog is shown, and the
                // label updates below are skipped.
                page.localizeImage2(new Bitmap(TelriVik.Firmware.FileResourceCtrl.Instance.GetResFileNamePath(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));

                //２個ボタン追加判定
                if (TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type == true)
                {
                    // The power switch control is shown only for printers whose condition reports
                    // the two-button switch type; for all other printers it is hidden.
                    page.PowerSwtVisible(true);
                }
                else
                {
                    page.PowerSwtVisible(false);
                }

                //スイッチのOFFテキスト取得
                String SwitchTextOFF = RenteLio.Localize.PropLocalize.propLiteral.getString(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                //スイッチのONテキスト取得
                String SwitchTextON = RenteLio.Localize.PropLocalize.propLiteral.getString(TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeON);
                // Replaces the texts that z set for messages 3 and 4 with the condition-specific
                // OFF and ON wording. For example, a printer whose condition keys name its switch
                // type gets that type's localized texts.
                page.localizeLbPageMsg3(SwitchTextOFF);
                page.localizeLbPageMsg4(SwitchTextON);


                ret = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException es)
            {
                es.NtOutwithMode();
            }
            catch (System.Exception err)
            {
                ws.SetParameter(err.Message);
                ws.NtErrOutWithDialog();
            }
            finally
            {
                ws.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return ret;
        }


        ///<summary>
        /// 【後処理】後処理
        ///</summary>
        public override bool postProcessing()
        {
            WzdPanelPageReStart1 page = null;

            bool ret = false;

            //変数初期化
            RenteLio.EllerenExcept.EllerenException ws = new RenteLio.EllerenExcept.EllerenException(className
                + (string)StringTable.DecodeText004());
            try
            {

                // The cast happens before the entry log here. If it throws, only the exit log in
                // finally is written.
                page = (TelriVik.Firmware.WzdPanelPageReStart1)this.__n63c094373a4b57e1d7c51a7a;

                ws.NtLogOut(1, (string)StringTable.DecodeText005());
				
                //２個ボタン追加判定
                if (TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type == true)
                {
                    // Runs only for the two-button type, the same case in which preProcessing made
                    // the power switch control visible.
                    page.SWPicDigClose();
                }

                // Still true for printers without the two-button type, because they need no
                // cleanup step.
                ret = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException es)
            {
                es.NtOutwithMode();
            }
            catch (System.Exception err)
            {
                ws.SetParameter(err.Message);
                ws.NtErrOutWithDialog();
            }
            finally
            {
                ws.NtLogOut(1, (string)StringTable.DecodeText006());
            }

            return ret;
        }


        /// <summary>
        /// 【画面更新処理】
        /// </summary>
        public override void GenerateEvent(int eventID, Object sender, System.EventArgs e)
        {
            RenteLio.EllerenExcept.EllerenException ws = new RenteLio.EllerenExcept.EllerenException(className
                + (string)StringTable.DecodeText039());
            try
            {
                ws.NtLogOut(1, (string)StringTable.DecodeText005());

                // Any event ID other than the agree click, including the not-agree click, takes
                // the else branch and clears the flag.
                if (eventID == TelriVik.Firmware.WzdPanelPageReStart1.EVENTID_CLICK_RBTB_AGREE) 
                {
                    //同意するをチックしたら、メインウィンドウの次へボタン有効
                    this.__n533d2978eadb09ee0026ac71 = true;

                } else  {
                    this.__n533d2978eadb09ee0026ac71 = false;
                }

                //【処理概要】メインウィンドウ更新
                SolmeBex.IfWzdMainFormInterrupt mainFormInterrupt = (SolmeBex.IfWzdMainFormInterrupt)SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
                // Called for every event after the flag is updated, whichever branch ran.
                mainFormInterrupt.UpdateMainWindow();
            }
            catch (RenteLio.EllerenExcept.EllerenException es)
            {
                // GenerateEvent returns nothing, so a failure here is only reported and is not
                // visible to the caller.
                es.NtOutwithMode();
            }
            catch (System.Exception err)
            {
                ws.SetParameter(err.Message);
                ws.NtErrOutWithDialog();
            }
            finally
            {
                ws.NtLogOut(1, (string)StringTable.DecodeText006());
            }

        }
    }
}
