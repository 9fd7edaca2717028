/*
 * Declares an empty public class whose only member is a parameterless constructor that does
 * nothing.
 */
namespace RenteLio.ActionInfo
{
    public class AbActionInfo
    {
        #region コンストラクタ

        /// <summary>
        /// AbActionInfoクラスコンストラクタ
        /// </summary>
        public AbActionInfo()
        {
        }

        #endregion コンストラクタ
    }
}
