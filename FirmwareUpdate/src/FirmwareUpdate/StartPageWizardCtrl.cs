/*
 * Drives the first page of a firmware update wizard: it sets the page's buttons, builds and labels
 * its panel, and decides whether the wizard may leave the page. InitializeStartPage stores a new
 * panel in wzdPanel and gives it this controller, and LocalizeStartPage later casts that same
 * field, so it needs initialization to have run first. The field propNextPanelPageNo carries the
 * chosen route. GenerateEvent sets it to 2 for the proxy option, RestorationPanelPage puts it back
 * to 1, and postProcessing reads it to decide whether to check the network. Each method logs its
 * start and end, and it reports failures through a false result or a dialog instead of letting
 * them escape.
 */
namespace FirmwareUpdate
{
    using System;
    using System.Windows.Forms;
    using System.Web.Services;
    using RenteLio.EllerenExcept;
    using RenteLio.Localize;
    using RenteLio.Network.WinNetworkCtrl;
    using SolmeBex;
    using TelriVik.Firmware;

    /// <summary>
    /// クラス説明（ファームウェア更新画面 制御クラス：初期画面）
    /// </summary>
    internal class StartPageWizardCtrl : AbWzdCtrl
    {
        /// <summary>
        /// クラス定数定義
        /// </summary>
        private readonly String CLS_NAME = "Webc.Firmware.ControlWzdPanelPageStart";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StartPageWizardCtrl()
            : base()
        {
            // The page is number 1, with a minimum of 0, and preProcessing sets pageNo back to 1
            // each time the scenario starts.
            this.pageNo = 1;
            this.pageNoMin = 0;
            this.showBackButton = false;
            this.enableBackButton = false;
            this.showNextButton = true;
            // Next is shown but starts disabled, and no code in this class enables it.
            this.enableNextButton = false;
            this.showCancelButton = true;
            this.enableCancelButton = true;
            this.showFinishButton = false;
            this.enableFinishButton = true;
            // Button captions come from the localized literal table through keys supplied by
            // StringTable. No finish caption is set, and the finish button is hidden.
            this.backButtonText = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            this.nextButtonText = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            this.cancelButtonText = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            this.showPageTitle = true;

            return;
        }

        /// <summary>
        /// パネル初期化処理
        /// </summary>
        /// <returns></returns>
        protected override bool InitializeStartPage()
        {
            // The result stays false unless the whole try block completes, so any exception makes
            // the method report failure.
            bool retc = false;
            EllerenException me = new EllerenException(CLS_NAME + "#doPanelInit");

            try
            {
                me.NtLogOut(1, "start.");

                // 制御対象パネルを生成する
                this.wzdPanel = new WzdPanelPageStart();

                // 制御対象パネルのオブジェクト変数を取得する
                WzdPanelPageStart wzdThis = (WzdPanelPageStart) this.wzdPanel;
                // Hands the new panel this controller instance, which links the panel back to the
                // page that owns it.
                wzdThis.setWzdCtrlInstance(this);

                retc = true;
            }
            catch (EllerenException mze)
            {
                // An EllerenException is output in the mode it already carries. Any other
                // exception has its message attached to me and is shown in an error dialog.
                mze.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "end.");
            }

            return retc;
        }

