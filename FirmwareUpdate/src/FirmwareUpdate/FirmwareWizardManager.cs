/*
 * Builds the firmware-update wizard by creating one controller per page and registering each with
 * the base manager through Add, in a fixed sequence. The sequence runs from the start and license
 * pages through program and firmware download, firmware and parameter sending and four
 * printer-restart pages, to the end page. The PanelNo enumeration lists the same 22 pages in the
 * same order, and page controllers such as UpdatePageWizardCtrl take their page numbers from it. A
 * page inserted here therefore needs a matching enum entry at the same position.
 */
using System;
using SolmeBex;
using RenteLio.EllerenExcept;

namespace FirmwareUpdate
{
    /// <summary>
    /// ファームアップ天吊り時ウィザードパネルの管理クラス
    /// </summary>
    internal class FirmwareWizardManager : AbWzdCtrlManager
    {
        /// <summary>クラス名</summary>
        private string className;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmwareWizardManager()
        {
            // Used as the prefix of every context string handed to EllerenException, so this
            // class's log and error output can be told apart from other pages'.
            className = StringTable.DecodeText0362();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns>処理結果（true=成功）</returns>
        protected override bool BuildWizardPages()
        {
            // Set to true only after all 22 Add calls finish. An exception part way through
            // returns false, but the panels added before it stay registered.
            bool bSuccess = false;

            // 処理開始メッセージ情報
            EllerenException subException = new EllerenException(className + StringTable.StringAt13464Length30());

            try
            {

                // 処理開始メッセージ情報
                subException.NtLogOut(1, StringTable.DecodeText005());

                // パネル格納クラスのインスタンス変数を定義する
                StartPageWizardCtrl _pnStart = new StartPageWizardCtrl();
                // The Add sequence mirrors PanelNo: pnStart (0) comes first, pnLicense (1) second,
                // and the option proxy takes the third slot, pnOptionProxy (2).
                this.Add(_pnStart);

                // パネル格納クラスのインスタンス変数を定義する
                LicensePageController _pnLicense = new LicensePageController();
                this.Add(_pnLicense);

                // ページ送り・戻りがきかないオプションプロキシを生成する
                WzdCtrlOptionProxy _pnOption = new WzdCtrlOptionProxy((int)PanelNo.pnSearchPrinter1);

                // ページ番号取得方法をセットを付与
                _pnOption.setPageNo(
                    (int)PanelNo.pnOptionProxy,
                    (int)PanelNo.pnStart);

                // ページ送り・戻りがきかないオプションプロキシを追加する
                this.Add(_pnOption);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdateController2 _pnSearchProgram = new FirmwareUpdateController2();
                // The proxy just added was built with pnSearchPrinter1 (5) and given pnOptionProxy
                // (2) and pnStart (0) through setPageNo; this panel follows it as pnSearchProgram
                // (3).
                this.Add(_pnSearchProgram);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareDownloadWizard _pnDownloadProgram = new FirmwareDownloadWizard();
                this.Add(_pnDownloadProgram);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdateWizardCtrl _pnSearchPrinter1 = new FirmwareUpdateWizardCtrl();
                this.Add(_pnSearchPrinter1);

                // パネル格納クラスのインスタンス変数を定義する
                PrinterInfoPage _pnPrinterInfo = new PrinterInfoPage();
                this.Add(_pnPrinterInfo);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdateCtrl2 _pnSearchFirmware = new FirmwareUpdateCtrl2();
                this.Add(_pnSearchFirmware);

                // パネル格納クラスのインスタンス変数を定義する
                PrinterInfoWizardPage _pnSelectFirmware = new PrinterInfoWizardPage();
                this.Add(_pnSelectFirmware);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdateCtrl _pnDownloadFirmware = new FirmwareUpdateCtrl();
                this.Add(_pnDownloadFirmware);

                // パネル格納クラスのインスタンス変数を定義する
                RestartWizardController _pnRestartPrinter = new RestartWizardController();
                // First of the four restart pages; the enum calls this slot pnRestartPrinter1
                // (10), although the local name has no digit.
                this.Add(_pnRestartPrinter);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareSendWizard _pnGuideSendFW = new FirmwareSendWizard();
                this.Add(_pnGuideSendFW);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdateWizard2 _pnSendFirmware = new FirmwareUpdateWizard2();
                this.Add(_pnSendFirmware);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdatePage3 _pnConfirmUpdate = new FirmwareUpdatePage3();
                this.Add(_pnConfirmUpdate);

                // パネル格納クラスのインスタンス変数を定義する
                RestartPageControl _pnRestartPrinter2 = new RestartPageControl();
                this.Add(_pnRestartPrinter2);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdateController _pnSearchPrinter2 = new FirmwareUpdateController();
                // Printer search appears twice: pnSearchPrinter1 (5) earlier, and this
                // pnSearchPrinter2 (15) after the second restart page.
                this.Add(_pnSearchPrinter2);

                // パネル格納クラスのインスタンス変数を定義する
                RestartWizardPage _pnRestartPrinter3 = new RestartWizardPage();
                this.Add(_pnRestartPrinter3);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareSendPage _pnGuideSendParam = new FirmwareSendPage();
                this.Add(_pnGuideSendParam);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdateWizardPage _pnSendParam = new FirmwareUpdateWizardPage();
                this.Add(_pnSendParam);

                // パネル格納クラスのインスタンス変数を定義する
                RestartPowerSwitchPage _pnRestartPrinter4 = new RestartPowerSwitchPage();
                this.Add(_pnRestartPrinter4);

                // パネル格納クラスのインスタンス変数を定義する
                UpdatePageWizardCtrl _pnConfirmParmUpdate = new UpdatePageWizardCtrl();
                // Adds pnConfirmParmUpdate (20); UpdatePageWizardCtrl sets its own firstPageNo and
                // lastPageNo to pnRestartPrinter4 (19) and this value.
                this.Add(_pnConfirmParmUpdate);

                // パネル格納クラスのインスタンス変数を定義する
                FirmwareUpdatePage2 _pnEnd = new FirmwareUpdatePage2();
                this.Add(_pnEnd);
                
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
                subException.SetParameter(e.Message);
                // EllerenException instances report themselves through NtOutwithMode; any other
                // exception is reported here with its message attached. In both cases the method
                // returns false, and the finally block still logs completion.
                subException.NtErrOutWithDialog();

            }
            finally
            {
                // 処理完了メッセージ情報
                subException.NtLogOut(1, StringTable.DecodeText006());
            }
            // 処理結果を返す
            return bSuccess;

        }
        /// <summary>ウィザードパネルNoの列挙型</summary>
        public enum PanelNo
        {
            /// <summary>
            /// Values start at 0 and rise by one in declaration order, up to pnEnd = 21. They are
            /// cast to int wherever page numbers are passed.
            /// </summary>
            pnStart,
            pnLicense,
            pnOptionProxy,
            pnSearchProgram,
            pnDownloadProgram,
            pnSearchPrinter1,
            pnPrinterInfo,
            pnSearchFirmware,
            pnSelectFirmware,
            pnDownloadFirmware,
            pnRestartPrinter1,
            pnGuideSendFW,
            pnSendFirmware,
            pnConfirmUpdate,
            pnRestartPrinter2,
            pnSearchPrinter2,
            pnRestartPrinter3,
            pnGuideSendParam,
            pnSendParam,
            pnRestartPrinter4,
            pnConfirmParmUpdate,
            pnEnd
        }
    }
}
