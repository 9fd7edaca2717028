/*
 * Keeps the strings for localization and locale handling in one lazily created shared instance.
 * These cover how literal file names are built, the comment marker, separators and keys of the
 * locale file, function names for log entries, and error texts. Every value is a public,
 * non-readonly instance field, so an assignment made through getInstance is seen by every later
 * caller.
 */
namespace RenteLio.XmlParam
{
    /// <summary>
    /// ローカライズ・ロケール処理で使用するパラメータクラス
    /// </summary>
    public class XmlParams
    {
        /// <summary>
        /// Set on the first getInstance call and then reused for the rest of the process.
        /// </summary>
        private static XmlParams instance;

        /// <summary>クラス名（リテラルファイル名）</summary>
        public string strClassName = "Literal";

        /// <summary>フォルダ区切り</summary>
        public string FOLDER_SLASH = "\\";

        /// <summary>ファイル名と言語の区切り</summary>
        public string FOLDER_LANGR = "_";

        /// <summary>リテラルファイルの拡張子</summary>
        public string RES_EXET = ".lang";

        /// <summary>ファイル無しエラー {0}:クラス名 {1}:関数名 {2}:対象 {3}:ファイル名</summary>
        public string ERRLOC_CHECKERR = "{0}.{1}: {2} {3} not found.";

        /// <summary>ファイル無しエラーの対象</summary>
        public string ERRLOC_TARGET = "literal file";

        /// <summary>コンソール出力：例外メッセージの前</summary>
        public string EXP_RES_LOAD_ERR = "Exception: ";

        /// <summary>改行</summary>
        public string NEW_LINE = "\n";

        /// <summary>ロケールの既定値</summary>
        public string REG_KEY_DEF_PRG = "en";

        /// <summary>関数名</summary>
        public string GETPROCID = ".GetProcID";
        /// <summary>
        /// Each function name begins with a dot so it can follow a class name directly:
        /// strClassName plus GETLOCALEID gives "Literal.GetLocaleID".
        /// </summary>
        public string GETLOCALEID = ".GetLocaleID";
        public string GETLOCALELIST = ".GetLocaleList";
        public string CONVROCALEID = ".ConvertRocaleID";

        /// <summary>ログ：関数開始</summary>
        public string sIN = "START";

        /// <summary>ログ：関数終了</summary>
        public string sOUT = "END";

        /// <summary>ロケールファイル：フォルダ</summary>
        public string LOC_DIRECTORY = "\\Language\\";

        /// <summary>ロケールファイル：ファイル名</summary>
        public string LOC_FILE_NAME = "Locale.txt";

        /// <summary>ロケールファイル：コメント行</summary>
        public string LOC_COMMENT = "#";

        /// <summary>ロケールファイル：キーと値の区切り</summary>
        public string LOC_SEP = "=";

        /// <summary>ロケールファイル：ロケールの区切り</summary>
        public string LOC_LOCALE_SEP = ",";

        /// <summary>ロケールファイル：キー</summary>
        public string LOC_LOCALE = "LOCALE";
        /// <summary>
        /// Further keys of the locale file, in the same upper-case form as LOC_LOCALE.
        /// </summary>
        public string LOC_PROGRAM = "PROGRAM";
        public string LOC_PROFILE = "PROFILE";
        public string LOC_FIRMWARE = "FIRMWARE";

        /// <summary>エラーメッセージ</summary>
        public string MSG_VARGET = "Failed to read the install folder of key ";
        /// <summary>
        /// Ends with a space so a file path can be appended straight after it.
        /// </summary>
        public string LOC_MSG_NOFILE_ERR = "Locale file not found: ";
        public string LOCLIST_MSG_ERR = "The locale list is empty.";

        /// <summary>
        /// Private so that the only way to get an object is getInstance.
        /// </summary>
        private XmlParams()
        {
        }

        /// <summary>
        /// インスタンスを返す
        /// </summary>
        public static XmlParams getInstance()
        {
            // On the first call the field is null and an instance is created; every later call
            // returns that same object.
            if (instance == null)
            {
                instance = new XmlParams();
            }
            return instance;
        }
    }
}
