/*
 * Sets one model's restart and update-confirmation error pages. The constructor passes the model
 * name and StringTable.GetText156 to InitializeCondition. SetCondition assigns the three page names,
 * which all end in conditionCode.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model030201 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model030201(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText156());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// Only these three page fields are set. Switch-related settings and flags keep whatever
        /// values they already hold.
        /// </summary>
        private void ApplyConditionSettings()
        {
            // Ⅰ－２．エラー情報通知
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
        }

    }
}
