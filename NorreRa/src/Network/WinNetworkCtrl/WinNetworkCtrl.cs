/*
 * Finds network facts for the local machine: one MAC address chosen by adapter-type priority, and
 * a DNS check of text that may be a host name or an IP address. GetIpAdress and GetMacAddress
 * forward through the nested Helper to private methods, and Helper wraps the single framework
 * calls those methods use. Each private method follows one pattern: it logs a start entry with the
 * prefix set by the constructor, catches errors inside its try block and shows them in a dialog,
 * logs an end entry, and returns null, false or an empty list in place of the failed result.
 * getAdapterMacAddress combines the prioritised adapter list with description strings read through
 * WMI.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Management;
using NorreRa.EllerenExcept;
using NorreRa.Properties;

namespace NorreRa.Network.WinNetworkCtrl
{
    public partial class WinNetworkCtrl
    {
        /// <summary>
        /// Adapter types in priority order. Both the interface list and the MAC search follow this
        /// order.
        /// </summary>
        private string _messagePrefix;
        /// <summary>
        /// Filled once by the constructor and never changed afterwards. Adapters of any type
        /// missing from this array, such as loopback or tunnel adapters, never appear in any result
        /// of this class.
        /// </summary>
        private NetworkInterfaceType[] _interfaceTypes;

        /// <summary>
        /// The prefix is later joined with each private method's own label to build its log name.
        /// In the priority order, the Ethernet variants come first, then wireless, and PPP last.
        /// </summary>
        public WinNetworkCtrl()
        {
            _messagePrefix = g.lw();

            _interfaceTypes
            = new NetworkInterfaceType[]{
            NetworkInterfaceType.Ethernet,
            NetworkInterfaceType.Ethernet3Megabit,
            NetworkInterfaceType.FastEthernetFx,
            NetworkInterfaceType.FastEthernetT,
            NetworkInterfaceType.GigabitEthernet,
            NetworkInterfaceType.Wireless80211,
            NetworkInterfaceType.Ppp
        };
        }

        /// <summary>
        /// Null is returned when the text cannot be resolved or when an error dialog was shown.
        /// </summary>
        public string GetIpAdress(string checkAddress)
        {
            return Helper.CallGetIpAddress((object)this, checkAddress);
        }

        /// <summary>
        /// Null means that no adapter of a listed type exists, or that an error was caught during
        /// the selection.
        /// </summary>
        public string GetMacAddress()
        {
            return Helper.CallGetAdapterMacAddress((object)this);
        }

        /// <summary>
        /// Every read runs getMacAddressList again; nothing is cached between reads.
        /// </summary>
        public List<string> MacAddressList
        {
            get { return getMacAddressList(); }
        }

        /// <summary>
        /// Static and uses no instance state; the value comes from
        /// NetworkInterface.GetIsNetworkAvailable through two Helper calls.
        /// </summary>
        public static bool IsNetworkAvailable()
        {
            return Helper.IsNetworkAvailable();
        }

        /// <summary>
        /// Picks one MAC address. It goes through the types in priority order and stops at the
        /// first type that has any matching adapters. It returns null if no listed type matches or
        /// an error is caught.
        /// </summary>
        private string getAdapterMacAddress()
        {
            // Stays null when no listed type has any adapter, because each assignment below is
            // followed by a break.
            string macAddress = null;
            EllerenException ellerenException = new EllerenException(Helper.ConcatForAdapterMac(_messagePrefix, g.lv()));

            try
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());

                // An exception from enumerating the adapters is thrown before
                // getNetworkInterfaceList enters its try and lands in the general handler here. If
                // that method returns null instead, the FindAll call below throws, and the same
                // handler shows a dialog and leaves the result null.
                List<NetworkInterface> interfaceList = getNetworkInterfaceList();
                List<NetworkInterface> typeInterfaces;

                // Types with no adapters are skipped. The loop ends at the first type that has one
                // or more adapters, because every branch that handles such a type ends with break.
                foreach(NetworkInterfaceType interfaceType in _interfaceTypes)
                {
                    // The delegate is used at once inside this iteration, so it always compares
                    // against the current interfaceType.
                    typeInterfaces = interfaceList.FindAll(
                        delegate(NetworkInterface networkInterface)
                        {
                            return networkInterface.NetworkInterfaceType == interfaceType;
                        }
                    );
                    // A single adapter of this type is taken as the answer straight away.
                    if(typeInterfaces.Count == 1)
                    {
                        // Example: with no Ethernet adapters and exactly one Wireless80211
                        // adapter, that adapter's MAC is returned whether or not it is up.
                        // PhysicalAddress.ToString gives the hex digits with no separators.
                        macAddress = Helper.PhysicalAddressToString(Helper.GetPhysicalAddress((object)typeInterfaces[0]));
                        break;
                    }
                    else if(typeInterfaces.Count >=2)
                    {
                        // With several adapters of one type, the WMI descriptions are used to
                        // narrow them down. Adapters whose Description is absent from the WMI list
                        // become candidates, and the result is used only if exactly one remains.
                        List<string> cimDescriptions = getMacAddressListOfCIMObject();
                        // An empty WMI list, including one cleared after a ManagementException,
                        // skips this narrowing.
                        if (cimDescriptions.Count > 0)
                        {
                            // Candidates hold MAC strings built by calling
                            // GetPhysicalAddress().ToString() directly, which gives the same
                            // format as the Helper path. Example: if two Ethernet adapters A and B
                            // exist and the WMI list contains A's Description, only B's MAC is
                            // added.
                            List<string> candidates = new List<string>();
                            typeInterfaces.ForEach(
                                delegate(NetworkInterface networkInterface)
                                {
                                    if(cimDescriptions.FindIndex(
                                        delegate(string description)
                                        {
                                            return description == networkInterface.Description;
                                        }
                                    ) == -1)
                                    {
                                        candidates.Add(networkInterface.GetPhysicalAddress().ToString());
                                    }
                                }
                            );
                            // If no candidate or two or more candidates remain, the Up and
                            // first-adapter fallbacks below decide the result.
                            if (candidates.Count == 1)
                            {
                                macAddress = candidates[0];
                                break;
                            }
                        }

                        // Searches the whole prioritised list, not just this type, so the first
                        // adapter that is Up may belong to a higher-priority type.
                        NetworkInterface upInterface = interfaceList.Find(
                            delegate(NetworkInterface networkInterface)
                            {
                                return networkInterface.OperationalStatus == OperationalStatus.Up;
                            }
                        );

                        // Find returns null when no adapter in the whole list is Up.
                        if (upInterface != null)
                        {
                            // The MAC of the first Up adapter found in priority order.
                            macAddress = Helper.UpPhysicalAddressToString(Helper.GetUpPhysicalAddress((object)upInterface));
                            break;
                        }

                        // Last fallback: the first adapter in the priority-ordered list. It cannot
                        // be empty here, because this type matched at least two adapters.
                        macAddress = Helper.FirstPhysicalAddressToString(Helper.GetFirstPhysicalAddress((object)interfaceList[0]));
                        // After the first type with two or more adapters, lower-priority types are
                        // never examined, whichever path produced the result.
                        break;
                    }
                }
            }
            catch (EllerenException ellerenError)
            {
                // Reports the exception in its own output mode; the result stays null.
                ellerenError.NtOutwithMode();
            }
            catch (Exception error)
            {
                // The exception message becomes the dialog text, and the method still returns null
                // rather than rethrowing.
                ellerenException.SetParameter(Helper.GetAdapterMacError((object)error));
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on every path, so each start entry in the log is paired with an end entry.
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
            }

            return macAddress;
        }

        /// <summary>
        /// Returns one string per WMI result for the configured query and property. A
        /// ManagementException yields an empty list instead of an error dialog.
        /// </summary>
        private List<string> getMacAddressListOfCIMObject()
        {
            // The log name joins the instance prefix with this method's label, in the same way as
            // the other private methods.
            EllerenException ellerenException = new EllerenException(Helper.ConcatForCimObject(_messagePrefix, g.lq()));
            // Created before the try, so the caller never receives null and can test Count
            // directly.
            List<string> values = new List<string>();

            try
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());

                // The scope and query strings come from resources, and both using blocks dispose
                // the searcher and the result collection even when reading a property throws.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(g.lr(), g.lt()))
                using (ManagementObjectCollection collection = (ManagementObjectCollection)Helper.GetManagementObjects((object)searcher))
                {
                    foreach (ManagementObject managementObject in collection)
                    {
                        // Each management object is disposed as soon as its property has been
                        // read, rather than when the whole collection is disposed.
                        using (managementObject)
                        {
                            // PropertyToString throws on a null property value. That is caught by the
                            // general handler, which keeps the values added so far.
                            values.Add(
                                Helper.PropertyToString(Helper.GetManagementProperty((object)managementObject, g.lu()))
                            );
                        }
                    }
                }
            }
            catch (ManagementException)
            {
                // Partial results are discarded so that a WMI failure looks exactly like an empty
                // result, which makes getAdapterMacAddress skip the description filter.
                values.Clear();
            }
            catch (EllerenException ellerenError)
            {
                // Reports the exception in its own output mode and keeps any values already read.
                ellerenError.NtOutwithMode();
            }
            catch (Exception error)
            {
                // Unlike the ManagementException case, values read before the failure are kept and
                // returned.
                ellerenException.SetParameter(Helper.GetCimObjectError((object)error));
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
            }

            // One entry per WMI object, in the order the collection yields them; duplicates are
            // not removed.
            return values;
        }

        /// <summary>
        /// Returns the adapters whose type is listed, grouped by type in _interfaceTypes order. It
        /// returns null only if an exception is caught after the list was created.
        /// </summary>
        private List<NetworkInterface> getNetworkInterfaceList()
        {
            // Called outside the try, so an exception from enumerating the adapters reaches the
            // caller instead of the dialog.
            NetworkInterface[] allInterfaces = Helper.GetAllNetworkInterfaces();
            // The log name for this method is built only after the adapters have been enumerated.
            EllerenException ellerenException = new EllerenException(Helper.ConcatForInterfaceList(_messagePrefix, g.lo()));

            // Stays null only if an exception is thrown before the list is created; once created,
            // the list is returned even if an error occurs partway through filling it.
            List<NetworkInterface> interfaceList = null;

            try
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());

                interfaceList = new List<NetworkInterface>();
                // The outer loop runs over types, so the list is grouped by priority. Example: if
                // enumeration yields Wi-Fi, Eth1, Eth2, the result is Eth1, Eth2, Wi-Fi. Within
                // one type, the enumeration order is kept.
                foreach (NetworkInterfaceType interfaceType in _interfaceTypes)
                {
                    foreach (NetworkInterface networkInterface in allInterfaces)
                    {
                        // Adapters whose type is not listed are dropped; if none match, an empty
                        // list is returned.
                        if (Helper.GetInterfaceType((object)networkInterface) == interfaceType) interfaceList.Add(networkInterface);
                    }
                }
            }
            catch (EllerenException ellerenError)
            {
                ellerenError.NtOutwithMode();
            }
            catch (Exception error)
            {
                ellerenException.SetParameter(Helper.GetInterfaceListError((object)error));
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
            }

            // getAdapterMacAddress relies on this ordering when it takes the first Up adapter or
            // the first adapter overall.
            return interfaceList;
        }

        /// <summary>
        /// For a non-IP input, the host name is resolved and its first address is returned. For an
        /// IP input, the input is returned unchanged if DNS can resolve it, otherwise null.
        /// </summary>
        private string getIpAddress(string checkAddress)
        {
            string result = null;
            string hostName = null;

            EllerenException ellerenException = new EllerenException(Helper.ConcatForIpAddress(_messagePrefix, g.ln()));
            try
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());

                if (!checkIpAddress(checkAddress))
                    result = getHostName(checkAddress);
                else
                {
                    hostName = getIp4Address(checkAddress);
                    // The resolved name is used only as a success flag. A null value means
                    // getIp4Address has already shown its own error, so no further dialog is shown
                    // here.
                    if (hostName != null) result = checkAddress;
                }
            }
            catch (EllerenException ellerenError)
            {
                // Reports the exception in its own output mode; the result stays null.
                ellerenError.NtOutwithMode();
            }
            catch (Exception error)
            {
                // Reached only for errors raised outside the called methods, because each of those
                // methods catches its own errors.
                ellerenException.SetParameter(Helper.GetIpAddressError((object)error));
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
            }
            return result;
        }

        /// <summary>
        /// Parses only to test the format. Text that does not parse gives false without an error
        /// dialog.
        /// </summary>
        private bool checkIpAddress(string checkAddress)
        {
            bool result = false;

            EllerenException ellerenException = new EllerenException(Helper.ConcatForCheckIp(_messagePrefix, g.lm()));

            try
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());

                IPAddress parsed;
                result = IPAddress.TryParse(checkAddress, out parsed);
            }
            catch (EllerenException ellerenError)
            {
                // Reports the exception in its own output mode; the result stays false.
                ellerenError.NtOutwithMode();
            }
            catch (Exception error)
            {
                ellerenException.SetParameter(Helper.GetCheckIpError((object)error));
                // TryParse itself does not throw on bad input, so this dialog covers only other
                // failures, such as a problem building the log entry.
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
            }

            return result;
        }

        /// <summary>
        /// Despite the parameter name, this receives host names. It returns the first entry of
        /// AddressList, which may be an IPv6 address.
        /// </summary>
        private string getHostName(string ipAddress)
        {
            string result = null;

            EllerenException ellerenException = new EllerenException(Helper.ConcatForHostName(_messagePrefix, g.ll()));
            try
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());

                // Dns.GetHostEntry performs a forward lookup of the name; a name that cannot be
                // resolved throws, and the general handler below turns that into a dialog and a
                // null result.
                IPHostEntry hostEntry = (IPHostEntry)Helper.GetHostEntryByAddress(ipAddress);
                // If AddressList is empty, indexing throws, and the general handler turns that
                // into a null result.
                IPAddress address = Helper.GetAddressList((object)hostEntry)[0];

                // The address is returned in the standard text form for its family, for example
                // dotted decimal for IPv4.
                result = Helper.AddressToString((object)address);
            }
            catch (EllerenException ellerenError)
            {
                // Reports the exception in its own output mode; the result stays null.
                ellerenError.NtOutwithMode();
            }
            catch (Exception error)
            {
                ellerenException.SetParameter(Helper.GetHostNameError((object)error));
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
            }

            return result;
        }

        /// <summary>
        /// Despite the name, this returns the resolved host name, not an IPv4 address. A null
        /// result marks a lookup failure.
        /// </summary>
        private string getIp4Address(string hostName)
        {
            string result = null;

            EllerenException ellerenException = new EllerenException(Helper.ConcatForIp4Address(_messagePrefix, g.li()));

            try
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());

                // Dns.GetHostEntry given IP text performs a reverse lookup, so an address with no
                // DNS entry throws and ends in a null result.
                IPHostEntry hostEntry = (IPHostEntry)Helper.GetHostEntryByName(hostName);

                // HostName is taken from the lookup result, so the value may differ from the text
                // that was passed in.
                result = Helper.GetHostEntryName((object)hostEntry);
            }
            catch (EllerenException ellerenError)
            {
                // Reports the exception in its own output mode; the result stays null.
                ellerenError.NtOutwithMode();
            }
            catch (Exception error)
            {
                ellerenException.SetParameter(Helper.GetIp4AddressError((object)error));
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
            }

            return result;
        }

        /// <summary>
        /// Wraps single framework calls behind object-typed parameters; each cast throws
        /// InvalidCastException if it is given the wrong type. Several members are identical in
        /// body and differ only by name, such as the three PhysicalAddress getters.
        /// </summary>
        internal class Helper
        {
            public Helper()
            {
            }

            internal static bool GetIsNetworkAvailable()
            {
                return NetworkInterface.GetIsNetworkAvailable();
            }

            internal static string ConcatForAdapterMac(string first, string second)
            {
                return first + second;
            }

            internal static object GetPhysicalAddress(object networkInterface)
            {
                return ((NetworkInterface)networkInterface).GetPhysicalAddress();
            }

            internal static string PhysicalAddressToString(object address)
            {
                return address.ToString();
            }

            internal static object GetUpPhysicalAddress(object networkInterface)
            {
                return ((NetworkInterface)networkInterface).GetPhysicalAddress();
            }

            internal static string UpPhysicalAddressToString(object address)
            {
                return address.ToString();
            }

            internal static object GetFirstPhysicalAddress(object networkInterface)
            {
                return ((NetworkInterface)networkInterface).GetPhysicalAddress();
            }

            internal static string FirstPhysicalAddressToString(object address)
            {
                return address.ToString();
            }

            internal static string GetAdapterMacError(object exception)
            {
                return ((Exception)exception).Message;
            }

            internal static string ConcatForCimObject(string first, string second)
            {
                return first + second;
            }

            internal static object GetManagementObjects(object searcher)
            {
                return ((ManagementObjectSearcher)searcher).Get();
            }

            internal static object GetManagementEnumerator(object collection)
            {
                return ((ManagementObjectCollection)collection).GetEnumerator();
            }

            internal static object GetManagementCurrent(object enumerator)
            {
                return ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).Current;
            }

            internal static object GetManagementProperty(object managementObject, string propertyName)
            {
                // Reads a property by name from the WMI object; the value may be null, and
                // PropertyToString does not guard against that.
                return ((ManagementBaseObject)managementObject)[propertyName];
            }

            internal static string PropertyToString(object value)
            {
                return value.ToString();
            }

            internal static bool MoveNextManagement(object enumerator)
            {
                return ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).MoveNext();
            }

            internal static void DisposeObject(object disposable)
            {
                ((IDisposable)disposable).Dispose();
            }

            internal static string GetCimObjectError(object exception)
            {
                return ((Exception)exception).Message;
            }

            internal static string ConcatForMacList(string first, string second)
            {
                return first + second;
            }

            internal static object GetListPhysicalAddress(object networkInterface)
            {
                return ((NetworkInterface)networkInterface).GetPhysicalAddress();
            }

            internal static string ListPhysicalAddressToString(object address)
            {
                return address.ToString();
            }

            internal static bool IsNullOrEmpty(string value)
            {
                return string.IsNullOrEmpty(value);
            }

            internal static string GetMacListError(object exception)
            {
                return ((Exception)exception).Message;
            }

            /// <summary>
            /// This enumeration is the call that getNetworkInterfaceList makes outside its try
            /// block.
            /// </summary>
            internal static NetworkInterface[] GetAllNetworkInterfaces()
            {
                return NetworkInterface.GetAllNetworkInterfaces();
            }

            internal static string ConcatForInterfaceList(string first, string second)
            {
                return first + second;
            }

            internal static NetworkInterfaceType GetInterfaceType(object networkInterface)
            {
                return ((NetworkInterface)networkInterface).NetworkInterfaceType;
            }

            internal static string GetInterfaceListError(object exception)
            {
                return ((Exception)exception).Message;
            }

            internal static string ConcatForIpAddress(string first, string second)
            {
                return first + second;
            }

            internal static string GetIpAddressError(object exception)
            {
                return ((Exception)exception).Message;
            }

            internal static string ConcatForCheckIp(string first, string second)
            {
                return first + second;
            }

            internal static object ParseIpAddress(string address)
            {
                return IPAddress.Parse(address);
            }

            internal static string GetCheckIpError(object exception)
            {
                return ((Exception)exception).Message;
            }

            internal static string ConcatForHostName(string first, string second)
            {
                return first + second;
            }

            /// <summary>
            /// The same Dns.GetHostEntry call as GetHostEntryByName; the two differ only in which
            /// private method uses them.
            /// </summary>
            internal static object GetHostEntryByAddress(string address)
            {
                return Dns.GetHostEntry(address);
            }

            internal static IPAddress[] GetAddressList(object hostEntry)
            {
                return ((IPHostEntry)hostEntry).AddressList;
            }

            internal static string AddressToString(object address)
            {
                return address.ToString();
            }

            internal static string GetHostNameError(object exception)
            {
                return ((Exception)exception).Message;
            }

            internal static string ConcatForIp4Address(string first, string second)
            {
                return first + second;
            }

            internal static object GetHostEntryByName(string hostName)
            {
                return Dns.GetHostEntry(hostName);
            }

            internal static string GetHostEntryName(object hostEntry)
            {
                return ((IPHostEntry)hostEntry).HostName;
            }

            internal static string GetIp4AddressError(object exception)
            {
                return ((Exception)exception).Message;
            }

            /// <summary>
            /// As a nested class, Helper can call the private methods of WinNetworkCtrl once the
            /// target has been cast back to that type.
            /// </summary>
            internal static string CallGetIpAddress(object target, string checkAddress)
            {
                return ((WinNetworkCtrl)target).getIpAddress(checkAddress);
            }

            internal static string CallGetAdapterMacAddress(object target)
            {
                return ((WinNetworkCtrl)target).getAdapterMacAddress();
            }

            /// <summary>
            /// Adds one more forwarding level over GetIsNetworkAvailable; the result is unchanged.
            /// </summary>
            internal static bool IsNetworkAvailable()
            {
                return GetIsNetworkAvailable();
            }
        }
    }
}
