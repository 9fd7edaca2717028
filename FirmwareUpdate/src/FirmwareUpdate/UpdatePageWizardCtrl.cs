/*
 * Drives one wizard page on which the user agrees or declines before going on. The constructor
 * fixes the page numbers and the initial button, flag and message state, CreateWizardPanel builds
 * the WzdPanelPageUpdateFW view and links it back to this controller, InitializePageContent fills
 * the view's labels, and preProcessing loads an image chosen by the current printer condition.
 * GenerateEvent turns clicks into the isConsentGiven flag and asks the main window to refresh. The
 * other methods reach the view only through pageInstance, so CreateWizardPanel must run first.
 * Each method logs a start and an end message and reports exceptions instead of throwing them.
 */
using System;
using System.Windows.Forms;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using SolmeBex;
using TelriVik.Firmware;

namespace FirmwareUpdate
{
    /// <summary>
    /// ウィザードパネルクラス
    /// </summary>
    internal class UpdatePageWizardCtrl : AbWzdCtrl
    {
        /// <summary>クラス名</summary>
        private string className;
        /// <summary>コンストラクタ</summary>
        public UpdatePageWizardCtrl()
        {
            // Prefix for every EllerenException context string created in this class.
            className = StringTable.DecodeText0342();
            // Page numbers come from FirmwareWizardManager.PanelNo, where pnRestartPrinter4 is 19
            // and pnConfirmParmUpdate is 20.
            this.firstPageNo = (int)FirmwareWizardManager.PanelNo.pnRestartPrinter4;
            this.lastPageNo = (int)FirmwareWizardManager.PanelNo.pnConfirmParmUpdate;
            this.isAgreeChecked = false;
            this.isDownloadDone = false;
            // Consent starts off, and within this class only GenerateEvent changes it.
            this.isConsentGiven = false;
            this.isSendEnabled = false;
            this.isNextEnabled = true;
            this.isBackEnabled = true;
            this.isErrorShown = false;
            this.isCancelEnabled = true;
            // Title and message texts are looked up in the localization table once, at
            // construction, and then kept as plain strings.
            this.pageTitleText = PropLocalize.propLiteral.getString(StringTable.DecodeText017());
            this.messageText = PropLocalize.propLiteral.getString(StringTable.DecodeText018());
            this.subMessageText = PropLocalize.propLiteral.getString(StringTable.DecodeText019());
            this.isMessageShown = true;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns>処理結果（true=成功）</returns>
        protected override bool CreateWizardPanel()
        {
            // Stays false unless both the view creation and the back-link below succeed.
            bool bSuccess = false;

            // 処理開始メッセージ情報
            EllerenException thisException = new EllerenException(className + StringTable.DecodeText015());

            //ウィザードページクラス
            WzdPanelPageUpdateFW bUCP_MANAGER_011080 = null;

            try
            {

                // 処理開始メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText005());

                // ウィザードページクラス
                this.pageInstance = new WzdPanelPageUpdateFW();
                // pageInstance now holds the view. Every later method casts it back to
                // WzdPanelPageUpdateFW, so changing the view type here means changing those casts
                // too.
                bUCP_MANAGER_011080 = (WzdPanelPageUpdateFW)this.pageInstance;

                // Hands the new view a reference to this controller.
                bUCP_MANAGER_011080.setWzdCtrlInstance(this);

                // 正常終了
                bSuccess = true;

            }
            catch (RenteLio.EllerenExcept.EllerenException mwsEx)
            {
                // 例外情報を出力する
                mwsEx.NtOutwithMode();

            }
            catch (Exception e)
            {
                thisException.SetParameter(e.Message);
                thisException.NtErrOutWithDialog();
            }
            finally
            {
                // 処理完了メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText006());
            }
            // 処理結果を返す
            return bSuccess;

        }

        /// <summary>
        /// 文字列初期化
        /// </summary>
        /// <returns></returns>
        protected override bool InitializePageContent()
        {
            // 処理開始メッセージ情報
            bool bSuccess = false;

            //キャスト後のウィザードページクラス
            WzdPanelPageUpdateFW bUCP_MANAGER_011080 = null;

            // 処理開始メッセージ情報
            EllerenException thisException = new EllerenException(className + StringTable.DecodeText009());
            // If pageInstance is still null here, the cast yields null and the first localize call
            // throws NullReferenceException. The general catch reports it, and the method returns
            // false.
            try
            {
                // 処理開始メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText005());

                //キャストする
                bUCP_MANAGER_011080 = (WzdPanelPageUpdateFW)this.pageInstance;

                //ラベルの文字を設定。
                bUCP_MANAGER_011080.localizeLbPageMsg1(PropLocalize.propLiteral.getString(StringTable.DecodeText0292()));
                bUCP_MANAGER_011080.localizeLbPageMsg2(PropLocalize.propLiteral.getString(StringTable.DecodeText011()));
                bUCP_MANAGER_011080.localizeLbPageMsg3(PropLocalize.propLiteral.getString(StringTable.DecodeText0302()));
                // The fourth message label alone gets null instead of a localized string.
                bUCP_MANAGER_011080.localizeLbPageMsg4(null);
                bUCP_MANAGER_011080.localizeLbPageMsg5(PropLocalize.propLiteral.getString(StringTable.DecodeText0312()));
                // Captions for the two radio buttons. GenerateEvent tells only the agree click
                // apart from all other events.
                bUCP_MANAGER_011080.localizerbtnAgree(PropLocalize.propLiteral.getString(StringTable.DecodeText0322()));
                bUCP_MANAGER_011080.localizerbtnNOAgree(PropLocalize.propLiteral.getString(StringTable.DecodeText0332()));

                //エラー情報領域を非表示にする
                bUCP_MANAGER_011080.ErrorInfoVisible(false);

                // 正常終了
                bSuccess = true;

            }
            catch (RenteLio.EllerenExcept.EllerenException mwsEx)
            {
                // 例外情報を出力する
                mwsEx.NtOutwithMode();

            }
           //実装例外をキャッチ
            catch (Exception e)
            {
                // 実装例外
                thisException.SetParameter(e.Message);
                thisException.NtErrOutWithDialog();
            }
            finally
            {
                // 処理完了メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText006());
            }
            // 処理結果を返す
            return bSuccess;

        }

        /// <summary>
        /// 前処理
        /// </summary>
        /// <returns></returns>
        public override bool preProcessing()
        {
            // 処理結果
            bool bSuccess = false;

            // 処理開始メッセージ情報
            EllerenException thisException = new EllerenException(className + StringTable.DecodeText007());
            try
            {
                // 処理開始メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText005());

                //キャストし、ウィザードのページクラスを取得する
                WzdPanelPageUpdateFW bUCP_MANAGER_011080 = null;
                bUCP_MANAGER_011080 = (WzdPanelPageUpdateFW)this.pageInstance;

                // The image path is found by a key taken from the condition that
                // ActionInfoFirmware.Instance currently holds. If the file is missing or
                // unreadable, the Bitmap constructor throws, the general catch reports it, and the
                // method returns false.
                bUCP_MANAGER_011080.localizeImage1(new System.Drawing.Bitmap(
                        FileResourceCtrl.Instance.GetResFileNamePath(
                              ActionInfoFirmware.Instance.PrinterCondition.ConfirmParmUpdate_ResFileKey)));

                // 正常終了
                bSuccess = true;

            }
            catch (RenteLio.EllerenExcept.EllerenException mwsEx)
            {
                // 例外情報を出力する
                mwsEx.NtOutwithMode();

            }
            catch (Exception e)
            {
                // 実装例外
                thisException.SetParameter(e.Message);
                thisException.NtErrOutWithDialog();

            }
            finally
            {
                // 処理完了メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText006());
            }
            // 処理結果を返す
            return bSuccess;

        }

        /// <summary>
        /// 後処理
        /// </summary>
        /// <returns></returns>
        public override bool postProcessing()
        {
            // 処理結果
            bool bSuccess = false;

            // 処理開始メッセージ情報
            EllerenException thisException = new EllerenException(className + StringTable.DecodeText004());
            // Leaving this page only logs, so the method returns true unless logging itself
            // throws.
            try
            {
                // 処理開始メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText005());
                // 正常終了
                bSuccess = true;

            }
            catch (RenteLio.EllerenExcept.EllerenException mwsEx)
            {
                // 例外情報を出力する
                mwsEx.NtOutwithMode();

            }
            catch (Exception e)
            {
                // 実装例外
                thisException.SetParameter(e.Message);
                thisException.NtErrOutWithDialog();

            }
            finally
            {
                // 処理完了メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText006());
            }
            // 処理結果を返す
            return bSuccess;

        }


        #region イベントの処理
        /// <summary>
        /// イベントの処理
        /// </summary>
        /// <param name="eventID">イベント番号</param>
        /// <param name="sender">送信者（コントロール・オブジェクト）</param>
        /// <param name="e">イベント引数</param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            // 処理開始メッセージ情報
            EllerenException thisException = new EllerenException(className + StringTable.DecodeText039());
            try
            {
                // 処理開始メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText005());

                // Any event other than the agree click, including a decline click, clears consent;
                // for example, agree followed by decline leaves isConsentGiven false. The main
                // window is refreshed in both cases.
                if (eventID == WzdPanelPageUpdateFW.EVENTID_CLICK_RBTB_AGREE)
                {
                    // 発生イベントが「天吊り状態限定作業承諾確認」メッセージ用ラジオボタン「承諾する」がクリックされた場合の処理

                    // 「天吊り状態限定作業承諾」にオンをセットする
                    this.isConsentGiven = true;

                }
                else
                {
                    // 上記以外の場合
                    // 「天吊り状態限定作業承諾」にオフをセットする
                    this.isConsentGiven = false;
                }
                // インスタンス本体の「MainWindowの更新」メソッドを呼び出す
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

            }
            catch (RenteLio.EllerenExcept.EllerenException mwsEx)
            {
                // 例外情報を出力する
                mwsEx.NtOutwithMode();

            }
            catch (Exception e2)
            {
                // 実装例外
                thisException.SetParameter(e2.Message);
                // The method returns nothing, so failures show only through this dialog and the
                // log.
                thisException.NtErrOutWithDialog();
            }
            finally
            {
                // 処理完了メッセージ情報
                thisException.NtLogOut(1, StringTable.DecodeText006());
            }
        }
        #endregion
    }

}
