namespace TelriVik.Firmware
{
    /// <summary>
    /// 条件コード
    /// </summary>
    public class CONDITION_CODE
    {
        public const string B = "B";
    }
}
