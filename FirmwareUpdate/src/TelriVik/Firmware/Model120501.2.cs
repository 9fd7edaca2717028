/*
 * Sets up the model conditions with only the three error-information page keys, each formed from a
 * shared prefix plus base.conditionCode.
 */
using SolmeBex;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.Config;
using RenteLio.parser;

namespace TelriVik.Firmware
{
    public class Model120501 : AbCondition
    {
        public Model120501(string modelName)
        {
            base.InitializeCondition(modelName, Constants.MODEL_120501_EW_MODELTYPE);

        }

        public override void SetCondition()
        {
            // No switch flag or switch image is set, so RestartPageWizard hides the power-switch
            // picture for this model.
            base.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + base.conditionCode;
            base.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + base.conditionCode;
            base.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + base.conditionCode;
        }
    }
}
