/*
 * Holds one shared set of string settings: a cancel key and a format version that can be changed
 * at run time, plus an identifier read once from g.lh(). Instance creates the object lazily
 * through Accessor.GetInstance on first use. Every property reads or writes the private fields
 * through Accessor. The format version starts equal to the identifier, so propFormatVersion and
 * propMyFormatVersion agree until a caller sets a new format version.
 */
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Net.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Net.Sockets;

using NorreRa.EllerenExcept;
using NorreRa.ComConst;
using NorreRa.Controler;
using NorreRa.Archive;
using NorreRa.Network.SmtpClientCtrl;
using NorreRa.XmlParam;



namespace NorreRa.Properties.Resource
{
	public class PropRipCut
	{
		private string システムID;
		private static PropRipCut _instance;
		private string _cancelKey;
		private string _formatVersion;

		/// <summary>
		/// Private, so Instance is the only way to get an object; the cancel key starts from
		/// AbComConst.INI_CANCELLEY.
		/// </summary>
		private PropRipCut()
		{
			this.システムID = ((string) g.lh());
			this._cancelKey = AbComConst.INI_CANCELLEY;
			this._formatVersion = this.システムID;
		}

		public static PropRipCut Instance
		{
			get
			{
				return (PropRipCut) Accessor.GetInstance();
			}
		}


		public string propCancelKey
		{
			get
			{
				return Accessor.GetCancelKey((object) this);
			}
			set
			{
				Accessor.SetCancelKey((object) this, value);
			}
		}


		public string propFormatVersion
		{
			get
			{
				return Accessor.GetFormatVersion((object) this);
			}
			set
			{
				Accessor.SetFormatVersion((object) this, value);
			}
		}


		/// <summary>
		/// Read-only: returns the identifier captured in the constructor, which setting
		/// propFormatVersion does not change.
		/// </summary>
		public string propMyFormatVersion
		{
			get
			{
				return Accessor.GetMyFormatVersion((object) this);
			}
		}


		static PropRipCut()
		{
		}

		internal class Accessor
		{
			public Accessor()
			{
			}


			/// <summary>
			/// Creates the object on the first call and returns that same object on every later
			/// call.
			/// </summary>
			internal static object GetInstance()
			{
				if (PropRipCut._instance == null)
				{
					PropRipCut._instance = new PropRipCut();
				}
				return PropRipCut._instance;
			}


			internal static void SetCancelKey(object target, string value)
			{
				((PropRipCut) target)._cancelKey = value;
			}


			internal static string GetCancelKey(object target)
			{
				return ((PropRipCut) target)._cancelKey;
			}


			internal static void SetFormatVersion(object target, string value)
			{
				((PropRipCut) target)._formatVersion = value;
			}


			internal static string GetFormatVersion(object target)
			{
				return ((PropRipCut) target)._formatVersion;
			}


			internal static string GetMyFormatVersion(object target)
			{
				return ((PropRipCut) target).システムID;
			}
		}
	}
}
