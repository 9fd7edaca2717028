/*
 * Defines the settings for one device model. The constructor passes the model name and a decoded
 * code to InitializeCondition, and SetCondition builds error-info page names by appending
 * conditionCode to shared FileResourceCtrl prefixes.
 */
using SolmeBex;
using FirmwareUpdate;


namespace TelriVik.Firmware
{
    public class Model060105 : AbCondition
    {
        public Model060105(string modelName)
        {
            this.InitializeCondition(modelName, (string)StringTable.DecodeText244());
        }

        public override void SetCondition()
        {
            // 再起動出来ません。画像の登録
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
            // Model060401 does not set this flag; here the Enter button is marked for automatic
            // restart.
            this.IsEnterButton_AutoRestart = true;
        }
    }
}
