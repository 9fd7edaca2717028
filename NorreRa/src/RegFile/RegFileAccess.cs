/*
 * Reads, writes, tests and deletes named string and DWORD settings. Each entry method resolves
 * iCheck the same way. RLP_ADMIN_CHECK_ON becomes ADMIN or USERS from IsAdmin, and any other value
 * is used as given, so a caller can force either store. The file store goes through GetRegFileName
 * for the path and through Read1Line and Write1Line for the single stored line. DWORD values are
 * held as decimal text: SetDWordEntry reuses SetSzEntry, and GetDWordEntry's file branch parses
 * the line back.
 */
using System;
using System.Security.Principal;
using System.IO;
using System.Text;
using NorreRa.Initialize;
using NorreRa.EllerenExcept;
using NorreRa.ComConst;
using NorreRa.NtComDll;

namespace NorreRa.RegFile
{
	/// <summary>
	/// Each public operation picks a store for every call: the native registry helper for
	/// administrators, or one text file per entry under GaltenexProductsPath for other users.
	/// Exceptions are logged and shown in a dialog rather than thrown, so callers see only the
	/// return value.
	/// </summary>
	public class RegFileAccess
	{
		/// <summary>
		/// Sets fi, the prefix that every method here except GetRegFileName puts in front of its
		/// EllerenException message.
		/// </summary>
		public RegFileAccess()
		{
			fi = NorreRa.Properties.g.qi();
		}

		/// <summary>
		/// Returns true only when CurrentPrincipal is in the built-in Administrators role. Every
		/// entry method given RLP_ADMIN_CHECK_ON calls this once per call, so a failing check logs
		/// and shows its dialog each time.
		/// </summary>
		public bool IsAdmin()
		{
			bool blRet = false;

			EllerenException ellerenException;

			// Built before the try so both catch blocks and the finally can use the same instance.
			ellerenException = new EllerenException(this.fi +
				NorreRa.Properties.g.qh());

			try
			{
				// The cast throws when CurrentPrincipal is not a WindowsPrincipal. That exception
				// is caught below, and blRet stays false, so the caller is not treated as an
				// administrator.
				WindowsPrincipal wp =
					(WindowsPrincipal) System.Threading.Thread.CurrentPrincipal;

				if ( wp.IsInRole(WindowsBuiltInRole.Administrator))
				{
					// 管理者権限があります。
					blRet = true;
				}
			}
			catch (EllerenException mExcept)
			{
				mExcept.NtOutwithMode();
			}
			catch (Exception ex)
			{
				ellerenException.SetParameter(ex.Message);
				ellerenException.NtErrOutWithDialog();
			}
			finally
			{
				// Runs on every exit path, including after a caught exception.
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lk());
			}
			return (blRet);
		}

		/// <summary>
		/// On success returns NT_SUCCESS with the value in wsInputEntry. Otherwise wsInputEntry
		/// stays null and iRet is NT_FAILED, or the helper's own code in the admin branch.
		/// </summary>
		public int GetSzEntry(int iCheck, int iKeyID, string wsKey,
			string wsEntry, out string wsInputEntry)
		{
			int iRet = AbComConst.NT_FAILED;
			int iRegsiter;

			EllerenException ellerenException;
			ellerenException = new EllerenException(this.fi +
				NorreRa.Properties.g.qg());


			wsInputEntry = null;
			StringBuilder sbInputEntry =
				new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

			try
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lj());

				// Only the ADMIN value selects the helper below; USERS and any unrecognised value
				// fall through to the file branch.
				iRegsiter = iCheck;

