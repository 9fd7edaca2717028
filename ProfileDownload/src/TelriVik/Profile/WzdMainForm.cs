/*
 * Gives the wizard form a ProfileWizardManager when the base class asks for its control manager.
 */
using SolmeBex;

namespace TelriVik.Profile
{
    /// <summary>
    /// プロファイルダウンロードウィザードのメインフォーム(ページはProfileWizardManagerが登録する)
    /// </summary>
    public class WzdMainForm : AbWzdMainForm
    {
        public override void CreateWzdCtrlManager()
        {
            this.wzdCtrlManager = new App.ResourceHashing.ProfileWizardManager();
        }
    }
}
