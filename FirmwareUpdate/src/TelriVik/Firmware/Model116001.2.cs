/*
 * Defines the condition for a model with a two-type power switch. The constructor passes a fixed
 * condition code to InitializeCondition. SetCondition sets the switch image, three error info page
 * names and three localize keys.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model116001 : AbCondition
    {
        public Model116001(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.DecodeText238());
        }
        /// <summary>
        /// 設定
        /// </summary>
        public override void SetCondition()
        {
            //2タイプ
            this.IsSwichButton_2Type = true;
            //設定
            this.PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + (string)StringTable.DecodeText234();
            // The switch image name above ends only in a fixed suffix. Each error page name ends
            // in the model's condition code.
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode;
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;
            // Model123401 uses these same three localize keys.
            this.localizeKeyPowerSwitchtypeON = (string)StringTable.DecodeText235();
            this.localizeKeyPowerSwitchtypeOFF = (string)StringTable.DecodeText236();
            this.localizeKeyPowerSwitch = (string)StringTable.DecodeText237();
        }
    }
}
