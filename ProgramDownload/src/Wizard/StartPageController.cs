/*
 * Drives the start page of the wizard: it builds the WzdPanelPageStart page, puts localized text
 * on its labels and buttons, and picks which page comes next. The flags and page numbers it sets
 * belong to the base class AbWzdCtrl. createPanelPage must succeed before initPanelPage, because
 * initPanelPage casts the objUserControl field that createPanelPage fills. On Next, preProcessing
 * puts the shared ActionInfoProgram singleton into network-get mode. postProcessing reads that
 * mode, checks the network and the license in that mode, and chooses page 7 on failure or page 3
 * on success; a proxy-option click chooses page 1 and asks the main form to move on. Every method
 * logs entry and exit through an EllerenException labelled with className and its own decoded
 * suffix, reports any exception through it, and returns false or nothing instead of throwing.
 */
using System;

using TelriVik.Program;

using SolmeBex;
using RenteLio.License.Confirm;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.Network.WinNetworkCtrl;
using System.Windows.Forms;

namespace Wizard {

    /// <summary>
    /// 「WzdPanelPageStart」のMAIN制御クラス
    /// </summary>
    internal class StartPageController : AbWzdCtrl {

        /// <summary>
        /// Decoded once in the constructor and used as the prefix of every EllerenException label
        /// below, so each log and error line carries it.
        /// </summary>
        private string className;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public StartPageController() {
            // Must be set before any other method runs, since each one concatenates className when
            // it builds its EllerenException.
            this.className = (string)StringDecoder.DecodeStringAt2596();

            // Starting state: this page is number 0 and Next points to page 3. Back is disabled
            // and hidden, while Next and Cancel are enabled and shown.
            this.wzdPnlPangeNextNo = 3;
            this.wzdPnlPageNo = 0;
            this.isBackground = false;
            this.isLastPanel = false;
            this.isNextButton = true;
            this.isBackButton = false;
            this.isCancelButton = true;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = true;

            // Each button caption comes from the localized literal table, looked up by its own
            // decoded key.
            this.nameNextButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt410());
            this.nameBackButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt482());
            this.nameCancelButton = PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt624());
            this.isDisplayBackCtrl = true;
        }

        /// <summary>
        /// 表示パネルページオブジェクトを取得します。
        /// </summary>
        protected override bool createPanelPage() {
            // Stays false unless the try block reaches its last step, so any caught exception
            // makes the method report failure.
            bool res = false;
            //------------------------------------------------------------------
            // 変数定義
            //------------------------------------------------------------------
            WzdPanelPageStart WzdPanelPage = null;  //表示パネルページ

            // One object does three jobs: it logs entry in the try block, logs exit in the finally
            // block, and reports unexpected exceptions in the general catch.
            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringDecoder.DecodeStringAt2774());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //--------------------------------------------------------------
                //パネルオブジェクトの取得
                //--------------------------------------------------------------
                this.objUserControl = new WzdPanelPageStart();
                // The page is kept in the base class field. initPanelPage reads that field back
                // and casts it, so it must run after this method succeeds.
                WzdPanelPage = (WzdPanelPageStart)this.objUserControl;
                // Hands the new page a reference to this controller.
                WzdPanelPage.setWzdCtrlInstance(this);

                //正常終了
                res = true;
            } catch (EllerenException mEx) {
                // An EllerenException carries its own output mode and reports itself. Any other
                // exception falls through to the next catch and is shown in an error dialog with
                // its message.
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                // Runs on success and failure alike, so every entry log line gets a matching exit
                // line.
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            return res;
        }

        /// <summary>
        /// パネルページのラベルの多言語化
        /// </summary>
        protected override bool initPanelPage() {
            bool res = false;

            //------------------------------------------------------------------
            // 変数定義
            //------------------------------------------------------------------
            WzdPanelPageStart WzdPanelPage = null;  //表示パネルページ

            // Uses the same log, report and return-false pattern as createPanelPage.
            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringDecoder.DecodeStringAt1854());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //----------------------------------------------------------------------
                // パネルページのコントロールオブジェクトの取得
                //----------------------------------------------------------------------
                WzdPanelPage = (WzdPanelPageStart)this.objUserControl;

                // Three labels get message text from the literal table, each looked up by its own
                // decoded key. If createPanelPage never set objUserControl, the field is null and
                // these calls throw into the general catch, so the method returns false.
                WzdPanelPage.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt3352()));
                WzdPanelPage.localizeLbOptProxy(PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt740()));
                WzdPanelPage.localizeLbOptMethod(PropLocalize.propLiteral.getString((string)StringDecoder.DecodeStringAt5644()));

                //正常終了
                res = true;
            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            return res;
        }

        /// <summary>
        /// 次へボタン押下前処理
        /// </summary>
        public override bool preProcessing() {
            bool res = false;

            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringDecoder.DecodeStringAt4968());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                // Writes to the process-wide ActionInfoProgram singleton, and postProcessing reads
                // the same singleton. Called before postProcessing with nothing changing the mode
                // in between, it makes postProcessing take the network-get branch.
                ActionInfoProgram.Instance.ActionMode = ActionInfoProgram.ACTION_MODE_NW_GET;
                // Sets the base-class next page number back to 3, the value the constructor also
                // gives it.
                this.wzdPnlPangeNextNo = 3;

                //正常終了
                res = true;
            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            return res;
        }

        /// <summary>
        /// 次へボタン押下後処理
        /// </summary>
        public override bool postProcessing() {
            bool res = false;

            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringDecoder.DecodePostProcessSuffix());
            try {
                // Worked cases for the branch below: mode NW_GET with both network and license
                // present gives page 3. NW_GET with either check failing gives page 7.
                // ACTION_MODE_OPTION gives page 1, and any other mode gives page 3.
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //次のパネルページ
                if (ActionInfoProgram.Instance.ActionMode == ActionInfoProgram.ACTION_MODE_NW_GET) {
                    if (!this.checkStartFile()) {
                        // checkStartFile has already shown its own warning or error before
                        // returning false, so this branch only picks the page.
                        this.propNextPanelPageNo = 7;
                    } else {
                        this.propNextPanelPageNo = 3;
                    }
                } else if (ActionInfoProgram.Instance.ActionMode == ActionInfoProgram.ACTION_MODE_OPTION) {
                    this.propNextPanelPageNo = 1;
                } else {
                    this.propNextPanelPageNo = 3;
                }

                //正常終了
                res = true;
            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            return res;
        }

        /// <summary>
        /// ネットワーク環境とライセンスをチェックします。
        /// </summary>
        /// <returns>チェック結果</returns>
        private bool checkStartFile() {
            bool res = false;

            EllerenException mEx = new EllerenException(this.className + (string)StringDecoder.DecodeStringAt966());

            try {
                // The network is checked before the license. With no network, ConfirmLicense is
                // never created and DownloadInforStatus stays at ERROR rather than NOAUTH.
                mEx.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //----------------------------------------------------------------------
                // ネットワーク環境チェック
                //----------------------------------------------------------------------
                if (!WinNetworkCtrl.IsNetworkAvailable()) {
                    // The status is stored on the shared singleton before the throw, so it stays
                    // set even though the exception is handled inside this method.
                    ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_ERROR;
                    mEx.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                        PropLocalize.propMessage.getString((string)StringDecoder.DecodeStringAt724()));
                    // This throw is caught by the EllerenException handler below, which shows the
                    // warning dialog through NtOutwithMode. The method then returns false instead
                    // of letting the exception escape.
                    throw mEx;
                }

                //----------------------------------------------------------------------
                // ライセンスチェック
                //----------------------------------------------------------------------
                ConfirmLicense confirmLicense = new ConfirmLicense();
                if (!confirmLicense.IsLicense()) {
                    ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_NOAUTH;
                    // Unlike the network case, this uses OUT_MODE_ERROUT and a decoded message
                    // rather than a localized one. It takes the same throw-and-catch path to a
                    // false return.
                    mEx.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringDecoder.DecodeStringAt346());
                    throw mEx;
                }

                //正常終了
                res = true;
            } catch (EllerenException mEx2) {
                // mEx2 is the same object as mEx when thrown above, so it reports with the mode
                // and message set just before the throw.
                mEx2.NtOutwithMode();
            } catch (Exception ex) {
                // Unexpected exceptions from WinNetworkCtrl or ConfirmLicense land here.
                // DownloadInforStatus is not updated on this path.
                mEx.SetParameter(ex.Message);
                mEx.NtErrOutWithDialog();
            } finally {
                mEx.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            return res;
        }

        /// <summary>
        /// パネルページの復元(前のパネルに戻る際に実施する主旨)
        /// </summary>
        public override bool RestorationPanelPage() {
            bool res = false;

            EllerenException ellerenExceptionObj = new EllerenException(this.className + (string)StringDecoder.DecodeStringAt5376());

            try {
                // After the entry log, the mode goes back to ACTION_MODE_NW_GET, undoing for
                // example ACTION_MODE_OPTION, and propNextPanelPageNo is set to 3. This uses
                // propNextPanelPageNo, as postProcessing does, rather than the wzdPnlPangeNextNo
                // field that the constructor and preProcessing set.
                ellerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //----------------------------------------------------------------------
                // ネットワーク取得モードに戻す
                //----------------------------------------------------------------------
                ActionInfoProgram.Instance.ActionMode = ActionInfoProgram.ACTION_MODE_NW_GET;

                //----------------------------------------------------------------------
                // 次のパネルページ番号を設定
                //----------------------------------------------------------------------
                this.propNextPanelPageNo = 3;

                //正常終了
                res = true;
            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                ellerenExceptionObj.SetParameter(ex.Message);
                ellerenExceptionObj.NtErrOutWithDialog();
            } finally {
                ellerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }

            return res;
        }

        /// <summary>
        /// ラジオボタン イベント処理
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, EventArgs e) {
            // Only the proxy-option click is acted on; any other event ID is just logged at entry
            // and exit.
            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringDecoder.DecodeStringAt4310());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt2106());

                //プロキシ設定選択クリックイベント
                if (eventID == WzdPanelPageStart.EVENTID_CLICK_OPT_PROXY) {
                    // Same target page as the ACTION_MODE_OPTION branch of postProcessing, but
                    // ActionMode itself is not changed here.
                    this.propNextPanelPageNo = 1;

                    //----------------------------------------------------------------------
                    // Wizardメインフォーム 次へイベントコール
                    //----------------------------------------------------------------------
                    IfWzdMainFormInterrupt _WzdMainFormInterrupt = InstanceMainForm.WzdMainFormInterrupt;
                    // Starts the main form's Next handling straight from the click. If
                    // WzdMainFormInterrupt is null, this call throws into the general catch below.
                    _WzdMainFormInterrupt.doNextEvent();
                }

            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                EllerenExceptionObj.NtLogOut(1, (string)StringDecoder.DecodeStringAt1612());
            }
        }
    }

}
