/*
 * Unpacks a firmware archive from the download folder into a temp folder, then finds the updater
 * executable inside it and starts it with a command line built from format templates.
 * checkDLProgram must succeed first, because UpdaterStart searches the temp folder it fills and
 * getArgBackupPath reads the archive path it records. Both methods report failures through the log
 * or a dialog and return a flag instead of rethrowing.
 */
using System;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    class FirmwareUpdater
    {
        #region メンバー宣言

        /// <summary>
        /// Prefix for each logging object's name; each method appends its own suffix to it.
        /// </summary>
        private string localString = (string)FirmwareUpdate.StringTable.GetText177();

        /// <summary>
        /// Read once per process and shared by every instance. Most of these are String.Format
        /// patterns, but this one is the file search pattern for the updater, and EXE_NAME is
        /// appended to the command line as it stands.
        /// </summary>
        static string UPDATER_EXE_FILE_NAME = (string)FirmwareUpdate.StringTable.GetText161();
        static string DEF_WEBPATH = (string)FirmwareUpdate.StringTable.GetText162();
        static string ARG_MODE_FORMAT = (string)FirmwareUpdate.StringTable.GetText163();
        static string ARG_BACKUP_FORMAT = (string)FirmwareUpdate.StringTable.GetText164();
        static string ARG_KEYWORD_FORMAT = (string)FirmwareUpdate.StringTable.GetText165();
        static string EXE_NAME = (string)FirmwareUpdate.StringTable.GetText166();
        static string EXE_ARG = (string)FirmwareUpdate.StringTable.GetText167();

        /// <summary>
        /// Full path of the unpacked archive. It stays null until checkDLProgram succeeds, and
        /// String.Format then writes an empty value into the backup pattern.
        /// </summary>
        private string localUpdateFullPath;

        #endregion

        #region コンストラクタ
        public FirmwareUpdater()
        {
        }
        #endregion

        #region メソッド
        public string getArgMode()
        {
            // Always passes MODE_FWUP_PRG_UP, so the updater starts in program-update mode.
            return string.Format(ARG_MODE_FORMAT, RenteLio.ComConst.AbComConst.MODE_FWUP_PRG_UP);
        }
        public string getArgEllerenReg()
        {
            // When the registry web setting equals the default, an empty string is returned and
            // string.Concat leaves that slot out of the command line.
            if (RenteLio.ComConst.AbComConst.REG_KEY_DEF_WEB == RenteLio.Initialize.InitData.Instance.ArgRegWeb)
            {
                return "";
            }
            return string.Format(DEF_WEBPATH, RenteLio.Initialize.InitData.Instance.ArgRegWeb);
        }
        public string getArgBackupPath()
        {
            return string.Format(ARG_BACKUP_FORMAT, this.localUpdateFullPath);
        }
        public string getArgKeyWord(string key)
        {
            return string.Format(ARG_KEYWORD_FORMAT, key);
        }
        #endregion

        /// <summary>
        /// ダウンロードフォルダを検索し、更新プログラムモジュールを検索し、更新プログラムモジュールのフルパスを保有
        /// ファイル名があればtrue、なければfalse
        /// 
        /// ※ダウンロードフォルダが見つからない
        /// ダウンロードフォルダに更新プログラムモジュールが見つからない
        /// 更新プログラムモジュールを見つけても解凍できない
        /// （システムエラー等）
        /// </summary>
        public bool checkDLProgram()
        {
            // Stays false when the folder is missing or nothing matches, and no error is logged in
            // those cases.
            bool isExist = false;

            string downloadFolderPath, serachFileName, unzipFolderName;

            // Writes the log entries and, when thrown, carries the error mode to the handler.
            RenteLio.EllerenExcept.EllerenException excErr = new RenteLio.EllerenExcept.EllerenException(this.localString + (string)FirmwareUpdate.StringTable.GetText172());

            try
            {
                //処理開始ログ
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment006());

                downloadFolderPath = TelriVik.Firmware.FileResourceCtrl.Instance.GetFolderNamePath(TelriVik.Firmware.FileResourceCtrl.FolderID.fdDownload);

                serachFileName = (string)FirmwareUpdate.StringTable.GetText173() + RenteLio.ComConst.AbComConst.UPDATE_FILE_NAME_EXTENSION;
                //ダウンロードフォルダ存在
                if (System.IO.Directory.Exists(downloadFolderPath))
                {

                    //ダウンロードフォルダ中の更新プログラムの検索
                    string[] files;
                    // Only the top level of the download folder is searched.
                    files = System.IO.Directory.GetFiles(downloadFolderPath, serachFileName, System.IO.SearchOption.TopDirectoryOnly);
                    // GetFiles gives no guaranteed order, so the sort keeps the choice of files[0]
                    // the same on every run when several archives match.
                    System.Array.Sort(files);

                    //更新プログラムが見つかります
                    if (files.Length > 0)
                    {

                        //解凍用フォルダ
                        excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.GetText174());

                        unzipFolderName = System.IO.Path.GetTempPath() + RenteLio.ComConst.AbComConst.UNZIP_TEMP_FOLDER_FIRM_PROG;

                        //解凍用フォルダが存在する場合削除
                        if (System.IO.Directory.Exists(unzipFolderName))
                        {
                            // Removes leftovers from an earlier run, so the recursive search in
                            // UpdaterStart cannot pick up a stale updater.
                            System.IO.Directory.Delete(unzipFolderName, true);
                        }

                        //更新プログラムの解凍先は解凍用フォルダ
                        if (!RenteLio.Archive.RLArchive.UnCompress_rlarp(files[0], unzipFolderName))
                        {
                            //解凍できない
                            string msg;
                            msg = string.Format((string)FirmwareUpdate.StringTable.GetText175(), files[0], unzipFolderName);
                            excErr.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, msg);
                            // Throws the logging object itself, so the handler below reports it
                            // with the error mode set just above.
                            throw excErr;
                        }

                        //更新モジュールフルパス
                        this.localUpdateFullPath = files[0];

                        //ファームウェア解凍成功
                        excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.GetText176());

                        //見つかった
                        isExist = true;
                    }
                }

            }
            catch (RenteLio.EllerenExcept.EllerenException e)
            {
                // Reports the error with the output mode that was set before the throw.
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                // Any other failure, such as an I/O or access error, is shown in a dialog and
                // swallowed.
                excErr.SetParameter(e.Message);
                excErr.NtErrOutWithDialog();
            }
            finally
            {
                // The end-of-method log entry is written on success and on failure.
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            return isExist;
        }
        public int UpdaterStart()
        {
            string updaterExeFilePath, argMode, argElleren, argBackupPath, argJpg, unzipFolderPath, argFmLang, argument;
            int isExistExe = 0;

            RenteLio.EllerenExcept.EllerenException excErr = new RenteLio.EllerenExcept.EllerenException(this.localString + (string)FirmwareUpdate.StringTable.GetText168());

            try
            {
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment006());

                //更新プログラムexeのパス
                System.Reflection.Assembly Asm = System.Reflection.Assembly.GetEntryAssembly();
                // Location is the full path of the running executable, not its folder. It is
                // passed to the updater through EXE_ARG.
                string updatexePath = Asm.Location;

                //更新プログラムモジュール実行ファイルのパスを検索
                unzipFolderPath = System.IO.Path.GetTempPath() + RenteLio.ComConst.AbComConst.UNZIP_TEMP_FOLDER_FIRM_PROG;
                string[] strFiles;
                // Searches subfolders as well, because the archive may unpack into nested folders.
                // If the temp folder does not exist, this throws and the general handler reports
                // it.
                strFiles = System.IO.Directory.GetFiles(unzipFolderPath, UPDATER_EXE_FILE_NAME, System.IO.SearchOption.AllDirectories);

                //実行exeが見つからない
                if (strFiles.Length <= 0)
                {
                    excErr.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.GetText169());

                    throw excErr;
                }
                // When several copies match, the first one returned is started.
                updaterExeFilePath = strFiles[0];

                //実行アプリ起動時の引数セット
                argMode = this.getArgMode();
                argElleren = this.getArgEllerenReg();
                argBackupPath = this.getArgBackupPath();
                argJpg = this.getArgKeyWord((string)FirmwareUpdate.StringTable.GetText170());
                argFmLang = string.Format(EXE_ARG, updatexePath);

                // The array order fixes the order of the updater's command line, with EXE_NAME
                // always last.
                string[] strARG = { argMode, argElleren, argBackupPath, argJpg, argFmLang, EXE_NAME };
                argument = string.Concat(strARG);

                System.Diagnostics.Process p = new System.Diagnostics.Process();
                // The executable is started directly with the built argument string, and its
                // output is not redirected because nothing here reads it.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = false;
                p.StartInfo.FileName = updaterExeFilePath;
                p.StartInfo.Arguments = argument;
                p.StartInfo.WorkingDirectory = null;

                p.StartInfo.CreateNoWindow = false;
                p.Start();
                // Dispose only releases the process handle. The updater is not waited on, so 1
                // means it started, not that it finished.
                p.Dispose();

                //プロセスの開始確認
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.GetText171());
                isExistExe = 1;

            }
            catch (RenteLio.EllerenExcept.EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                excErr.SetParameter(e.Message);
                excErr.NtErrOutWithDialog();
            }
            finally
            {
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            // Returns 1 once the updater process has started, or 0 on any failure.
            return isExistExe;
        }
    }
}
