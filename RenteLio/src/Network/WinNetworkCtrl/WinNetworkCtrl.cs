/*
 * Finds the MAC address of the network adapter in use, and checks or resolves IP addresses and
 * host names, using .NET network APIs, DNS and WMI. The public members hand off to private
 * helpers. GetInUseMacAddress walks the adapter types in _ati in order, using
 * GetFilterdInterfaceList and, when one type matches several adapters, the WMI values from
 * GetAllMacAddresses to narrow them. CheckAdress sends text through IpCheck and then does either a
 * forward DNS lookup or a reverse lookup. Every helper catches all exceptions itself and returns
 * whatever its result variable holds at that point.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Management;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;

namespace RenteLio.Network.WinNetworkCtrl
{
    /// <summary>
    /// Windows用のネットワークコントロールクラス
    /// </summary>
    public partial class WinNetworkCtrl
    {
        /// <summary>クラス名</summary>
        private string _cs = (string)XmlParam.v.hz();

        /// <summary>利用するネットワークインターフェースの指定</summary>
        private NetworkInterfaceType[] _ati = { NetworkInterfaceType.Ethernet,
                                                NetworkInterfaceType.Ethernet3Megabit,
                                                NetworkInterfaceType.FastEthernetFx,
                                                NetworkInterfaceType.FastEthernetT,
                                                NetworkInterfaceType.GigabitEthernet,
                                                NetworkInterfaceType.Wireless80211,
                                                NetworkInterfaceType.Ppp};


        /// <summary>
        /// チェックするアドレスを指定し、そのアドレスを返却する。
        /// </summary>
        /// <param name="checkAddress">チェックURLアドレス</param>
        /// <returns>指定アドレス</returns>
        public string GetIpAdress(string checkAddress)
        {
            // Returns null when the text is neither resolvable by DNS nor a valid IP address with
            // a reverse-lookup entry.
            return CheckAdress(checkAddress);
        }

        /// <summary>
        /// ネットワーク接続に使用しているデバイスのMACアドレスを返却する。
        /// </summary>
        /// <returns>MACアドレス</returns>
        public string GetMacAddress()
        {
            return GetInUseMacAddress();
        }

        /// <summary>
        /// 利用可能なネットワークデバイスのMACアドレスのリストを返します。
        /// </summary>
        public List<string> MacAddressList
        {
            get 
            {
                // Nothing is cached, so each read of the property calls GetMacAddressList again.
                return GetMacAddressList();
            }
        }

        /// <summary>
        /// ネットワークが利用可能とのステータスを返します。
        /// </summary>
        /// <returns>ネットワークの利用可能状態</returns>
        public static bool IsNetworkAvailable()
        {
            // Static, so it can be called without an instance; it reports only the platform's
            // overall availability flag, not the state of any adapter in _ati.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// 現在利用中のネットワークデバイスのMACアドレスを返却する
        /// </summary>
        /// <returns></returns>
        private string GetInUseMacAddress()
        {
            String macAddress = null;
            // Stays null if no adapter of a listed type exists or if an exception is caught.
            EllerenException logger = new EllerenException(_cs + (string)XmlParam.v.hy());

            try
            {

                logger.NtLogOut(1, (string)XmlParam.v.hb());

                // This list is ordered by _ati priority, so the fallbacks below that take the
                // first match favour higher-priority types.
                List<NetworkInterface> interfaces = GetFilterdInterfaceList();
                List<NetworkInterface> matched;
                foreach( NetworkInterfaceType type in _ati )
                {
                    // Example: with no Ethernet adapters but one Wireless80211 adapter, the
                    // Ethernet pass finds nothing and continues, and the Wireless80211 pass
                    // returns that adapter's MAC.
                    matched = interfaces.FindAll(ls => ls.NetworkInterfaceType == type);

                    if( matched.Count == 1 )
                    {
                        // PhysicalAddress.ToString gives the hex digits with no separators.
                        macAddress = matched[0].GetPhysicalAddress().ToString();
                        break;
                    }
                    else if( matched.Count >= 2 )
                    {
                        // Ambiguous case: several adapters share this type, so the WMI values are
                        // used to narrow them down.
                        List<String> wmiList = GetAllMacAddresses();

                        if( wmiList.Count > 0 )
                        {
                            List<string> candidates = new List<String>();
                            // Keeps the adapters whose Description is not among the WMI values.
                            // Example: adapters A and B, where only A's description appears in
                            // WMI, leaves B's MAC as the only candidate. If the WMI query failed,
                            // wmiList is empty and this step is skipped.
                            matched.ForEach(delegate(NetworkInterface ls)
                            {
                                if( wmiList.FindIndex(delegate(String name)
                                                {
                                                    return name == ls.Description;
                                                }) == -1 )
                                {
                                    candidates.Add(ls.GetPhysicalAddress().ToString());
                                }
                            });

                            // Zero or several candidates are still ambiguous and fall through to
                            // the operational-status check.
                            if( candidates.Count == 1 )
                            {
                                macAddress = candidates[0];
                                break;
                            }

                        }

                        // Searches the whole filtered list, not only this type, so the first Up
                        // adapter in priority order wins, even if it is of a later type.
                        NetworkInterface upInterface = interfaces.Find(delegate(NetworkInterface ls)
                                                    {
                                                        return ( ls.OperationalStatus == OperationalStatus.Up );
                                                    });

                        if( upInterface != null )
                        {
                            macAddress = upInterface.GetPhysicalAddress().ToString();
                            break;
                        }
                        else
                        {
                            // No adapter is Up. Earlier types had no adapters, so interfaces[0] is
                            // the first adapter of the current type.
                            macAddress = interfaces[0].GetPhysicalAddress().ToString();
                        }
                        // Whichever branch ran, the search ends after the first type with two or
                        // more adapters.
                        break;
                    }
                }

            }
            catch( EllerenException ellerenEx )
            {
                ellerenEx.NtOutwithMode();
            }
            catch( Exception ex )
            {
                logger.SetParameter(ex.Message);
                logger.NtErrOutWithDialog();
            }
            finally 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hd());
            }

            return macAddress;

        }

        /// <summary>
        /// WMIで取得したネットワークデバイス情報の一覧を返却する
        /// </summary>
        /// <returns></returns>
        private List<String> GetAllMacAddresses()
        {
            EllerenException logger = new EllerenException(_cs + (string)XmlParam.v.hu());
            List<string> result = new List<String>();

            try 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hb());

                // The query scope and text, and the property read below, come from XmlParam. Each
                // value read is later compared with NetworkInterface.Description.
                using( ManagementObjectSearcher searcher = new ManagementObjectSearcher((string)XmlParam.v.hv(), (string)XmlParam.v.hw()) )
                using( ManagementObjectCollection items = searcher.Get() )
                {
                    foreach( ManagementObject item in items )
                    {
                        // Each ManagementObject is disposed as soon as its value has been read.
                        using( item )
                        {
                            result.Add(item[(string)XmlParam.v.hx()].ToString());
                        }
                    }
                }
            }
            catch( ManagementException )
            {
                // A WMI failure yields an empty list, which makes the caller skip the description
                // filter.
                result.Clear();
            }
            catch( EllerenException ellerenEx )
            {
                ellerenEx.NtOutwithMode();
            }
            catch( Exception ex )
            {
                logger.SetParameter(ex.Message);
                logger.NtErrOutWithDialog();
            }
            finally 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hd());
            }

            return result;

        }

        /// <summary>
        /// ローカルマシンのネットワークインターフェース一覧を取得し、指定されたNetworkInterfaceTypeに合致する物のみ返却する
        /// </summary>
        /// <returns>NetworkInterfaceのリスト</returns>
        private List<NetworkInterface> GetFilterdInterfaceList()
        {
            // The adapter snapshot is taken once. The nested loops below copy matching adapters
            // grouped by type in _ati order, keeping the system order within each type.
            NetworkInterface[] allInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            EllerenException logger = new EllerenException(_cs + (string)XmlParam.v.hs());
            List<NetworkInterface> result = null;

            try 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hb());

                result = new List<NetworkInterface>();

                foreach( NetworkInterfaceType type in _ati )
                {
                    foreach( NetworkInterface item in allInterfaces )
                    {
                        if( item.NetworkInterfaceType == type )
                        {
                            result.Add(item);
                        }
                    }
                }
            }
            catch( EllerenException ellerenEx )
            {
                ellerenEx.NtOutwithMode();
            }
            catch( Exception ex )
            {
                logger.SetParameter(ex.Message);
                logger.NtErrOutWithDialog();
            }
            finally 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hd());
            }

            return result;
        }

        /// <summary>
        /// IPアドレス、もしくはURLを検査し、IPアドレスを文字列で返却する。
        /// </summary>
        /// <param name="address">チェックするURLもしくはアドレス</param>
        /// <returns>IPアドレス</returns>
        private string CheckAdress(string address)
        {
            string ipAddress = null;
            string hostName = null;
            EllerenException logger = new EllerenException(_cs + (string)XmlParam.v.hr());

            try 
            {

                logger.NtLogOut(1, (string)XmlParam.v.hb());

                // Text that is not an IP address is treated as a host name or URL and resolved
                // forward through DNS.
                if( !IpCheck(address) )
                {
                    ipAddress = GetIpAdressFromUrlAddress(address);
                }
                else
                {

                    // For an IP address, a reverse lookup has to succeed; the input is returned
                    // unchanged only when a host name comes back, and otherwise the result is
                    // null.
                    hostName = GetHostName(address);
                    if( hostName != null )
                    {
                        ipAddress = address;
                    }
                }

            }
            catch( EllerenException ellerenEx )
            {
                ellerenEx.NtOutwithMode();
            }
            catch( Exception ex )
            {
                logger.SetParameter(ex.Message);
                logger.NtErrOutWithDialog();
            }
            finally 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hd());
            }

            return ipAddress;

        }

        /// <summary>
        /// 指定文字列をIPアドレスとして認識できるか判定する
        /// </summary>
        /// <param name="text">判定する文字列</param>
        /// <returns>結果</returns>
        private bool IpCheck(string text)
        {
            bool result = false;
            EllerenException logger = new EllerenException(_cs + (string)XmlParam.v.hq());

            try 
            {

                logger.NtLogOut(1, (string)XmlParam.v.hb());

                // Text that does not parse leaves result false without raising an exception.
                IPAddress parsed;
                result = IPAddress.TryParse(text, out parsed);
            }
            catch( EllerenException ellerenEx )
            {
                ellerenEx.NtOutwithMode();
            }
            catch( Exception ex )
            {
                logger.SetParameter(ex.Message);
                logger.NtErrOutWithDialog();
            }
            finally 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hd());
            }

            return result;

        }


        /// <summary>
        /// URLからIPアドレスを取得する
        /// </summary>
        /// <param name="url">URLアドレス</param>
        /// <returns>変換後のアドレス</returns>
        private string GetIpAdressFromUrlAddress(string url)
        {
            string result = null;
            EllerenException logger = new EllerenException(_cs + (string)XmlParam.v.hp());

            try 
            {

                logger.NtLogOut(1, (string)XmlParam.v.hb());

                // Lookup failures throw and are caught below, so the method returns null.
                IPHostEntry hostEntry = Dns.GetHostEntry(url);
                // Takes the first address in whatever order DNS returns them, which may be IPv4 or
                // IPv6. An empty list throws, is caught, and the result stays null.
                IPAddress address = hostEntry.AddressList[0];
                result = address.ToString();
            }
            catch( EllerenException ellerenEx )
            {
                ellerenEx.NtOutwithMode();
            }
            catch( Exception ex )
            {
                logger.SetParameter(ex.Message);
                logger.NtErrOutWithDialog();
            }
            finally 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hd());
            }

            return result;

        }

        /// <summary>
        /// ホスト名を取得する
        /// </summary>
        /// <param name="address">取得するホスト情報</param>
        /// <returns>ホスト名</returns>
        private string GetHostName(string address)
        {
            string hostName = null;
            EllerenException logger = new EllerenException(_cs + (string)XmlParam.v.ho());

            try 
            {

                logger.NtLogOut(1, (string)XmlParam.v.hb());

                // Given an IP address string, GetHostEntry performs a reverse lookup.
                IPHostEntry hostEntry = Dns.GetHostEntry(address);
                hostName = hostEntry.HostName;

            }
            catch( EllerenException ellerenEx )
            {
                ellerenEx.NtOutwithMode();
            }
            catch( Exception ex )
            {
                logger.SetParameter(ex.Message);
                logger.NtErrOutWithDialog();
            }
            finally 
            {
                logger.NtLogOut(1, (string)XmlParam.v.hd());
            }

            return hostName;

        }

    }

}
