/*
 * Sets the constraints for a device model that has a two-type power switch. The constructor passes
 * the model name and this model's type constant to InitializeCondition. SetCondition turns on the
 * switch flag, builds the switch image key, and derives the three error-information page keys from
 * base.conditionCode. It also sets the localization keys that RestartPageWizard reads for the
 * switch wording.
 */
using SolmeBex;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.Config;
using RenteLio.parser;


namespace TelriVik.Firmware
{
    /// \~Japanese
    /// <summary>
    /// 制約クラス
    /// </summary>
    /// 
    //////////////////////////////////////////////
    ///機種別　制約クラスの追加方法
    ///
    ///以下のフォルダに　機種名のフォルダを作成し　固有の制約クラスに置いてください。
    ///
    ///TelriVik　-　conditionFirmware
    ///
    /////////////////////////////////////////////
    ///
    /////////////////////////////////////////////
    ///　制約情報の書き換えについて
    ///  特に制約はありません。
    ///
    /////////////////////////////////////////////
    ///
    public class Model013303 : AbCondition
    {
        #region コンストラクタ
        /// \~Japanese
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelName">
        /// <para>モデル名 [例) MPC6000]</para>
        /// </param>
        /// <exception cref="RenteLio.EllerenExcept.EllerenException"> プロパティファイルの入力チェックエラー発生時</exception>
        public Model013303(string modelName)
        {
            //初期設定を行なう
            base.InitializeCondition(modelName, Constants.MODEL_013303_EW_MODELTYPE);

        }
        #endregion

        public override void SetCondition()
        {
            // This flag makes RestartPageWizard show the switch picture in preProcessing and close
            // its dialog in postProcessing.
            base.IsSwichButton_2Type = true;
            // The key joins the image prefix, the GIF extension and conditionCode in that order,
            // so the code follows the extension. RestartPageWizard passes this key to
            // GetResFileNamePath to load the second image.
            base.PropPowerSwitch =
                FileResourceCtrl.FILE_NAME_IMG_SWITCH +
                Constants.IMG_EXTENSION_GIF +
                base.conditionCode;
            // Each page key is the shared prefix followed by this model's conditionCode.
            base.ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + base.conditionCode;
            base.ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + base.conditionCode;
            base.ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + base.conditionCode;

            base.localizeKeyPowerSwitchtypeON = Constants.RES_ID_POWERSWITCH_TYPE_ON;
            // RestartPageWizard uses the OFF key for label 3 and the plain switch key as the value
            // inserted into label 4's template.
            base.localizeKeyPowerSwitchtypeOFF = Constants.RES_ID_POWERSWITCH_TYPE_OFF;
            base.localizeKeyPowerSwitch = Constants.RES_ID_POWERSWITCH;

        }

    }


}
