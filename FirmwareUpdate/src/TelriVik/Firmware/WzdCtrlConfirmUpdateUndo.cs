/*
 * Controls the same usage-notes agreement page for the undo flow. It is built on
 * WzdPanelPageUpdateFW, numbered pnConfirmUpdate, with pnRestartPrinter2 as the follow-on page.
 * createPanelPage creates the panel and gives it this controller; initPanelPage and preProcessing
 * then fill its texts and image, so they depend on createPanelPage having run. preProcessing does
 * not choose the image key; it loads whatever ConfirmUpdate_ResFileKey the shared PrinterCondition
 * already holds. postProcessing refreshes the main window and names pnRestartPrinter2 as the next
 * page, and GenerateEvent enables Next processing only while the agree event is the latest one.
 */
using System;
using System.Drawing;
using System.Resources;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using SolmeBex;
using RenteLio.ComConst;


namespace TelriVik.Firmware
{
    /// <summary> プリンタファームウェア更新ウィザード規定クラス(規定処理）：ご使用上の注意（更新確認）
    /// </summary>
    /// <remarks>新規作成</remarks>
    internal class WzdCtrlConfirmUpdateUndo : AbWzdCtrl
    {
        #region フィールド

        /// <summary> クラス名用文字列変数
        /// </summary>
        private string i_className = "WzdCtrlConfirmUpdateUndo";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Page numbers are positions in WzdCtrlManagerUndo.wzdPanelPage, 13 for this page and 14
        /// for the next; Next starts unprocessed, Back is hidden and unprocessed, and Cancel is
        /// shown and processed.
        /// </summary>
        public WzdCtrlConfirmUpdateUndo()
        {
            //
            // 遷移パネルページ番号設定
            //
            wzdPnlPangeNextNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnRestartPrinter2;

            //
            // ウィザード規定情報設定
            // 
            wzdPnlPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnConfirmUpdate;
            isBackground = false;

            //
            // パネルページ規定情報設定
            // 
            isLastPanel = false;            // 最終パネルページ
            // Stays false until GenerateEvent sees EVENTID_CLICK_RBTB_AGREE, so a press of the
            // visible Next button is not processed before agreement.
            isNextButton = false;           // 次へボタン押下時処理有無 true:処理有り、false:処理無し
            isBackButton = false;           // 戻るボタン押下時処理有無 true:処理有り、false:処理無し
            isCancelButton = true;          // キャンセルボタン押下時処理有無 true:処理有り、false:処理無し

            isNextBtnVisible = true;       // 次へボタン表示状態 true:表示、false:非表示
            isBackBtnVisible = false;       // 戻るボタン表示状態 true:表示、false:非表示
            isCancelBtnVisible = true;     // キャンセルボタン表示状態 true:表示、false:非表示

            // 次へボタン文言取得
            nameNextButton = PropLocalize.propLiteral.getString("btnNext");

            // 戻るボタン文言取得
            nameBackButton = PropLocalize.propLiteral.getString("btnBack");

            // キャンセルボタン文言取得
            nameCancelButton = PropLocalize.propLiteral.getString("btnCancel");
            isDisplayBackCtrl = true;
        }
        #endregion

        #region 基底クラスメソッド

