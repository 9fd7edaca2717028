/*
 * Controls the wizard page that guides the user before the firmware is sent in the undo flow. The
 * page is numbered pnGuideSendFW, with pnSendFirmware as the follow-on page, and Next, Back and
 * Cancel are all shown and processed. createPanelPage creates the WzdPanelPageSendFW panel,
 * initPanelPage sets five fixed texts, and preProcessing rewrites label 2 with the estimated send
 * time taken from ActionInfoFirmware. Both of those later methods cast objUserControl, so
 * createPanelPage must have run first; postProcessing only logs.
 */
using System;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using SolmeBex;

namespace TelriVik.Firmware
{
    /// <summary> プリンタファームウェア更新ウィザード規定クラス(規定処理）：送信ガイド
    /// </summary>
    /// <remarks>新規作成</remarks>
    internal class WzdCtrlGuideSendFWUndo : AbWzdCtrl
    {
        #region フィールド

        /// <summary> クラス名用文字列変数
        /// </summary>
        private string i_className = "WzdCtrlGuideSendFWUndo";
        #endregion

        #region コンストラクタ

        /// <summary>
        /// In WzdCtrlManagerUndo.wzdPanelPage, pnGuideSendFW is 11 and pnSendFirmware is 12.
        /// </summary>
        public WzdCtrlGuideSendFWUndo()
        {
            //
            // 遷移パネルページ番号設定
            //
            wzdPnlPangeNextNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnSendFirmware;

            //  
            // ウィザード規定情報設定
            // 
            wzdPnlPageNo = (int)WzdCtrlManagerUndo.wzdPanelPage.pnGuideSendFW;
            isBackground = false;

            //
            // パネルページ規定情報設定
            // 
            isLastPanel = false;            // 最終パネルページ
            // All three buttons are processed and visible, unlike the confirmation pages, where
            // Next waits for agreement.
            isNextButton = true;           // 次へボタン押下時処理有無 true:処理有り、false:処理無し
            isBackButton = true;           // 戻るボタン押下時処理有無 true:処理有り、false:処理無し
            isCancelButton = true;          // キャンセルボタン押下時処理有無 true:処理有り、false:処理無し

            isNextBtnVisible = true;       // 次へボタン表示状態 true:表示、false:非表示
            isBackBtnVisible = true;        // 戻るボタン表示状態 true:表示、false:非表示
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
            // Names the log source, e.g. WzdCtrlGuideSendFWUndo(createPanelPage); the logger is
            // created before the try, outside both catches.
            const string METHOD_NAME = "(createPanelPage)";
            bool result = false;

            //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
            EllerenException me = new EllerenException(i_className + METHOD_NAME);

            try
            {
                // A new panel replaces any earlier objUserControl on every call; no controller
                // reference is passed to it, unlike the WzdPanelPageUpdateFW pages.
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                // 画面インスタンス
                this.objUserControl = new WzdPanelPageSendFW();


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

            // If the panel constructor throws, objUserControl keeps whatever it held before and
            // false is returned.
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
            bool result = false;

            WzdPanelPageSendFW userCtrl = null;

            //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
            EllerenException me = new EllerenException(i_className + METHOD_NAME);

            try
            {
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                // A null objUserControl makes the first localize call throw
                // NullReferenceException, and a panel of another type throws InvalidCastException;
                // both reach the dialog catch and return false.
                userCtrl = (WzdPanelPageSendFW)this.objUserControl;
                userCtrl.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageSendFWMsg1Undo"));
                // Label 2 gets only FW_PageSendFWMsg2 here; when preProcessing runs, it replaces
                // this text with the same message plus the send time.
                userCtrl.localizeLbPageMsg2(PropLocalize.propLiteral.getString("FW_PageSendFWMsg2"));
                userCtrl.localizeLbPageMsg3(PropLocalize.propLiteral.getString("FW_PageCommonMsg1"));
                userCtrl.localizeLbPageMsg4(PropLocalize.propLiteral.getString("FW_PageSendFWMsg3"));
                userCtrl.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageSendFWMsg4"));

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

            // A throw midway leaves the earlier labels set and the later ones unchanged.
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

            WzdPanelPageSendFW userCtrl = null;
            string msg = null;
            string msgwk2 = null;

            //例外出力レベル(1)にてﾛｸﾞ出力 メソッド名 STARTログ
            EllerenException me = new EllerenException(i_className + METHOD_NAME);


            try
            {
                // The END log in finally is written after any catch has run, so each call leaves a
                // START and END pair when logging succeeds.
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

                userCtrl = (WzdPanelPageSendFW)this.objUserControl;
                msg = PropLocalize.propLiteral.getString("FW_PageSendFWMsg2");
                msgwk2 = PropLocalize.propLiteral.getString("FW_PageCommonMsg7");

                // msgwk2 is a format template filled with GetNewFWTransmitTime(): a template such
                // as " ({0})" with a time of 5 appends " (5)" to FW_PageSendFWMsg2. The time is
                // read again on each call, so the label follows the current ActionInfoFirmware
                // state. A template with a placeholder index above 0, or a null template, makes
                // string.Format throw into the dialog catch.
                userCtrl.localizeLbPageMsg2(msg + string.Format(msgwk2, ActionInfoFirmware.Instance.GetNewFWTransmitTime()));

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

            // false means the cast, a text lookup or the formatting threw; label 2 then keeps its
            // previous text, because the label update is the last step.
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
                // Nothing follows the START log, so this returns true unless logging throws, and
                // it sets no next page itself.
                me.NtLogOut((int)EllerenException.MODE.OUTLEVEL1, EllerenMessage.MIWSMSG_LOGSTART);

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
        #endregion
    }
}
