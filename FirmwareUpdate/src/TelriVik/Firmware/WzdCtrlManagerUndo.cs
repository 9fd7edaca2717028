/*
 * Builds the list of page controllers for the undo wizard by registering one instance per page
 * through registerWzdCtrls. It also defines the wzdPanelPage numbering that the page controllers
 * use for their own page numbers and follow-on page numbers. createWzdCtrl registers 24
 * controllers in a fixed order, the last two from Step3. It returns true only when every
 * registration finished without throwing.
 */
using System;
using RenteLio.EllerenExcept;
using SolmeBex;

namespace TelriVik.Firmware
{
    /// <summary> プリンタファームウェア更新ウィザード規定クラス(マネージャー)
    /// </summary>
    /// <remarks>新規作成</remarks>
    internal class WzdCtrlManagerUndo : AbWzdCtrlManager
    {
        /// <summary>
        /// パネルページ
        /// </summary>
        public enum wzdPanelPage : int
        {
            /// <summary>
            /// No member has an explicit value, so pnStart is 0, each following member is one more,
            /// and pnEnd is 21; page controllers store these as ints, so inserting or moving a
            /// member renumbers every page after it.
            /// </summary>
            pnStart,                // 開始
            pnLicense,              // 使用許諾契約書:License
            pnOptionProxy,          // オプション指定：OptionProxy
            pnSearchProgram,        // プログラム検索処理：program mmksetup.exe
            pnDownloadProgram,      // プログラムダウンロード
            pnSearchPrinter1,       // プリンタ検索（1回目）
            pnPrinterInfo,          // プリンタ情報：SNMP

            pnSearchFirmware,       // ファームウェア検索処理：Program
            pnSelectFirmware,       // ファームウェア選択：今回入手した情報から
            pnDownloadFirmware,     // ファームウェアダウンロード：Http

            pnRestartPrinter1,       // プリンタ再起動要求：mib
            pnGuideSendFW,          // 送信ガイド：WzdPanelFwTransGuide
            pnSendFirmware,         // ファームウェア送信処理：Msg
            /// <summary>
            /// pnConfirmUpdate is 13, the number set by WzdCtrlConfirmUpdate and
            /// WzdCtrlConfirmUpdateUndo, whose next page is pnRestartPrinter2 at 14.
            /// </summary>
            pnConfirmUpdate,        // ご使用上の注意（更新確認）：WzdPnlUpdateFw,MsgBox

            pnRestartPrinter2,       // プリンタ再起動（確認）：WzdPnlTransRestart
            pnSearchPrinter2,       // プリンタ検索（2回目）
            pnRestartPrinter3,       // プリンタ再起動：Mib

            pnGuideSendParam,       // プリンタパラメータ送信ガイド
            pnSendParam,            // プリンタパラメータ送信処理：Msg
            pnRestartPrinter4,       // プリンタ再起動：Mib
            /// <summary>
            /// pnConfirmParmUpdate is 20, the last page before pnEnd.
            /// </summary>
            pnConfirmParmUpdate,        // ご使用上の注意（更新確認）：WzdPnlUpdateFw,MsgBox

            pnEnd
        }

        /// <summary> クラス名用文字列変数
        /// </summary>
        private string i_className = "WzdCtrlManagerUndo";

        /// <summary> コンストラクタ
        /// </summary>
        /// <remarks>ウィザード生成数は、個々の画面が用意するクラスのインスタンス数になる
        /// </remarks>
        public WzdCtrlManagerUndo()
        {

        }

