/*
 * Unpacks a firmware update archive from the download folder into a temporary folder, then starts
 * the updater executable found there with a built command line. ExtractFirmware picks the first
 * archive matching the expected name in sorted order, clears the temporary folder, extracts into
 * it and keeps the archive path in _version. RunFirmwareUpdate later searches that same temporary
 * folder and passes _version through the path argument, so its result depends on ExtractFirmware
 * having run first. Both methods report failures through EllerenException logging and return a
 * failure value instead of throwing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using RenteLio.Archive;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;

using TelriVik.Firmware;

namespace FirmwareUpdate
{
    class FirmwareUpdater
    {
        private const int LOG_LEVEL = 1;

        private String clsName;
        /// <summary>
        /// Format templates and the executable search pattern, decoded once by the static
        /// constructor and shared by all instances.
        /// </summary>
        private static String STR_UP_EXE;
        private static String STR_Language;
        private static String STR_ArgMode;
        private static String STR_ArgPath;
        private static String STR_ArgName;
        private static String STR_ArgTail;
        private static String STR_ArgFileName;

        /// <summary>
        /// Holds the full path of the archive last extracted, not a number. It is null until
        /// ExtractFirmware succeeds and is read by BuildPathArgument.
        /// </summary>
        private String _version;

        static FirmwareUpdater()
        {
            STR_UP_EXE = (string)StringTable.DecodeText0122();
            STR_Language = (string)StringTable.DecodeText0132();
            STR_ArgMode = (string)StringTable.DecodeText0142();
            STR_ArgPath = (string)StringTable.DecodeText0152();
            STR_ArgName = (string)StringTable.DecodeText0162();
            STR_ArgTail = (string)StringTable.DecodeText0172();
            STR_ArgFileName = (string)StringTable.DecodeText0182();
        }

        public FirmwareUpdater()
        {
            clsName = (string)StringTable.DecodeText0282();
        }

        public String BuildModeArgument()
        {
            return String.Format(STR_ArgMode, AbComConst.MODE_FWUP_PRG_UP);
        }

        public String BuildWebArgument()
        {
            // When the web setting equals the default key, no language argument is produced, and
            // the empty string drops out of the concatenated command line.
            if (AbComConst.REG_KEY_DEF_WEB == InitData.Instance.ArgRegWeb)
            {
                return "";
            }

            return String.Format(STR_Language,
                            InitData.Instance.ArgRegWeb);
        }

        public String BuildPathArgument()
        {
            return String.Format(STR_ArgPath, _version);
        }

        public String BuildNamedArgument(String s)
        {
            return String.Format(STR_ArgName, s);
        }

        /// <summary>
        /// Returns true only when a matching archive was found and extracted. A missing download
        /// folder or no match returns false without an error report.
        /// </summary>
        public bool ExtractFirmware()
        {
            bool ret = false;

            // ログ用クラス生成
            EllerenException me = 
              new EllerenException(clsName + (string)StringTable.DecodeText0232());

            try
            {
                //ログ　
                me.NtLogOut(LOG_LEVEL, 
                  (string)StringTable.DecodeText005());

                //  ファームウェア配置フォルダ特定
                String targetDir = 
                  FileResourceCtrl.Instance.GetFolderNamePath(
                  FileResourceCtrl.FolderID.fdDownload);
  
                // ファイル名特定
                String targetFile = (string)StringTable.DecodeText0242()
                                  + AbComConst.UPDATE_FILE_NAME_EXTENSION;

                // ファームウェア配置フォルダに存在する場合は一時展開先フォルダへ展開
                if (Directory.Exists(targetDir))
                {
                    // targetFile is used as a search pattern, and only the folder itself is
                    // searched, not its subfolders.
                    String[] files = Directory.GetFiles(
                                      targetDir,
                                      targetFile,
                                      SearchOption.TopDirectoryOnly);

                    // Sorting makes the choice repeatable: with two matches, files[0] is the one
                    // that sorts first, and only that one is extracted.
                    Array.Sort(files);
                
                    if (files.Length > 0)
                    {
                        me.NtLogOut(LOG_LEVEL, 
                          (string)StringTable.DecodeText0252());
               
                        String unzipDir =
                            Path.GetTempPath()
                          + AbComConst.UNZIP_TEMP_FOLDER_FIRM_PROG;

                        // The old temporary folder is removed first because RunFirmwareUpdate
                        // searches it recursively and could otherwise find an executable left by
                        // an earlier extraction.
                        if (Directory.Exists(unzipDir) == true)
                        {
                            // 一時展開先フォルダ削除
                            Directory.Delete(unzipDir, true);
                        }

                        // A false result from the extractor is turned into an error carrying the
                        // archive and target paths.
                        if (RLArchive.UnCompress_rlarp(files[0], unzipDir)
                            == false)
                        {
                            // エラー
                            String str = 
                              String.Format((string)StringTable.DecodeText0262(), 
                              files[0], unzipDir);
                            me.SetParameter(EllerenException.OUT_MODE_ERROUT, 
                            str);

                            // Throws the logging object itself so the EllerenException handler below
                            // reports it with the error mode set just above.
                            throw me;
                        }

                        // Recorded only after extraction succeeded, so a failed run leaves the
                        // earlier value in place.
                        _version = files[0];

                        me.NtLogOut(LOG_LEVEL,
                          (string)StringTable.DecodeText0272());

                        ret = true;
                     }
                }
            }
            catch (EllerenException mi)
            {
                mi.NtOutwithMode();
            }
            catch (Exception ex)
            {
                me.SetParameter(ex.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LOG_LEVEL, 
                    (string)StringTable.DecodeText006());
            }

           return ret;
        }

        /// <summary>
        /// Returns 1 once the updater process has been started and 0 on any failure; it does not
        /// wait for the updater to finish.
        /// </summary>
        public int RunFirmwareUpdate()
        {
            // ログ用クラス生成
            int ret = 0;
            EllerenException me = 
              new EllerenException(clsName + (string)StringTable.DecodeText0192());

            try
            {
                // ログ出力
                me.NtLogOut(LOG_LEVEL, 
                  (string)StringTable.DecodeText005());

                // 実行ファイル名検索
                Assembly appAssembly = Assembly.GetEntryAssembly();

                // Location is the entry assembly's file path, not its folder, and the file-name
                // argument passes it on.
                String appDir = appAssembly.Location;

                String unzipDir =
                    Path.GetTempPath()
                  + AbComConst.UNZIP_TEMP_FOLDER_FIRM_PROG;

                // Searches all subfolders of the temporary folder. If that folder does not exist,
                // GetFiles throws and the general handler shows an error dialog.
                String[] files = Directory.GetFiles(unzipDir,
                                                    STR_UP_EXE,
                                                    SearchOption.AllDirectories);

                #region "実行ファイルが存在しない場合"
                if (files.Length <= 0)
                {
                    // 実行ファイルが存在しない場合
                    me.SetParameter(
                    EllerenException.OUT_MODE_ERROUT, (string)StringTable.DecodeText0202());
                    throw me;
                }
                #endregion

                #region  "データ取得"
                // Takes the first match in the order GetFiles returns, without sorting.
                String filename = files[0];

                String mode = BuildModeArgument();
                String web = BuildWebArgument();
                String path = BuildPathArgument();
                String name = BuildNamedArgument((string)StringTable.DecodeText0212());
                String file = String.Format(STR_ArgFileName, appDir);

                // Concat adds no separators, so spacing and quoting between arguments must come
                // from the templates. The order is mode, web, path, name, file, then the tail.
                String settingpath = String.Concat(mode,
                      web,
                      path,
                      name,
                      file,
                      STR_ArgTail);

                // 実行ファイル起動
                Process ext = new Process();
                // UseShellExecute must be false for RedirectStandardOutput to be allowed. The
                // output is not redirected, since nothing here reads it.
                ext.StartInfo.UseShellExecute = false;
                ext.StartInfo.RedirectStandardOutput = false; 
                ext.StartInfo.FileName = filename;
                ext.StartInfo.Arguments = settingpath;
                // With no working directory set, the updater starts in this process's current
                // directory.
                ext.StartInfo.WorkingDirectory = null;
                ext.StartInfo.CreateNoWindow = false;
                // Dispose only releases the Process object's handle; the started updater keeps
                // running on its own.
                ext.Start();
                ext.Dispose();
                #endregion

                me.NtLogOut(LOG_LEVEL, 
                (string)StringTable.DecodeText0222());
                // Reached only after Start returned without throwing.
                ret = 1;
            }
            catch (EllerenException me2)
            {
                me2.NtOutwithMode();
            }
            catch (Exception e3)
            {
                me.SetParameter(e3.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                me.NtLogOut(LOG_LEVEL, 
                (string)StringTable.DecodeText006());
            }

            return ret;
        }
    }
}
