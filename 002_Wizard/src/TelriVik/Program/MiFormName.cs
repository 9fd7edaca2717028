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
        public static string getTitle(this MiFormName name)
        {
            return name.ToString();
        }
    }

    /// <summary>
    /// ログ出力用の開始・終了メッセージ
    /// </summary>
    public static class MiDEBUGMSG
    {
        public static readonly string STARTSUB = "Start--->";
        public static readonly string ENDSUB = "End <---";
    }
}
