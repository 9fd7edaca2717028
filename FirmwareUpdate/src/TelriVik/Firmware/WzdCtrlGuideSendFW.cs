/*
 * Supplies the firmware update wizard with the page that explains the file about to be sent, as an
 * AbWzdCtrl subclass that fills a WzdPanelPageSendFW panel. The constructor fixes the page numbers
 * and leaves all three wizard buttons enabled and visible with localized captions. createPanelPage
 * must run first, because initPanelPage and preProcessing both cast objUserControl to that panel
 * type. initPanelPage loads five labels from the localized literal table, and preProcessing
 * rewrites the second label with the transmit time read from the shared ActionInfoFirmware
 * instance. Each override logs Start and End around its work and returns true only when its try
 * block completes.
 */
using System;

using RenteLio;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.Localize;

namespace TelriVik.Firmware
{
    /// <summary>
    /// ファームウェア更新ウィザードの<BR/>
    /// 送信ファイル説明コントロールモジュールクラス
    /// </summary>
    class WzdCtrlGuideSendFW : AbWzdCtrl
    {
        #region クラス変数定義

        /// <summary>クラスＩＤ</summary>
        private string i_className = "WzdCtrlGuideSendFW";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WzdCtrlGuideSendFW()
        {
            // Page 11, normally followed by page 12.
            this.wzdPnlPangeNextNo = 12;
            this.wzdPnlPageNo      = 11;

            this.isBackground = false;
            this.isLastPanel = false;

            this.isNextButton = true;
            this.isBackButton = true;
            this.isCancelButton = true;

            this.isNextBtnVisible = true;
            this.isBackBtnVisible = true;
            this.isCancelBtnVisible = true;

            this.nameNextButton = PropLocalize.propLiteral.getString ("btnNext");
            this.nameBackButton = PropLocalize.propLiteral.getString ("btnBack");
            this.nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");

            this.isDisplayBackCtrl = true;
        }

        #endregion

        #region 親クラスメソッドのオーバライド

        /// <summary>
        /// ユーザーコントロールを作成する
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        protected override Boolean createPanelPage()
        {
            // Starts false and becomes true only as the last step of the try block, so any
            // exception thrown earlier makes the method report failure.
            Boolean result = false;

            // The same object writes the Start and End trace and, in the general catch, carries
            // the exception message to the error dialog; the class and method name in its text
            // show where a log line came from.
            EllerenException logout = new EllerenException(i_className + "(createPanelPage)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // ユーザーコントロールの作成
                objUserControl = new WzdPanelPageSendFW();

                result = true;
            }

            catch (EllerenException ellerenEx)
            {
                // An EllerenException reports itself by the output mode set on it, while any other
                // exception is reported through logout with its message and a dialog.
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        /// ユーザーコントロールを初期化する
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        protected override Boolean initPanelPage()
        {
            Boolean result = false;

            EllerenException logout = new EllerenException(i_className + "(initPanelPage)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                WzdPanelPageSendFW innerObjUserControl = null;

                // A null objUserControl, or one of another type, makes this line or the next
                // throw; the general catch then reports it and false is returned.
                innerObjUserControl = (WzdPanelPageSendFW)objUserControl;
                innerObjUserControl.localizeLbPageMsg1 (PropLocalize.propLiteral.getString ("FW_PageSendFWMsg1"));
                // Message 2 set here is replaced in preProcessing with the same text plus the
                // expected send time.
                innerObjUserControl.localizeLbPageMsg2 (PropLocalize.propLiteral.getString ("FW_PageSendFWMsg2"));
                // Message 3 uses a common key shared with other pages.
                innerObjUserControl.localizeLbPageMsg3 (PropLocalize.propLiteral.getString ("FW_PageCommonMsg1"));
                // From label 4 on, the key number is one lower than the label number because label
                // 3 uses the common key: label 4 takes FW_PageSendFWMsg3 and label 5 takes
                // FW_PageSendFWMsg4.
                innerObjUserControl.localizeLbPageMsg4 (PropLocalize.propLiteral.getString ("FW_PageSendFWMsg3"));
                innerObjUserControl.localizeLbPageMsg5 (PropLocalize.propLiteral.getString ("FW_PageSendFWMsg4"));

                result = true;

            }

            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        /// データのロード等コントロール前の準備を行う
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        public override Boolean preProcessing()
        {
            Boolean result = false;
            WzdPanelPageSendFW innerObjUserControl = null;
            // Holds the plain message; for example, if the format were "{0} s" and the transmit
            // time 30, label 2 would read this message followed by "30 s".
            string SendFWMsg2 = null;
            string fileMsg2 = null;

            EllerenException logout = new EllerenException(i_className + "(preProcessing)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                innerObjUserControl = (WzdPanelPageSendFW)objUserControl;

                // Read again from the table rather than from the label, so calling preProcessing
                // more than once still leaves exactly one time suffix on label 2.
                SendFWMsg2 = PropLocalize.propLiteral.getString("FW_PageSendFWMsg2");
                // fileMsg2 is a format string with a {0} placeholder for the time; the result is
                // appended after SendFWMsg2.
                fileMsg2 = PropLocalize.propLiteral.getString("FW_PageCommonMsg7");

                // 「送信には、XX秒かかります。」のXXの部分を変更して、表示する。
                innerObjUserControl.localizeLbPageMsg2 (SendFWMsg2 + String.Format(fileMsg2, ActionInfoFirmware.Instance.GetNewFWTransmitTime()));

                result = true;

            }

            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        /// <summary>
        ///表示データを取り込むなどコントロールが行った後の処理を行う
        /// </summary>
        /// <returns>true ：成功/ false：失敗</returns>
        public override Boolean postProcessing()
        {
            // Nothing is read back from the panel, so leaving this page only logs and reports
            // success.
            Boolean result = false;

            EllerenException logout = new EllerenException(i_className + "(postProcessing)");

            try
            {
                logout.NtLogOut(1, "Start--->");

                // 正常終了
                result = true;
            }

            catch (EllerenException ellerenEx)
            {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                logout.SetParameter(ex.Message);
                logout.NtErrOutWithDialog();
            }
            finally
            {
                logout.NtLogOut(1, "End <---");
            }

            return (result);
        }

        #endregion
    }
}
