namespace RenteLio.EllerenExcept
{
    /// <summary>
    /// ログ出力レベル
    /// </summary>
    public enum LOG_LEVEL_VALUE
    {
        /// <summary>レベル１</summary>
        LEVEL_01 = 1,
    }
}
