/*
 * Condition profile for one model. The constructor passes a fixed condition code constant to
 * InitializeCondition. SetCondition names the three error-info pages by appending conditionCode to
 * each base page name. Unlike Model060301, it sets no model or auto-restart flags here.
 */
using SolmeBex.Log;


namespace TelriVik.Firmware
{
    /// <summary>
    ///進み状態確認クラス
    /// </summary>
    public class Model030201: AbCondition
    {

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelName">機種名</param>
        public Model030201(string modelName)
        {
			InitializeCondition(modelName, ProductData.CONDITION_BCODE_POLLUXII_RHS);
        }

        #endregion コンストラクタ

        #region Methods

        #region 条件
        /// <summary>
        /// 条件の設定
        /// </summary>
        public override void SetCondition()
        {
			//画面エラーコード指定
			this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
			// Appending the code gives each model its own page for every step; the RESTART1,
			// CONFIRMUPDATE and RESTART2 bases differ only by their prefix.
			this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
			this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
        }
		#endregion 条件
        #endregion Methods
    }
}
