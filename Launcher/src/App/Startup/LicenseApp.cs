/*
 * Starts the external program for license mode and reports whether it started. The executable path
 * is the AppConfig base path, then a decoded segment, then the decoded executable name. The
 * argument string is two AppConfig formats filled with the RLP and web arguments from InitData.
 * Failures are logged or shown in a dialog and are not rethrown. The result is true only when
 * base.execute returned 1.
 */
using System;

using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using TelriVik.Launcher;
namespace App.Startup
{
    class LicenseApp : AbAppExecute
    {
        /////////////////////////////////////////////////////////////////
        //
        //  Private Member
        //
        /////////////////////////////////////////////////////////////////

        private string className = "AppLic";
        /// <summary>
        /// Decoded once, when the type is initialized, and shared by all instances.
        /// </summary>
        private static string exeName = (string)StringDecoder.DecodeText2204Len36();

        /////////////////////////////////////////////////////////////////
        //
        //  OverRide Method
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// Execute RIP 処理
        /// </summary>
        /// <returns></returns>
        public override bool processStart()
        {
            string exeFileName;     //実行ファイル名称
            string argStr;          // 引数文字列
            int    ret = 0;            // 戻り値

            EllerenException   excep = new EllerenException(className + AbStatConst.SUB + "processStart");

            try
            {
                excep.NtLogOut(1, AbStatConst.START);

                exeFileName = AppConfig.GetInstance().br() + (string)StringDecoder.DecodeText3154Len10() + exeName;
                argStr  = String.Format(AppConfig.RlpArgFormat, InitData.Instance.ArgRegRLP);

                // The web argument is appended after the RLP argument, so their order on the
                // command line is fixed.
                argStr += String.Format(AppConfig.ag, InitData.Instance.ArgRegWeb);
                ret = base.execute(exeFileName, argStr,null,true,false);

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

            // ret starts at 0, so any exception before execute finishes makes the method return
            // false.
            if (ret != 1)
            {
                return false;
            }

            return true;
        }
    }
}