				// Admin権限 ON (権限あれば Admin権限, なければ 現在ログイン更新
				// 機能を利用している権限
				if (iCheck == AbComConst.RLP_ADMIN_CHECK_ON)
				{
					if (this.IsAdmin())
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_ADMIN;
					}
					else
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_USERS;
					}
				}

				if (iRegsiter == AbComConst.RLP_ADMIN_CHECK_ADMIN)
				{
					// Admin権限 (登録が .NET ファイルの場合にはこちら)
					iRet =
						NtComDll.NtComDllCtrl.GetSzEntry(
						iKeyID,
						wsKey,
						wsEntry,
						sbInputEntry);

					// The buffer is copied out only on NT_SUCCESS, so a failed helper call leaves
					// wsInputEntry null.
					if (iRet == AbComConst.NT_SUCCESS)
					{
						wsInputEntry = sbInputEntry.ToString();
					}
				}
				else
				{
					// Admin権限以外 更新機能用 regファイルから読込み
					string wsInput;

					// A missing file makes Read1Line return false, and iRet stays NT_FAILED. An
					// empty file returns true with a null line, giving NT_SUCCESS with a null
					// value.
					if (Read1Line(GetRegFileName(wsKey, wsEntry), out wsInput))
					{
						wsInputEntry = wsInput;
						iRet = AbComConst.NT_SUCCESS;
					}
				}

			}
			catch (EllerenException mExcept)
			{
				mExcept.NtOutwithMode();
			}
			catch (Exception ex)
			{
				ellerenException.SetParameter(ex.Message);
				ellerenException.NtErrOutWithDialog();
			}
			finally
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lk());
			}
			return(iRet);
		}

		/// <summary>
		/// Returns NT_SUCCESS when the value was stored. In the admin branch it returns whatever
		/// code NtComDllCtrl.SetSzEntry gives.
		/// </summary>
		public int SetSzEntry(int iCheck, int iKeyID, string wsKey,
			string wsEntry, string wsOutputEntry)
		{
			int iRet = AbComConst.NT_FAILED;
			int iRegsiter;

			EllerenException ellerenException;
			ellerenException = new EllerenException(this.fi +
				NorreRa.Properties.g.qf());

			try
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lj());


				iRegsiter = iCheck;

				// Admin権限 ON (権限あれば Admin権限, なければ 現在ログイン更新
				// 機能を利用している権限
				if (iCheck == AbComConst.RLP_ADMIN_CHECK_ON)
				{
					if (this.IsAdmin())
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_ADMIN;
					}
					else
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_USERS;
					}
				}

				if (iRegsiter == AbComConst.RLP_ADMIN_CHECK_ADMIN)
				{
					// Admin権限
					iRet =
						NtComDll.NtComDllCtrl.SetSzEntry(
						iKeyID,
						wsKey,
						wsEntry,
						wsOutputEntry);
				}
				else
				{
					// Admin権限以外 更新機能用 regファイルへ書込み
					if (Write1Line(GetRegFileName(wsKey, wsEntry), wsOutputEntry))
					{
						iRet = AbComConst.NT_SUCCESS;
					}
				}

			}
			catch (EllerenException mExcept)
			{
				mExcept.NtOutwithMode();
			}
			catch (Exception ex)
			{
				ellerenException.SetParameter(ex.Message);
				ellerenException.NtErrOutWithDialog();
			}
			finally
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lk());
			}

			return(iRet);

		}

		/// <summary>
		/// dwInputEntry is 0 unless a read completes. The admin branch lets the helper fill it by
		/// reference.
		/// </summary>
		public int GetDWordEntry(int iCheck, int iKeyID, string wsKey,
			string wsEntry, out uint dwInputEntry)
		{
			int iRet = AbComConst.NT_FAILED;

			EllerenException ellerenException;
			ellerenException = new EllerenException(this.fi +
				NorreRa.Properties.g.qe());

			dwInputEntry = 0;

			try
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lj());

				int iRegsiter;
				iRegsiter = iCheck;

				// Admin権限 ON (権限あれば Admin権限, なければ 現在ログイン更新
				// 機能を利用している権限
				if (iCheck == AbComConst.RLP_ADMIN_CHECK_ON)
				{
					if (this.IsAdmin())
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_ADMIN;
					}
					else
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_USERS;
					}
				}

				if (iRegsiter == AbComConst.RLP_ADMIN_CHECK_ADMIN)
				{
					// Admin権限 (登録が .NET ファイルの場合にはこちら)
					iRet =
						NtComDll.NtComDllCtrl.GetDWordEntry(
						iKeyID,
						wsKey,
						wsEntry,
						ref dwInputEntry);
				}
				else
				{

					// Admin権限以外 更新機能用 regファイルから読込み
					string ws;

					if (Read1Line(GetRegFileName(wsKey, wsEntry), out ws))
					{
						// A file holding "10" gives 10. A null line from an empty file, or text
						// outside 0..4294967295, makes Parse throw. The catch then shows the
						// dialog, dwInputEntry stays 0 and iRet stays NT_FAILED.
						dwInputEntry = System.UInt32.Parse(ws);

						iRet = AbComConst.NT_SUCCESS;
					}

				}

			}
			catch (EllerenException mExcept)
			{
				mExcept.NtOutwithMode();
			}
			catch (Exception ex)
			{
				ellerenException.SetParameter(ex.Message);
				ellerenException.NtErrOutWithDialog();
			}
			finally
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lk());
			}

			return(iRet);
		}

		/// <summary>
		/// The store choice and the returned code come entirely from SetSzEntry. For example,
		/// 4294967295 is passed on as the ten-digit text "4294967295".
		/// </summary>
		public int SetDWordEntry(int iCheck, int iKeyID, string wsKey,
			string wsEntry, uint dwOutputEntry)
		{
			// DWORD 値とはいえ "10" などの文字列で保存するので、文字列用の
			// コマンドを使用することとした

			return(SetSzEntry(iCheck, iKeyID, wsKey, wsEntry,
				dwOutputEntry.ToString()));

		}

		/// <summary>
		/// blRet starts true and is replaced only by a check that completes, so a thrown exception
		/// makes this return true.
		/// </summary>
		public bool IsExistEntry(int iCheck, int iKeyID, string wsKey,
			string wsEntry)
		{
			bool blRet = true;

			EllerenException ellerenException;
			ellerenException = new EllerenException(this.fi +
				NorreRa.Properties.g.qc());

			try
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lj());

				int iRegsiter;
				iRegsiter = iCheck;

				// Admin権限 ON (権限あれば Admin権限, なければ 現在ログイン更新
				// 機能を利用している権限
				if (iCheck == AbComConst.RLP_ADMIN_CHECK_ON)
				{
					if (this.IsAdmin())
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_ADMIN;
					}
					else
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_USERS;
					}
				}

				if (iRegsiter == AbComConst.RLP_ADMIN_CHECK_ADMIN)
				{
					// Admin権限 (登録が .NET ファイルの場合にはこちら)
					blRet =
						NtComDll.NtComDllCtrl.IsExistEntry(
						iKeyID,
						wsKey,
						wsEntry);
				}
				else
				{
					// Admin権限以外 更新機能用 regファイルから存在確認
					blRet = System.IO.File.Exists(
						GetRegFileName(wsKey, wsEntry));
				}

			}
			catch (EllerenException mExcept)
			{
				mExcept.NtOutwithMode();
			}
			catch (Exception ex)
			{
				ellerenException.SetParameter(ex.Message);
				ellerenException.NtErrOutWithDialog();
			}
			finally
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lk());
			}
			return (blRet);
		}

		public int DelEntry(int iCheck, int iKeyID, string wsKey,
			string wsEntry)
		{
			int iRet = AbComConst.NT_FAILED;

			EllerenException ellerenException;
			ellerenException = new EllerenException(this.fi +
				NorreRa.Properties.g.qb());

			try
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lj());

				int iRegsiter;
				iRegsiter = iCheck;

				// Admin権限 ON (権限あれば Admin権限, なければ 現在ログイン更新
				// 機能を利用している権限
				if (iCheck == AbComConst.RLP_ADMIN_CHECK_ON)
				{
					if (this.IsAdmin())
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_ADMIN;
					}
					else
					{
						iRegsiter = AbComConst.RLP_ADMIN_CHECK_USERS;
					}
				}

				if (iRegsiter == AbComConst.RLP_ADMIN_CHECK_ADMIN)
				{
					// Admin権限 (登録が .NET ファイルの場合にはこちら)
					iRet =
						NtComDll.NtComDllCtrl.DelEntry(
						iKeyID,
						wsKey,
						wsEntry);

				}
				else
				{
					// Admin権限以外 更新機能用 regファイルから削除
					File.Delete(GetRegFileName(wsKey, wsEntry));

					iRet = AbComConst.NT_SUCCESS;
				}

			}
			catch (EllerenException mExcept)
			{
				mExcept.NtOutwithMode();
			}
			catch (Exception ex)
			{
				ellerenException.SetParameter(ex.Message);
				ellerenException.NtErrOutWithDialog();
			}
			finally
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lk());
			}

			return(iRet);

		}

		/// <summary>
		/// Returns true whenever the file exists and its first line was read, even if that line is
		/// null; later lines are ignored.
		/// </summary>
		public bool Read1Line(string filePath, out string dataLine)
		{
			bool flag = false;

			EllerenException ellerenException;
			ellerenException = new EllerenException(this.fi +
				NorreRa.Properties.g.qa());

			dataLine = null;

			try
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lj());

				if (File.Exists(filePath))
				{
					StreamReader sr = new StreamReader(filePath,
						System.Text.Encoding.GetEncoding(
						NorreRa.Properties.g.pz()));
					string s = sr.ReadLine();
					sr.Close();

					if (s != null)
					{
						// The UTF-8 round trip returns the same text, except that lone surrogate
						// characters become U+FFFD.
						Byte[] b = Encoding.UTF8.GetBytes(s);
						dataLine = Encoding.UTF8.GetString(b);
					}
					else
					{
						dataLine = null;
					}
					flag = true;
				}
			}
			catch (EllerenException mExcept)
			{
				mExcept.NtOutwithMode();
			}
			catch (Exception ex)
			{
				ellerenException.SetParameter(ex.Message);
				ellerenException.NtErrOutWithDialog();
			}
			finally
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lk());
			}
			return(flag);
		}

		/// <summary>
		/// Replaces the whole file with one line. It returns true for a null dataLine without
		/// writing anything, and false only when an exception was caught.
		/// </summary>
		public bool Write1Line(string filePath, string dataLine)
		{
			bool flag = false;

			EllerenException ellerenException;
			ellerenException = new EllerenException(this.fi +
				NorreRa.Properties.g.py());


			try
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lj());

				if( dataLine != null )
				{
					// Encoding to bytes and back with the same encoding swaps any character it
					// cannot represent for its fallback. So s2 is exactly the text the file will
					// hold.
					Byte[] b1 = Encoding.GetEncoding(
						NorreRa.Properties.g.pz()).
						GetBytes( dataLine );

					string	s2 = Encoding.GetEncoding(
						NorreRa.Properties.g.pz()).GetString(b1);

					StreamWriter sw = new StreamWriter(filePath, false,
						Encoding.GetEncoding(
						NorreRa.Properties.g.pz()));
					// WriteLine appends a line break that Read1Line's ReadLine strips again. A
					// value that itself contains a line break reads back only up to its first
					// break.
					sw.WriteLine(s2);
					sw.Close();
				}
				flag = true;
			}
			catch (EllerenException mExcept)
			{
				mExcept.NtOutwithMode();
			}
			catch (Exception ex)
			{
				ellerenException.SetParameter(ex.Message);
				ellerenException.NtErrOutWithDialog();
			}
			finally
			{
				ellerenException.NtLogOut(1,
					NorreRa.Properties.g.lk());
			}
			return(flag);

		}

		/// <summary>
		/// Builds the file path under GaltenexProductsPath from two format strings. A null wsKey
		/// throws at Equals, and the caller's catch handles it.
		/// </summary>
		public string GetRegFileName(string wsKey, string wsEntry)
		{
			string wsRet = null;
			int iKeyLen = 0;
			int iEntryLen = 0;

			if (wsKey.Equals(AbComConst.REG_KEY_ROOT))
			{
				wsRet = String.Format(NorreRa.Properties.g.nw(),
					InitData.Instance.GaltenexProductsPath, wsEntry);
			}
			else
			{
				iKeyLen = AbComConst.REG_KEY_ROOT.Length;
				// This takes everything after the first REG_KEY_ROOT.Length characters without
				// checking that wsKey starts with REG_KEY_ROOT. If that constant were 10
				// characters, a 15-character key gives Substring(10, 5), its last five characters.
				// A key shorter than the constant makes Substring throw.
				iEntryLen = wsKey.Length - AbComConst.REG_KEY_ROOT.Length;

				wsRet = String.Format(NorreRa.Properties.g.px(),
					InitData.Instance.GaltenexProductsPath, wsKey.Substring(iKeyLen, iEntryLen), wsEntry);
			}

			return (wsRet);
		}

		/// <summary>
		/// Message prefix set once by the constructor and read by each logging method.
		/// </summary>
		private string fi;
		private string fj;
	}

}
