/*
 * Sets up the condition for CONDITION_CODE.B_04_TO. Construction runs the shared setup through
 * InitializeCondition, and SetCondition only fills the three error-information page names from
 * conditionCode, so the two-switch-type flag keeps its default of false.
 */
using SolmeBex;

namespace TelriVik.Firmware
{
	/// <summary>
	/// モデルCの04以降
	/// </summary>
	public  class Model020301 : AbCondition
	{
		/// <summary>
		/// 固有コンストラクタ
		/// </summary>
		public
						Model020301(string modelName) 
		{
			// 共通のコンストラクタ呼出
			InitializeCondition(modelName, CONDITION_CODE.B_04_TO);
		}

		/// <summary>
		/// 条件別設定値読込
		/// </summary>
		public override void SetCondition()
		{
			//異常情報格納ファイル
			Model020301_Set_Condition(this);
		}

		/// <summary>
		/// 条件別設定値読込
		/// </summary>
		private static void Model020301_Set_Condition(AbCondition IobjThisData)
		{
			//異常情報格納ファイル
			IobjThisData.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + IobjThisData.conditionCode;
			// These follow the same rule as the restart-1 page: a fixed FileResourceCtrl prefix
			// plus the code set in the constructor.
			IobjThisData.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + IobjThisData.conditionCode;
			IobjThisData.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + IobjThisData.conditionCode;
		}

	}
}
