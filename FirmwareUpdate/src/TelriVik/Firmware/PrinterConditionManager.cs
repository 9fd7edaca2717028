/*
 * Chooses a model-specific condition checker from a model code and holds the chosen one.
 * CreateCondition builds the checker, and SetCondition stores it in PPrinterCondition, which
 * GetCondition returns. Until SetCondition runs, GetCondition returns null.
 */
using RenteLio.Localize;

namespace TelriVik.Firmware
{
    public class PrinterConditionManager : AbConditionManager
    {
        #region <Private変数>
        /// <summary>
        /// 個別機種判断クラス
        /// </summary>
        private AbCondition PPrinterCondition;
        #endregion

        //機種コードによって、作成する機種別判定クラスを分ける
        #region <AbConditionManager メンバー>
        /// <summary>
        /// 機種別判定クラス生成オーバーライド
        /// </summary>
        /// <param name="model">機種コード</param>
        /// <returns>個別機種判定クラス</returns>
        protected override AbCondition CreateCondition(string model)
        {
            AbCondition printerCondition = null;
            // Only an exact, case-sensitive match with LocalizeResource.fw_model_300000 gets
            // Model300000. Every other code, including an empty one, gets Model000000. A null
            // model throws NullReferenceException here.
            if (model.Equals(LocalizeResource.fw_model_300000))
            {
                printerCondition = new Model300000(model);
            }
            else
            {
                printerCondition = new Model000000(model);
            }
            return printerCondition;
        }

        /// <summary>
        /// 機種別判定クラス代入
        /// </summary>
        /// <param name="printercondition">個別機種判定クラス</param>
        protected override void SetCondition(AbCondition printercondition)
        {
            PPrinterCondition = printercondition;
        }
        #endregion


        #region <public ユーティリティメソッド>
        // 機種別判断（プロッパティではなくメソッドにして、実行コストがあることをあらわす）

        /// <summary>
        /// 変換前機種別判定取得
        /// </summary>
        /// <returns></returns>
        public AbCondition GetCondition(AbCondition condition)
        {
            // Returns whatever SetCondition last stored; the argument plays no part in the result.
            return PPrinterCondition;
        }
        #endregion
    }
}
