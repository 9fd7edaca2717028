namespace TelriVik.Firmware
{
    /// <summary>
    /// 状態管理クラス
    /// </summary>
    public abstract class AbConditionManager
    {

	    /// <summary>
        /// 状態生成処理
        /// </summary>
        /// <param name="conditionName">状態名</param>
        protected abstract AbCondition CreateConditionInstance(string conditionName);


        /// <summary>
        /// 状態をセット
        /// </summary>
        /// <param name="condition">状態</param>
        protected abstract void RegisterCondition(AbCondition condition);


        /// <summary>
        /// 状態を生成
        /// </summary>
        /// <param name="conditionName">状態名</param>
        public AbCondition create(string conditionName)
        {
            // The instance is registered before SetCondition runs, so the manager already holds it
            // as current even if SetCondition throws; subclasses supply both steps.
            AbCondition condition = this.CreateConditionInstance(conditionName);
            this.RegisterCondition(condition);
            condition.SetCondition();
            return condition;
        }


    }
}
