/*
 * Holds one model's page settings for the restart and update-confirmation steps. The constructor
 * passes the model name and StringTable.GetText159 to InitializeCondition, and SetCondition then fills
 * the three inherited error-information page names.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model010501 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model010501(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText159());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// Each page name is its FileResourceCtrl prefix plus conditionCode. A null conditionCode
        /// would leave only the prefix, because string concatenation treats null as empty.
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
