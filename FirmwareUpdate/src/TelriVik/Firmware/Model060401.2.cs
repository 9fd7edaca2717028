/*
 * Defines the settings for another device model. The constructor registers the model name with a
 * decoded code, and SetCondition forms three error-info page names from conditionCode.
 */
using SolmeBex;
using FirmwareUpdate;


namespace TelriVik.Firmware
{
    public class Model060401 : AbCondition
    {
        public Model060401(string modelName)
        {
            this.InitializeCondition(modelName, (string)StringTable.DecodeText243());
        }

        public override void SetCondition()
        {
            // 再起動出来ません。画像の登録
            this.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + this.conditionCode;
            this.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + this.conditionCode;
            // Unlike Model060105, this method does not set IsEnterButton_AutoRestart, so that flag
            // keeps the value AbCondition gives it.
            this.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + this.conditionCode;
        }
    }
}
