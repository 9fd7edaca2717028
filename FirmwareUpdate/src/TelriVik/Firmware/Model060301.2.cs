/*
 * Condition profile for another model, initialized with its own condition code constant.
 * SetCondition builds the same three code-suffixed error-info page names as Model030201. It also
 * turns on IsSubPBC_Firmware and IsEnterButton_AutoRestart, which that profile leaves unset.
 */
using SolmeBex.Log;


namespace TelriVik.Firmware
{
    /// <summary>
    ///進み状態確認クラス
    /// </summary>
    public class Model060301: AbCondition
    {

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelName">機種名</param>
        public Model060301(string modelName)
        {
			// The condition code chosen here is the model's identity in this profile.
			InitializeCondition(modelName, ProductData.CONDITION_BCODE_POLLUX_LHS);
        }

        #endregion コンストラクタ

        #region Methods

        #region 条件
		/// <summary>
		/// 条件の設定
		/// </summary>
        public override void SetCondition()
        {
			//機種指定
			this.IsSubPBC_Firmware = true;

			//画面エラーコード指定
			this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
			// Same naming rule as the restart page above: base name plus conditionCode.
			this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
			this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
			// Set together with IsSubPBC_Firmware; these two flags are what set this profile
			// apart.
			this.IsEnterButton_AutoRestart = true;
        }
		#endregion 条件
        #endregion Methods
    }
}
