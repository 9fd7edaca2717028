/*
 * Model condition that builds three error-info page names, each a FileResourceCtrl error-info
 * prefix plus conditionCode, which ResolveFileName then routes to the error-info folder.
 */
namespace TelriVik.Firmware
{
    public class Model010301 : AbCondition
    {
        public Model010301(string modelName)
        {
            InitializeCondition(modelName, (string)FirmwareUpdate.StringTable.GetText160());
        }

        public override void SetCondition()
        {
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode;
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;
        }
    }
}
