/*
 * Holds the fixed strings that ConfirmLicense uses for log labels, START and END markers, messages
 * and log message IDs. It also has a helper that cleans a list of MAC address strings into a new
 * list and leaves its input unchanged.
 */
using System.Collections.Generic;

namespace RenteLio.License.Confirm
{
    /// <summary>
    /// Confirm licenseクラス（定数・MACアドレス一覧）
    /// </summary>
    public partial class ConfirmLicense
    {
        /// <summary>
        /// モジュール名・関数名・メッセージ
        /// </summary>
        private static class XmlParam
        {
            /// <summary>
            /// The trailing dot means that appending IS_LICENSE gives "ConfirmLicense.IsLicense".
            /// </summary>
            public const string MPA_CONFIRM_LICENSE = "ConfirmLicense.";
            public const string IS_LICENSE = "IsLicense";
            public const string CHECK_LICENSE = "CheckLicenseApp";
            public const string LOGOUT_B = "START";
            public const string LOGOUT_E = "END";
            public const string MES_CANT_GET_SENSOR_DEVICE = "No network device found.";
            public const string MES_CONFIRM_LICENSE_001 = "LICENSE:001";
            public const string MES_CONFIRM_LICENSE_003 = "LICENSE:003";
        }

        /// <summary>
        /// ログメッセージ
        /// </summary>
        private static class NTLOG_LOG_MSG
        {
            public const string L00005 = "L00005";
            public const string L00006 = "L00006";
            public const string L00007 = "L00007";
            public const string L00008 = "L00008";
            public const string L00009 = "L00009";
            public const string L00010 = "L00010";
            public const string L00011 = "L00011";
            public const string L00012 = "L00012";
            public const string L00013 = "L00013";
            public const string L00014 = "L00014";
            public const string L00015 = "L00015";
        }

        /// <summary>
        /// MACアドレスのリストから空のアドレスと重複を取り除く
        /// </summary>
        /// <param name="macAddressList">MACアドレスのリスト</param>
        /// <returns>取り除いた後のリスト</returns>
        private List<string> MacAddressRemove(List<string> macAddressList)
        {
            List<string> result = new List<string>();
            // A null list throws when it is enumerated, and an empty list gives an empty result.
            foreach (string macAddress in macAddressList)
            {
                // Comparison is exact and case-sensitive, so "0A1B" and "0a1b" are both kept. Each
                // value keeps the place of its first occurrence: {"A", "", "A", "B"} gives {"A",
                // "B"}.
                if (!string.IsNullOrEmpty(macAddress) && !result.Contains(macAddress))
                {
                    result.Add(macAddress);
                }
            }
            return result;
        }
    }
}
