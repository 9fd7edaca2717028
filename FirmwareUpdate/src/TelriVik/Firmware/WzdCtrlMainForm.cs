/*
 * Main-form controller for this wizard; it adds nothing to AbWzdMainFormCtrl and only runs the
 * base constructor.
 */
using SolmeBex;

namespace TelriVik.Firmware
{
    class WzdCtrlMainForm : AbWzdMainFormCtrl
    {
        //*************************************************************************************
        // 定　義：コンストラクタ
        // 機　能：プロパティの設定
        // パラメータ：なし
        // 戻り値：なし
        // ノート：
        //*************************************************************************************
        public WzdCtrlMainForm()
            : base() { }

    }
}
