/*
 * Builds the firmware wizard by creating and registering every page controller in a fixed
 * sequence, and defines the page numbers that controllers use for their own and next pages. The
 * registration order follows the wzdPanelPage enum, and one extra controller, FirmwareUpdateStep,
 * is registered after the last enum page. createWzdCtrl logs its start and end. It returns true
 * only if every constructor and registration finishes without an exception.
 */
using System;
using RenteLio.EllerenExcept;
using SolmeBex;

namespace TelriVik.Firmware
{
    class WzdCtrlManager : AbWzdCtrlManager
    {
        /// <summary>
        /// Used as the prefix of the logger's context name.
        /// </summary>
        string i_className = "WzdCtrlManager";

        //*************************************************************************************
        // 定　義：コンストラクタ
        // 機　能：プロパティの設定
        //          「AbWzdCtrlManager」より承継
        //          クラス生成時に読み出される
        // パラメータ：なし
        // 戻り値：なし
        // ノート：
        //*************************************************************************************
        public WzdCtrlManager() : base() { }

        //*************************************************************************************
        // 定　義：createWzdCtrl()
        // 機　能：画面コントローラ「Control」オブジェクトのインスタンスを全て生成する
        // パラメータ：なし
        // 戻り値：bool 正常終了：true
        //              異常終了：false
        // ノート：
        //*************************************************************************************
        override protected bool createWzdCtrl()
        {
            // Stays false unless every registration below completes.
            bool ret = false;
            EllerenException loge = new EllerenException(i_className + "(createWzdCtrl)");
            try
            {
                // From here on, registration order matters, because the comment on the first call
                // states that it must follow the order of wzdPanelPage.
                loge.NtLogOut(1, "Start--->");

                //順番は　WizardPanelPage.wzdPanelPage　のヘッダにあらわす順番になっている
                //最初
                registerWzdCtrls(new WzdCtrlStart());               //パネルページ必要不可欠

                //使用許諾
                registerWzdCtrls(new WzdCtrlLicense());             //パネルページ必要不可欠

                //オプション
                WzdCtrlOptionProxy wzdpanel = new WzdCtrlOptionProxy((int)wzdPanelPage.pnSearchPrinter1);
                // Unlike the other controllers, this one gets its page numbers from the caller:
                // pnSearchPrinter1, which is 5, goes to the constructor, and pnOptionProxy, which
                // is 2, goes to setPageNo.
                wzdpanel.setPageNo((int)wzdPanelPage.pnOptionProxy,0);
                registerWzdCtrls(wzdpanel);                         //パネルページ必要不可欠

                // The program-search page is registered after the option page, matching
                // pnSearchProgram = 3 in the enum.
                registerWzdCtrls(new WzdCtrlSearchProgram());       //パネルページ必要不可欠

                //プログラムダウンロード
                registerWzdCtrls(new WzdCtrlDownloadProgram());      //パネルページ必要不可欠

                //複合機検索1
                registerWzdCtrls(new WzdCtrlSearchPrinter1());      //パネルページ必要不可欠

                //複合機情報
                registerWzdCtrls(new WzdCtrlPrinterInfo());      //パネルページ必要不可欠

                //ファームウェア検索
                registerWzdCtrls(new WzdCtrlSearchFirmware());      //パネルページ必要不可欠

                //ファームウエア選択
                registerWzdCtrls(new FirmwareUpdate.FirmwareWizardPage());      //パネルページ必要不可欠

                //ファームウェアダウンロード
                registerWzdCtrls(new WzdCtrlDownloadFirmware());      //パネルページ必要不可欠

                //プリンタ再起動1
                registerWzdCtrls(new WzdCtrlRestartPrinter1());      //パネルページ必要不可欠

                //送信パネルガイド
                registerWzdCtrls(new WzdCtrlGuideSendFW());     //パネルページ必要不可欠

                //ファームウエア送信
                registerWzdCtrls(new WzdCtrlSendFirmware());      //パネルページ必要不可欠

                //ファームウエア更新確認
                registerWzdCtrls(new WzdCtrlConfirmUpdate());      //パネルページ必要不可欠

                //プリンタ再起動2
                registerWzdCtrls(new WzdCtrlRestartPrinter2());      //パネルページ必要不可欠

                //複合機検索2
                registerWzdCtrls(new WzdCtrlSearchPrinter2());      //パネルページ必要不可欠

                //プリンタ再起動3
                registerWzdCtrls(new WzdCtrlRestartPrinter3());      //パネルページ必要不可欠


                //送信パネルガイド
                registerWzdCtrls(new WzdCtrlGuideSendParam());     //パネルページ必要不可欠

                //パラメータ送信
                registerWzdCtrls(new WzdCtrlSendParam());      //パネルページ必要不可欠

                //プリンタ再起動4
                registerWzdCtrls(new WzdCtrlRestartPrinter4());      //パネルページ必要不可欠

                //最後
                registerWzdCtrls(new WzdCtrlEnd());                 //パネルページ必要不可欠

                //Step3機種のファームウエア更新（ファームウエア選択から21へ）
                registerWzdCtrls(new FirmwareUpdate.FirmwareUpdateStep());

                // Reached only after all 22 registrations: the 21 pages of wzdPanelPage plus
                // FirmwareUpdateStep.
                ret = true;
            }
            catch (EllerenException miwsex)
            {
                // An exception from any constructor stops registration partway through.
                // Controllers registered before it are not removed here, and the method returns
                // false.
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Any other exception's message is shown in an error dialog, and the method
                // returns false.
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
            return ret;
        }

        //********************************************************************************************************
        // 定　義：enum wzdPanelPage
        // 機　能：パネルを判別するためのコードの定義
        // ノート：
        //********************************************************************************************************
        public enum wzdPanelPage
        {   //***** 必ずここ（クラスの先頭）に処理したい順番に記述 *****
            /// <summary>
            /// Only pnStart is given a value; each later member is one more than the one before, so
            /// pnEnd is 20. Inserting or reordering members changes every later number, including
            /// the numbers that controllers cast from this enum.
            /// </summary>
            pnStart = 0,                    //***** 最初
            pnLicense,                      //***** 使用許諾
            pnOptionProxy,                  //eCloudPortal用オプション
            pnSearchProgram,                //プログラム検索
            pnDownloadProgram,              //プログラムダウンロード
            pnSearchPrinter1,               //プリンタ検索
            pnPrinterInfo,                  //プリンタ情報送信
            pnSearchFirmware,               //ファームウェア検索
            pnSelectFirmware,               //ファームウェア選択
            pnDownloadFirmware,             //ファームウェアダウンロード
            pnRestartPrinter1,              //プリンタ再起動1
            pnGuideSendFW,                  //送信パネルガイド1
            pnSendFirmware,                 //ファームウエア送信
            /// <summary>
            /// Its implicit value is 13.
            /// </summary>
            pnConfirmUpdate,                //ファームウエア更新確認
            pnRestartPrinter2,              //プリンタ再起動2
            pnSearchPrinter2,               //プリンタ検索2
            pnRestartPrinter3,              //プリンタ再起動3
            pnGuideSendParam,               //送信パネルガイド2
            pnSendParam,                    //パラメータ送信
            /// <summary>
            /// Its implicit value is 19, which WzdCtrlConfirmParmUpdate uses as its next page.
            /// </summary>
            pnRestartPrinter4,              //プリンタ再起動4
            /// <summary>
            /// Its value is 20. WzdCtrlConfirmParmUpdate uses it as its own page number, and
            /// WzdCtrlEndUndo uses it as the page after Finish.
            /// </summary>
            pnEnd,                          //***** 最後
            //***** 必ずここ（クラスの最後）に処理したい順番に記述 *****
        }
    }
}