        /// <summary> ウィザード制御クラスインスタンスを生成
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks>ウィザード生成数は、個々の画面が用意するクラスのインスタンス数になる
        /// </remarks>
        protected override bool createWzdCtrl()
        {
            // Names the log source WzdCtrlManagerUndo(createWzdCtrl); the logger is created before
            // the try, so its own failure is not caught here.
            const string METHOD_NAME = "(createWzdCtrl)";
            bool result = false;

            //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
            EllerenException me = new EllerenException(i_className + METHOD_NAME);

            try
            {
                // Registration follows the order written below; if any constructor or registration
                // throws, the controllers before it have already been passed to registerWzdCtrls,
                // the rest are skipped and false is returned.
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                //パネルインスタンスを生成（パネルの基底規定クラスのインスタンスのリストを作成）
                //基底クラスは遷移用パラメータを保持するので、
                //必ずインスタンスを作成する必要がある
                registerWzdCtrls(new WzdCtrlStartUndo());

                // 使用許諾契約書
                registerWzdCtrls(new WzdCtrlLicense());

                // オプション指定
                WzdCtrlOptionProxy ctrl = new WzdCtrlOptionProxy(5);
                // This controller gets its numbers here: pnOptionProxy (2) as its own page and
                // pnStart (0) as the second argument.
                ctrl.setPageNo((int)WzdCtrlManagerUndo.wzdPanelPage.pnOptionProxy, (int)WzdCtrlManagerUndo.wzdPanelPage.pnStart);
                // The instance is registered only after setPageNo, so it enters the list with
                // those numbers already set.
                registerWzdCtrls(ctrl);

                // プログラム検索処理
                registerWzdCtrls(new WzdCtrlSearchProgramUndo());

                // プログラムダウンロード
                registerWzdCtrls(new WzdCtrlDownloadProgramUndo());

                // プリンタ検索（1回目）
                registerWzdCtrls(new WzdCtrlSearchPrinter1Undo());

                // プリンタ情報
                registerWzdCtrls(new WzdCtrlPrinterInfoUndo());

                registerWzdCtrls(new WzdCtrlSearchUndoinfo());

                registerWzdCtrls(new FirmwareUpdate.StatusCheckPage());

                // プログラム情報のバックアップ
                registerWzdCtrls(new WzdCtrlBackUpUndoPARM());

                // プリンタ再起動要求
                registerWzdCtrls(new WzdCtrlRestartPrinter1Undo());

                // 送信ガイド：WzdPanelFwTransGuide
                registerWzdCtrls(new WzdCtrlGuideSendFWUndo());

                // ファームウェア送信処理
                registerWzdCtrls(new WzdCtrlSendFirmware());
                // ご使用上の注意（更新確認）
                registerWzdCtrls(new WzdCtrlConfirmUpdateUndo());

                // プリンタ再起動（確認）
                registerWzdCtrls(new WzdCtrlRestartPrinter2Undo());

                // プリンタ検索（2回目）
                registerWzdCtrls(new WzdCtrlSearchPrinter2Undo());

                // プリンタ再起動
                registerWzdCtrls(new WzdCtrlRestartPrinter3());


                // プリンタパラメータ送信ガイド
                registerWzdCtrls(new WzdCtrlGuideSendParamUndo());

                // プリンタパラメータ送信処理
                registerWzdCtrls(new WzdCtrlSendParam());

                // プリンタ再起動
                registerWzdCtrls(new WzdCtrlRestartPrinter4());

                // ご使用上の注意（更新確認）
                registerWzdCtrls(new WzdCtrlConfirmParmUpdate());

                // 終了
                registerWzdCtrls(new WzdCtrlEndUndo());
                registerWzdCtrls(new Step3.WzdCtrlUpdateFWUndo());  // 22: Step3機種の書き戻し
                registerWzdCtrls(new Step3.WzdCtrlSTEP3EndUndo());  // 23: その終了

                //初期化が成功したのでパネルの生成：成功を記録
                result = true;
            }
            catch (EllerenException ellerenE)
            {
                //自分でスローした例外ならここに、
                //継続、ウィンドウを表示して正常Return
                ellerenE.NtOutwithMode();
            }
            catch (Exception ex)
            {
                //内部例外マージ
                me.SetParameter(ex.Message);

                //内部例外なら致命的な例外なので、メッセージダイアログを表示してForm終了
                //終了、メッセージダイアログで[OK]を押す、ウィンドウを閉じて異常リターン
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGEND);
            }

            // true only when all 24 registrations ran without throwing.
            return result;
        }
    }
}
