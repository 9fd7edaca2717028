using System;
using System.Windows.Forms;

using TelriVik.Profile;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;

namespace App.ResourceHashing {
  /// <summary>
  /// Wizard page for choosing the setup method. It fixes its page numbers and button states in the
  /// constructor and builds its panel lazily in createPanelPage.
  /// </summary>
  class MethodOptionsWizardPanel : AbWzdCtrl {
    string __nClass;
    public MethodOptionsWizardPanel() {
      __nClass = (string)StringTable.DecodeString092();
      // Next is 6 and this is page 2. Keep this in step with the 6 set in postProcessing, or the two
      // paths to the next page will disagree.
      wzdPnlPangeNextNo  = 6;
      wzdPnlPageNo  = 2;
      isBackground  = false;
      isLastPanel  = false;
      isNextButton  = true;
      isBackButton  = true;
      isCancelButton  = true;
      isNextBtnVisible  = true;
      isBackBtnVisible  = true;
      isCancelBtnVisible  = true;

      // Button captions come from the localized literal table, so they change with the UI language
      // and are not fixed text.
      nameNextButton  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString040());
      nameBackButton  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString041());
      nameCancelButton  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString037());
      isDisplayBackCtrl  = true;
    }
    //---------------------------------
    // -``<pnlPageOptMethod>''の設定
    //---------------------------------
    protected override bool createPanelPage() {
      bool blnRet = false;

      // One exception object per call carries the method tag for logging. It is also the object
      // used to report failures other than EllerenException.
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString038());

      try {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString002());

        // The panel is created here and not in the constructor. A failure then goes through the
        // logged error path and returns false instead of throwing out of construction.
        objUserControl = new WzdPanelPageOptMethod();

        blnRet = true;
      }
      catch (EllerenException EllerenExceptErr) {
        // A EllerenException reports itself in its own mode. Anything else is wrapped and shown as an
        // error dialog; in both cases the method returns false.
        EllerenExceptErr.NtOutwithMode();
      }
      catch (Exception ExcepErr) {
        EllerenExceptObj.SetParameter(ExcepErr.Message);
        EllerenExceptObj.NtErrOutWithDialog();
      }
      finally {
        // The exit log runs on success and on failure alike, so each entry log line has a matching
        // exit line.
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString003());
      }

      return blnRet;
    }

    //---------------------------------
    // -``次へ''ボタン処理
    //---------------------------------
    public override bool postProcessing() {
      bool blnRet = false;

      // 例外出力用オブジェクトの生成
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString033());

      try {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString002());
        // 次に移行するパネルページ番号の設定
        propNextPanelPageNo = 6;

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
