using System;

using SolmeBex;
using RenteLio.EllerenExcept;

namespace App.ResourceHashing
{
    /// <summary>
    /// プロファイルダウンロードウィザードの画面制御クラスを登録するマネージャー(WizardManagerPage と同じ形)。
    /// 登録順がパネルページ番号になる。
    /// </summary>
    internal class ProfileWizardManager : AbWzdCtrlManager
    {
        private string className = (string)StringTable.DecodeString099();

        protected override bool createWzdCtrl()
        {
            bool ret = true;
            EllerenException ellerenEx = new EllerenException(className + (string)StringTable.DecodeString100());

            try
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeString002());
                //	ウィザード起動画面作成
                this.registerWzdCtrls(new ProfileStartPage());
                // Next on the proxy option page returns to the start page, so the search is reached
                // only through the start page's licence check.
                WzdCtrlOptionProxy wzdCtrlOption = new WzdCtrlOptionProxy(0);      // 次へ: 開始
                wzdCtrlOption.setPageNo(1, 0);                                      // 自ページ 1、戻る: 開始
                this.registerWzdCtrls(wzdCtrlOption);
                this.registerWzdCtrls(new MethodOptionsWizardPanel());
                this.registerWzdCtrls(new SearchProfileWizardPanel());
                // Pages 4 to 6: their controllers are not among the parts (see ProfilePlainPage).
                this.registerWzdCtrls(new ProfilePlainPage(4));
                this.registerWzdCtrls(new ProfilePlainPage(5));
                this.registerWzdCtrls(new ProfilePlainPage(6));
                this.registerWzdCtrls(new SelectProfileWizardPanel());
                this.registerWzdCtrls(new ProfileDownloadWizard());
                this.registerWzdCtrls(new ProfileEndPage());
            }
            catch (EllerenException e1)
            {
                e1.NtOutwithMode();
                ret = false;
            }
            catch (Exception e2)
            {
                ellerenEx.SetParameter(e2.Message);
                ellerenEx.NtErrOutWithDialog();
                ret = false;
            }
            finally
            {
                ellerenEx.NtLogOut(1, (string)StringTable.DecodeString003());
            }

            return ret;
        }
    }
}
