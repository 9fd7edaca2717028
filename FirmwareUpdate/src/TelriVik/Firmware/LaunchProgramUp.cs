/*
 * Finds a downloaded update archive, extracts it to a fixed temp folder, and then launches the
 * updater executable found in that folder with a command line built from format strings.
 * checkDLProgram must succeed before UpdaterStart is called. It fills the temp folder that
 * UpdaterStart searches, and it records the archive path in i_fwupdate_file, which
 * getArgBackupPath puts into the -z argument. Neither public method lets an exception escape:
 * failures are logged or shown through EllerenException, and the methods return false or 0.
 */
using System;

using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using RenteLio;
using RenteLio.Initialize;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Archive;

namespace TelriVik.Firmware
{
    class LaunchProgramUp
    {
        /***
         * Firmware updateプログラムから、Updateプログラムを起動するためのクラス。
         * 1.PCから、DLされたUpdateプログラムを探し出す。
         * 2.Updateプログラムの起動準備を行う。
         * 　Updateプログラムが起動できればOK。
         ***/

        private String i_fwupdate_file;
        /// <summary>
        /// Matched exactly as a GetFiles pattern, at any depth under the extraction folder.
        /// </summary>
        private const String moduleName = "AppWebcUpdate.exe";

        // Updateプログラム起動引数のフォーマット
        private static String ARG_REG_WEB = "-w:{0} ";
        /// <summary>
        /// Every format ends in a space so the pieces can be concatenated straight into one
        /// argument string; -z and -p quote their value so a path with spaces stays a single
        /// argument.
        /// </summary>
        private static String ARG_ELLEREN_MODE = "-m:{0} ";
        private static String ARG_BKFILE_ARG = "-z:\"{0}\" ";
        private static String ARG_KEYWORD = "-k:{0} ";
        /// <summary>
        /// Takes no value, so it is used as is rather than through string.Format.
        /// </summary>
        private static String ARG_HIDE = "-h ";
        private static String ARG_THISPATH_ARG = "-p:\"{0}\" ";

        private String i_className = "LaunchProgramUp";
        public LaunchProgramUp()
        {
        }

        //Updateプログラム起動引数の設定
        public String getArgMode()
        {
            // The mode value is a constant, so every launch passes the same -m argument.
            return string.Format(ARG_ELLEREN_MODE, AbComConst.MODE_FWUP_PRG_UP);
        }
        public String getArgEllerenReg()
        {
            // When the web registry key equals the default, the -w argument is left out entirely
            // rather than sent with the default value.
            if (AbComConst.REG_KEY_DEF_WEB == InitData.Instance.ArgRegWeb)
            {
                return "";
            }
            return string.Format(ARG_REG_WEB, InitData.Instance.ArgRegWeb);
        }
        public String getArgBackupPath()
        {
            // Before checkDLProgram succeeds the field is null, and string.Format turns that into
            // -z:"" with an empty path.
            return string.Format(ARG_BKFILE_ARG, i_fwupdate_file);
        }
        public String getArgKeyWord(String key)
        {
            // The key is not quoted, so a value containing spaces would be split into several
            // arguments.
            return string.Format(ARG_KEYWORD, key);
        }

