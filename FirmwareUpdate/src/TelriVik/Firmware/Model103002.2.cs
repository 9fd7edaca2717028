/*
 * Defines the settings for a device model with a two-type power switch. Besides the three
 * error-info page names built from conditionCode, SetCondition picks a switch image and the
 * localization keys used to describe the switch.
 */
using SolmeBex;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class Model103002 : AbCondition
    {
        public Model103002(string modelName)
        {
            this.InitializeCondition(modelName, (string)StringTable.DecodeText238());
        }

        public override void SetCondition()
        {
            // 電源状態
            this.IsSwichButton_2Type = true;
            // The image name uses a fixed decoded suffix rather than conditionCode.
            this.PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + (string)StringTable.DecodeText234();
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
            // Localization keys for the ON state, OFF state and general power-switch text, decoded
            // from StringTable.
            this.localizeKeyPowerSwitchtypeON = (string)StringTable.DecodeText235();
            this.localizeKeyPowerSwitchtypeOFF = (string)StringTable.DecodeText236();
            this.localizeKeyPowerSwitch = (string)StringTable.DecodeText237();
        }
    }
}
