/*
 * Builds the wizard step shown while new firmware is being sent to the device. CreateNextPage
 * stores a new WzdPanelPageSendFW in base_wizard_panel_page, and it must run before LoadPage and
 * preProcessing, which cast that field back. LoadPage fills five labels with fixed localized text.
 * preProcessing then rewrites the second label to add the expected transfer time from
 * ActionInfoFirmware.Instance. postProcessing only logs and reports success.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using TelriVik.Firmware;


namespace FirmwareUpdate
{
    /// <summary>
    /// 機種表示タイプ[1]の拡張制御実装クラス
    /// </summary>
    class SendPageWizard : AbWzdCtrl
    {
        string className;
        public SendPageWizard()
        {
            // The class name comes from reflection and prefixes every exception and log name in
            // this class.
            className = MethodBase.GetCurrentMethod().DeclaringType.Name;

            // These are the only constructor values that differ from RestartPageWizard, which uses
            // 15 and 14. The button flags, note strings and timer flag match RestartPageWizard's
            // exactly.
            base.worker_type = 12;
            base.worker_type_rinji_seigyo = 11;
    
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
            // The three note strings are resolved once, here, with the localization that is
            // current when the object is built.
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
            // log the end entry whatever happens inside.
            exp = new EllerenException(this.className + AppWebcFwConst.METHOD_NAME_READPROPERTY);
            try
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_START);
                // Later overrides cast this field to WzdPanelPageSendFW, so changing the panel
                // type here means changing those casts too.
                this.base_wizard_panel_page = new WzdPanelPageSendFW();  //シーケンス変更によって入れ替え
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
    
        /// <summary>
        /// 処理の初期化
        /// </summary>
        protected override bool LoadPage()
        {
            bool ret = false;
            WzdPanelPageSendFW wzdSendFWPanel = null;
            EllerenException exp = new EllerenException(this.className + AppWebcFwConst.METHOD_NAME_INITPLAY);
            try
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_START);
    
    
                // If base_wizard_panel_page holds another type, the InvalidCastException is caught
                // by the general handler, the method returns false and no label is set.
                wzdSendFWPanel = (WzdPanelPageSendFW)this.base_wizard_panel_page;
                wzdSendFWPanel.localizeLbPageMsg1(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RANAM_UPDATE));
                // This is the plain update wording. preProcessing replaces it with the same text
                // followed by the transfer time.
                wzdSendFWPanel.localizeLbPageMsg2(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RESENDER_UPDATE));
                wzdSendFWPanel.localizeLbPageMsg3(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.CONFIRMMSG2RESTART));
                wzdSendFWPanel.localizeLbPageMsg4(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RANAM_UPDATE_BLOCK1));
                wzdSendFWPanel.localizeLbPageMsg5(PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RANAM_UPDATE_BLOCK2));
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
            WzdPanelPageSendFW wzdSendFWPanel = null;
            string str2 = null;
            string str2_2 = null;
            string resStr2 = null;

            exp = new EllerenException(this.className + AppWebcFwConst.METHOD_NAME_PREPROCESSING);
            try
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_START);
                wzdSendFWPanel = (WzdPanelPageSendFW)this.base_wizard_panel_page;
    
    
                // 転送時間文言を変更(更新時間)
                str2 = PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_RESENDER_UPDATE);
                // 転送時間を変更
                str2_2 = PropLocalize.propLiteral.getString(ResInfo.LocalizeResInfoProperty.MSG_NEW_PROGRAM_TIME);
                // The transfer time fills the {0} slot of the MSG_NEW_PROGRAM_TIME template. With
                // a template "About {0} minutes" and a value of 5, resStr2 becomes "About 5
                // minutes". A template using an index above {0} throws FormatException, which is
                // caught and yields false.
                resStr2 = string.Format(str2_2, ActionInfoFirmware.Instance.GetNewFWTransmitTime());
                // The two strings are joined directly, with no separator, so any spacing between
                // the wording and the time must come from the resource texts themselves.
                wzdSendFWPanel.localizeLbPageMsg2(str2 + resStr2);
    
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
        /// Nothing is cleaned up on leaving this step. The override always logs start and end and
        /// returns true unless the logging itself throws.
        /// </summary>
        public override bool postProcessing()
        {
            bool ret = false;

            EllerenException exp = null;
            exp = new EllerenException(this.className + AppWebcFwConst.METHOD_NAME_POSTPROCESSING);
            try
            {
                exp.NtLogOut(EllerenException.LOG_OUT_INFO, Constants.LOG_START);
    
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
