/*
 * Sets up the firmware-update condition for CONDITION_CODE.B. The constructor runs the shared
 * setup through InitializeCondition, and SetCondition then turns on the two-power-switch type and
 * builds three error-information page names from conditionCode, so SetCondition must come after
 * construction.
 */
using SolmeBex;

namespace TelriVik.Firmware
{
	/// <summary>
	/// モデルB
	/// </summary>
	public class Model014001 : AbCondition
	{
		/// <summary>
		/// 固有コンストラクタ
		/// </summary>
		public	Model014001(string modelName)
		{
			// 共通のコンストラクタ呼出
			InitializeCondition( modelName, CONDITION_CODE.B );
		}

		/// <summary>
		/// 条件別設定値読込
		/// </summary>
		public override void SetCondition()
		{
			// ジャグラ2電源スイッチタイプ
			IsSwichButton_2Type = true;

			// Runs after the flag is set; the helper only writes the three error-page names.
			Model014001_Set_Condition(this);
		}

		/// <summary>
		/// 条件別設定値読込
		/// </summary>
		private static void Model014001_Set_Condition(AbCondition IobjThisData)
		{
			//異常情報格納ファイル
			IobjThisData.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + IobjThisData.conditionCode;
			// Each name is a FileResourceCtrl prefix followed by conditionCode; a null code leaves
			// only the prefix.
			IobjThisData.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + IobjThisData.conditionCode;
			IobjThisData.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + IobjThisData.conditionCode;

		}
	}
}
