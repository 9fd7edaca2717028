/*
 * Launches the license tool's license-information screen by running an executable from the tool's
 * install folder with a space-separated argument string, and reports success only when the launch
 * call returns 1. The folder comes from AppConfig, so SetUpWebRegistration must have stored it
 * first.
 */
using System;

using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using TelriVik.Launcher;
namespace App.Startup
{
    /// <summary>
    /// ライセンスツールのライセンス情報画面を起動します
    /// </summary>
    class AgLicensePageApp : AbAppExecute
    {
        /////////////////////////////////////////////////////////////////
        //
        //  Private Member
        //
        /////////////////////////////////////////////////////////////////

        private string className = (string)StringDecoder.DecodeText3654Len2();
        private static string exeName = (string)StringDecoder.DecodeText2204Len36();

        /////////////////////////////////////////////////////////////////
        //
        //  OverRide Method
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// Execute ライセンス情報画面 処理
        /// </summary>
        /// <returns></returns>
        public override bool processStart()
        {
            string exeFileName;     //実行ファイル名称
            string argStr;          // 引数文字列
            // Starts at 0, so an exception thrown before execute runs leaves the method returning
            // false.
            int    ret = 0;            // 戻り値

            EllerenException   excep = new EllerenException(className + AbStatConst.SUB + (string)StringDecoder.DecodeText3656Len2());

            try
            {
                excep.NtLogOut(1, AbStatConst.START);

                // LicenseApp と同じライセンスツールを、画面の起動モードを付けて起動する
                exeFileName = AppConfig.GetInstance().br() + (string)StringDecoder.DecodeText3154Len10() + exeName;
                // Arguments are added in this order: mode, RLP key, tool key. Each fragment ends
                // in a space, so plain concatenation keeps them apart.
                argStr  = AppConfig.GetInstance().bb(AbComConst.MODE_AGLICENSEPAGE);
                argStr += String.Format(AppConfig.RlpArgFormat, InitData.Instance.ArgRegRLP);
                argStr += String.Format(AppConfig.ag, InitData.Instance.ArgRegWeb);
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
                // Runs on success and on failure, so the start log line always has a matching end
                // line.
                excep.NtLogOut(1, AbStatConst.END);
            }

            // Only 1 counts as success. Any other result returns false, including the 0 left
            // behind after a caught exception.
            if (ret != 1)
            {
                return false;
            }

            return true;
        }
    }
}
