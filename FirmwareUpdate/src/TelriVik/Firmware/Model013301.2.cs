/*
 * Holds display settings for one printer model. SetCondition marks a two-type power switch and
 * builds the switch image name and three error-info page names by appending conditionCode to
 * FileResourceCtrl prefixes. It also stores the localization keys for the switch ON, OFF and image
 * texts.
 */
using SolmeBex;
using RenteLio.EllerenExcept;
using TelriVik.Firmware;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// オーダ条件指定クラス
    /// </summary>
    public class Model013301 : AbCondition
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelName">モデル名</param>
        public Model013301(string modelName)
        {
            // Passes the model name and a fixed StringTable code to the base; SetCondition later
            // reads conditionCode from the base when it builds file names.
            InitializeCondition(modelName, StringTable.DecodeText238());
        }

        /// <summary>
        /// 条件設定
        /// </summary>
        public override void SetCondition()
        {
            // パワースイッチの種類
            IsSwichButton_2Type = true;

            // パワースイッチのファイル名
            PropPowerSwitch = FileResourceCtrl.FILE_NAME_IMG_SWITCH + StringTable.DecodeText119() + conditionCode;

            // プリンタ再始動案内文言
            ReStart1_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART1 + conditionCode;

            // 上書き更新案内
            ConfirmUpdate_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_CONFIRMUPDATE + conditionCode;

            // プリンタ再始動案内文言
            ReStart2_ErrInfopage = FileResourceCtrl.FILE_NAME_ERRORINFO_RESTART2 + conditionCode;

            // パワースイッチのON
            localizeKeyPowerSwitchtypeON = StringTable.DecodeText235();

            // パワースイッチのOFF
            localizeKeyPowerSwitchtypeOFF = StringTable.DecodeText236();
            
            // パワースイッチイメージ
            localizeKeyPowerSwitch = StringTable.DecodeText237();
        }
    }
}
