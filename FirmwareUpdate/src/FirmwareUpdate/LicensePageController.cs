/*
 * Runs the license-agreement page of a firmware-update wizard. The constructor sets the page
 * count, navigation flags and localized button labels. The step-zero method creates the license
 * panel and must run before z(), which reads that panel back and fills in its texts. GenerateEvent
 * turns panel events into the agreement flag and then asks the main form to refresh. Each step and
 * hook returns true only when its body finishes without an exception; otherwise it reports the
 * error and returns false.
 */
using System;
using System.Windows.Forms;

using RenteLio.EllerenExcept;
using RenteLio.Localize;
using SolmeBex;


namespace FirmwareUpdate
{
    /// <summary>
    /// アプリケーション制御部、一連のウィザード統括クラス
    /// </summary>
    partial class LicensePageController : AbWzdCtrl
    {
        /// <summary>
        /// Full type name used as the prefix of each logger context, e.g.
        /// "FirmwareUpdate.LicensePageController::step00()".
        /// </summary>
        private static String __CLSNAME__ = typeof(LicensePageController).ToString();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicensePageController()
        {
            // 総ページ数３
            this.__n3fa3454d96333fde8d620741 = 3;
            // 次のページがない場合、ページ番号が初期化され、継続するかどうかを指定する
            this.__nc5383d74e734367e19be43f8 = 1;
            this.__n616640bdbdbc96da3e7e3c80 = false;
            this.__n3d3349087c730588af439d31 = false;
            // ライセンスの許可状態：非許可
            this.__n533d2978eadb09ee0026ac71 = false;
            // シートのキャンセルボタン可
            this.__n401df8852b47f7aaf76f2d73 = true;
            // シートのキャンセルボタン可
            this.__ndbc95e79fb9bd86347b16794 = true;
            // シートの"次へ"ボタン可
            this.__nb5da8e88f67daa8c2746bbdd = true;
            // シートのキャンセルボタン可
            this.__ndfd7d29c05086126e73ea61d = true;
            // ウインドウの×ボタン可
            this.__n9649ab416e87a58af2d1df7b = true;
            // シートのキャンセルボタンラベル
            this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString(STR_CAN_TITLE);
            // 戻るボタンラベル
            this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString(STR_BACK_TITLE);
            // 次へボタンラベル
            this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString(STR_NEXT_TITLE);
            // ウインドウの×ボタン有効
            this.__nbfe45deaec55893893ba27fa = true;
        }




        /// <summary>
        /// シーケンス ステップ０の設定
        /// </summary>
        /// <returns></returns>
        protected override bool __n354f1a6f3a95332079c1475b()
        {
            bool ret = false;
            
            // ページ生成
            TelriVik.Firmware.WzdPanelPageLicense wzd = null;

            // Created but never thrown: it labels the START/END log lines and reports any
            // unexpected exception caught below.
            EllerenException mi = new EllerenException(__CLSNAME__ + "::step00()");
            try
            {
                mi.NtLogOut(1, "START");
                this.__n63c094373a4b57e1d7c51a7a =
                                new TelriVik.Firmware.WzdPanelPageLicense();
                // The new panel is read back as its concrete type so the panel-specific methods
                // used here and in z() can be called.
                wzd = (TelriVik.Firmware.WzdPanelPageLicense)this.__n63c094373a4b57e1d7c51a7a;

                // The panel receives this controller instance; ret turns true only if this call
                // returns normally.
                wzd.setWzdCtrlInstance(this);

                ret = true;
            }
            catch (EllerenException exc)
            {
                // Exceptions of the library's own type report themselves; ret stays false.
                exc.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mi.SetParameter(ex.Message);
                // Any other exception's message is attached to this method's logger and shown in a
                // dialog, so the caller sees false rather than an exception.
                mi.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on success and on failure, so every START line gets a matching END line.
                mi.NtLogOut(1, "E  N  D");
            }
            return ret;
        }






