namespace NorreRa.ActionInfo
{
    /// <summary>アクション情報基底クラス</summary>
    public class AbActionInfo
    {
        //*************************************
        // Public メソッド
        //*************************************
        /// <summary>コンストラクタ</summary>
        public AbActionInfo()
        {
            // 処理無し
        }
    }

    
}
