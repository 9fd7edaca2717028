/*
 * Defines the condition for another two-type power switch model. The constructor passes a fixed
 * condition code to InitializeCondition. SetCondition sets the switch image, three error info page
 * names and the power switch localize keys.
 */
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model123401 : AbCondition
    {
        public Model123401(string modelName)
        {
            InitializeCondition(modelName, (string)StringTable.StringAt5742Length12());
        }
        /// <summary>
        /// 設定
        /// </summary>
        public override void SetCondition()
        {
            //2タイプ
            this.IsSwichButton_2Type = true;
            //設定
            this.PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + (string)StringTable.DecodeText119() + conditionCode;
            // Here the switch image name also ends in the condition code, after a fixed suffix,
            // unlike Model116001.
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode;
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;
            // Model116001 uses the same three localize keys, so the two models differ only in
            // condition code and switch image name.
            this.localizeKeyPowerSwitchtypeON = (string)StringTable.DecodeText235();
            this.localizeKeyPowerSwitchtypeOFF = (string)StringTable.DecodeText236();
            this.localizeKeyPowerSwitch = (string)StringTable.DecodeText237();
        }
    }
}
