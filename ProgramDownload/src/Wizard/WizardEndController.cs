using System;

using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace Wizard
{
    /// <summary>
    /// Controller for the final wizard step, which shows the result message for the last
    /// download-information fetch. It is the last page (page 7, whose next page is itself), and
    /// the panel is built here instead of being chosen automatically.
    /// </summary>
    internal class WizardEndController : AbWzdCtrl
    {
        // ウィザード名称
        private String mWzdName;

        /// <summary>
        /// Only the Next (finish) button is shown and enabled; Back and Cancel are disabled and
        /// hidden.
        /// </summary>
        public WizardEndController() : base()
        {
            // The wizard name is prefixed to every EllerenException context string so that log lines
            // can be traced back to this controller.
            mWzdName = (string)StringDecoder.DecodeStringAt4012();
            // 次パネルページ番号
            base.wzdPnlPangeNextNo = 7;
            // 自パネルページ番号
            base.wzdPnlPageNo = 7;
            // 背景処理ページ
            base.isBackground = false;
            // 最後のパネルページ
            base.isLastPanel = true;
            // 次へボタン有効
            base.isNextButton = true;
            // 戻るボタン有効
            base.isBackButton = false;
            // キャンセルボタン有効
            base.isCancelButton = false;
            // 次へボタン表示
            base.isNextBtnVisible = true;
            // 戻るボタン表示
            base.isBackBtnVisible = false;
            // キャンセルボタン表示
            base.isCancelBtnVisible = false;
            // ボタンラベル：次へ(完了)
            base.nameNextButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt3420());
            // ボタンラベル：戻る
            base.nameBackButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt482());
            // ボタンラベル：キャンセル
            base.nameCancelButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624());
            // 戻るで再表示する
            base.isDisplayBackCtrl = true;
        }

        /// <summary>
        /// 次パネルページ生成
        /// </summary>
        /// <returns></returns>
        protected override bool createPanelPage()
        {
            // False is returned whenever creating the panel throws, and the wizard should treat
            // that as a failed move. The finally block still writes the end log line.
            bool bReturn = false;      // 戻り値
            // The exception object is created before the try block so that the start, error and
            // end log lines all share one context.
            EllerenException ellerenExcpt = new EllerenException(mWzdName + (string)StringDecoder.DecodeStringAt2774());
            try
            {
                // ログ：関数開始ログ出力
                ellerenExcpt.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // パネルページインスタンス生成
                base.objUserControl = new TelriVik.Program.WzdPanelPageEnd();

                // Reached only when the end panel has been assigned to objUserControl.
                // initPanelPage and preProcessing depend on that assignment.
                bReturn = true;
            }
            catch (EllerenException exException)
            {
                // メッセージ出力
                exException.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // エラー情報セット
                ellerenExcpt.SetParameter(ex.Message);
                // メッセージ表示・ログ出力
                ellerenExcpt.NtErrOutWithDialog();
            }
            finally
            {
                // ログ：関数終了ログ出力
                ellerenExcpt.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            // Errors are never rethrown. They have already been reported by dialog or log, so the
            // caller only sees false.
            return bReturn;
        }

        /// <summary>
        /// 終了パネルページのメッセージ設定
        /// </summary>
        /// <returns></returns>
        protected override bool initPanelPage()
        {
            // Sets the generic "information could not be obtained" text on the end panel. It uses
            // the same keys as the else branch of preProcessing.
            bool bReturn = false;      // 戻り値
            TelriVik.Program.WzdPanelPageEnd nextPanelPageEnd = null;
            String wzdPageMsg1 = null;
            String wzdPageMsg2 = null;
            // The context suffix is different from createPanelPage's, so log entries show which method
            // failed.
            EllerenException ellerenExcpt = new EllerenException(mWzdName + (string)StringDecoder.DecodeStringAt1854());
            try
            {
                // ログ：関数開始ログ出力
                ellerenExcpt.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // メッセージ設定
                wzdPageMsg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt862());
                // This key is shared with the fallback branch of preProcessing. Changing the text
                // here also changes what unknown statuses display.
                wzdPageMsg2 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt32());

                // The cast requires createPanelPage to have run first. If objUserControl is null, a
                // NullReferenceException occurs. If it is another panel type, an
                // InvalidCastException occurs. Both are caught by the generic catch and shown as
                // an error dialog.
                nextPanelPageEnd = (TelriVik.Program.WzdPanelPageEnd)base.objUserControl;
                nextPanelPageEnd.localizeLbPageMsg1(wzdPageMsg1);
                nextPanelPageEnd.localizeLbPageMsg2(wzdPageMsg2);
                // Set only after both labels are updated. A failure part way through can leave
                // label 1 changed while label 2 still holds its old text.
                bReturn = true;
            }
            catch (EllerenException exException)
            {
                // メッセージ出力
                exException.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // エラー情報セット
                ellerenExcpt.SetParameter(ex.Message);
                // メッセージ表示・ログ出力
                ellerenExcpt.NtErrOutWithDialog();
            }
            finally
            {
                // ログ：関数終了ログ出力
                ellerenExcpt.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            // A false result means the end page may still show designer or earlier text.
            return bReturn;
        }

        /// <summary>
        /// 前処理群
        /// 取得状態に応じたメッセージ設定
        /// </summary>
        /// <returns></returns>
        public override bool preProcessing()
        {
            // Picks both end-page messages from the shared DownloadInforStatus. Any value not
            // matched, including a newly added status, falls through to the generic "could not
            // obtain" text.
            bool bReturn = false;       // 戻り値
            TelriVik.Program.WzdPanelPageEnd nextPanelPageEnd = null;
            String wzdPageMsg1 = null;
            String wzdPageMsg2 = null;
            // This context suffix is specific to preProcessing and separates its log entries from
            // the other methods.
            EllerenException ellerenExcpt = new EllerenException(mWzdName + (string)StringDecoder.DecodeStringAt4968());
            try
            {
                // ログ：関数開始ログ出力
                ellerenExcpt.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // Each branch reads the singleton again, so the status is assumed not to change
                // while this method runs.
                if (TelriVik.Program.ActionInfoProgram.Instance.DownloadInforStatus == TelriVik.Program.ActionInfoProgram.DW_DATA_STATUS_GETOK)
                {
                    // 「状態情報が正常に取得できました」メッセージ設定
                    wzdPageMsg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt4248());
                    // 「メーカーサイトよりダウンロードを開始してください」メッセージ設定
                    wzdPageMsg2 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt3386());
                }
                else if (TelriVik.Program.ActionInfoProgram.Instance.DownloadInforStatus == TelriVik.Program.ActionInfoProgram.DW_DATA_STATUS_NONE)
                {
                    // The NONE status builds its second message from a localized format string and
                    // two localized arguments. Those arguments are inserted as {0} and {1}.
                    String formatArg2 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt2294());
                    // The arguments are passed in the order formatArg1, formatArg2, so this value
                    // fills {0}. A translated format string must keep both placeholders, or
                    // String.Format drops an argument or throws a FormatException.
                    String formatArg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt1350());
                    // メッセージ設定
                    wzdPageMsg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt496());
                    // If the localized format has fewer placeholders than arguments, the extra
                    // argument is ignored. If it refers to {2} or higher, a FormatException is
                    // caught below and shown as an error dialog.
                    String formatMsg = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt0());
                    wzdPageMsg2 = String.Format(formatMsg, formatArg1, formatArg2);
                }
                else if (TelriVik.Program.ActionInfoProgram.Instance.DownloadInforStatus == TelriVik.Program.ActionInfoProgram.DW_DATA_STATUS_NOAUTH)
                {
                    // 「プログラムを利用する権限がありません」メッセージ設定
                    wzdPageMsg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt5048());
                    // 「権限付与のお申込みは、ソフトウェアダウンロードページ下部のお問い合わせリンクからお願いします」メッセージ設定
                    wzdPageMsg2 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt4032());
                }
                else if (TelriVik.Program.ActionInfoProgram.Instance.DownloadInforStatus == TelriVik.Program.ActionInfoProgram.DW_DATA_STATUS_NOGET)
                {
                    // 「ダウンロードに必要な情報が取得できませんでした。」メッセージ設定
                    wzdPageMsg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt3260());
                    // 「モデルに進むボタンから、ソフトウェアダウンロードページに進み、メーカーの更新情報を確認してください。」メッセージ設定
                    wzdPageMsg2 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt2072());
                }
                else if (TelriVik.Program.ActionInfoProgram.Instance.DownloadInforStatus == TelriVik.Program.ActionInfoProgram.DW_DATA_STATUS_MAINTENANCE)
                {
                    // 「メンテナンスのためにご利用できません。」メッセージ設定
                    wzdPageMsg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt1254());
                    // 「恐れいりますが、しばらくしてからもう一度やり直してください。」メッセージ設定
                    wzdPageMsg2 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt148());
                }
                else if (TelriVik.Program.ActionInfoProgram.Instance.DownloadInforStatus == TelriVik.Program.ActionInfoProgram.DW_DATA_STATUS_CANCEL)
                {
                    // 「メーカー情報の取得を途中で中止しました」メッセージ設定
                    wzdPageMsg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt5012());
                    // メッセージ設定
                    wzdPageMsg2 = "";
                }
                else
                {
                    // 「ダウンロードに必要な情報が取得できませんでした。」メッセージ設定
                    wzdPageMsg1 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt862());
                    // 「モデルに進むボタンから、機種名を直接入力し、ソフトウェアダウンロードページに進み、メーカーの更新情報を確認してください。」メッセージ設定
                    wzdPageMsg2 = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt32());
                }

                // パネルページインスタンス取得
                nextPanelPageEnd = (TelriVik.Program.WzdPanelPageEnd)base.objUserControl;
                // The labels are set only after a message pair has been chosen, so both come from
                // the same branch.
                nextPanelPageEnd.localizeLbPageMsg1(wzdPageMsg1);
                nextPanelPageEnd.localizeLbPageMsg2(wzdPageMsg2);
                // False is returned only when something throws. The cast below fails if
                // createPanelPage has not set the end panel.
                bReturn = true;

            }
            catch (EllerenException exException)
            {
                // メッセージ出力
                exException.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // エラー情報セット
                ellerenExcpt.SetParameter(ex.Message);
                // メッセージ表示・ログ出力
                ellerenExcpt.NtErrOutWithDialog();
            }
            finally
            {
                // ログ：関数終了ログ出力
                ellerenExcpt.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            // A false result leaves earlier label text on the panel, because nothing is reset on
            // failure.
            return bReturn;
        }

        /// <summary>
        /// 後処理群
        /// 次パネルページ遷移
        /// </summary>
        /// <returns></returns>
        public override bool postProcessing()
        {
            // Fixes the next page number at 7, this page's own number, so moving past the end
            // stays on the end page.
            bool bReturn = false;      // 戻り値
            EllerenException ellerenExcpt = new EllerenException(mWzdName + (string)StringDecoder.DecodePostProcessSuffix());
            try
            {
                // ログ：関数開始ログ出力
                ellerenExcpt.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // パネルページNo.設定
                base.propNextPanelPageNo = 7;

                // The assignment cannot realistically throw, so this path returns true except when
                // logging fails.
                bReturn = true;
            }
            catch (EllerenException exException)
            {
                // メッセージ出力
                exException.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // エラー情報セット
                ellerenExcpt.SetParameter(ex.Message);
                // メッセージ表示・ログ出力
                ellerenExcpt.NtErrOutWithDialog();
            }
            finally
            {
                // ログ：関数終了ログ出力
                ellerenExcpt.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
            // Errors are reported inside the method and never propagate to the caller.
            return bReturn;
        }
    }
}
