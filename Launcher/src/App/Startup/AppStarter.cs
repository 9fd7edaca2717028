/*
 * Two startup helpers. One decides whether the BAT argument names a test package, and the other
 * clears the temporary unzip folder before a normal start.
 */
using System.IO;

using RenteLio.ComConst;
using RenteLio.Initialize;

namespace App.Startup
{
    partial class AppStarter
    {
        /// <summary>
        /// BAT引数がテストパッケージのファイルを指すときは、そのパッケージを確認します
        /// </summary>
        /// <returns>true:テストパッケージ false:通常起動</returns>
        private bool isTestRun()
        {
            // A path to a missing file gives a normal start without calling checkTestRun.
            if (File.Exists(InitData.Instance.ArgBat) == false)
            {
                return false;
            }
            return checkTestRun(InitData.Instance.ArgBat);
        }

        /// <summary>
        /// 通常起動の前に、テストパッケージの確認で展開したフォルダを削除します
        /// </summary>
        private void initProc()
        {
            // GetTempPath ends in a separator, so the folder name is simply appended.
            string lp_unzip = Path.GetTempPath() + AbComConst.UNZIP_TEMP_FOLDER;
            if (Directory.Exists(lp_unzip) == true)
            {
                // The delete is recursive, so files inside the folder are removed too.
                Directory.Delete(lp_unzip, true);
            }
        }
    }
}
