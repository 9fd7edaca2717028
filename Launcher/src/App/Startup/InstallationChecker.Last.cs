/*
 * Runs the launcher's last initialization steps in a fixed order, stopping at the first failure.
 */
using RenteLio.Properties.Resource;

namespace App.Startup
{
    internal partial class InstallationChecker
    {
        /// <summary>
        /// ランチャー固有の初期化：Web登録、インストール確認、ライセンス状態の移行
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        protected override bool utInitializeLast()
        {
            // && short-circuits, so a failed registry setup skips both the installation check and
            // the license migration.
            return this.SetUpWebRegistration() && this.VerifyInstallation() && this.EnsureLicenseState();
        }

        /// <summary>
        /// RIP一式がそろっているときに、環境情報が登録されているかを確認します
        /// </summary>
        private bool u()
        {
            return new PropResourceIO().CheckEllerenEnvInfo();
        }
    }
}
