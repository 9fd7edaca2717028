/*
 * Starts a download program that sits in the same folder as the launcher's own assembly. It passes
 * the RLP and Web registration values from InitData, formatted through AppConfig. The public
 * constructor fixes the log tag and ProgramDownload.exe. The protected one lets ProfileDownloadApp
 * supply its own tag and ProfileDownload.exe while reusing processStart unchanged. processStart
 * logs START, builds the path and arguments, and hands them to base.execute. It logs END in
 * finally and returns true only when execute returns 1.
 */
using System;
using System.IO;

using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using TelriVik.Launcher;
namespace App.Startup
{
    /// <summary>
    /// プログラムダウンロードを起動します
    /// </summary>
    class ProgramDownloadApp : AbAppExecute
    {
        /////////////////////////////////////////////////////////////////
        //
        //  Private Member
        //
        /////////////////////////////////////////////////////////////////

        private string className;
        private string exeName;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgramDownloadApp() : this((string)StringDecoder.DecodeText3662Len2(), "ProgramDownload.exe")
        {
        }

        /// <summary>
        /// 起動するプログラムを指定します(ProfileDownloadApp)
        /// </summary>
        protected ProgramDownloadApp(string pr_className, string pr_exeName)
        {
            // className is used only as the prefix of the log and exception tag in processStart.
            className = pr_className;
            // exeName is joined to the launcher's folder with Path.Combine, so a relative name
            // resolves there, while a rooted path would replace the folder entirely.
            exeName = pr_exeName;
        }

        /////////////////////////////////////////////////////////////////
        //
        //  OverRide Method
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// Execute ダウンロードプログラム 起動処理
        /// </summary>
        /// <returns></returns>
        public override bool processStart()
        {
            string exeFileName;     //実行ファイル名称
            string argStr;          // 引数文字列
            int    ret = 0;            // 戻り値

            // The tag is className, AbStatConst.SUB and a decoded one-character method part, so
            // each subclass's START and END entries carry its own name.
            EllerenException   excep = new EllerenException(className + AbStatConst.SUB + (string)StringDecoder.DecodeText3656Len2());

            try
            {
                excep.NtLogOut(1, AbStatConst.START);

                // ランチャーと同じフォルダのプログラム
                exeFileName = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), exeName);
                // The RLP argument comes first and the Web argument is appended after it, so their
                // order in the command line is fixed.
                argStr  = String.Format(AppConfig.RlpArgFormat, InitData.Instance.ArgRegRLP);

                argStr += String.Format(AppConfig.ag, InitData.Instance.ArgRegWeb);
                // The fourth argument is false, as in the RIP launch and unlike the license
                // launch.
                ret = base.execute(exeFileName, argStr,null,false,false);

            }
            catch (EllerenException exp)
            {
                exp.NtOutwithMode();
            }
            catch (Exception ex)
            {
                excep.SetParameter(ex.Message);
                excep.NtErrOutWithDialog();
            }
            finally
            {
                excep.NtLogOut(1, AbStatConst.END);
            }

            // ret is still 0 if either catch ran, so any exception makes processStart return
            // false.
            if (ret != 1)
            {
                return false;
            }

            return true;
        }
    }
}
