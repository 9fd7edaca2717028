/*
 * Defines three public compile-time string constants, which compilers copy into every caller that
 * uses them.
 */
namespace TelriVik.Firmware
{
    /// <summary>
    /// 電源スイッチのローカライズキー
    /// </summary>
    public class LF_STRING
    {
        public const string POWER_SWITCH_ON = "PowerSwitchOn";
        public const string POWER_SWITCH_OFF = "PowerSwitchOff";
        public const string POWER_SWITCH = "PowerSwitch";
    }
}
