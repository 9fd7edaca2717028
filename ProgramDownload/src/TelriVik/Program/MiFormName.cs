/*
 * Gives each MiFormName value a display title, plus the start and end messages for the log.
 */
using Wizard;

namespace TelriVik.Program
{
    /// <summary>
    /// ログ出力用のクラス名・メソッド名
    /// </summary>
    public enum MiFormName
    {
        ActionInfoProgram,
        GetDownloadInfo,
        GetSelectDownloadInfo,
        GetSelectDownloadVersion
    }

    /// <summary>
    /// MiFormName の表示名
    /// </summary>
    public static class MiFormNameTitle
    {
        private static readonly string[] titles = {
            (string)StringDecoder.DecodeStringAt5754(),
            (string)StringDecoder.DecodeStringAt5756(),
            (string)StringDecoder.DecodeStringAt5758(),
            (string)StringDecoder.DecodeStringAt5760()
        };

        public static string getTitle(this MiFormName name)
        {
            // The enum value is used as the array index, so the order of the enum members must
            // match the order of the titles. An int cast outside 0 to 3 throws
            // IndexOutOfRangeException.
            return titles[(int)name];
        }
    }

    /// <summary>
    /// ログ出力用の開始・終了メッセージ
    /// </summary>
    public static class MiDEBUGMSG
    {
        public static readonly string STARTSUB = (string)StringDecoder.DecodeStringAt2106();
        public static readonly string ENDSUB = (string)StringDecoder.DecodeStringAt1612();
    }
}
