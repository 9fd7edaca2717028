/*
 * Configures one model with the two-type switch flag, an initialize-operation image and the error
 * pages. The constructor registers the model name and StringTable.GetText142 via InitializeCondition.
 * SetCondition then sets these values, all keyed by conditionCode.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model300000 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model300000(string modelName)
        {
            base.InitializeCondition(modelName, (string)StringTable.GetText142());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        private void ApplyConditionSettings()
        {
            // Ⅰ－２．エラー情報通知
            IsSwichButton_2Type = true;
            // Of the models here, only this one assigns InitializeOperation, and it leaves
            // PropPowerSwitch alone. The name is the initialize-image prefix, a StringTable
            // segment and conditionCode, in that order.
            InitializeOperation = FileResourceCtrl.FILE_NAME_IMG_INITIALIZE + StringTable.DecodeSegment063() + conditionCode;
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
        }
    }
}
