/*
 * Holds one model's restart and confirmation page settings. The constructor passes the model name
 * and StringTable.GetText158 to InitializeCondition. SetCondition fills only the three
 * error-information page names and leaves every other inherited setting untouched.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model020301 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model020301(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText158());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// Every page name is a FileResourceCtrl prefix followed by conditionCode. A null code
        /// yields the bare prefix.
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
