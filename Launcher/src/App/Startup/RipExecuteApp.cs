/*
 * Runs the RIP program in three steps. initializeApp delegates to GetProgramData. processStart
 * searches the temp unzip folder recursively for a file matching a decoded pattern. It then builds
 * a command line from AppConfig pieces and the launcher's own path, and runs that file through
 * base.execute. processFinish removes the test package file if it exists. Errors in processStart
 * are reported and not rethrown, and it returns true only when execute returned 1.
 */
using System;

using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using TelriVik.Launcher;

namespace App.Startup
{
    class RipExecuteApp : AbAppExecute
    {
        /////////////////////////////////////////////////////////////////
        //
        //  Private Member
        //
        /////////////////////////////////////////////////////////////////

        private string className = "AppRIP";
        /// <summary>
        /// Used as the search pattern for Directory.GetFiles, so it is matched against file names.
        /// </summary>
        private static string cacheTempZip = (string)StringDecoder.DecodeText1504Len34();


        /////////////////////////////////////////////////////////////////
        //
        //  OverRide Method
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// Execute RIP 処理
        /// </summary>
        /// <returns></returns>
        public override bool initializeApp()
        {
            // MIWS情報の取得
            return GetProgramData();
        }

        public override bool processStart()
        {
            string exeFileName;     //実行ファイル名称
            string argStr;          // 引数文字列
            string fileName;
            string srcFileName;
            int ret = 0;             // 戻り値


            EllerenException except = new EllerenException(className + AbStatConst.SUB + "processStart");

            try
            {
                except.NtLogOut(1, AbStatConst.START);

                // ランチャーのパス
                System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                // The path of the launcher's own executable, which is passed to the started
                // program through launcherArg.
                srcFileName = entryAssembly.Location;

                // アップデーターのパス
                fileName = System.IO.Path.GetTempPath() + AbComConst.UNZIP_TEMP_FOLDER;
                // Searches subfolders as well. If the folder itself does not exist, GetFiles
                // throws, and the general catch shows an error dialog.
                string[] lists = System.IO.Directory.GetFiles(fileName, cacheTempZip, System.IO.SearchOption.AllDirectories);
                // With no match, the prepared exception is set to error-output mode with the
                // web-server-initialize-failed status. It is thrown and then handled by the
                // EllerenException catch below.
                if(lists.Length <= 0)
                {
                    except.SetParameter(EllerenException.OUT_MODE_ERROUT, AbStatConst.WEB_SRV_INITIALIZE_FAILED_ERR);
                    throw except;
                }
                // When several files match, the first entry returned by GetFiles is executed.
                exeFileName = lists[0];

                string modeArg      = AppConfig.GetInstance().bb(AbComConst.MODE_RIPEXE);
                string folderArg    = AppConfig.GetInstance().bc() + AppConfig.GetInstance().bd();
                string optionArg    = AppConfig.GetInstance().be();
                string settingArg   = AppConfig.GetInstance().bf(AppConfig.GetInstance().bp());
                string extraArg     = AppConfig.GetInstance().bg((string)StringDecoder.DecodeText2030Len20());
                string launcherArg  = String.Format(AppConfig.ak, srcFileName);

                // The order on the command line is mode, option, folder, setting, extra, launcher
                // path and the fixed trailer am. Option comes before folder here, which differs
                // from the order of the declarations above.
                argStr = String.Concat(new string[] {
                                  modeArg,
                                  optionArg,
                                  folderArg,
                                  settingArg,
                                  extraArg,
                                  launcherArg,
                                  AppConfig.am });

                ret = base.execute(exeFileName, argStr,null,false,false);

            }
            catch (EllerenException exp)
            {
                exp.NtOutwithMode();
            }
            catch (Exception ex)
            {
                except.SetParameter(ex.Message);
                except.NtErrOutWithDialog();
            }
            finally
            {
                except.NtLogOut(1, AbStatConst.END);
            }

            // ret stays 0 if the search failed or anything threw, so those cases return false.
            if (ret != 1)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Execute RIP Set 処理
        /// </summary>
        public override void processFinish()
        {
            // The path is read from AppConfig again for the delete. An exception from the delete
            // is not caught here.
            if (System.IO.File.Exists(AppConfig.GetInstance().GetTestPackage()))
            {
                System.IO.File.Delete(AppConfig.GetInstance().GetTestPackage());
            }
        }




    }
}
