/*
 * Decides, from a configured authentication mode, the device's MAC address list and several stored
 * cancel keys and authentication dates, whether a license confirmation applies and which license
 * status the application should take. IsLicense returns true for only one fully matched state.
 * CheckLicenseApp walks a decision table that returns a cancelling, authenticating,
 * re-authenticating or error status, and it shows message boxes unless the init data selects the
 * confirm-license mode. Both public methods read the same auth-mode code, filter the MAC list
 * through MacAddressRemove and compare the cancel keys against what remains. Each rule failure
 * inside CheckLicenseApp is raised as the method's own EllerenException, so one catch block turns
 * it into a fallback authentication status.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Management;

using RenteLio;
using RenteLio.ComConst;
using RenteLio.Code;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.Localize;
using RenteLio.Properties.Resource;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using RenteLio.NtLogDll;

namespace RenteLio.License.Confirm
{
    /// <summary>
    /// Confirm licenseクラス
    /// </summary>
    public partial class ConfirmLicense
    {
        /// <summary>
        /// Module name prefix, set once in the constructor. Each public method appends its own name
        /// to it to build the label its EllerenException logs under.
        /// </summary>
        private string m_strModName;

        /// <summary>
        /// Forwards a message to NtLogDllCtrl.WebClientMsgLogW with level 3, the name
        /// MethodBase.GetCurrentMethod reports when the delegate runs, 0 and IntPtr.Zero.
        /// </summary>
        private static Action<string> __genLogMessageDelegate = (subString) => NtLogDllCtrl.WebClientMsgLogW(3, (string)subString, MethodBase.GetCurrentMethod().Name, 0, IntPtr.Zero);

        /// <remarks>
        /// コンストラクタ
        /// </remarks>
        public ConfirmLicense()
        {
            this.m_strModName = (string)XmlParam.MPA_CONFIRM_LICENSE;
        }

        /// <summary>
        /// Confirm licenseの実行有無を取得する
        /// 
        /// [戻り値]
        ///   true     : 実行有
        ///   false    : 実行無
        /// </summary>
        public bool IsLicense()
        {
            bool ret = false;
            // Used here only for the begin and end log entries and for the error dialog raised
            // from the generic catch.
            EllerenException ellerenEx = new EllerenException(this.m_strModName + (string)XmlParam.IS_LICENSE);    // モジュール名.関数名
            try
            {
                ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, (string)XmlParam.LOGOUT_B);

                // 認証方法チェック
                string value = null;
                // Reads the auth-mode code for the propCopyCat key into value. Convert.ToInt32
                // then yields 0 for a null string and throws FormatException for non-numeric text,
                // which the generic catch turns into an error dialog with ret left false.
                CodeCtrl.CodeString(
                    false,
                    AbComConst.CODE_FLG3_PARAM,
                    PropResource.propCopyCat.propAuthMode,
                    ref value
                    );

                int authMethod = Convert.ToInt32(value);
                if (authMethod == AbComConst.LICENSE_STATUS_OK)
                {
                    // デバイスのMacAddressを取得する
                    WinNetworkCtrl networkCtrl = new WinNetworkCtrl();
                    List<string> macAddressList = networkCtrl.MacAddressList;
                    // Only the list returned by MacAddressRemove is matched against the cancel
                    // keys. If that list is empty, no key can match and ret stays false.
                    List<string> tmp = MacAddressRemove(macAddressList);

                    // Macaddressリストに含まれる場合は、Confirm Licenseにて認証動作を行う。
                    if (tmp.Count > 0)
                    {
                        string authCancel = PropResource.propRipPrn.propCancelKey;
                        string repCancel = PropResource.propRipCut.propCancelKey;
                        string subCancel = PropResource.propCopyCat.propCancelKey;
                        // A true result needs all three cancel keys in the list and equal
                        // propCopyCat and propRipPrn auth dates; string.Compare treats two null
                        // dates as equal. Unlike CheckLicenseApp, empty keys are not skipped here,
                        // so an empty key matches only an empty entry in the list.
                        if (tmp.Exists(new Predicate<string>(s => s.Equals(authCancel))))
                        {
                            if (tmp.Exists(new Predicate<string>(s => s.Equals(repCancel))))
                            {
                                if (tmp.Exists(new Predicate<string>(s => s.Equals(subCancel))))
                                {
                                    // 認証済み
                                    if ((string.Compare(PropResource.propCopyCat.propAuthDate, PropResource.propRipPrn.propAuthDate)) == 0)
                                    {
                                        ret = true;

                                        string strLogMsg = (string)NTLOG_LOG_MSG.L00005;
                                        ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, strLogMsg);
                                    }

                                }
                            }
                        }

                    }
                }
            }
            catch (EllerenException ex)
            {
                // ret remains false on every exception path.
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on every path, pairing the LOGOUT_B entry written at the start.
                ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, (string)XmlParam.LOGOUT_E);
            }

            return ret;
        }

        /// <summary>
        /// Confirm license認証を行う
        /// </summary>
        public int CheckLicenseApp()
        {
            string matStr;
            // Starts as the error status, which is what the generic catch returns because it never
            // reassigns status.
            int status = (int)AbComConst.APP_LICENSE_ERROR;
            EllerenException ellerenEx = new EllerenException(this.m_strModName + (string)XmlParam.CHECK_LICENSE);    // モジュール名.関数名
            try
            {
                ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, (string)XmlParam.LOGOUT_B);

                // 認証方法チェック
                string value = null;
                CodeCtrl.CodeString(
                    false,
                    AbComConst.CODE_FLG3_PARAM,
                    PropResource.propCopyCat.propAuthMode,
                    ref value
                    );

                int authMethod = Convert.ToInt32(value);
                if (authMethod == AbComConst.LICENSE_STATUS_OK)
                {
                    // デバイスのMacAddressを取得する
                    WinNetworkCtrl networkCtrl = new WinNetworkCtrl();
                    List<string> macAddressList = networkCtrl.MacAddressList;
                    List<string> tmp = MacAddressRemove(macAddressList);

                    // An empty filtered list is treated like any rule failure: the throw is caught
                    // by this method's own EllerenException handler and yields the fallback
                    // authentication status.
                    if (tmp.Count <= 0)
                    {
                        ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, XmlParam.MES_CANT_GET_SENSOR_DEVICE);
                        throw ellerenEx;
                    }

                    string authCancel = PropResource.propRipPrn.propCancelKey;
                    string repCancel = PropResource.propRipCut.propCancelKey;
                    string subCancel = PropResource.propCopyCat.propCancelKey;

                    // Each flag is set only when its key is non-empty and appears in the filtered
                    // list, so a blank key always counts as absent.
                    bool isAuthCancel = false;
                    if (!string.IsNullOrEmpty(authCancel))
                    {
                        if (tmp.Exists(new Predicate<string>(s => s.Equals(authCancel))))
                        {
                            isAuthCancel = true;
                        }
                    }
                    bool isRepCancel = false;
                    if (!string.IsNullOrEmpty(repCancel))
                    {
                        if (tmp.Exists(new Predicate<string>(s => s.Equals(repCancel))))
                        {
                            isRepCancel = true;
                        }
                    }
                    bool isSubCancel = false;
                    if (!string.IsNullOrEmpty(subCancel))
                    {
                        if (tmp.Exists(new Predicate<string>(s => s.Equals(subCancel))))
                        {
                            isSubCancel = true;
                        }
                    }

                    // ResourceDefファイルの日付チェック
                    bool isResourceDefDate = false;
                    // The rest of the method is a table built on this date match and the three
                    // flags. For example, equal dates with subCancel and authCancel found but
                    // repCancel missing throw L00011 and end in the catch fallback.
                    if ((string.Compare(PropResource.propCopyCat.propAuthDate, PropResource.propRipPrn.propAuthDate)) == 0)
                    {
                        isResourceDefDate = true;
                    }

                    if (!isResourceDefDate)
                    {
                        // No key found: the propRipPrn date must also match propResourceDef,
                        // otherwise L00006 is thrown. On a match the result is cancelling, with a
                        // warning shown outside the confirm-license mode.
                        if (isAuthCancel == false && isRepCancel == false && isSubCancel == false)
                        {
                            if ((string.Compare(PropResource.propRipPrn.propAuthDate, PropResource.propResourceDef.propAuthDate)) != 0)
                            {
                                string strLogMsg = (string)NTLOG_LOG_MSG.L00006;
                                ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strLogMsg);
                                throw ellerenEx;
                            }

                            string logMsg = (string)NTLOG_LOG_MSG.L00013;
                            ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, logMsg);
                            if (!IsModeMws())
                            {
                                // The newline character is the only format argument, filling the
                                // template's placeholder with a line break.
                                matStr = String.Format(PropLocalize.propMessage.getString((string)XmlParam.MES_CONFIRM_LICENSE_003), (object)'\n');
                                MessageBox.Show(matStr, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            status = (int)AbComConst.APP_LICENSE_CANCELLING;
                        }
                        else if (isSubCancel)
                        {
                            // subCancel found, with or without the other keys: the same
                            // propResourceDef date rule applies, and status then depends on the
                            // mode. The user is told and gets authenticating, or re-authenticating
                            // silently in the confirm-license mode.
                            if ((string.Compare(PropResource.propRipPrn.propAuthDate, PropResource.propResourceDef.propAuthDate)) != 0)
                            {
                                string strLogMsg = (string)NTLOG_LOG_MSG.L00007;
                                ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strLogMsg);
                                throw ellerenEx;
                            }

                            string logMsg = (string)NTLOG_LOG_MSG.L00008;
                            ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, logMsg);
                            if (!IsModeMws())
                            {
                                matStr = String.Format(PropLocalize.propMessage.getString((string)XmlParam.MES_CONFIRM_LICENSE_001));
                                MessageBox.Show(matStr, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                status = (int)AbComConst.APP_LICENSE_AUTHENTICATING;
                            }
                            else
                            {
                                status = (int)AbComConst.APP_LICENSE_RE_AUTHENTICATING;
                            }
                        }
                        else
                        {
                            // Reached when authCancel or repCancel is found without subCancel
                            // while the two dates differ; this combination is always an error.
                            string strLogMsg = (string)NTLOG_LOG_MSG.L00015;
                            ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strLogMsg);
                            throw ellerenEx;
                        }
                    }
                    else
                    {
                        // Dates match. Without subCancel, the result is cancelling only when
                        // authCancel and repCancel are also absent. With subCancel, it is
                        // cancelling only when both are present, and no dialog is shown in that
                        // case.
                        if (isSubCancel == false)
                        {
                            if (isAuthCancel == false && isRepCancel == false)
                            {
                                string strLogMsg = (string)NTLOG_LOG_MSG.L00010;
                                ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, strLogMsg);
                                if (!IsModeMws())
                                {
                                    matStr = String.Format(PropLocalize.propMessage.getString((string)XmlParam.MES_CONFIRM_LICENSE_003), (object)'\n');
                                    MessageBox.Show(matStr, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                status = (int)AbComConst.APP_LICENSE_CANCELLING;
                            }
                            else
                            {
                                string strLogMsg = (string)NTLOG_LOG_MSG.L00009;
                                ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strLogMsg);
                                throw ellerenEx;
                            }
                        }
                        else
                        {
                            if (isAuthCancel && isRepCancel)
                            {
                                string strLogMsg = (string)NTLOG_LOG_MSG.L00012;
                                ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, strLogMsg);
                                status = (int)AbComConst.APP_LICENSE_CANCELLING;
                            }
                            else
                            {
                                string strLogMsg = (string)NTLOG_LOG_MSG.L00011;
                                ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, strLogMsg);
                                throw ellerenEx;
                            }
                        }
                    }
                }
                else
                {
                    // Any auth mode other than LICENSE_STATUS_OK skips the device and key checks
                    // and returns authenticating directly.
                    string strLogMsg = (string)NTLOG_LOG_MSG.L00014;
                    ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, strLogMsg);
                    status = (int)AbComConst.APP_LICENSE_AUTHENTICATING;
                }
            }
            catch (EllerenException ex)
            {
                // Every rule failure thrown above lands here after being logged according to its
                // out mode. Outside the confirm-license mode the user is told and the status
                // becomes authenticating; otherwise it becomes re-authenticating with no dialog.
                ex.NtOutwithMode();
                if (!IsModeMws())
                {
                    matStr = String.Format(PropLocalize.propMessage.getString((string)XmlParam.MES_CONFIRM_LICENSE_001));
                    MessageBox.Show(matStr, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    status = (int)AbComConst.APP_LICENSE_AUTHENTICATING;
                }
                else
                {
                    status = (int)AbComConst.APP_LICENSE_RE_AUTHENTICATING;
                }
            }
            catch (System.Exception ex)
            {
                // Other exceptions, such as a non-numeric auth code, show an error dialog and
                // leave status at APP_LICENSE_ERROR.
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on every path, including after the catch blocks, so each call logs one
                // LOGOUT_E entry.
                ellerenEx.NtLogOut((int)AbComConst.NTLOG_LEVEL.LOG_INFO, (string)XmlParam.LOGOUT_E);
            }
            return status;
        }

        /// <summary>
        /// True only when ModeElleren equals MODE_CONFIRMLICENSE by ordinal string comparison. A null
        /// ModeElleren yields false.
        /// </summary>
        private bool IsModeMws()
        {
            bool ret = false;
            if (InitData.Instance.ModeElleren != null)
            {

                if (string.Compare( InitData.Instance.ModeElleren, ComConst.AbComConst.MODE_CONFIRMLICENSE) == 0)
                {
                    ret = true;
                }
            }
            return ret;
        }

    }
}
