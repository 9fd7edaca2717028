using System;
using System.Windows.Forms;
using System.Data.Odbc;

using TelriVik.Profile;
using BelroRa;
using NorreRa.Localize;
using NorreRa.EllerenExcept;

namespace App.ResourceHashing {
  /// <summary>
  /// Wizard page listing the available profiles. It refills the grid each time the page is entered,
  /// and it will not advance until something is selected.
  /// </summary>
  class SelectProfileWizardPanel : AbWzdCtrl {
    string __nClass;

    public SelectProfileWizardPanel() {
      __nClass = (string)StringTable.DecodeString091();
      // Next is 8 and Back is 7. The 8 must match the value set in postProcessing.
      __n3fa3454d96333fde8d620741  = 8;  // __xNextPageNo
      __nc5383d74e734367e19be43f8  = 7;  // __xBackPageNo
      __n616640bdbdbc96da3e7e3c80  = false;  // __xCompleteBtnFlg
      __n3d3349087c730588af439d31  = false;  // __xNextBbtnFlg
      __n533d2978eadb09ee0026ac71  = true;   // __xProceedBtnFlg
      __n401df8852b47f7aaf76f2d73  = true;   // __xCancelBtnFlg
      __ndbc95e79fb9bd86347b16794  = true;   // __xBackBtnFlg
      __nb5da8e88f67daa8c2746bbdd  = true;   // __xInstallBtnFlg
      __ndfd7d29c05086126e73ea61d  = true;   // __xConnectBtnFlg
      __n9649ab416e87a58af2d1df7b  = true;   // __xCheckBtnFlg      

      __n3804750dd9dabb8f909b2f7a  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString040());  // complete
      __nbb0cd9a692cca395308cff9a  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString041());  // next
      __nbd8140fadb68551617b361fe  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString037());  // cancel
      __nbfe45deaec55893893ba27fa  = true;  // btnFlagChk
    }

    /// <summary>
    /// -``pnlPageSelectProfile''の設定-1
    /// </summary>
    protected override bool TryInitialize() {
      bool blnRet = false;

      //変数の定義
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString038());

      try {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString002());

        // TryInitialize creates the panel. The other overrides cast the shared field back to
        // WzdPanelPageSelectProfile, so this type must not change independently of them.
        __n63c094373a4b57e1d7c51a7a = new WzdPanelPageSelectProfile();

        blnRet = true;
      }
      catch (EllerenException EllerenExceptErr) {
        EllerenExceptErr.NtOutwithMode();
      }
      catch (Exception ExcepErr) {
        EllerenExceptObj.SetParameter(ExcepErr.Message);
        EllerenExceptObj.NtErrOutWithDialog();
      }
      finally {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString003());
      }

      return blnRet;
    }

    /// <summary>
    /// -``pnlPageSelectProfile''の設定-2
    /// </summary>
    protected override bool LocalizePanel() {
      bool blnRet = false;

      WzdPanelPageSelectProfile __pPanelPage = null;

      // 例外出力用オブジェクトの生成
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString036());

      try {
        // The cast throws if initialization did not produce this panel type. That error is caught
        // below and shown as a dialog.
        __pPanelPage = (WzdPanelPageSelectProfile)__n63c094373a4b57e1d7c51a7a;

        __pPanelPage.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.DecodeString087()));
        __pPanelPage.localizeCbxInstalled(PropLocalize.propLiteral.getString((string)StringTable.DecodeString088()));
        __pPanelPage.localizeProfileResult(PropLocalize.propLiteral.getString((string)StringTable.DecodeString089()));
        __pPanelPage.localizeProfileUnit(PropLocalize.propLiteral.getString((string)StringTable.DecodeString090()));

        blnRet = true;
      }
      catch (EllerenException EllerenExceptErr) {
        EllerenExceptErr.NtOutwithMode();
      }
      catch (Exception ExcepErr) {
        EllerenExceptObj.SetParameter(ExcepErr.Message);
        EllerenExceptObj.NtErrOutWithDialog();
      }
      finally {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString003());
      }

      return blnRet;
    }

    ///<summary>
    ///- ``pnlPageSelectProfile'' の設定-1
    ///</summary>
    public override bool preProcessing() {
      bool blnRet = false;

      WzdPanelPageSelectProfile pPanelPage = null;

      // 例外出力用オブジェクトの生成
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString034());

      try {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString002());

        #region (1)「前へ」ボタンによる戻りの処理

        #region ① オブジェクトを取得
        // This runs on every entry to the page, including a return with Back. The grid is
        // therefore rebuilt from scratch, not appended to.
        pPanelPage = (WzdPanelPageSelectProfile)__n63c094373a4b57e1d7c51a7a;
        #endregion

        #region ② GridViewの初期化
        // Order matters here: clear the grid, add the online/offline field, then load the rows.
        // Loading first would leave rows without that field, or duplicate them on a second visit.
        pPanelPage.CleanupGridViewData();
        #endregion

        #region ③ オンライン、オフラインの判定用のフィールド追加
        pPanelPage.AddOnOffField();
        #endregion

        #region ④ GridViewのデータ設定
        pPanelPage.SetupGridViewData();
        #endregion

        #endregion

        blnRet = true;
      }
      catch (EllerenException EllerenExceptErr) {
        EllerenExceptErr.NtOutwithMode();
      }
      catch (Exception ExcepErr) {
        EllerenExceptObj.SetParameter(ExcepErr.Message);
        EllerenExceptObj.NtErrOutWithDialog();
      }
      finally {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString003());
      }

      return blnRet;
    }

    ///<summary>
    ///- ``pnlPageSelectProfile'' の設定-2
    ///</summary>
    public override bool postProcessing() {
      bool blnRet = false;
      int ret = 0;
      WzdPanelPageSelectProfile pPanelPage = null;
      // 例外出力用オブジェクトの生成
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString033());

      try {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString002());

        #region (1)「次へ」ボタンによる戻りの処理

        #region ① オブジェクトを取得
        pPanelPage = (WzdPanelPageSelectProfile)__n63c094373a4b57e1d7c51a7a;
        #endregion

        #region ② 選択データの抽出
        // A return of zero means nothing was selected. A warning dialog is shown instead of the
        // error dialog, and the page stays put.
        ret = pPanelPage.SetSelectData();
        if (ret == 0) {
          EllerenExceptObj.SetParameter(EllerenException.OUT_MODE_WARNDIALG,
            PropLocalize.propMessage.getString((string)StringTable.DecodeString086()), MessageBoxButtons.OK,
            MessageBoxDefaultButton.Button1);

          // Throwing the prepared object sends it to the EllerenException handler. That handler shows
          // it in the warning mode set just above, and the method returns false.
          throw EllerenExceptObj;
        }
        #endregion

        #region ③ 次に移行するパネルページ番号の設定
        // Page 8 is set only after a selection was extracted successfully.
        propNextPanelPageNo = 8;
        #endregion
        #endregion

        blnRet = true;
      }
      catch (EllerenException EllerenExceptErr) {
        EllerenExceptErr.NtOutwithMode();
      }
      catch (Exception ExcepErr) {
        EllerenExceptObj.SetParameter(ExcepErr.Message);
        EllerenExceptObj.NtErrOutWithDialog();
      }
      finally {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString003());
      }

      return blnRet;
    }
  }
}