        //　下記ダウンロードファイルの存在するフォルダパスに
        //　Firmwareアップデートのためのファイルが存在するか。
        //   アップデートファイルの解凍
        public Boolean checkDLProgram()
        {
            // Stays false when the download folder is missing or holds no matching file; neither
            // case produces any error output.
            Boolean ret = false;
            EllerenException m = new EllerenException(i_className + "(checkDLProgram)");

            try
            {
                m.NtLogOut(1, "Start--->");

                String fName;
                fName = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
                String fPattern = "*" + AbComConst.UPDATE_FILE_NAME_EXTENSION;

                if (System.IO.Directory.Exists(fName))
                {
                    //検索用ファイルを検索する。
                    String[] f_name = System.IO.Directory.GetFiles(fName, fPattern, SearchOption.TopDirectoryOnly);
                    // Sorting makes the pick deterministic: with several archives present, only
                    // the first in sort order is extracted and used.
                    Array.Sort(f_name);

                    if (f_name.Length > 0)
                    {
                        m.NtLogOut(1, "Update Program exist.");

                        //RLPアーカイブをTEMPフォルダに解凍する。
                        String OutdataFolderName = System.IO.Path.GetTempPath() + AbComConst.UNZIP_TEMP_FOLDER_FIRM_PROG;
                        // Removing the previous extraction keeps UpdaterStart's recursive search
                        // from finding an executable left over from an earlier run.
                        if (System.IO.Directory.Exists(OutdataFolderName))
                        {
                            System.IO.Directory.Delete(OutdataFolderName, true);
                        }
                        if (!RLArchive.UnCompress_rlarp(f_name[0], OutdataFolderName))
                        {
                            // The archive path and target folder are written back to back inside
                            // the brackets, with no separator.
                            fName = string.Format("Can not uncompress.[{0}{1}]", f_name[0], OutdataFolderName);
                            m.SetParameter(EllerenException.OUT_MODE_ERROUT, fName);
                            // Caught by the first catch below, which reports it according to its
                            // mode; ret stays false.
                            throw m;    
                        }

                        // Recorded only after extraction succeeded, so the -z argument always
                        // names an archive that was extracted.
                        i_fwupdate_file = f_name[0];

                        m.NtLogOut(1, "UnCompress ok.");
                        ret = true;
                    }
                }
            }
            catch (EllerenException mEx)
            {
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Other failures, such as IO or access errors while deleting or listing, are shown
                // in a dialog.
                m.SetParameter(ex.Message);
                m.NtErrOutWithDialog();
            }
            finally
            {
                m.NtLogOut(1, "End <---");
            }
            return ret;
        }  

        //　Updateプログラム起動
        //     
        public int UpdaterStart()
        {
            String abPath;
            String oaPath;
            String mode;
            String miwsreg;
            String thispath;
            String backfile;
            String keyword;
            int ret = 0;
            EllerenException m = new EllerenException(i_className + "(UpdaterStart)");

            try
            {
                m.NtLogOut(1, "Start--->");

                Assembly info = System.Reflection.Assembly.GetEntryAssembly();
                // The path of the running executable, passed to the updater as -p.
                oaPath = info.Location;

                //Updateプログラムの実行フォルダを検索
                abPath = System.IO.Path.GetTempPath() + AbComConst.UNZIP_TEMP_FOLDER_FIRM_PROG;
                // If the extraction folder does not exist, GetFiles throws
                // DirectoryNotFoundException, which the general catch shows in a dialog.
                String[] f_name = System.IO.Directory.GetFiles(abPath, moduleName, SearchOption.AllDirectories);
                if (f_name.Length <= 0) {
                    m.SetParameter(EllerenException.OUT_MODE_ERROUT, "verification file is not exist.");
                    throw m;
                }

                //Update exe program 実行パスを作成
                abPath = f_name[0];

                mode = this.getArgMode();
                miwsreg = this.getArgEllerenReg();
                backfile = this.getArgBackupPath();
                keyword = this.getArgKeyWord("miwsupdate");
                thispath = string.Format(ARG_THISPATH_ARG, oaPath);
                // With a non-default key the result reads -m:… -w:… -z:"archive" -k:miwsupdate
                // -p:"exe" -h, each part followed by one space.
                String arg = mode + miwsreg + backfile + keyword + thispath + ARG_HIDE ;

                //Updateプログラム起動（*.exe）
                Process p = new Process();
                // Without the shell, FileName is started directly as an executable.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = false;

                //ModuleFilePath
                p.StartInfo.FileName = abPath;

                //Arguments
                p.StartInfo.Arguments = arg;

                //作業フォルダは指定しない
                p.StartInfo.WorkingDirectory = null;

                //プロセスを起動する新しいウィンドウを開く
                p.StartInfo.CreateNoWindow = false;

                // The updater is not waited for; Dispose releases only this Process object, and
                // the updater keeps running.
                p.Start();
                p.Dispose();
                m.NtLogOut(1, "Update.exe start ok");

                // 1 only after a successful start; every failure path returns the initial 0.
                ret = 1;
            }
            catch (EllerenException mEx)
            {
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                m.SetParameter(ex.Message);
                m.NtErrOutWithDialog();
            }
            finally
            {
                m.NtLogOut(1, "End <---");
            }

            return ret;
        }

    }
}
