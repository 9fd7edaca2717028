/*
 * Drives the restart wizard page, a WzdPanelPageReStart1 panel held in the base-class field
 * __n63c094373a4b57e1d7c51a7a. CreateRestartPage creates that panel, and LocalizeRestartPage,
 * preProcessing and postProcessing all cast it back, so the panel must be created before any of
 * them runs. LocalizeRestartPage fills in fixed text, then preProcessing swaps in the current
 * model's images and power-switch messages. GenerateEvent turns the agree or disagree choice into
 * a flag and asks the main form to refresh. Each method logs entry and exit through an
 * EllerenException and reports failures instead of letting them escape; the bool methods then
 * return false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using RenteLio.Utils;

using TelriVik.Firmware;

namespace FirmwareUpdate
{
    /// <summary>
    ///   再起動ウィザードページ(WzdPanelPageReStart1)の制御
    /// 
    /// ・ページに表示するメッセージや画像を設定する
    /// ・ページからのイベント(同意する／同意しない)を受けてメインフォームを更新する
    /// </summary>
    internal class RestartWizardController : AbWzdCtrl
    {

        #region "// コンストラクタ "

        public RestartWizardController()
        {
            // Set first because every method below builds its EllerenException context by
            // prefixing its own text with this value.
            m_wholeXml = StringTable.DecodeText1282();

            // Fixed base-class settings for this page; __n533d2978eadb09ee0026ac71 starts false
            // here and is later set from the user's choice in GenerateEvent.
            __n3fa3454d96333fde8d620741 = 11;
            __nc5383d74e734367e19be43f8 = 10;
            __n616640bdbdbc96da3e7e3c80 = false;
            __n3d3349087c730588af439d31 = false;
            __n533d2978eadb09ee0026ac71 = false;
            __n401df8852b47f7aaf76f2d73 = false;
            __ndbc95e79fb9bd86347b16794 = true;
            __nb5da8e88f67daa8c2746bbdd = true;
            __ndfd7d29c05086126e73ea61d = false;
            __n9649ab416e87a58af2d1df7b = true;

            // These three localized strings are looked up once, so they use the language that is
            // active when the controller is constructed.
            __n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString(StringTable.DecodeText017());
            __nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString(StringTable.DecodeText018());
            __nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString(StringTable.DecodeText019());

            __nbfe45deaec55893893ba27fa = true;
        }

        #endregion // コンストラクタ // 


        /// <summary>
        /// Context prefix shared by all EllerenException instances in this class; it is assigned in
        /// the constructor.
        /// </summary>
        string m_wholeXml;
        protected override bool CreateRestartPage()
        {
            // Stays false unless the page is created and wired up without an exception.
            bool rt = false;

            EllerenException me = new EllerenException(m_wholeXml + StringTable.DecodeText015());
            try
            {
                // The matching exit log is written in finally, so the entry and exit lines pair up
                // even when creation fails.
                me.NtLogOut(1, StringTable.DecodeText005());

                
                // Stored in the shared field that the other page methods cast, which is why this
                // must run before them.
                this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPageReStart1(); //要素は以下でセット

                ((WzdPanelPageReStart1)__n63c094373a4b57e1d7c51a7a).setWzdCtrlInstance(this);

                rt = true;
            }
            catch (EllerenException mex)
            {
                // EllerenException instances go out through their own reporting; any other
                // exception is attached to the method's own EllerenException and shown in a dialog
                // below.
                mex.NtOutwithMode();
            }
            catch (Exception ex_csm)
            {
                me.SetParameter(ex_csm.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, StringTable.DecodeText006());
            }
            return rt;
        }



        /// <summary>
        /// Sets the ten message labels, the two radio buttons and two buttons; messages 3 and 4 set
        /// here are overwritten by preProcessing with the model's power-switch text.
        /// </summary>
        protected override bool LocalizeRestartPage()
        {

			bool rt = false;

            EllerenException me= new EllerenException (m_wholeXml +StringTable.DecodeText009());
            try
            {
                me.NtLogOut(1, StringTable.DecodeText005());

                // If CreateRestartPage has not run, the field is null, so the first localize call
                // throws and is reported by the general catch, leaving rt false.
                WzdPanelPageReStart1 mmP = (WzdPanelPageReStart1)this.__n63c094373a4b57e1d7c51a7a;

                mmP.localizeLbPageMsg1(PropLocalize.propLiteral.getString(StringTable.DecodeText1272()));
                mmP.localizeLbPageMsg2(PropLocalize.propLiteral.getString(StringTable.StringAt17636Length34()));
                mmP.localizeLbPageMsg3(PropLocalize.propLiteral.getString(StringTable.StringAt8180Length38()));
                mmP.localizeLbPageMsg4(PropLocalize.propLiteral.getString(StringTable.StringAt9112Length38()));
                mmP.localizeLbPageMsg5(PropLocalize.propLiteral.getString(StringTable.DecodeText0962()));
                mmP.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.DecodeText0972()));
                mmP.localizeLbPageMsg7(PropLocalize.propLiteral.getString(StringTable.DecodeText011()));
                mmP.localizeLbPageMsg8(PropLocalize.propLiteral.getString(StringTable.DecodeText0982()));
                mmP.localizeLbPageMsg9(PropLocalize.propLiteral.getString(StringTable.DecodeText0992()));
                mmP.localizeLbPageMsg10(PropLocalize.propLiteral.getString(StringTable.DecodeText1002()));

                mmP.localizerbtnAgree(PropLocalize.propLiteral.getString(StringTable.StringAt18818Length40())); // 「同意する」
                mmP.localizerbtnNOAgree(PropLocalize.propLiteral.getString(StringTable.StringAt18038Length40())); // 「同意しない」

                mmP.localizeBtnErrorInfo(PropLocalize.propLiteral.getString(StringTable.DecodeText081()));
                mmP.localizeBtnPowerSwitch(PropLocalize.propLiteral.getString(StringTable.DecodeText014()));


                rt = true;
            }
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (Exception ex_csm)
            {
                me.SetParameter(ex_csm.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, StringTable.DecodeText006());
            }
            return rt;
        }



        /// <summary>
        /// この画面が表示される前の処理
        /// </summary>
        /// <returns></returns>
		public override bool preProcessing()
		{
            // Returns true only after both images, switch visibility and both power-switch
            // messages have been applied.
            bool rt = false;

            WzdPanelPageReStart1 mmP = null;
            string Lit_PowerOFFtype = null;
            string Lit_PowerOntype = null;
            EllerenException me = new EllerenException (m_wholeXml +StringTable.DecodeText007());
            try
            {
                me.NtLogOut(1, StringTable.DecodeText005());


                mmP = (WzdPanelPageReStart1)__n63c094373a4b57e1d7c51a7a;


                // The Bitmap is loaded from the file path that FileResourceCtrl resolves for the
                // model's key; a missing or unreadable file throws here, and the remaining
                // settings are skipped.
                mmP.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart1_ResFileKey))); //'機種ごとのresファイルID

                // PropPowerSwitch is built by the model classes from FILE_NAME_IMG_SWITCH plus
                // conditionCode.
                mmP.localizeImage2(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));  //'機種ごとのresファイルID


                // Both model classes shown set IsSwichButton_2Type to true, so for them the
                // power-switch control is shown.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type) //電源スイッチのタイプ
                {
                    mmP.PowerSwtVisible( true);
                }
                else
                {
                    mmP.PowerSwtVisible( false);
                }


                //電源スイッチのタイプ別の電源スイッチメッセージテキスト
                Lit_PowerOFFtype = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                Lit_PowerOntype = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeON);


                // Replaces the generic texts that LocalizeRestartPage put in messages 3 and 4 with
                // the keys chosen per switch type.
                mmP.localizeLbPageMsg3(Lit_PowerOFFtype);
                mmP.localizeLbPageMsg4(Lit_PowerOntype);


                rt = true;
			}
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, StringTable.DecodeText006());
            }

			return rt;
		}

        /// <summary>
        /// この画面が表示された後の処理
        /// </summary>
        /// <returns></returns>
        public override bool postProcessing()
        {
            bool rt = false;

            WzdPanelPageReStart1 mmP = null;

            EllerenException me = new EllerenException (m_wholeXml+ StringTable.DecodeText004());
            try
            {
                me.NtLogOut(1, StringTable.DecodeText005());

                mmP = (WzdPanelPageReStart1)__n63c094373a4b57e1d7c51a7a;


                // Mirrors preProcessing: the switch picture dialog is closed only for the switch
                // type that had the control shown.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                {
                    mmP.SWPicDigClose();
                }


                rt = true;
            }
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (Exception ex_csm)
            {
                me.SetParameter(ex_csm.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, StringTable.DecodeText006());
            }

            return rt;
        }


        /// <summary>
        /// ページからのイベント処理
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void GenerateEvent(int eventID, object sender, System.EventArgs e)
        {
            EllerenException me = new EllerenException (m_wholeXml +StringTable.DecodeText039());
            try
            {
                me.NtLogOut(1, StringTable.DecodeText005());



                // Any event ID other than the agree click, including unrelated IDs, is treated as
                // disagree, and the main window is refreshed in either case.
                if (eventID == WzdPanelPageReStart1.EVENTID_CLICK_RBTB_AGREE) //'同意する
                {
                    this.__n533d2978eadb09ee0026ac71 = true; //'ページ判定は同意する
                }
                else //'同意しない
                {
                    this.__n533d2978eadb09ee0026ac71 = false; //'ページ判定は同意しない
                }
                //'フォームへゴー
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();


            }
            catch (EllerenException mex)
            {
                mex.NtOutwithMode();
            }
            catch (Exception ex_csm)
            {
                me.SetParameter(ex_csm.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, StringTable.DecodeText006());
            }

        }


    }
}