        /// <summary>
        /// シーケンス ステップ１の設定
        /// </summary>
        /// <returns></returns>
        protected override bool z()
        {
            bool ret = false;
            TelriVik.Firmware.WzdPanelPageLicense wzd = null;
            EllerenException mi = new EllerenException(__CLSNAME__ + "::step01()");
            try
            {
                mi.NtLogOut(1, "START");
                // Relies on the step-zero method having stored the panel; if the field is null,
                // the cast yields null, the next call throws NullReferenceException, a dialog is
                // shown and false is returned.
                wzd = (TelriVik.Firmware.WzdPanelPageLicense)this.__n63c094373a4b57e1d7c51a7a;

                wzd.localizeLbPageMsg1(
                    PropLocalize.propLiteral.getString(STR_MSG1_TITLE));
                wzd.localizeRbtnAgree(
                    PropLocalize.propLiteral.getString(STR_RBTN_AGREE_TITLE));
                wzd.localizeRbtnNotAgree(
                    PropLocalize.propLiteral.getString(STR_RBTN_NOT_AGREE_TITLE));

                // The license box is given a file path resolved by the resource controller, not
                // the license text itself.
                wzd.localizeRctbxLicense(
                    TelriVik.Firmware.FileResourceCtrl.Instance.GetResFileNamePath(
                          TelriVik.Firmware.FileResourceCtrl.FILE_NAME_LICENSE));

                ret = true;
            }
            catch (EllerenException exc1)
            {
                exc1.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mi.SetParameter(ex.Message);
                mi.NtErrOutWithDialog();
            }
            finally
            {
                mi.NtLogOut(1, "E  N  D");
            }
            return ret;
        }






        /// <summary>
        /// 前処理
        /// </summary>
        /// <returns>false:異常、true:正常</returns>
        public override bool preProcessing()
        {
            bool ret = false;
            
            EllerenException mi = new EllerenException(__CLSNAME__ + "::preProcessing()");
            try
            {
                mi.NtLogOut(1, "START");

                // Nothing needs preparing, so the result is true unless logging throws.
                ret = true;

            }
            catch (EllerenException exc)
            {
                exc.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mi.SetParameter(ex.Message);
                mi.NtErrOutWithDialog();
            }
            finally
            {
                mi.NtLogOut(1, "E  N  D");
            }
            return ret;
        }


        /// <summary>
        /// 後処理
        /// </summary>
        /// <returns>false:異常、true:正常</returns>
        public override bool postProcessing()
        {
            bool ret = false;

            EllerenException mi = new EllerenException(__CLSNAME__ + "::postProcessing()");
            try
            {
                mi.NtLogOut(1, "START");
                // Like preProcessing, this only logs and succeeds.
                ret = true;
            }
            catch (EllerenException exc)
            {
                exc.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mi.SetParameter(ex.Message);
                mi.NtErrOutWithDialog();
            }
            finally
            {
                mi.NtLogOut(1, "E  N  D");
            }
            return ret;
        }


        /// <summary>
        /// シート上のアクションを判別処理を行い、各処理メソッドを呼び出す。
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            EllerenException mi = new EllerenException(__CLSNAME__ + "::GenerateEvent()");
            try
            {
                mi.NtLogOut(1, "START");

                // ライセンス同意／不同意
                if ( eventID ==
                TelriVik.Firmware.WzdPanelPageLicense.EVENTID_CLICK_RBTB_AGREE )
                {
                    // Only the agree-button event sets the flag. Every other ID clears it,
                    // including the not-agree click and any unrelated event. So agree followed by
                    // not-agree leaves it false.
                    this.__n533d2978eadb09ee0026ac71 = true;
                }
                else
                {
                    this.__n533d2978eadb09ee0026ac71 = false;
                }

                // Called after every event, even one that only cleared the flag, so the main
                // window is redrawn with the current agreement state.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
            }
            catch (EllerenException mie)
            {
                mie.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mi.SetParameter(ex.Message);
                // Errors here go to a dialog and are not passed on. A failed event therefore
                // leaves the flag at whatever value was set before the exception.
                mi.NtErrOutWithDialog();
            }
            finally
            {
                mi.NtLogOut(1, "E  N  D");
            }
        }
    }
}
