using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Text;
using Microsoft.Win32;

using RenteLio.Initialize;

namespace RenteLio.Localize
{
	/// <summary>
	/// Base class for localized string tables
	/// </summary>
	public abstract class AbStrLocalizer
	{

		private string m_Lang = "";
		private string m_TwoLang = "";
		
		/// <summary>
		/// Each derived table supplies its own value through this member.
		/// </summary>
		protected abstract string getLocalizeFileName();
		
		private Hashtable m_hash = new Hashtable();

		public AbStrLocalizer()
			{
				m_hash.Clear();
			}
		/// <summary>
		/// Gets the installed UI culture names
		/// </summary>
		public void getLang()
		{		
			CultureInfo oNowCulture = CultureInfo.InstalledUICulture;
			
			m_Lang = oNowCulture.Name;
			m_TwoLang = oNowCulture.TwoLetterISOLanguageName;

		}

		public string getLocalizeFolderPath()
		{
			String strLocalizePath = null;
			string strErrMsg;

			try
			{
				RegistryKey oReg;
				string strRegString;

				strRegString =  InitData.Instance.RegWeb;
				oReg = Registry.LocalMachine.OpenSubKey(strRegString);
				// Throws NullReferenceException when the subkey is missing; the catch logs it and
				// null is returned.
				strLocalizePath = (string)oReg.GetValue(XmlParam.v.gv());

				oReg.Close();

				if (strLocalizePath == null)
				{
					strErrMsg = string.Format(XmlParam.v.gq(),
						MethodInfo.GetCurrentMethod().DeclaringType.Name,
						MethodInfo.GetCurrentMethod().Name, XmlParam.v.gw());
					
					throw new Exception(strErrMsg);
				}
				else
				{
					// Appended only when the registry value exists; otherwise null is returned
					// after a console message.
					strLocalizePath = strLocalizePath + XmlParam.v.gx()	;
				}
			}
			catch(Exception e)
			{
				System.Console.WriteLine( XmlParam.v.gt() + e.Message + XmlParam.v.gu() );
			}
			
			return ( strLocalizePath ) ;
		}
		
		/// <summary>
		/// Loads the key/value pairs of the specified file
		/// </summary>
		/// <returns></returns>		
		public bool setLocalizeID( String filePath )
		{
			String[] StringArr = {XmlParam.v.gp()};
			
			string strErrMsg;
			
			string readtext = "";
			
			StreamReader sr = null;
			
			bool bRet = false;

			try
			{
				// The reader is opened before the existence check, so a missing file throws
				// FileNotFoundException here and the later check does nothing.
				sr = new StreamReader( filePath ,Encoding.UTF8);

				
				if ( File.Exists(filePath) == false)
				{
					strErrMsg = string.Format(XmlParam.v.gq(),
						MethodInfo.GetCurrentMethod().DeclaringType.Name,
						MethodInfo.GetCurrentMethod().Name, XmlParam.v.gr());
						
					throw new Exception(strErrMsg);

				}							

				while ((readtext = sr.ReadLine()) != null){
					// Skips comment lines and blank lines.
					if (readtext.StartsWith(XmlParam.v.gs()) == false
						&& readtext != "")
					{

						// Splits at the first separator only, so a value may contain it; a line
						// with no value gives one element and is skipped.
						string[] Key_Name_value = readtext.Split(StringArr, 2, StringSplitOptions.RemoveEmptyEntries);
					
						// A repeated key keeps its first value and loading continues.
						if (Key_Name_value.Length == 2 && this.m_hash.ContainsKey(Key_Name_value[0]) == false)
						{
							this.m_hash.Add(Key_Name_value[0], Key_Name_value[1]);
						}
					}
					
				}
				
				bRet = true;
			}
			catch ( Exception e )
			{
				System.Console.WriteLine( XmlParam.v.gt() + e.Message + XmlParam.v.gu() );
			}
			finally
			{
				if( sr != null )
				{
					sr.Close();
				}
			}
			
			return ( bRet );

		}
		
		/// <summary>
		/// Gets the string of the specified key
		/// </summary>
		/// <param name="keyName"></param>
		/// <returns></returns>
		public string getString( string keyName )
		{
			
			// Unknown keys return a fixed fallback string rather than null.
			return (string)( this.m_hash[keyName] == null ?  XmlParam.v.Σ() : this.m_hash[keyName]);
		


		}
		
		/// <summary>
		/// Culture name
		/// </summary>

		public string propLang
		{
			get
			{
				return ( this.m_Lang ) ;
			}
		}
		
		public string propTwoLang
		{
			get
			{
				return ( this.m_TwoLang ) ;
			}
		}
	}	
}
