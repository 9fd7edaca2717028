/*
 * Holds one model's error-page settings plus the automatic-restart flag. The constructor passes
 * the model name and StringTable.GetText152 to InitializeCondition. SetCondition sets three page names
 * keyed by conditionCode and sets IsEnterButton_AutoRestart to true.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model060105 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model060105(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText152());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// This follows the same pattern as Model050201: three conditionCode-suffixed page names,
        /// then IsEnterButton_AutoRestart set to true. No switch image or text keys are assigned.
        /// </summary>
        private void ApplyConditionSettings()
        {
            // Ⅰ－２．エラー情報通知
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;

            // Ⅰ－４．その他
            IsEnterButton_AutoRestart = true;

        }
    }
}
