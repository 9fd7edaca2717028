/*
 * ConfirmLicense works out the license state from the auth mode code, a license key list derived
 * from the machine's MAC addresses, three cancel keys and two auth dates held in resources.
 * IsLicense returns a yes/no answer. CheckLicenseApp turns the same inputs into one of the
 * APP_LICENSE_* run modes, logging or showing message boxes on the way. Both methods log entry in
 * the try block and exit in finally through an EllerenException context. Thrown EllerenExceptions
 * are caught and handled inside each method, and iniDataCheck decides which message and mode
 * follow.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NorreRa;
using NorreRa.ComConst;
using NorreRa.Network.WinNetworkCtrl;
using NorreRa.Code;
using NorreRa.EllerenExcept;
using NorreRa.Localize;
using NorreRa.NtLogDll;
using NorreRa.Initialize;

namespace NorreRa.License.Confirm
{
    public partial class ConfirmLicense
    {
		//ログ出力用
		string pModuleName;
		/// <summary>
		/// Passed as the level argument on every WebClientMsgLogW call made through Log.
		/// </summary>
		const int LogLevel = 3;
		//メソッド名取得
		private static void Log(string message)
		{
			// GetCurrentMethod is evaluated inside Log, so the name sent is Log's own, not its
			// caller's.
			NtLogDllCtrl.WebClientMsgLogW(LogLevel, message, MethodBase.GetCurrentMethod().Name, 0, IntPtr.Zero);
		}

		public ConfirmLicense()
        {
			// The module name prefixes each EllerenException context string so log lines identify
			// this class.
			pModuleName = Properties.Resource.PropResource.csmi_fnew_web;
        }

		//ライセンス認証の有無を取得
        public bool IsLicense()
        {
			// Set to true in only one place, the innermost branch below, so every other path,
			// including caught exceptions before that point, returns false.
			bool EffectiveF = false;

            // The context string is the module name followed by this method's part, so the logs
            // and error output for this call are tagged with both.
            EllerenException NtErr = new EllerenException(pModuleName + Properties.Resource.PropResource.csmi_fpar_confirmlicense);

			try
            {

				// Paired with the exit log in finally, so every call logs both in and out, even
				// when an exception is caught.
				NtErr.NtLogOut(1, Properties.Resource.PropResource.csmi_fnlg_in);

                //ライセンス認証有り
				string ValueLicenceFlg;

                //認証判定機能有無を特定する
                Code.CodeCtrl.CodeString(false, ComConst.AbComConst.CODE_FLG3_PARAM, Properties.Resource.PropResource.propCopyCat.propAuthMode, out ValueLicenceFlg);
                // A non-numeric code string makes Convert.ToInt32 throw FormatException, which the
                // general catch turns into an error dialog, and the method then returns false.
                int licenseflg = Convert.ToInt32(ValueLicenceFlg);
                if (licenseflg == ComConst.AbComConst.LICENSE_STATUS_OK)
                {
					//コピー対応
					string authCheckKey = Properties.Resource.PropResource.propCopyCat.propCancelKey;
					// Three keys from three resource groups. All of them must appear in the key
					// list for IsLicense to return true.
					string authObjCheckKey = Properties.Resource.PropResource.propRipPrn.propCancelKey;
					string authPatchCheckKey = Properties.Resource.PropResource.propRipCut.propCancelKey;

                    WinNetworkCtrl winNetworkCtrl = new WinNetworkCtrl();

					//Mac刻印(ネットワークカード＋プロセスサーバ) を取得
					List<string> MacAddressList = winNetworkCtrl.MacAddressList;
					// The key list is derived from the MAC list and is searched for each of the
					// three keys below.
					List<string> licenseKeyList = GetLicenseKeyList(MacAddressList);

                    // An empty key list is not an error here: nothing is logged and the result
                    // stays false.
                    if (licenseKeyList.Count > 0)
                    {
						// Exists with string.Equals is an exact, case-sensitive match. The nesting
						// means the first missing key ends the check silently.
						if (licenseKeyList.Exists(delegate (string str) { return str.Equals(authCheckKey); }))
						{
							if (licenseKeyList.Exists(delegate (string str) { return str.Equals(authObjCheckKey); }))
							{
								if (licenseKeyList.Exists(delegate (string str) { return str.Equals(authPatchCheckKey); }))
								{
									//認証処理
									string dateFlag;
									//認証判定期間の特定
									string dateValue =  Properties.Resource.PropResource.propCopyCat.propAuthDate;

									string deadLineValue = Properties.Resource.PropResource.propRipPrn.propAuthDate;
									// string.Compare returns 0 only for equal strings, and two
									// nulls also compare as equal, so both dates null counts as a
									// match.
									if (string.Compare(dateValue, deadLineValue) == 0)
									{
										EffectiveF = true;
										dateFlag = Properties.Resource.PropResource.msg_mi_10017;
										NtErr.NtLogOut(1, dateFlag);
									}
								}
							}
						}
					}
				}
            }

            catch (EllerenException ex)
            {
                // The exception reports itself according to its own mode. EffectiveF keeps
                // whatever value it already had.
                ex.NtOutwithMode();
            }

			catch (Exception ex)
			{
				NtErr.SetParameter(ex.Message);
				NtErr.NtErrOutWithDialog();
			}
            finally
            {
				NtErr.NtLogOut(1, Properties.Resource.PropResource.csmi_fnlg_out);
            }

			return EffectiveF;
		}

		//ライセンス認証チェック処理
		public int CheckLicenseApp()
        {
			string MessageACB1611;
			string MessageACB1698;

			// Stays APP_LICENSE_ERROR only when a non-EllerenException escapes the try, because
			// every branch assigns the mode as its last step.
			int runNextMode = ComConst.AbComConst.APP_LICENSE_ERROR;

            EllerenException NtErr = new EllerenException(pModuleName + Properties.Resource.PropResource.csmi_fpar_checklicenceapp);
            try
            {
				NtErr.NtLogOut(1, Properties.Resource.PropResource.csmi_fnlg_in);

                //ライセンス認証判定
				string ValueLicenceFlg;

                //認証判定機能有無を特定する
                Code.CodeCtrl.CodeString(false, ComConst.AbComConst.CODE_FLG3_PARAM, Properties.Resource.PropResource.propCopyCat.propAuthMode, out ValueLicenceFlg);
                int licenseflg = Convert.ToInt32(ValueLicenceFlg);
                if (licenseflg == ComConst.AbComConst.LICENSE_STATUS_OK)
                {
					//コピー対応
					string authCheckKey = Properties.Resource.PropResource.propCopyCat.propCancelKey;
					string authObjCheckKey = Properties.Resource.PropResource.propRipPrn.propCancelKey;
					string authPatchCheckKey = Properties.Resource.PropResource.propRipCut.propCancelKey;

					WinNetworkCtrl winNetworkCtrl = new WinNetworkCtrl();

					//Mac刻印(ネットワークカード＋プロセスサーバ)
					List<string> MacAddressList = winNetworkCtrl.MacAddressList;
					List<string> licenseKeyList = GetLicenseKeyList(MacAddressList);

					// An empty key list throws rather than returning, so the EllerenException
					// catch below picks the mode instead of APP_LICENSE_ERROR.
					if (licenseKeyList.Count <= 0)
                    {
						NtErr.SetParameter(EllerenException.OUT_MODE_ERROUT, Properties.Resource.PropResource.msg_mi_10063);
						throw NtErr;
                    }

					//コピー対応
					bool checkCopyOfCopyCat = false;
					// Unlike IsLicense, a null or empty key counts as absent here instead of being
					// compared.
					if (!string.IsNullOrEmpty(authCheckKey))
					{
						if (licenseKeyList.Exists(delegate (string str) { return str.Equals(authCheckKey); }))
						{
							checkCopyOfCopyCat = true;
						}
					}

					bool checkCopyOfRipPrn = false;
					if (!string.IsNullOrEmpty(authObjCheckKey))
					{
						if (licenseKeyList.Exists(delegate (string str) { return str.Equals(authObjCheckKey); }))
						{
							checkCopyOfRipPrn = true;
						}
					}

					//コピー対応
					bool checkCopyOfRipCut = false;
					if (!string.IsNullOrEmpty(authPatchCheckKey))
					{
						if (licenseKeyList.Exists(delegate (string str) { return str.Equals(authPatchCheckKey);}))
						{
							checkCopyOfRipCut = true;
						}
					}
					bool flag = false;
					if (string.Compare(Properties.Resource.PropResource.propCopyCat.propAuthDate, Properties.Resource.PropResource.propRipPrn.propAuthDate) == 0)
					{
						flag = true;
					}

					// Decision table. If the dates differ: no key present gives CANCELLING, the
					// CopyCat key present gives AUTHENTICATING or RE_AUTHENTICATING, and only
					// RipPrn or RipCut keys present throws 10072. If the dates match: no key gives
					// CANCELLING, RipPrn or RipCut without CopyCat throws 10073, all three keys
					// give CANCELLING, and CopyCat missing either other key throws 10074. For
					// example, matching dates and all three keys return CANCELLING.
					if (!flag)
					{
						if (!checkCopyOfCopyCat && !checkCopyOfRipPrn && !checkCopyOfRipCut)
						{
							// A RipPrn auth date that differs from the default resource date
							// throws message 10071 instead of cancelling.
							if (Properties.Resource.PropResource.propRipPrn.propAuthDate != Properties.Resource.PropResource.propResourceDef.propAuthDate)
							{
								MessageACB1698 = Properties.Resource.PropResource.msg_mi_10071;
								NtErr.SetParameter(EllerenException.OUT_MODE_ERROUT, MessageACB1698);
								throw NtErr;
							}
							MessageACB1698 = Properties.Resource.PropResource.msg_mi_10019;
							NtErr.NtLogOut(1, MessageACB1698);
							if (!this.iniDataCheck())
							{
								// The newline character is passed as format argument 0 to the
								// localized message text.
								MessageACB1611 = string.Format(PropLocalize.propMessage.getString(Properties.Resource.PropResource.msg_mi_10013), '\n');
								MessageBox.Show(MessageACB1611, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							runNextMode = ComConst.AbComConst.APP_LICENSE_CANCELLING;
						}
						else if (checkCopyOfCopyCat)
						{
							if (Properties.Resource.PropResource.propRipPrn.propAuthDate != Properties.Resource.PropResource.propResourceDef.propAuthDate)
							{
								MessageACB1698 = Properties.Resource.PropResource.msg_mi_10071;
								NtErr.SetParameter(EllerenException.OUT_MODE_ERROUT, MessageACB1698);
								throw NtErr;
							}
							MessageACB1698 = Properties.Resource.PropResource.msg_mi_10020;

							NtErr.NtLogOut(1, MessageACB1698);
							// Not in confirm-license mode: an information box is shown and
							// authentication starts. In that mode, re-authentication follows.
							if (!this.iniDataCheck())
							{
								MessageACB1611 = string.Format(PropLocalize.propMessage.getString(Properties.Resource.PropResource.msg_mi_10012), new object[0]);
								MessageBox.Show(MessageACB1611, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								runNextMode = ComConst.AbComConst.APP_LICENSE_AUTHENTICATING;
							}
							else
							{
								runNextMode = ComConst.AbComConst.APP_LICENSE_RE_AUTHENTICATING;
							}
						}
						else
						{
							MessageACB1698 = Properties.Resource.PropResource.msg_mi_10072;
							NtErr.SetParameter(EllerenException.OUT_MODE_ERROUT, MessageACB1698);
							throw NtErr;
						}
					}
					else
					{
						if (!checkCopyOfCopyCat)
						{
							if (!checkCopyOfRipPrn && !checkCopyOfRipCut)
							{
								MessageACB1698 = Properties.Resource.PropResource.msg_mi_10024;
								NtErr.NtLogOut(1, MessageACB1698);
								if (!this.iniDataCheck())
								{
									MessageACB1611 = string.Format(PropLocalize.propMessage.getString(Properties.Resource.PropResource.msg_mi_10013), '\n');
									MessageBox.Show(MessageACB1611, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								}
								runNextMode = ComConst.AbComConst.APP_LICENSE_CANCELLING;
							}
							else
							{
								MessageACB1698 = Properties.Resource.PropResource.msg_mi_10073;
								NtErr.SetParameter(EllerenException.OUT_MODE_ERROUT, MessageACB1698);
								throw NtErr;
							}
						}
						else if (checkCopyOfRipPrn && checkCopyOfRipCut)
						{
							MessageACB1698 = Properties.Resource.PropResource.msg_mi_10030;
							NtErr.NtLogOut(1, MessageACB1698);
							runNextMode = ComConst.AbComConst.APP_LICENSE_CANCELLING;
						}
						else
						{
							MessageACB1698 = Properties.Resource.PropResource.msg_mi_10074;
							NtErr.SetParameter(EllerenException.OUT_MODE_ERROUT, MessageACB1698);
							throw NtErr;
						}
					}
				}
				else
                {
					// Any auth mode code other than LICENSE_STATUS_OK skips all key and date
					// checks.
					NtErr.NtLogOut(1, Properties.Resource.PropResource.msg_mi_10007);
					runNextMode = ComConst.AbComConst.APP_LICENSE_AUTHENTICATING;
                }

			}
			catch (EllerenException ex)
            {
                // Every NtErr thrown in the try arrives here, so those errors end as
                // AUTHENTICATING or RE_AUTHENTICATING, chosen by iniDataCheck, never as
                // APP_LICENSE_ERROR.
                ex.NtOutwithMode();
                if (!iniDataCheck())
                {
					MessageACB1611 = string.Format(PropLocalize.propMessage.getString(Properties.Resource.PropResource.msg_mi_10012), new object[0]);
					MessageBox.Show(MessageACB1611, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					runNextMode = ComConst.AbComConst.APP_LICENSE_AUTHENTICATING;
                }
                else
                {
                    runNextMode = ComConst.AbComConst.APP_LICENSE_RE_AUTHENTICATING;
                }
            }
			catch (Exception ex)
			{
				// Reached only before runNextMode is assigned, so the method returns
				// APP_LICENSE_ERROR after the dialog.
				NtErr.SetParameter(ex.Message);
				NtErr.NtErrOutWithDialog();
			}
			finally
            {
				NtErr.NtLogOut(1, Properties.Resource.PropResource.csmi_fnlg_out);
            }

			return runNextMode;
        }

		//iniファイル妥当性チェック処理
		private bool iniDataCheck()
		{
			bool ret = false;

			// A null mode gives false, so a message box may be shown at the call sites.
			if (InitData.Instance.ModeElleren != null)
			{
				// CompareTo is a culture-sensitive comparison, and only an exact match with
				// MODE_CONFIRMLICENSE returns true.
				if (InitData.Instance.ModeElleren.CompareTo(ComConst.AbComConst.MODE_CONFIRMLICENSE) == 0)
				{
					ret = true;
				}
			}
			return ret;
		}
    }
}
