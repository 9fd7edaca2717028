/*
 * A model condition that initializes with its own suffix text and has SetCondition build the names
 * of three error info pages (restart 1, update confirmation, restart 2).
 */
namespace TelriVik.Firmware
{
	using System.Windows.Forms;
	using RenteLio.Util;
	using RenteLio;
	using FirmwareUpdate;

	public class Model060101 : AbCondition
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="modelName"></param>
        public Model060101(string modelName)
        {
			// Only this suffix text sets this class apart from Model010501; the SetCondition body
			// is the same.
			InitializeCondition(modelName, (string)StringTable.DecodeText003());
		}

		/// <summary>
		/// 条件分岐情報セット
		/// </summary>
		public override void SetCondition()
		{
            // Each file name is a shared base name with the base class's conditionCode added to
            // the end.
            this.ReStart1_ErrInfopage =
                FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 +conditionCode;
            this.ConfirmUpdate_ErrInfopage =
                FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;
            this.ReStart2_ErrInfopage =
                FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;
				
		}

	}
}