        /// <summary> パネルページ生成
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks>ユーザーコントロール生成処理（基底クラスからコール）
        /// </remarks>
        protected override bool createPanelPage()
        {
            // Names the log source, e.g. WzdCtrlConfirmUpdateUndo(createPanelPage); the logger is
            // created before the try, outside both catches.
            const string METHOD_NAME = "(createPanelPage)";
            bool result = false;
            WzdPanelPageUpdateFW userCtrl = null;

            //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
            EllerenException me = new EllerenException(i_className + METHOD_NAME);
            // Every method here follows the same pattern: a EllerenException is logged and the method
            // goes on, any other exception shows an error dialog, and in both cases the method
            // returns false.
            try
            {
                // Each call makes a fresh panel and replaces objUserControl; setWzdCtrlInstance
                // then gives the panel this controller, whose GenerateEvent tests the panel's
                // EVENTID_CLICK_RBTB_AGREE.
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                //画面インスタンス
                //--------------------------
                this.objUserControl = new WzdPanelPageUpdateFW();

                //ページコントロールをキャストして保持
                //--------------------------
                userCtrl = (WzdPanelPageUpdateFW)this.objUserControl;

                //ハンドラ取得：ご使用上の注意
                //--------------------------
                userCtrl.setWzdCtrlInstance(this);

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

            // If a step after the panel's creation threw, objUserControl already holds the new
            // panel even though false is returned.
            return result;
        }

        /// <summary> パネルページ初期化
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks>文字列の解決はこのメソッド内で行いたい
        /// </remarks>
        protected override bool initPanelPage()
        {
            const string METHOD_NAME = "(initPanelPage)";
            // result becomes true only once all eight texts are set; a throw partway leaves the
            // earlier labels filled and the later ones unchanged.
            bool result = false;

            WzdPanelPageUpdateFW userCtrl = null;

            //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
            EllerenException me = new EllerenException(i_className + METHOD_NAME);
            try
            {
                // objUserControl must already hold a WzdPanelPageUpdateFW: null ends in a
                // NullReferenceException at the first localize call and another type in an
                // InvalidCastException, both routed to the dialog catch.
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                //ページコントロールをキャストして保持
                //--------------------------
                userCtrl = (WzdPanelPageUpdateFW)this.objUserControl;

                userCtrl.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg1"));
                userCtrl.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageCommonMsg3"));
                userCtrl.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg2"));
                // Label 4 keeps FW_PageUpdateFWMsg5, since preProcessing in this class never
                // replaces it.
                userCtrl.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg5"));
                userCtrl.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg6"));
                userCtrl.localizerbtnAgree(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg7"));
                userCtrl.localizerbtnNOAgree(PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg8"));
                userCtrl.localizeBtnErrorInfo(PropLocalize.propLiteral.getString("FW_PageCommonMsg4"));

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
                // The END log in finally runs after whichever catch handled a failure, so START
                // and END bracket each call when logging works.
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGEND);
            }

            return result;
        }

        /// <summary> パネルページ処理開始前に実施する処理
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks>ユーザーコントロール生成処理
        /// </remarks>
        public override bool preProcessing()
        {
            const string METHOD_NAME = "(preProcessing)";
            bool result = false;

            //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
            EllerenException me = new EllerenException(i_className + METHOD_NAME);
            try
            {
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                //ユーザコントロール
                WzdPanelPageUpdateFW userCtrl = null;
                userCtrl = (WzdPanelPageUpdateFW)this.objUserControl;
                string msgLb1 = null;
                string msgLb2 = null;

                // ConfirmUpdate_ResFileKey is read here, not set, so it must already be filled in
                // the shared PrinterCondition; a key whose file path is missing or unreadable
                // makes new Bitmap throw into the dialog catch, and false is returned.
                userCtrl.localizeImage1(
                    new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ConfirmUpdate_ResFileKey)));

                msgLb1 = PropLocalize.propLiteral.getString("FW_PageUpdateFWMsg4");
                msgLb2 = PropLocalize.propLiteral.getString("FW_PageCommonMsg7");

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

            return result;
        }

        /// <summary> パネルページ処理終了後に実施する処理
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks>無し
        /// </remarks>
        public override bool postProcessing()
        {
            const string METHOD_NAME = "(postProcessing)";
            bool result = false;

            //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
            EllerenException me = new EllerenException(i_className + METHOD_NAME);

            try
            {
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                // The main window is refreshed before the next page is set, so the refresh runs
                // while propNextPanelPageNo still holds its earlier value.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

                //遷移先はプリンタ再起動（確認）パネルページ
                propNextPanelPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnRestartPrinter2;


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

            // false here means logging, the refresh or the property set threw; when the refresh
            // throws, the next page is not set at all.
            return result;
        }
        /// <summary>ドメインロジック部からの通知を受け取って処理を実行
        /// </summary>
        /// <param name="eventID">发生したイベントを識別するID</param>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントに関するデータを保持する</param>
        /// <remarks>同意を選択した場合、「次へ」ボタンを有効にする</remarks>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            const string METHOD_NAME = "(GenerateEvent)";

            // The logger is created outside the try, so a failure while constructing it goes to
            // the caller uncaught.
            EllerenException me = new EllerenException(i_className + METHOD_NAME);
            try
            {
                //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                // Any event ID other than EVENTID_CLICK_RBTB_AGREE clears isNextButton, so only
                // the most recent event counts; the main window is refreshed after either branch.
                if (eventID == WzdPanelPageUpdateFW.EVENTID_CLICK_RBTB_AGREE)
                {
                    this.isNextButton = true;
                }
                else
                {
                    this.isNextButton = false;
                }


                // 親フォームのキャンセルボタン,バックボタン等を更新する
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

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
        }
        #endregion
    }
}
