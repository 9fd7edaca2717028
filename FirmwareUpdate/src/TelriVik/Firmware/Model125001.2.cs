/*
 * Model condition for Model125001. The constructor passes the model name and a fixed code to
 * InitializeCondition, and SetCondition turns on the two-type switch button.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware {
	/// <summary>
	/// モデル125001
	/// </summary>
	public class Model125001 : AbCondition {

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="modelName">モデル名</param>
		public Model125001(string modelName) {
			this.InitializeCondition(modelName, StringTable.StringAt11500Length12());
		}


		/// <summary>
		/// 条件の設定
		/// </summary>
		public override void SetCondition() {
			// 「更新ボタン」と「再起動ボタン」の仕様は共通です。
			this.IsSwichButton_2Type            = true;
			// Each error-info page name is a FileResourceCtrl base name with conditionCode
			// appended.
			this.ReStart1_ErrInfopage           = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
			this.ConfirmUpdate_ErrInfopage      = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
			this.ReStart2_ErrInfopage           = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
		}
	}
}
