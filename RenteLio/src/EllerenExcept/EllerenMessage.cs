namespace RenteLio.EllerenExcept
{
    /// <summary>
    /// ログ出力の定型メッセージ
    /// </summary>
    public class EllerenMessage
    {
        /// <summary>処理開始</summary>
        public const string MIWSMSG_LOGSTART = "Start--->";

        /// <summary>処理終了</summary>
        public const string MIWSMSG_LOGEND = "End <---";
    }
}
