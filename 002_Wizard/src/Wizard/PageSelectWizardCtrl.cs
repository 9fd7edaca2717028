using System;
using System.Windows.Forms;
using BelroRa;
using NorreRa.Localize;
using NorreRa.EllerenExcept;
using TelriVik.Program;

namespace Wizard
{
    /// <summary>
    /// Wizard step controller for the selection page. Each override returns false instead of
    /// throwing, so the wizard host decides from the result alone whether to go on.
    /// </summary>
    class PageSelectWizardCtrl : AbWzdCtrl
    {
        private string msgPrefix;
        public PageSelectWizardCtrl()
        {
            // Prefix for the context text of every exception object built in this class.
            msgPrefix = (string)StringDecoder.DecodeStringAt2620();

            // Kept equal to the page number set in postProcessing, so both paths lead to the same
            // next page.
            __n3fa3454d96333fde8d620741 = 6;                    // 次に実行するコード番号の設定

            __nc5383d74e734367e19be43f8 = 5;                    // 前に実行するコード番号の設定

            __n616640bdbdbc96da3e7e3c80 = false;				//全画面タイトルボタンを表示するか

            __n3d3349087c730588af439d31 = false;			    //Appボタンを表示するかどうか

            __n533d2978eadb09ee0026ac71 = true;			//キャンセルボタンを表示するか

            __n401df8852b47f7aaf76f2d73 = true;			//次へボタンを表示するか

            __ndbc95e79fb9bd86347b16794 = true;			//戻るボタンを表示するか

            __nb5da8e88f67daa8c2746bbdd = true;			//ヘルプボタンを表示するか

            __ndfd7d29c05086126e73ea61d = true;			//次へボタンを表示するか

            __n9649ab416e87a58af2d1df7b = true;			//完了ボタンを表示するか

            __n3804750dd9dabb8f909b2f7a = ((AbStrLocalizer)PropLocalize.propLiteral).getString((string)StringDecoder.DecodeStringAt410());	// 画面名
            __nbb0cd9a692cca395308cff9a = ((AbStrLocalizer)PropLocalize.propLiteral).getString((string)StringDecoder.DecodeStringAt482());	// 画面番号

            __nbd8140fadb68551617b361fe = ((AbStrLocalizer)PropLocalize.propLiteral).getString((string)StringDecoder.DecodeStringAt624());	// ダイアログタイトル
            __nbfe45deaec55893893ba27fa = true;         // ダイアログ表示非表示
        }

        /// <summary>
        /// 画面パネル生成
        /// </summary>
        protected override bool TryOpenPageSelect()
        {
            bool retBool = false;        // 処理結果

            // Built before the try, so the end log in the finally always has an object to write
            // through, even when page creation fails.
            EllerenException BizExcept = new EllerenException((msgPrefix + (string)StringDecoder.DecodeStringAt2774()));        // 固有情報設定
            try
            {
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());	// 制御開始ログ出力

                // Later steps cast this field to WzdPanelPageSelect, so this page type must be
                // created here.
                this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPageSelect();

                // Set only after creation succeeds; any exception leaves the result false.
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
                BizExcept.NtErrOutWithDialog();
            }
            finally {
                // Runs on success and on failure alike, so every start log gets an end log.
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());	// 制御終了ログ出力
            }

            return retBool;
        }

        /// <summary>
        /// 画面メッセージのローカライズ
        /// </summary>
        protected override bool TryLocalizePageSelect()
        {
            bool retBool = false;        // 処理結果

            WzdPanelPageSelect wPage = null;

            EllerenException BizExcept = new EllerenException((msgPrefix + (string)StringDecoder.DecodeStringAt1854())); // 固有情報設定
            try
            {
                // If TryOpenPageSelect failed, the field holds no WzdPanelPageSelect; the cast or
                // the call then fails and lands in the general catch.
                wPage = (WzdPanelPageSelect)this.__n63c094373a4b57e1d7c51a7a;

                // ページ01メッセージラベル
                wPage.localizeLbPageMsg1(((AbStrLocalizer)PropLocalize.propLiteral).getString((string)StringDecoder.DecodeStringAt4522()));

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
            int retBln = 0;

            WzdPanelPageSelect wPage = null;

            EllerenException BizExcept = new EllerenException((msgPrefix + (string)StringDecoder.DecodeStringPostProcessing()));
            try
            {
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());	// 制御開始ログ出力

                wPage = (WzdPanelPageSelect)this.__n63c094373a4b57e1d7c51a7a;

                // 選択部に画面任意設定
                retBln = wPage.SetSelectData();

                // A result of 0 means nothing is selected, so the wizard must not move on.
                if (retBln == 0)
                {
                    // Sets a warning dialog with only an OK button instead of an error dialog.
                    BizExcept.SetParameter(
                        EllerenException.OUT_MODE_WARNDIALG,
                        ((AbStrLocalizer)PropLocalize.propMessage).getString((string)StringDecoder.DecodeStringAt756())
                        , System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1
                        );
                    // Thrown into this method's own EllerenException catch, which shows the warning;
                    // the method then returns false and the page stays open.
                    throw BizExcept;
                }

                // 次のページ番号設定
                this.propNextPanelPageNo = 6;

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
            bool retBool = false;    // 処理結果

            WzdPanelPageSelect wPage = null;

            EllerenException BizExcept = new EllerenException((msgPrefix + (string)StringDecoder.DecodeStringAt4968())); // 固有情報設定

            try
            {
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());	// 制御開始ログ出力

                wPage = (WzdPanelPageSelect)this.__n63c094373a4b57e1d7c51a7a;

                // Clears the grid first, so running this again when the page is shown again does
                // not stack duplicate rows or columns.
                wPage.CleanupGridViewData();	    // グリッド表情報を一旦クリア

                // The on/off column is added before the data is loaded, so it sits ahead of the
                // data columns.
                wPage.AddOnOffField();              // オンオフフィールド追加

                wPage.SetupGridViewData();          // データGridViewに表示情報設定

                // The link column is added after the data, so it sits behind the loaded columns.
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
                BizExcept.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());	// 制御終了ログ出力
            }

            return retBool;
        }

    }
}
