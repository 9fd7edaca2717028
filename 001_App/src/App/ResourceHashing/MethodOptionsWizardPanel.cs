using System;
using System.Windows.Forms;

using TelriVik.Profile;
using BelroRa;
using NorreRa.Localize;
using NorreRa.EllerenExcept;

namespace App.ResourceHashing {
  /// <summary>
  /// Wizard page for choosing the setup method. It fixes its page numbers and button states in the
  /// constructor and builds its panel lazily in TryInitialize.
  /// </summary>
  class MethodOptionsWizardPanel : AbWzdCtrl {
    string __nClass;
    public MethodOptionsWizardPanel() {
      __nClass = (string)StringTable.DecodeString092();
      // Next is 6 and Back is 2. Keep this in step with the 6 set in postProcessing, or the two
      // paths to the next page will disagree.
      __n3fa3454d96333fde8d620741  = 6;  // __xNextPageNo
      __nc5383d74e734367e19be43f8  = 2;  // __xBackPageNo
      __n616640bdbdbc96da3e7e3c80  = false;  // __xCompleteBtnFlg
      __n3d3349087c730588af439d31  = false;  // __xNextBtnFlg
      __n533d2978eadb09ee0026ac71  = true;   // __xProceedBtnFlg
      __n401df8852b47f7aaf76f2d73  = true;   // __xCancelBtnFlg
      __ndbc95e79fb9bd86347b16794  = true;   // __xBackBtnFlg
      __nb5da8e88f67daa8c2746bbdd  = true;   // __xInstallBtnFlg
      __ndfd7d29c05086126e73ea61d  = true;   // __xConnectBtnFlg
      __n9649ab416e87a58af2d1df7b  = true;   // __xCheckBtnFlg

      // Button captions come from the localized literal table, so they change with the UI language
      // and are not fixed text.
      __n3804750dd9dabb8f909b2f7a  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString040());  // complete
      __nbb0cd9a692cca395308cff9a  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString041());  // next
      __nbd8140fadb68551617b361fe  = PropLocalize.propLiteral.getString((string)StringTable.DecodeString037());  // cancel
      __nbfe45deaec55893893ba27fa  = true;  // btnFlagChk
    }
    //---------------------------------
    // -``<pnlPageOptMethod>''の設定
    //---------------------------------
    protected override bool TryInitialize() {
      bool blnRet = false;

      // One exception object per call carries the method tag for logging. It is also the object
      // used to report failures other than EllerenException.
      EllerenException EllerenExceptObj = new EllerenException(__nClass + (string)StringTable.DecodeString038());

      try {
        EllerenExceptObj.NtLogOut(1, (string)StringTable.DecodeString002());

        // The panel is created here and not in the constructor. A failure then goes through the
        // logged error path and returns false instead of throwing out of construction.
        __n63c094373a4b57e1d7c51a7a = new WzdPanelPageOptMethod();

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
