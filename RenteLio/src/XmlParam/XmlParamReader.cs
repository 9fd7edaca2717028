/*
 * Holds fixed format strings for console logging: a log file name pattern that takes an
 * application ID, a pattern that joins a folder and a file name, and the text placed before and
 * after an exception message.
 */
namespace RenteLio.XmlParam
{
    /// <summary>
    /// コンソールログ設定で使用するパラメータクラス
    /// </summary>
    public class XmlParamReader
    {
        /// <summary>ログファイル名 {0}:アプリケーションID</summary>
        public static string GetLogFileName()
        {
            return "Console{0}.log";
        }

        /// <summary>ログファイルフルパス {0}:フォルダ {1}:ファイル名</summary>
        public static string GetLogFileFullpath()
        {
            // The backslash is put between the two arguments, so a folder that already ends in a
            // backslash yields a doubled separator.
            return "{0}\\{1}";
        }

        /// <summary>コンソール出力：例外メッセージの前</summary>
        public static string GetErrCatchMessage()
        {
            return "Exception(";
        }

        /// <summary>コンソール出力：例外メッセージの後</summary>
        public static string GetErrCatchMessage2()
        {
            return ")";
        }
    }
}
