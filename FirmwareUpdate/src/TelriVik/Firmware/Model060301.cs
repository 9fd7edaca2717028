/*
 * Configures one model with two flags and the usual error pages. The constructor registers the
 * model name and StringTable.GetText151 via InitializeCondition. SetCondition sets IsSubPBC_Firmware,
 * the three conditionCode-based page names and IsEnterButton_AutoRestart.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model060301 : AbCondition
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="modelName">対象商品名</param>
        public Model060301(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.GetText151());
        }

        /// <summary>
        ///     条件ごとの設定を行う
        /// </summary>
        public override void SetCondition()
        {
            ApplyConditionSettings();
        }
        /// <summary>
        /// Of the models here, only this one sets IsSubPBC_Firmware. It is set to true alongside
        /// the page names, and IsEnterButton_AutoRestart is also turned on at the end.
        /// </summary>
        private void ApplyConditionSettings()
        {
            // Ⅰ－２．エラー情報通知
            IsSubPBC_Firmware = true;
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;

            // Ⅰ－４．その他
            IsEnterButton_AutoRestart = true;

        }


    }
}
