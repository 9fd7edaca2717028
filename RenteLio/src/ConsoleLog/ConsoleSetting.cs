using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RenteLio.XmlParam;

namespace RenteLio.ConsoleLog
{
    /// <summary>
    /// Redirects everything written through Console to a per-application log file.
    /// </summary>
    public class ConsoleSetting
    {
        /// <summary>
        /// Format string with {0} for the application ID. It is read once per process by the static
        /// constructor.
        /// </summary>
        private static String logFileName;

        /// <summary>
        /// Log file writer opened by the last successful call, and the Console output it replaced.
        /// </summary>
        private static StreamWriter currentWriter;
        private static TextWriter originalOut;

        static ConsoleSetting()
        {
            logFileName = XmlParamReader.GetLogFileName();
        }

        public ConsoleSetting()
        {
        }

        public Boolean SetLogFile(int pr_appID)
        {
            Boolean int_flg = false;
            String lo_moduleName = null;
            String ls_appID = null;
            String ls_logFile = null;

            try
            {
                //モジュール名取得
                Assembly lo_exe = Assembly.GetExecutingAssembly();
                // Index 0 is safe because an assembly always has at least its manifest module.
                Module[] lo_modules = lo_exe.GetModules(false);
                Module lo_module = lo_modules[0];
                lo_moduleName = Path.GetDirectoryName(lo_module.FullyQualifiedName);

                //フォーマット文字列からログファイル名を生成
                ls_appID = String.Format(logFileName, pr_appID);

                //ログファイルフルパスの生成
                ls_logFile = String.Format(XmlParamReader.GetLogFileFullpath(), lo_moduleName, ls_appID);

                //ログファイル生成
                if (currentWriter != null)
                {
                    Console.SetOut(originalOut);
                    currentWriter.Close();
                    currentWriter = null;
                }
                StreamWriter  lo_writer = new StreamWriter(ls_logFile);
                // AutoFlush keeps lines on disk even if the process ends without closing the
                // writer.
                lo_writer.AutoFlush = true;
                // Synchronized lets several threads write log lines without interleaving within a
                // single call.
                TextWriter lo_textWriter = TextWriter.Synchronized(lo_writer);
                // From here on, every Console.WriteLine in the process goes to the file. A later
                // call replaces the target again.
                originalOut = Console.Out;
                Console.SetOut(lo_textWriter);
                currentWriter = lo_writer;
                int_flg = true;
            }
            catch (Exception lo_e)
            {
                // On failure this message goes to the current Console output, which is the original
                // one if a previous log file was already closed, and false is returned.
                Console.WriteLine(XmlParamReader.GetErrCatchMessage() + lo_e.Message + XmlParamReader.GetErrCatchMessage2());
            }

            return int_flg;
        }
    }
}
