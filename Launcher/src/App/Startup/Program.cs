/*
 * Entry point that lets only one launcher process run at a time, sets up logging, initializes from
 * the command-line arguments and installation data, then asks AppModeSelector for the AbAppExecute
 * that fits the start mode. It runs that object's initializeApp, processStart and processFinish in
 * that order. EllerenException reports through its own output mode, and any other exception shows
 * a warning box. The finally block finalizes the client app and releases the mutex, but only when
 * each was actually set up.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using RenteLio.ActionInfo;
using RenteLio.ConsoleLog;
using RenteLio.Initialize;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using TelriVik.Launcher;

namespace App.Startup
{
    /// <summary>
    /// ランチャーのメイン処理：引数の起動モードで選んだプログラムを起動します
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 多重起動防止用ミューテックス
        /// </summary>
        private static Mutex appMutex;

        [STAThread]
        static void Main(string[] args)
        {
            InstallationChecker appInit = null;
            AbAppExecute appExe = null;
            bool bMutex = false;
            ConsoleSetting consoleSetting;
            EllerenException excep = new EllerenException((string)StringDecoder.DecodeText3658Len2() + AbStatConst.SUB + (string)StringDecoder.DecodeText3660Len2());

            try
            {
                appMutex = new Mutex(false, AbComConst.MUTEX_NAME);
                // A timeout of 0 means no waiting: if another process already holds the mutex of
                // this name, WaitOne returns false at once.
                if (appMutex.WaitOne(0, false) == false)
                {
                    // bMutex is still false, so the finally block skips ReleaseMutex, which would
                    // throw on a mutex this process does not own.
                    return;
                }
                bMutex = true;

                // ログ初期化
                consoleSetting = new ConsoleSetting();
                // This failure becomes a plain Exception, so it reaches the message-box catch, not
                // the log-based EllerenException path.
                if (consoleSetting.SetLogFile(AbComConst.NT_LOG_ST_LANC) == false)
                {
                    throw new Exception(ActionInfoConst.MSG_NTLOG_INIT_ERROR);
                }

                appInit = new InstallationChecker();
                appInit.setModuleName();
                InitData.Instance.LogOutInstance = appInit;

                // 起動パラメータによる初期化
                if (appInit.ArgNativeInitilize(AbComConst.NT_LOG_ST_LANC, args) == false)
                {
                    // The finally block still runs: appInit is already set, so END is logged and
                    // FinalizeClientApp runs even though START was never logged.
                    return;
                }
                excep.NtLogOut(1, AbStatConst.START);
                if (appInit.InitilizeClientApp() == false)
                {
                    excep.SetParameter(EllerenException.OUT_MODE_ERRDIALG, ActionInfoConst.MSG_INIT_LAST_ERROR);
                    throw excep;
                }

                // 起動モードの実行
                appExe = new AppModeSelector().CreateAppExecute();
                // The message includes InitData.Instance.ModeElleren, so the log shows which mode
                // value had no matching executor.
                if (appExe == null)
                {
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, String.Format(AbStatConst.MODE_SELECT_ERR, InitData.Instance.ModeElleren));
                    throw excep;
                }
                // processFinish runs even when initializeApp fails, and the result of processStart
                // is not checked.
                if (appExe.initializeApp() == true)
                {
                    appExe.processStart();
                }
                appExe.processFinish();
            }
            catch (EllerenException exElleren)
            {
                exElleren.NtOutwithMode();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ActionInfoConst.MSG_COM_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // appInit is null only when the mutex or logging step ended the run, so there is
                // nothing to finalize.
                if (appInit != null)
                {
                    excep.NtLogOut(1, AbStatConst.END);
                    appInit.FinalizeClientApp();
                }
                if (bMutex == true)
                {
                    appMutex.ReleaseMutex();
                }
            }
        }
    }
}
