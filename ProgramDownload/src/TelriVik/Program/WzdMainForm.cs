/*
 * Main wizard form whose only override makes WizardManagerPage its control manager.
 */
using SolmeBex;

namespace TelriVik.Program
{
    /// <summary>
    /// プログラムダウンロードウィザードのメインフォーム(ページはWizardManagerPageが登録する)
    /// </summary>
    public class WzdMainForm : AbWzdMainForm
    {
        public override void CreateWzdCtrlManager()
        {
            this.wzdCtrlManager = new Wizard.WizardManagerPage();
        }
    }
}
