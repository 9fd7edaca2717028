/*
 * Picks the launch object for the current run from the mode in InitData.Instance.ModeElleren,
 * testing the AbComConst mode values in a fixed order so that the first match wins. Each match
 * creates one AbAppExecute subclass, and three of the modes share AppStarter. If no mode matches,
 * or an exception is raised before an object is assigned, the method returns null, so callers must
 * handle null. Start and end are logged through one EllerenException instance. Errors are reported
 * here and are not rethrown.
 */
using System;

using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using TelriVik.Launcher;
namespace App.Startup
{
    class AppModeSelector
    {
        /////////////////////////////////////////////////////////////////
        //
        //  Private Member
        //
        /////////////////////////////////////////////////////////////////

        private string  className = "AppExecuteFactory";

        /////////////////////////////////////////////////////////////////
        //
        //  Public Method
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AppModeSelector(){
        }

        /// <summary>
        /// 実行モードを判定し実行インスタンスを返却します
        /// </summary>
        /// <returns>実行用オブジェクト</returns>
        public AbAppExecute CreateAppExecute()
        {
            // Stays null when the mode matches none of the branches, and that null is what the
            // caller receives.
            AbAppExecute    appExe  = null;
            // Built before the try so that it can log START and END and also carry the message of
            // any unexpected exception. Its label is the class label and the method name joined by
            // AbStatConst.SUB.
            EllerenException   excep   = new EllerenException(className + AbStatConst.SUB + "CreateAppExecute");

            try
            {
                excep.NtLogOut(1, AbStatConst.START);
                // MIXWAYのメイン起動
                if (InitData.Instance.ModeElleren == AbComConst.MODE_LICENSE)
                {
                    appExe  = new LicenseApp();
                }
                // プログラムDL起動
                else if (InitData.Instance.ModeElleren == AbComConst.MODE_PROGRAMDL)
                {
                    appExe  = new ProgramDownloadApp();
                }
                // プロファイルDL起動
                else if (InitData.Instance.ModeElleren == AbComConst.MODE_PROFILEDL)
                {
                    appExe  = new ProfileDownloadApp();
                }
                // ripexe起動
                else if (InitData.Instance.ModeElleren == AbComConst.MODE_RIPEXE)
                {
                    // The RIP mode uses AppStarter's parameterless constructor, while the printer
                    // and profile manager modes below pass false.
                    appExe = new AppStarter();
                }
                // 印刷画面の表示
                else if (InitData.Instance.ModeElleren == AbComConst.MODE_PRINTERMANAGER)
                {
                    appExe  = new AppStarter(false);
                }
                // プロファイル画面の表示
                else if (InitData.Instance.ModeElleren == AbComConst.MODE_PROFILEMANAGER)
                {
                    appExe  = new AppStarter(false);
                }
                // ライセンス情報画面の表示
                else if (InitData.Instance.ModeElleren == AbComConst.MODE_AGLICENSEPAGE)
                {
                    appExe  = new AgLicensePageApp();
                }

            }
            catch (EllerenException exp)
            {
                // A thrown EllerenException reports itself through its own output mode. If a
                // constructor throws, appExe keeps its earlier null.
                exp.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Any other exception has its message attached to the local logger and is shown in
                // an error dialog.
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on every path, so each START entry gets a matching END entry.
                excep.NtLogOut(1, AbStatConst.END);
            }

            return appExe;
        }
    }
}
