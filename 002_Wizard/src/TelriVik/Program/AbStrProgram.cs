namespace TelriVik.Program
{
    /// <summary>
    /// プログラムダウンロードの画面で使う固定文字列(フォント名、コントロール名、ローカライズキー)
    /// </summary>
    public abstract class AbStrProgram
    {
        public static readonly string strMSGothic_10 = "MS Gothic";
        public static readonly string strLabelPageMsg1 = "labelPageMsg1";
        public static readonly string strPageMsg1 = "labelPageMsg1";
        public static readonly string strWzdPanelPageSelect = "WzdPanelPageSelect";
        public static readonly string strColName_No = "ColName_No";
        public static readonly string strColName_LinkName = "ColName_LinkName";
        public static readonly string strColName_IconFilePath = "ColName_IconFilePath";
        public static readonly string strLinkHeader = "LinkHeader";
        public static readonly string strLinkOutText = "LinkOutText";
        public static readonly string stronoffHeader = "onoffHeader";
    }
}
