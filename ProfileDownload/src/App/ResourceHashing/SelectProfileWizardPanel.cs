/*
 * Wizard page 7 for picking profiles from a grid and moving on to page 8. createPanelPage builds
 * the WzdPanelPageSelectProfile and stores it in objUserControl. initPanelPage, preProcessing and
 * postProcessing then cast that field back, so createPanelPage has to run before them.
 * initPanelPage sets the panel texts, preProcessing reloads the grid, and postProcessing stops the
 * move when the panel reports no selection. Each override logs its end through its own
 * EllerenException and returns false when an exception is caught.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;

using TelriVik.Profile;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace App.ResourceHashing {
  class SelectProfileWizardPanel : AbWzdCtrl {
    /// <summary>
    /// Class tag set once in the constructor and used as the prefix of every method tag passed to
    /// EllerenException.
    /// </summary>
    string __nClass;

    public SelectProfileWizardPanel() {
      // This has to be set before any override runs, because each override builds its exception
      // tag from it.
      __nClass = (string)StringTable.DecodeString091();
      // Next is 8 and this is page 7. The 8 must match the value set in postProcessing.
      wzdPnlPangeNextNo  = 8;
      wzdPnlPageNo  = 7;
      isBackground  = false;
      isLastPanel  = false;
      isNextButton  = true;
      isBackButton  = true;
      isCancelButton  = true;
      isNextBtnVisible  = true;
      isBackBtnVisible  = true;
      isCancelBtnVisible  = true;

      // Button captions are looked up through the localizer once, here in the constructor, and
      // kept as plain strings.
      nameNextButton  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString040());
      nameBackButton  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString041());
      nameCancelButton  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString037());
      isDisplayBackCtrl  = true;
    }

    /// <summary>
    /// -``pnlPageSelectProfile''の設定-1
    /// </summary>
    protected override bool createPanelPage() {
      bool blnRet = false;

      //変数の定義
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString038());

      try {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString002());

        // createPanelPage creates the panel. The other overrides cast the shared field back to
        // WzdPanelPageSelectProfile, so this type must not change independently of them.
        objUserControl = new WzdPanelPageSelectProfile();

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
    protected override bool initPanelPage() {
      bool blnRet = false;

      // The panel is kept local and cast on every call, so the shared objUserControl field stays
      // the only owner.
      WzdPanelPageSelectProfile __pPanelPage = null;

      // 例外出力用オブジェクトの生成
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString036());

      try {
        // If objUserControl holds another type, the cast throws InvalidCastException. The general
        // handler catches it and shows an error dialog, and the texts are not applied.
        __pPanelPage = (WzdPanelPageSelectProfile)objUserControl;

        // Each of the four texts is looked up on its own. If a lookup or setter throws, the
        // remaining texts are skipped and the method returns false.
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
        pPanelPage = (WzdPanelPageSelectProfile)objUserControl;
        #endregion

        #region ② GridViewの初期化
        // The grid is cleaned up first, so each call to preProcessing rebuilds the view rather
        // than adding to what is already shown.
        pPanelPage.CleanupGridViewData();
        #endregion

        #region ③ オンライン、オフラインの判定用のフィールド追加
        // The on/off field is added after cleanup and before the data setup, in that order on
        // every call.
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
      // Holds the count-like result of SetSelectData. Only 0 is treated as "nothing to continue
      // with".
      int ret = 0;
      WzdPanelPageSelectProfile pPanelPage = null;
      // 例外出力用オブジェクトの生成
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString033());

      try {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString002());

        #region (1)「次へ」ボタンによる戻りの処理

        #region ① オブジェクトを取得
        pPanelPage = (WzdPanelPageSelectProfile)objUserControl;
        #endregion

        #region ② 選択データの抽出
        ret = pPanelPage.SetSelectData();
        // For example, ret = 0 raises the warning, the method returns false, and
        // propNextPanelPageNo is left unchanged. Any other value, such as 3 or -1, goes on to set
        // page 8.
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
        // This is reached only after a non-zero SetSelectData result, so the wizard can advance
        // only with a selection in place.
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
