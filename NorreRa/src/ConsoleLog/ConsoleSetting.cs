using System;
using System.IO;
using System.Reflection;

using NorreRa.Properties;
namespace NorreRa.ConsoleLog
{
    /// <summary>
    /// ConsoleSetting の概要の説明です。
    /// </summary>
    public class ConsoleSetting
    {
        // ************************************
        //		メンバ変数
        // ************************************

        // ファイル名の書式
        private static string wCsLogAppDir = NorreRa.Properties.Settings.Default.ConsoleSetting_0000;

        // Log file writer opened by the last successful call, and the Console output it replaced.
        private static StreamWriter currentWriter;
        private static TextWriter originalOut;


        /// <summary>
        /// There is no state per instance; the file name format comes from the static setting.
        /// </summary>
        public ConsoleSetting()
        {
        }

        /// <summary>
        /// コンソールログファイルを作る	
        /// </summary>
        /// <remarks>
        /// 前提条件：
        ///   自アセンブリが置かれているフォルダにログファイルを作成できる事。
        /// </remarks>
        /// <returns>true:取得成功 false:取得失敗</returns>

        public bool SetLogFile(int pr_appID)
        {
            // 戻り値
            bool ret = false;

            try
            {
                // 自アセンブリを取得する
                Assembly assembly = Assembly.GetExecutingAssembly();

                // The first module of the executing assembly gives the folder of this DLL, which
                // may differ from the folder of the host executable.
                Module[] modules = assembly.GetModules(false);
                Module thisModule = modules[0];

                // ファイルの完全修飾名
                string path = thisModule.FullyQualifiedName;

                // 自アセンブリが置かれているフォルダ名
                string execLogFolder = Path.GetDirectoryName(path);

                // ファイル名を作る
                string proId = string.Format(wCsLogAppDir, pr_appID);

                // ログファイルのパスを作る
                string logFile = string.Format(NorreRa.Properties.Settings.Default.ConsoleSetting_0001, execLogFolder, proId);

                // ファイルをオープンする。既存の場合は上書きする
                if (currentWriter != null)
                {
                    Console.SetOut(originalOut);
                    currentWriter.Close();
                    currentWriter = null;
                }
                StreamWriter sw = new StreamWriter(logFile);

                // AutoFlush makes each line reach the file at once, so the log survives if the
                // process ends without closing the writer.
                sw.AutoFlush = true;

                // コンソールクラスのバッファをオリジナルへ変更する
                TextWriter tw = TextWriter.Synchronized(sw);

                // The writer stays open until a later call replaces it.
                originalOut = Console.Out;
                Console.SetOut(tw);
                currentWriter = sw;

                ret = true;
            }
            catch (Exception ex)
            {
                // On failure this message goes to the current Console output, which is the original
                // one if a previous log file was already closed.
                Console.WriteLine(Properties.Resources.str_SetLogFile + ex.Message + Properties.Resources.Ko_SetLogFile);
            }

            return ret;
        }

    }
}
