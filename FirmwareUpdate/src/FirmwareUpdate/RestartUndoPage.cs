/*
 * Drives the wizard page that asks the user to restart the printer. CreateUndoPage builds the
 * WzdPanelPageReStart2Undo panel and stores it in __pPanelPage, and LocalizePage fills in its
 * texts. preProcessing loads its pictures and picks one of two layouts by PrinterFW_StepNumber,
 * and postProcessing and GenerateEvent then act on the same panel. The shared __bnAgreePowerSwitch
 * flag holds the restart agreement: preProcessing sets it when the yes/no choice is hidden, and
 * GenerateEvent sets or clears it from the radio buttons. Each method logs its entry and exit, and
 * turns any exception into a report and a false or empty result.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

using RenteLio;
using RenteLio.WscIF;
using RenteLio.EllerenExcept;
using SolmeBex;
using TelriVik.Firmware;

namespace FirmwareUpdate
{
    class RestartUndoPage : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for every log entry name built in this class; each method appends "#" and its own
        /// tag.
        /// </summary>
        private string ags = "アシスト印刷の確認手順";

        /// <summary>ページ番号とボタンの初期設定</summary>
        public RestartUndoPage()
        {
            // Page numbers read by the AbWzdCtrl base; they are fixed here and not computed.
            this.__ntFirstPage = 17;
            this.__ntLastPage = 14;
            this.__bnReverseExec = false;
            this.__bnNextPageImgViewFlg = false;
            // Agreement starts out false; only preProcessing (for newer firmware) or a yes event
            // in GenerateEvent sets it to true.
            this.__bnAgreePowerSwitch = false;
            this.__bnNextBtnImage = true;
            this.__bnBackBtnImage = true;
            this.__bnCancelBtnImage = true;
            this.__bnNextBtn = true;
            this.__bnCancelBtn = true;

            // Captions are looked up once, in the constructor, so they follow the language that is
            // active when the page object is built.
            this.__pstrBackBtnCaption = RenteLio.Localize.PropLocalize.propLiteral.getString("btnBack");
            this.__pstrNextBtnCaption = RenteLio.Localize.PropLocalize.propLiteral.getString("btnNext");
            this.__pstrCancelBtnCaption = RenteLio.Localize.PropLocalize.propLiteral.getString("btnCancel");
            this.__bnStartUpErrChk = true;
        }

        protected override bool CreateUndoPage()
        {
            // The result stays false unless every step of the try block finishes; each method in
            // this class repeats this pattern.
            bool bn = false;
            WzdPanelPageReStart2Undo panelPage = null;
            string mstrEnterName = ags + "#SetUpExecDialog";
            EllerenException me = new EllerenException(mstrEnterName);

            try
            {
                // "//" marks entry and the "@@" in finally marks exit, so every call logs a
                // matching pair even when an exception is thrown.
                me.NtLogOut(1, "//");

                // The new panel is kept in the base field __pPanelPage and the other methods cast
                // it back, so they rely on this method having run first. Otherwise the cast yields
                // null, the next call on it throws, and the generic catch makes that method return
                // false.
                this.__pPanelPage = new WzdPanelPageReStart2Undo();

                panelPage = (WzdPanelPageReStart2Undo)this.__pPanelPage;
                panelPage.setWzdCtrlInstance(this);

                bn = true;
            }
            catch (EllerenException me1)
            {
                // An exception that is already a EllerenException is reported as it is; any other is
                // wrapped, by its message, into this entry's EllerenException before being reported.
                me1.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "@@");
            }

            return bn;
        }

        protected override bool LocalizePage()
        {
            bool bn = false;
            WzdPanelPageReStart2Undo panelPage = null;
            string mstrEnterName = ags + "#AttatchContentEvent";
            EllerenException me = new EllerenException(mstrEnterName);

            try
            {
                me.NtLogOut(1, "//");

                // パネルページの文言のローカライズ
                panelPage = (WzdPanelPageReStart2Undo)(this.__pPanelPage);

                // preProcessing replaces labels 3 to 5 again, so the texts from those three keys
                // show only until it runs.
                panelPage.localizeLbPageMsg1(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1StaticText1"));
                panelPage.localizeLbPageMsg2(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1StaticText2"));
                panelPage.localizeLbPageMsg3(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1StaticText3"));
                panelPage.localizeLbPageMsg4(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1StaticText4"));
                panelPage.localizeLbPageMsg5(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1StaticText5"));
                panelPage.localizeLbPageMsg6(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1StaticText6"));
                panelPage.localizeBtnErrorInfo(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1ButtonErrorInfo"));
                panelPage.localizeRbtnAgree(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_rbtnReStart2YesRadioButton1"));
                panelPage.localizeRbtnNOAgree(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_rbtnReStart2NORadioButton1"));
                panelPage.localizeBtnPowerSwitch(RenteLio.Localize.PropLocalize.propLiteral.getString("btnPowerSwitch"));

                bn = true;
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "@@");
            }

            return bn;
        }

        /// <summary>このウィザードページが表示される直前の処理を行います。</summary>
        public override bool preProcessing()
        {
            bool bn = false;
            WzdPanelPageReStart2Undo panelPage = null;
            String pstrPowerSwitch = null;
            String pstrKeyPowerSwitch = null;
            String pstrWkLocalize = null;
            string mstrEnterName = ags + "#preProcessing";
            EllerenException me = new EllerenException(mstrEnterName);

            try
            {
                me.NtLogOut(1, "//");

                panelPage = (WzdPanelPageReStart2Undo)(this.__pPanelPage);

                // Picture files are found through keys held by the current printer condition, so
                // the images follow the detected printer. A missing file makes the Bitmap
                // constructor throw, and the method returns false before any visibility is set.
                panelPage.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey1)));
                panelPage.localizeImage2(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey2)));
                panelPage.localizeImage3(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));

                // The power switch control is shown only when the printer condition reports the
                // second switch type; postProcessing closes its picture dialog under the same
                // test.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type == true)
                {
                    panelPage.PowerSwtVisible(true);
                }
                else
                {
                    panelPage.PowerSwtVisible(false);
                }

                // 電源SW＋キー番号の編集
                pstrPowerSwitch = RenteLio.Localize.PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                // pstrKeyPowerSwitch becomes the {0} argument of the label 4 template below, and
                // pstrPowerSwitch is written into label 3.
                pstrKeyPowerSwitch = RenteLio.Localize.PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);

                // ＦＷが３段階以上対応可能かどうかを判断する
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 3)
                {
                    // Firmware reporting a step number of 3 or more hides the key, LCD and radio
                    // button controls. For example, a value of 3 takes this branch and 2 takes the
                    // other.
                    panelPage.KeyPicVisible(false);
                    panelPage.LCDPicVisible(false);
                    panelPage.RadiobtnVisible(false);

                    // Label 4 uses the plain StaticText4 template here, and label 5 goes back to
                    // StaticText5, the same texts LocalizePage set.
                    pstrWkLocalize = RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1StaticText4");
                    panelPage.localizeLbPageMsg5(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2_Form1StaticText5"));

                    // RadioButtonが「non visible」の場合は、同意とみなす
                    __bnAgreePowerSwitch = true;
                }
                else
                {
                    // For older firmware the yes/no radio buttons stay visible and the agree texts
                    // replace labels 4 and 5. __bnAgreePowerSwitch is not touched here, so it
                    // keeps the value from the constructor or from an earlier yes or no.
                    panelPage.KeyPicVisible(true);
                    panelPage.LCDPicVisible(true);
                    panelPage.RadiobtnVisible(true);

                    pstrWkLocalize = RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2AgreeMsg1");
                    panelPage.localizeLbPageMsg5(RenteLio.Localize.PropLocalize.propLiteral.getString("ReStart2AgreeMsg2"));
                }

                // String.Format throws a FormatException if the chosen template refers to an
                // argument index above {0}; that falls to the generic catch and preProcessing
                // returns false.
                panelPage.localizeLbPageMsg4(String.Format(pstrWkLocalize, pstrKeyPowerSwitch));
                panelPage.localizeLbPageMsg3(pstrPowerSwitch);

                // メイン画面の更新
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                bn = true;
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "@@");
            }

            return bn;
        }

        /// <summary>
        /// このウィザードページが表示された直後の処理を行います。
        /// </summary>
        public override bool postProcessing()
        {
            bool bn = false;
            WzdPanelPageReStart2Undo panelPage = null;
            string mstrEnterName = ags + "#postProcessing";
            EllerenException me = new EllerenException(mstrEnterName);

            try
            {
                me.NtLogOut(1, "//");

                panelPage = (WzdPanelPageReStart2Undo)(this.__pPanelPage);

                // Closes the power switch picture dialog only when preProcessing could have shown
                // the switch control, using the same IsSwichButton_2Type test.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type == true)
                {
                    panelPage.SWPicDigClose();
                }

                bn = true;
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "@@");
            }

            return bn;
        }

        /// <summary>
        /// Treats the one agree event ID as yes and every other event ID as no, so any event routed
        /// here, not only the No radio button, clears the agreement. The main window is then
        /// refreshed after the flag changes. The method returns nothing, so a failure is only
        /// reported and never signalled to the caller.
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            string mstrEnterName = ags + "#GenerateEvent";
            EllerenException me = new EllerenException(mstrEnterName);

            try
            {
                me.NtLogOut(1, "//");

                // 受け取ったイベントＩＤが「はい」だったかどうかを判断する
                if (eventID == WzdPanelPageReStart2Undo.EVENTID_CLICK_RBTB_AGREE)
                {
                    // 「はい」ボタンが押下されたら
                    __bnAgreePowerSwitch = true;
                }
                else
                {
                    // 「いいえ」ボタンが押下されたら
                    __bnAgreePowerSwitch = false;
                }

                // メイン画面の更新
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
            }
            catch (EllerenException me1)
            {
                me1.NtOutwithMode();
            }
            catch (Exception e1)
            {
                me.SetParameter(e1.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "@@");
            }
        }
    }
} //ns
