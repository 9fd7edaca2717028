/*
 * Provides the shared base for launch-mode executors: a subclass must implement processStart, and
 * may override initializeApp and processFinish, which default to success and to doing nothing. Two
 * helpers serve the subclasses. execute starts an external program, optionally waits for it to
 * exit, and reports the outcome as 1 or 0. GetProgramData reads a program folder from the
 * local-machine registry and stores it in the shared AppConfig instance. Both helpers write start
 * and end entries to the log through an EllerenException built from the class name and method
 * name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using App.Startup;

namespace TelriVik.Launcher
{
    /// <summary>
    /// 起動モードごとの実行クラスの親
    /// </summary>
    abstract class AbAppExecute
    {
        /////////////////////////////////////////////////////////////////
        //
        //  Private Member
        //
        /////////////////////////////////////////////////////////////////

        private string className = "AbAppExecute";

        /////////////////////////////////////////////////////////////////
        //
        //  Public Method
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// 実行前の初期化処理
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        public virtual bool initializeApp()
        {
            // Subclasses that need no preparation keep this default; an override that returns
            // false signals that initialisation failed.
            return true;
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        public abstract bool processStart();

        /// <summary>
        /// 実行後の終了処理
        /// </summary>
        public virtual void processFinish()
        {
        }

        /////////////////////////////////////////////////////////////////
        //
        //  Protected Method
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// プログラムを起動します
        /// </summary>
        /// <param name="exePath">実行ファイル</param>
        /// <param name="args">引数文字列</param>
        /// <param name="workDir">作業フォルダ(null または無いフォルダ:指定なし)</param>
        /// <param name="isWait">true:終了を待つ</param>
        /// <param name="isShell">true:シェルから起動する</param>
        /// <returns>1:成功 0:失敗</returns>
        protected int execute(string exePath, string args, string workDir, bool isWait, bool isShell)
        {
            // Stays 0 unless Process.Start returns a process object. An exception thrown while
            // starting the program is not caught here; it reaches the caller after the finally
            // block has logged the end entry.
            int ret = 0;
            EllerenException excep = new EllerenException(className + AbStatConst.SUB + "execute");

            excep.NtLogOut(1, AbStatConst.START);
            try
            {
                // The full command line is logged before the start, so it is recorded even when
                // starting the program throws.
                excep.NtLogOut(1, exePath + " " + args);
                ProcessStartInfo info = new ProcessStartInfo(exePath, args);
                info.UseShellExecute = isShell;
                // 作業フォルダは、フォルダがあるときだけ指定する
                if (Directory.Exists(workDir) == true)
                {
                    info.WorkingDirectory = workDir;
                }
                // Process.Start can return null when no new process was started, for example when
                // shell execution hands the file to a process that is already running; the result
                // then stays 0 and nothing is waited on.
                Process proc = Process.Start(info);
                if (proc != null)
                {
                    if (isWait == true)
                    {
                        // This blocks the calling thread until the program exits; with isWait
                        // false, the method returns as soon as the program has started.
                        proc.WaitForExit();
                    }
                    // Disposing releases only this handle to the process, so a program that was
                    // not waited on keeps running.
                    proc.Dispose();
                    ret = 1;
                }
            }
            finally
            {
                excep.NtLogOut(1, AbStatConst.END);
            }
            return ret;
        }

        /// <summary>
        /// MIWS情報の取得：RIPのプログラムフォルダを読み込みます
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        protected bool GetProgramData()
        {
            bool ret = false;
            EllerenException excep = new EllerenException(className + AbStatConst.SUB + "GetProgramData");

            try
            {
                excep.NtLogOut(1, AbStatConst.START);
                // RIPのプログラムフォルダ
                StringBuilder binDir = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // Fills binDir from the machine-wide key named by InitData; any status other than
                // NT_SUCCESS counts as failure.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegRLP, AbComConst.REG_KEY_BINDIR, binDir) != AbComConst.NT_SUCCESS)
                {
                    excep.SetParameter(EllerenException.OUT_MODE_ERROUT, AbStatConst.WEB_SRV_INITIALIZE_FAILED_ERR);
                    // Thrown straight to the catch below, which outputs it in the mode set above,
                    // so the caller sees only false and AppConfig is not updated.
                    throw excep;
                }
                // The folder reaches the shared AppConfig only on this path, and ret becomes true
                // only after it has been stored.
                AppConfig.GetInstance().SetProgramFolder(binDir.ToString());
                ret = true;
            }
            catch (EllerenException exp)
            {
                exp.NtOutwithMode();
            }
            finally
            {
                excep.NtLogOut(1, AbStatConst.END);
            }
            return ret;
        }
    }
}
