/*
 * Drives the page-selection step of a wizard. The constructor makes this page number 5, leading to
 * page 6, with all three buttons shown and enabled and their captions localized. createPanelPage
 * builds a WzdPanelPageSelect into objUserControl. initPanelPage, preProcessing and postProcessing
 * each cast that field back, so they depend on createPanelPage having set it first. preProcessing
 * rebuilds the page's grid, and postProcessing applies the selection before setting the next page.
 * Every method reports failures through an EllerenException built from msgPrefix, returns false
 * instead of throwing, and logs its end in a finally block.
 */
using System;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using TelriVik.Program;

namespace Wizard
{
    class PageSelectWizardCtrl : AbWzdCtrl
    {
        /// <summary>
        /// Decoded once in the constructor and shared by every method as the start of its exception
        /// context text, with a method-specific suffix appended.
        /// </summary>
        private string msgPrefix;
        public PageSelectWizardCtrl()
        {
            msgPrefix = (string)StringDecoder.DecodeStringAt2620();

            // Same value that postProcessing later writes to propNextPanelPageNo on success.
            wzdPnlPangeNextNo = 6;                    // 次に実行するコード番号の設定

            wzdPnlPageNo = 5;                    // 自パネルページ番号の設定

            isBackground = false;				//背景処理ページか

            isLastPanel = false;			    //最後のページか

            isNextButton = true;			//次へボタンを有効にするか

            isBackButton = true;			//戻るボタンを有効にするか

            isCancelButton = true;			//キャンセルボタンを有効にするか

            isNextBtnVisible = true;			//次へボタンを表示するか

            isBackBtnVisible = true;			//戻るボタンを表示するか

            isCancelBtnVisible = true;			//キャンセルボタンを表示するか

            nameNextButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt410());	// 次へボタン名
            nameBackButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt482());	// 戻るボタン名

            nameCancelButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624());	// キャンセルボタン名
            isDisplayBackCtrl = true;         // 戻るで再表示する
        }

        /// <summary>
        /// 画面パネル生成
        /// </summary>
        protected override bool createPanelPage()
        {
            // Stays false unless the try block runs to its end, so any caught exception makes the
            // method return false.
            bool retBool = false;        // 処理結果

            // Created before the try so both catch blocks and the finally block can use the same
            // object.
            EllerenException BizExcept = new EllerenException((msgPrefix + (string)StringDecoder.DecodeStringAt2774()));        // 固有情報設定
            try
            {
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());	// 制御開始ログ出力

                // A fresh control is built on each call and replaces whatever the field held
                // before.
                this.objUserControl = new WzdPanelPageSelect();

                retBool = true;	// 呼出元に返す処理結果
            }
            catch (EllerenException BzeEx) {
                // UIサービスに返す情報
                BzeEx.NtOutwithMode();
            }
            catch (Exception exSys)
            {
                // UIサービスに返す情報
                BizExcept.SetParameter(exSys.Message);
                // Non-Ellerén exceptions are wrapped here: their message becomes the parameter,
                // then the error dialog is shown.
                BizExcept.NtErrOutWithDialog();
            }
            finally {
                // Runs on success and after either catch, so the end log is written even when the
                // method returns false.
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());	// 制御終了ログ出力
            }

            return retBool;
        }

        /// <summary>
        /// 画面メッセージのローカライズ
        /// </summary>
        protected override bool initPanelPage()
        {
            bool retBool = false;        // 処理結果

            WzdPanelPageSelect wPage = null;

            EllerenException BizExcept = new EllerenException((msgPrefix + (string)StringDecoder.DecodeStringAt1854())); // 固有情報設定
            try
            {
                // If createPanelPage failed, the field holds no WzdPanelPageSelect; the cast or
                // the call then fails and lands in the general catch.
                wPage = (WzdPanelPageSelect)this.objUserControl;

                // ページ01メッセージラベル
                wPage.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt4522()));

                // Reached only if the cast succeeds and the label call returns normally.
                retBool = true;	// 呼出元に返す処理結果
            }
            catch (EllerenException BzeEx)
            {
                // UIサービスに返す情報
                BzeEx.NtOutwithMode();
            }
            catch (Exception exSys)
            {
                // UIサービスに返す情報
                BizExcept.SetParameter(exSys.Message);
                BizExcept.NtErrOutWithDialog();
            }
            finally
            {
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());	// 制御終了ログ出力
            }

            return retBool;
        }

        /// <summary>
        /// プロパティ情報に設定後、一覧の各画面の設定を行う
        /// </summary>
        /// <returns></returns>
        public override bool postProcessing()
        {
            bool retBool = false;    // 処理結果
            // Holds SetSelectData's result; only the value 0 is treated as a failure below.
            int retBln = 0;

            WzdPanelPageSelect wPage = null;

            EllerenException BizExcept = new EllerenException((msgPrefix + (string)StringDecoder.DecodePostProcessSuffix()));
            try
            {
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());	// 制御開始ログ出力

                wPage = (WzdPanelPageSelect)this.objUserControl;

                // 選択部に画面任意設定
                retBln = wPage.SetSelectData();

                // For example, a result of 0 shows the warning and the method returns false, while
                // 1, or even a negative value, falls through and sets the next page.
                if (retBln == 0)
                {
                    // This overload switches the exception to warning-dialog mode with a single OK
                    // button, so the catch below shows a warning rather than an error.
                    BizExcept.SetParameter(
                        EllerenException.OUT_MODE_WARNDIALG,
                        PropLocalize.propMessage.getString((string)StringDecoder.DecodeStringAt756())
                        , System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1
                        );
                    // Thrown into this method's own EllerenException catch, which shows the warning;
                    // the method then returns false and the page stays open.
                    throw BizExcept;
                }

                // 次のページ番号設定
                this.propNextPanelPageNo = 6;

                // The next-page number is set only on this path, so a failed selection leaves the
                // previous value in place.
                retBool = true;	// 呼出元に返す処理結果
            }
            catch (EllerenException BzeEx)
            {
                // UIサービスに返す情報
                BzeEx.NtOutwithMode();
            }
            catch (Exception exSys)
            {
                // UIサービスに返す情報
                BizExcept.SetParameter(exSys.Message);
                BizExcept.NtErrOutWithDialog();
            }
            finally
            {
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());	// 制御終了ログ出力
            }

            return retBool;
        }

        /// <summary>
        /// 詳細部を一覧形式で作成、その後画面に設定して実行する
        /// </summary>
        /// <returns></returns>
        public override bool preProcessing()
        {
            // As in the other methods, true only when every grid step below completes.
            bool retBool = false;    // 処理結果

            WzdPanelPageSelect wPage = null;

            EllerenException BizExcept = new EllerenException((msgPrefix + (string)StringDecoder.DecodeStringAt4968())); // 固有情報設定

            try
            {
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());	// 制御開始ログ出力

                wPage = (WzdPanelPageSelect)this.objUserControl;

                // Cleared first so each call rebuilds the grid from empty instead of adding to
                // what an earlier call left, which matters because isDisplayBackCtrl makes the
                // page display again when the user goes back.
                wPage.CleanupGridViewData();	    // グリッド表情報を一旦クリア

                wPage.AddOnOffField();              // オンオフフィールド追加

                wPage.SetupGridViewData();          // データGridViewに表示情報設定

                wPage.AddLinkField();	            // リンクフィールドの追加

                retBool = true;	// 呼出元に返す処理結果
            }
            catch (EllerenException BzeEx)
            {
                // UIサービスに返す情報
                BzeEx.NtOutwithMode();
            }
            catch (Exception exSys)
            {
                // UIサービスに返す情報
                BizExcept.SetParameter(exSys.Message);
                BizExcept.NtErrOutWithDialog();
            }
            finally
            {
                // Logged whether the grid build succeeded or not.
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());	// 制御終了ログ出力
            }

            return retBool;
        }

    }
}
