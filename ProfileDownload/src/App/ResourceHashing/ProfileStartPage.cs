/*
 * Controls the start page (0) of the profile download. The constructor and preProcessing point
 * Next at the profile search (3). On Next, postProcessing runs the network and licence checks and
 * routes to 3 when they pass or to the end page (9) when they fail. The page's proxy link reaches
 * GenerateEvent, which sets page 1 and moves on at once, and postProcessing leaves a target of 1
 * in place without checking. Failures are logged or shown through EllerenException and make the
 * bool methods return false.
 */
using System;

using TelriVik.Program;
using TelriVik.Profile;

using SolmeBex;
using RenteLio.License.Confirm;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.Network.WinNetworkCtrl;

namespace App.ResourceHashing {

    /// <summary>
    /// プロファイルダウンロードの開始ページ(0)の制御クラス。StartPageController(プログラムダウンロード)と
    /// 同じページ: 次へでネットワークとライセンスを確認し、通ればプロファイル検索(3)へ、通らなければ終了ページ(9)へ。
    /// プロキシ設定のリンクはプロキシオプション(1)へ進む。
    /// </summary>
    internal class ProfileStartPage : AbWzdCtrl {

        /// <summary>
        /// Prefix for every EllerenException built in this class, joined with a per-method suffix
        /// so log lines and dialogs name the method they came from.
        /// </summary>
        private string className;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public ProfileStartPage() {
            this.className = (string)StringTable.DecodeString094();

            // preProcessing and RestorationPanelPage set the next page back to 3, so only the proxy
            // link, which sets 1 just before moving on, leaves it elsewhere.
            this.wzdPnlPangeNextNo = 3;
            this.wzdPnlPageNo = 0;
            this.isBackground = false;
            this.isLastPanel = false;
            this.isNextButton = true;
            // The start page is the first page, so Back is both disabled and hidden, while Next
            // and Cancel are enabled and shown.
            this.isBackButton = false;
            this.isCancelButton = true;
            this.isNextBtnVisible = true;
            this.isBackBtnVisible = false;
            this.isCancelBtnVisible = true;

            this.nameNextButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString040());
            this.nameBackButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString041());
            this.nameCancelButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeString037());
            this.isDisplayBackCtrl = true;
        }

        /// <summary>
        /// 表示パネルページオブジェクトを取得します。
        /// </summary>
        protected override bool createPanelPage() {
            bool res = false;
            WzdPanelPageStart WzdPanelPage = null;  //表示パネルページ

            // Created before the try so the catch and finally blocks can use it: it logs entry and
            // exit and wraps any unexpected exception, the same pattern as in the other logging
            // methods here.
            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringTable.DecodeString038());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString002());

                // initPanelPage casts objUserControl back to WzdPanelPageStart, so this must run
                // before it.
                this.objUserControl = new WzdPanelPageStart();
                WzdPanelPage = (WzdPanelPageStart)this.objUserControl;
                // The page's proxy link reaches GenerateEvent through this controller.
                WzdPanelPage.setWzdCtrlInstance(this);

                res = true;
            } catch (EllerenException mEx) {
                // An EllerenException from inside already carries its output mode, so it is output
                // as it stands; any other exception is wrapped with its message and shown as an
                // error dialog, and res stays false.
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                // Runs on success and on failure, so every entry log line gets a matching exit
                // line.
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return res;
        }

        /// <summary>
        /// パネルページのラベルの多言語化
        /// </summary>
        protected override bool initPanelPage() {
            bool res = false;
            WzdPanelPageStart WzdPanelPage = null;  //表示パネルページ

            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringTable.DecodeString036());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString002());

                WzdPanelPage = (WzdPanelPageStart)this.objUserControl;
                // Localizes the page message and the proxy link text; a failed cast above lands in
                // the generic catch and returns false.
                WzdPanelPage.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.DecodeString095()));
                WzdPanelPage.localizeLbOptProxy(PropLocalize.propLiteral.getString((string)StringTable.DecodeString096()));

                res = true;
            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return res;
        }

        /// <summary>
        /// 表示前処理
        /// </summary>
        public override bool preProcessing() {
            bool res = false;

            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringTable.DecodeString034());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString002());

                // Reset each time the page is shown, so a target of 1 left by an earlier proxy
                // link click does not carry over when the user comes back to this page.
                this.wzdPnlPangeNextNo = 3;

                res = true;
            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return res;
        }

        /// <summary>
        /// 次へボタン押下後処理
        /// </summary>
        public override bool postProcessing() {
            bool res = false;

            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringTable.DecodeString033());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString002());

                // The proxy option page (1) is reached without the checks, so the proxy can be set
                // before the network is used.
                if (this.propNextPanelPageNo != 1) {
                    // A failed network or licence check leads to the end page (9), which shows the
                    // status the check has set.
                    if (!this.checkStartFile()) {
                        this.propNextPanelPageNo = 9;
                    } else {
                        this.propNextPanelPageNo = 3;
                    }
                }

                // True even when a check fails, because routing to page 9 is a normal outcome;
                // false comes only from an exception in this method itself.
                res = true;
            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return res;
        }

        /// <summary>
        /// ネットワーク環境とライセンスをチェックします。
        /// </summary>
        /// <returns>チェック結果</returns>
        private bool checkStartFile() {
            // Stays false unless both checks pass; each failure throws mEx, which the first catch
            // outputs in the mode set just before.
            bool res = false;

            EllerenException mEx = new EllerenException(this.className + (string)StringTable.DecodeString097());

            try {
                mEx.NtLogOut(1, (string)StringTable.DecodeString002());

                //----------------------------------------------------------------------
                // ネットワーク環境チェック
                //----------------------------------------------------------------------
                if (!WinNetworkCtrl.IsNetworkAvailable()) {
                    // Written before the throw, because the catch only outputs the message, and
                    // the end page reads this status.
                    ActionInfoProfile.Instance.DownloadInforStatus = ActionInfoProfile.DW_DATA_STATUS_ERROR;
                    // No network is shown as a warning dialog; the licence failure below uses
                    // error output instead.
                    mEx.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
                                        PropLocalize.propMessage.getString((string)StringTable.DecodeString021()));
                    // Throwing the method's own mEx lands in the EllerenException catch below,
                    // which outputs it as set, and res stays false.
                    throw mEx;
                }

                //----------------------------------------------------------------------
                // ライセンスチェック
                //----------------------------------------------------------------------
                ConfirmLicense confirmLicense = new ConfirmLicense();
                // Checked only once the network is available, so an offline machine ends with the
                // network error status, never the no-licence status.
                if (!confirmLicense.IsLicense()) {
                    // Kept apart from the network error, so the end page can tell no licence from no
                    // network.
                    ActionInfoProfile.Instance.DownloadInforStatus = ActionInfoProfile.DW_DATA_STATUS_NOAUTH;
                    mEx.SetParameter(EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeString098());
                    throw mEx;
                }

                res = true;
            } catch (EllerenException mEx2) {
                mEx2.NtOutwithMode();
            } catch (Exception ex) {
                // Any other exception is reported with its message and leaves DownloadInforStatus
                // as it was.
                mEx.SetParameter(ex.Message);
                mEx.NtErrOutWithDialog();
            } finally {
                mEx.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return res;
        }

        /// <summary>
        /// パネルページの復元(前のパネルに戻る際に実施する主旨)
        /// </summary>
        public override bool RestorationPanelPage() {
            // Resets the target to 3 like preProcessing, so returning to this page leads to the
            // search rather than the proxy page; it has no failure path and returns true.
            this.propNextPanelPageNo = 3;
            return true;
        }

        /// <summary>
        /// プロキシ設定リンク イベント処理
        /// </summary>
        public override void GenerateEvent(int eventID, object sender, EventArgs e) {
            EllerenException EllerenExceptionObj = new EllerenException(this.className + (string)StringTable.DecodeGenerateEventName());
            try {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString002());

                // Other event IDs do nothing beyond the entry and exit log lines.
                if (eventID == WzdPanelPageStart.EVENTID_CLICK_OPT_PROXY) {
                    // The target page must be set before doNextEvent, because the main form moves to
                    // the page held in propNextPanelPageNo.
                    this.propNextPanelPageNo = 1;
                    InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                }
            } catch (EllerenException mEx) {
                mEx.NtOutwithMode();
            } catch (Exception ex) {
                EllerenExceptionObj.SetParameter(ex.Message);
                EllerenExceptionObj.NtErrOutWithDialog();
            } finally {
                EllerenExceptionObj.NtLogOut(1, (string)StringTable.DecodeString003());
            }
        }
    }

}
