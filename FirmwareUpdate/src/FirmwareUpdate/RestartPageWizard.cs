/*
 * Builds the wizard step that asks the operator to restart the device after the update. It fills
 * that step's panel with localized text and with pictures chosen by the current model's condition.
 * CreateNextPage must run first, because it stores a new WzdPanelPageReStart2 in
 * base_wizard_panel_page, and LoadPage, preProcessing and postProcessing all cast that field back
 * to this type. ActionInfoFirmware.Instance.PrinterCondition supplies the model-specific image
 * keys, localization keys and the two-type power-switch flag. Each override logs start and end
 * through its own EllerenException and returns true only when every step inside its try block
 * completes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using TelriVik.Firmware;
using System.Drawing;

namespace FirmwareUpdate
{
    /// <summary>
    /// 機種表示タイプ[1]の拡張制御実装クラス
    /// </summary>
    class RestartPageWizard : AbWzdCtrl
    {
        /// <summary>
        /// Holds the runtime name of the declaring type. Every method uses it as the prefix of its
        /// exception and log name.
        /// </summary>
        string className;
        public RestartPageWizard()
        {
            // Reflection on the constructor gives "RestartPageWizard". A renamed class therefore
            // changes its log prefix automatically.
            className = MethodBase.GetCurrentMethod().DeclaringType.Name;

            // These two codes are the only settings that set this step apart from SendPageWizard,
            // which uses 12 and 11. SendPageWizard's button flags, note flags, note strings and
            // timer flag are the same as the ones set here.
            base.worker_type = 15;
            base.worker_type_rinji_seigyo = 14;
    
            base.bt_preview = false;
            base.bt_hold = false;
    
            base.using_Localize_resname01 = true;
            base.using_Localize_resname02 = true;
            base.using_Localize_resname03 = true;
            base.using_Localize_resname04 = true;
            base.using_Localize_resname05 = true;
            base.using_Localize_resname06 = true;
            base.using_Localize_resname07 = true;
            base.using_Localize_resname08 = true;
            base.using_Localize_resname09 = true;
            base.using_Localize_resname10 = true;
            // Only the first three note strings get text here. Each is looked up once and kept as
            // a plain string, so it reflects the localization that is active when this object is
            // constructed.
            base.string_Localize_resname01 = PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.NOTE_CONFIRM_RANAM_RENEW);
            base.string_Localize_resname02 = PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.NOTE_CONFIRMMSG2_SETTING);
            base.string_Localize_resname03 = PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.NOTE_MSG_RESTARTPOINT);
            base.isTimer = true;
        }
    
        /// <summary>
        /// プロパティの初期化
        /// </summary>
        protected override bool CreateNextPage()
        {
            bool ret = false;
            EllerenException exp = null;
            // The exception object is created before the try block so that the finally block can
            // always log the end entry, even when the body fails early.
            exp = new EllerenException(this.className + AppWebcFwConst.METHOD_NAME_READPROPERTY);
            try
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_START);
                // This assignment is the panel that all the later overrides cast to
                // WzdPanelPageReStart2. Assigning another panel type here would make each of them
                // fail the cast and return false.
                this.base_wizard_panel_page = new WzdPanelPageReStart2();  //シーケンス変更によって入れ替え
                ret = true;
            }
            // 項目セットエラー（表示メッセージを変更します）
            catch (EllerenException elleren_exp_rederr)
            {
                // A EllerenException is reported through its own mode; any other exception is wrapped
                // in this method's exception and shown as a dialog. In both cases the method
                // returns false instead of throwing.
                elleren_exp_rederr.NtOutwithMode();
            }
            // 予期しないエラー
            catch (Exception exp_re)
            {
                exp.SetParameter(exp_re.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_END);
            }
            // The result stays false when either catch ran, so the caller sees a failure without
            // an exception reaching it.
            return ret;
        }
    
        /// <summary>
        /// 処理の初期化
        /// </summary>
        protected override bool LoadPage()
        {
            bool ret = false;
            WzdPanelPageReStart2 wzdStatus2Panel = null;
            EllerenException exp = new EllerenException(this.className + AppWebcFwConst.METHOD_NAME_INITPLAY);
            try
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_START);
                // The cast works only after CreateNextPage has stored a WzdPanelPageReStart2.
                // Otherwise the InvalidCastException goes to the general catch, the method returns
                // false and no label is filled.
                wzdStatus2Panel = (WzdPanelPageReStart2)this.base_wizard_panel_page;
                wzdStatus2Panel.localizeLbPageMsg1(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RESTART2_1));
                wzdStatus2Panel.localizeLbPageMsg2(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.CONFIRMMSG_IP_ADDRESSSET ));
                wzdStatus2Panel.localizeLbPageMsg3(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.CONFIRMMSG1RESTART));
                wzdStatus2Panel.localizeLbPageMsg4(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RESTART2_2));
                wzdStatus2Panel.localizeLbPageMsg5(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RESTART2_3));
                wzdStatus2Panel.localizeBtnErrorInfo(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_CODE_DISPLAY));
                // Makes the note area visible once the labels above it have text.
                wzdStatus2Panel.NoteVisible(true);

                wzdStatus2Panel.localizeLbPageMsg6(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.CONFIRMMSG2RESTART));
                wzdStatus2Panel.localizeLbPageMsg7(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RESTART2_ADMINISTRATOR));
                wzdStatus2Panel.localizeBtnPowerSwitch(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.CUR_POJECT));
                ret = true;
            }
            // 項目セットエラー（表示メッセージを変更します）
            catch (EllerenException elleren_exp_rederr)
            {
                elleren_exp_rederr.NtOutwithMode();
            }
            // 予期しないエラー
            catch (Exception exp_re)
            {
                exp.SetParameter(exp_re.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_END);
            }
            return ret;
        }
    
        #region 処理開始時に実行するメソッドの追加
        /// <summary>
        /// 処理開始時に実行するメソッドの追加
        /// </summary>
        /// <returns>
        /// <para> 追加メソッド処理結果</para>
        /// </returns>
        public override bool preProcessing()
        {
            bool ret = false;
            EllerenException exp = null;
            WzdPanelPageReStart2 reSt1_panel = null;
            string str1 = null;
            string str2 = null;
            string str3 = null;

            exp = new EllerenException(this.className + AppWebcFwConst.METHOD_NAME_PREPROCESSING);
            try
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_START);
                //パネルページを取得
                reSt1_panel = (WzdPanelPageReStart2)this.base_wizard_panel_page;

                // A missing or unreadable image file makes the Bitmap constructor throw, and that
                // ends in the general catch. The method then returns false, and the visibility
                // toggle and message updates below are skipped.
                reSt1_panel.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey1)));
                reSt1_panel.localizeImage2(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));
                // Model013303 sets this flag to true. Models whose SetCondition leaves the flag
                // alone get the switch picture hidden.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type )
                {
                    reSt1_panel.PowerSwtVisible(true);
                }
                else
                {
                    reSt1_panel.PowerSwtVisible(false);
                }

                //20090220 電断ボタン変更

                str1 = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                str2 = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);
                str3 = PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RESTART2_2);
                // Label 4 is rebuilt here, replacing the plain MSG_RESTART2_2 text if LoadPage
                // already ran. The model's switch name is inserted into the template's {0}, so a
                // template "Press {0}" and a name "the power switch" give "Press the power
                // switch". A template placeholder above {0} throws FormatException, which the
                // general catch turns into a false result.
                reSt1_panel.localizeLbPageMsg4(string.Format(str3, str2));
                // Label 3 gets the model's switch-off wording, replacing the CONFIRMMSG1RESTART
                // text set in LoadPage.
                reSt1_panel.localizeLbPageMsg3(str1);


                ret = true;
            }
            // 項目セットエラー（表示メッセージを変更します）
            catch (EllerenException elleren_exp_rederr)
            {
                elleren_exp_rederr.NtOutwithMode();
            }
            // 予期しないエラー
            catch (Exception exp_re)
            {
                exp.SetParameter(exp_re.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_END);
            }

            return ret;
        }
        #endregion  処理開始時に実行するメソッドの追加
    
        #region 処理終了時に実行するメソッドの追加
        /// <summary>
        /// 処理終了時に実行するメソッドの追加
        /// </summary>
        /// <returns>
        /// <para> 追加メソッド処理結果</para>
        /// </returns>
        public override bool postProcessing()
        {
            bool ret = false;
            WzdPanelPageReStart2 reSt1_panel = null;
            EllerenException exp = null;
            exp = new EllerenException(this.className + AppWebcFwConst.METHOD_NAME_POSTPROCESSING);
            try
            {
                // Here the cast runs before the start log entry. A cast failure therefore writes
                // only the end entry, from the finally block.
                reSt1_panel = (WzdPanelPageReStart2)this.base_wizard_panel_page;
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_START);
                
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                {
                    // The switch picture dialog is closed only for two-type switch models, the
                    // same condition under which preProcessing made the switch visible.
                    reSt1_panel.SWPicDigClose();
                }
                ret = true;
            }
            // 項目セットエラー（表示メッセージを変更します）
            catch (EllerenException elleren_exp_rederr)
            {
                elleren_exp_rederr.NtOutwithMode();
            }
            // 予期しないエラー
            catch (Exception exp_re)
            {
                exp.SetParameter(exp_re.Message);
                exp.NtErrOutWithDialog();
            }
            finally
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_END);
            }
            return ret;
        }
        #endregion 処理終了時に実行するメソッド
    }
}