        /// <summary>
        /// パネル表示前処理
        /// </summary>
        /// <returns></returns>
        protected override bool LocalizeStartPage()
        {
            bool retc = false;
            EllerenException me = new EllerenException(CLS_NAME + "#beforePanelDisp");

            try
            {
                me.NtLogOut(1, "start.");

                // Relies on wzdPanel holding the WzdPanelPageStart built in InitializeStartPage.
                // Any other panel type makes the cast throw InvalidCastException, which the
                // general catch reports, and the method then returns false.
                WzdPanelPageStart wzdFwPnlPg = (WzdPanelPageStart) this.wzdPanel;
                // Each label gets the localized text for its own key: eleven message labels and
                // the proxy option label.
                wzdFwPnlPg.localizeLbPageMsg1(PropLocalize.propLiteral.getString("StrLbPageMsg1"));
                wzdFwPnlPg.localizeLbPageMsg2(PropLocalize.propLiteral.getString("StrLbPageMsg2"));
                wzdFwPnlPg.localizeLbPageMsg3(PropLocalize.propLiteral.getString("StrLbPageMsg3"));
                wzdFwPnlPg.localizeLbPageMsg4(PropLocalize.propLiteral.getString("StrLbPageMsg4"));
                wzdFwPnlPg.localizeLbPageMsg5(PropLocalize.propLiteral.getString("StrLbPageMsg5"));
                wzdFwPnlPg.localizeLbPageMsg6(PropLocalize.propLiteral.getString("StrLbPageMsg6"));
                wzdFwPnlPg.localizeLbPageMsg7(PropLocalize.propLiteral.getString("StrLbPageMsg7"));
                wzdFwPnlPg.localizeLbPageMsg8(PropLocalize.propLiteral.getString("StrLbPageMsg8"));
                wzdFwPnlPg.localizeLbPageMsg9(PropLocalize.propLiteral.getString("StrLbPageMsg9"));
                wzdFwPnlPg.localizeLbPageMsg10(PropLocalize.propLiteral.getString("StrLbPageMsg10"));
                wzdFwPnlPg.localizeLbPageMsg11(PropLocalize.propLiteral.getString("StrLbPageMsg11"));
                wzdFwPnlPg.localizeLbOptProxy(PropLocalize.propLiteral.getString("StrLbOptProxy"));

                //元に戻すで使用する
                ActionInfoFirmware.Instance.ProgressWordID = ActionInfoFirmware.PROGRESS_WORD.PROGRESS_WORD_FWUNDO;

                retc = true;
            }
            catch (EllerenException mze)
            {
                mze.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "end.");
            }

            return retc;
        }

        /// <summary>
        /// 独自シナリオの画面制御開始直後に入る処理
        /// </summary>
        /// <returns></returns>
        public override bool preProcessing()
        {
            bool rc = false;

            EllerenException me = new EllerenException(this.CLS_NAME + "#preProcessing");

            try
            {
                me.NtLogOut(1, "start.");

                // Resetting pageNo at the start of the scenario undoes any change made on an
                // earlier pass.
                this.pageNo = 1;

                rc = true;
            }
            catch (EllerenException mze)
            {
                mze.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "end.");
            }

            return rc;
        }

        /// <summary>
        /// 独自シナリオの画面制御終了直後に入る処理
        /// </summary>
        /// <returns></returns>
        public override bool postProcessing()
        {
            bool rc = false;

            EllerenException me = new EllerenException(this.CLS_NAME + "#postProcessing");

            try
            {
                me.NtLogOut(1, "start.");

                // The && stops early, so when propNextPanelPageNo is 2 (the proxy route),
                // IsNetworkAvailable is never called and rc becomes true. When it is 1 and no
                // network is available, the warning is raised instead.
                if (this.propNextPanelPageNo != 2 && WinNetworkCtrl.IsNetworkAvailable() != true)
                {
                    me.SetParameter(EllerenException.OUT_MODE_WARNDIALG, PropLocalize.propMessage.getString("ErrMsg99"));
                    // Throwing me sends control to the EllerenException catch below, which shows the
                    // warning dialog set above; rc stays false, so moving on from this page fails.
                    throw me;
                }

                rc = true;
            }
            catch (EllerenException mze)
            {
                mze.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "end.");
            }

            return rc;
        }

        /// <summary>
        /// 画面復帰時に呼び出される処理
        /// </summary>
        public override bool RestorationPanelPage()
        {
            bool retc = false;

            EllerenException me = new EllerenException(this.CLS_NAME + "#RestorationPanelPage");

            try
            {
                me.NtLogOut(1, "start.");

                // Coming back to this page clears the proxy route. The next move forward then goes
                // through the network check again, unless the proxy option is clicked again.
                this.propNextPanelPageNo = 1;

                retc = true;
            }
            catch (EllerenException mze)
            {
                mze.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "end.");
            }

            return retc;
        }

        /// <summary>
        /// イベント発生時処理
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException me = new EllerenException(this.CLS_NAME + "#GenerateEvent");

            try
            {
                me.NtLogOut(1, "start.");

                // Other event IDs do nothing. The route is set to 2 before doNextEvent, so it is
                // already recorded when the wizard moves on, and postProcessing reads it to skip
                // the network check.
                if (eventID == WzdPanelPageStart.EVENTID_CLICK_OPT_PROXY)
                {
                    /* プロキシ設定ボタンが押された */
                    this.propNextPanelPageNo = 2;

                    //ユーザ操作による中断を行うクラスのオブジェクトを取得する
                    InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                }
            }
            catch (EllerenException mze)
            {
                mze.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(1, "end.");
            }
        }
    }
}
