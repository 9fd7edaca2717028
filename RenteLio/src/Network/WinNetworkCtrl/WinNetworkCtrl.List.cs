/*
 * Turns each interface kept by GetFilterdInterfaceList into its MAC address string, in that list's
 * type order.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace RenteLio.Network.WinNetworkCtrl
{
    /// <summary>
    /// Windows用のネットワークコントロールクラス（MACアドレス一覧）
    /// </summary>
    public partial class WinNetworkCtrl
    {
        /// <summary>
        /// 利用するネットワークインターフェースのMACアドレスのリストを返却する
        /// </summary>
        private List<string> GetMacAddressList()
        {
            List<string> result = new List<string>();
            List<NetworkInterface> interfaces = GetFilterdInterfaceList();
            if (interfaces != null)
            {
                foreach (NetworkInterface item in interfaces)
                {
                    // PhysicalAddress.ToString gives uppercase hex digits without separators, such
                    // as "001122AABBCC", and an empty string for an interface with no address.
                    result.Add(item.GetPhysicalAddress().ToString());
                }
            }
            return result;
        }
    }
}
