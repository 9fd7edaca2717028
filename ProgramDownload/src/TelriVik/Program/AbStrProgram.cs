/*
 * Holds the fixed strings for the program-download screens: a font name, control names and
 * localization keys. Each field is set once by a StringDecoder call during type initialization and
 * is read through the type name.
 */
using Wizard;

namespace TelriVik.Program
{
    /// <summary>
    /// プログラムダウンロードの画面で使う固定文字列(フォント名、コントロール名、ローカライズキー)
    /// </summary>
    public abstract class AbStrProgram
    {
        /// <summary>
        /// Uses the same decoder call as the font name in the progress and start pages.
        /// </summary>
        public static readonly string strMSGothic_10 = (string)StringDecoder.DecodeStringAt4068();
        public static readonly string strLabelPageMsg1 = (string)StringDecoder.DecodeStringAt5762();
        public static readonly string strPageMsg1 = (string)StringDecoder.DecodeStringAt5764();
        public static readonly string strWzdPanelPageSelect = (string)StringDecoder.DecodeStringAt5766();
        public static readonly string strColName_No = (string)StringDecoder.DecodeStringAt5768();
        public static readonly string strColName_LinkName = (string)StringDecoder.DecodeStringAt5770();
        public static readonly string strColName_IconFilePath = (string)StringDecoder.DecodeStringAt5772();
        public static readonly string strLinkHeader = (string)StringDecoder.DecodeStringAt5774();
        public static readonly string strLinkOutText = (string)StringDecoder.DecodeStringAt5776();
        public static readonly string stronoffHeader = (string)StringDecoder.DecodeStringAt5778();
    }
}
