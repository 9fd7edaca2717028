/*
 * Keeps proxy settings as values in the inherited hashtable, keyed by tag names read from
 * resources, and turns them into a WebProxy. The constructor sets the version and root tag name,
 * creates an empty table and fills it with defaults: proxy off, empty address, user and password,
 * account off and a resource port. Init builds the XML path from the install directory read from
 * the registry. GetProxyInfo reads the properties, resolves the address to an IP and builds the
 * proxy, adding credentials when the account flag is on. Failures are reported through
 * EllerenException and come back as false or null, not as thrown exceptions.
 */
using System;
using System.Collections;
using System.Net;
using System.Xml.Serialization;
using NorreRa;
using NorreRa.EllerenExcept;
using NorreRa.NtComDll;
using NorreRa.Code;
using NorreRa.Network.WinNetworkCtrl;
namespace NorreRa.XmlParam.EllerenProxy
{
	/// <summary>
	/// プロキシ設定クラス
	/// </summary>
	public class XmlParamProxy : AbXmlParam
	{
		/* ---------------
		 *  定数
		 * --------------- */
		/// <summary>プロキシ設定のルートタグ名</summary>
		private static string _tagRoot    = PropertyResource.GetString("PROXY_XML_TAG_ROOT");
		/// <summary>プロキシの有効フラグのタグ名</summary>
		private static string _tagUse     = PropertyResource.GetString("PROXY_XML_TAG_USE");
		/// <summary>プロキシのアドレスのタグ名</summary>
		private static string _tagAddress = PropertyResource.GetString("PROXY_XML_TAG_ADDRESS");
		/// <summary>プロキシの番号のタグ名</summary>
		private static string _tagPortNo  = PropertyResource.GetString("PROXY_XML_TAG_PORT_NO");
		/// <summary>プロキシの認証の有無設定位置</summary>
		private static string _tagAccount   = PropertyResource.GetString("PROXY_XML_TAG_ACCOUNT");
		/// <summary>プロキシのユーザ名（認証有の場合のみ）</summary>
		private static string _tagUser   = PropertyResource.GetString("PROXY_XML_TAG_USER");
		/// <summary>プロキシのパスワード（認証有の場合のみ）</summary>
		private static string _tagPassword  = PropertyResource.GetString("PROXY_XML_TAG_PASSWORD");
		/// <summary>ファイル名</summary>
		private string fileName;


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public XmlParamProxy():base()
		{
            // 処理開始
            this.fileName = PropertyResource.GetString("SET_PROXY_START");

            // クラス生成
			base._version = PropertyResource.GetString("DEFAULT_USER");
			base._xmlName = XmlParamProxy._tagRoot;
			// A fresh table is needed because SetProxyInfo uses Add, which throws on a key that is
			// already present.
			base._hash   = new Hashtable();

			// ハッシュ初期化
			base._hash.Clear();

			// プロキシ情報設定
			this.SetProxyInfo();

		}


		/// <summary>
		/// XMLファイルのパス設定
		/// </summary>
        /// <param name="regkey">レジストリキー情報</param>
		public bool Init(string regkey)
		{
            // 処理開始
            string procName = PropertyResource.GetString("SET_PROXY_INIT");

            // 変数宣言
            EllerenException me = new EllerenException(this.fileName + procName);

			// Stays false unless the path is built, so callers get false on every failure path.
			bool blnRet = false;

			try
			{
                // ログ出力
                me.NtLogOut(1, PropertyResource.GetString("LOG_OUT_STRAT"));

				// 共通管理ファイルから、ソフト情報を取り出し
				System.Text.StringBuilder installDir = new System.Text.StringBuilder(ComConst.AbComConst.REG_MAX_KEY_SIZE);
				// Reads the install directory value under regkey in the local machine hive into
				// installDir; any result other than NT_SUCCESS counts as failure.
				if (ComConst.AbComConst.NT_SUCCESS != NtComDllCtrl.GetSzEntry
					(ComConst.AbComConst.REG_LOCAL_MACHINE ,
					regkey ,
					ComConst.AbComConst.REG_KEY_INSTALLDIR ,
					installDir )
					)
				{
					// インストールディレクトリの取得に失敗しました。[キー名称]
					procName = PropertyResource.GetString("SET_PROXY_PARAM_ERR1")
						+ ComConst.AbComConst.REG_KEY_INSTALLDIR
						+ PropertyResource.GetString("CHAR_OF")
						+ regkey
						+ PropertyResource.GetString("CHAR_KAKKO_CLOSE");
					// The exception thrown here is caught by this method's own catch below, which
					// calls NtOutwithMode, so it never reaches the caller.
					me.SetParameter(EllerenException.OUT_MODE_ERROUT , procName);
					throw (me);
				}

				// パスを作成
				base._xmlPath = installDir.ToString() + PropertyResource.GetString("PARAM_FILE_DIR") + ComConst.AbComConst.PARAM_PROXY_FILE;

				// Plain concatenation with no separator added, so the resource directory part must
				// carry its own separators.
				blnRet = true;
			}
			catch (EllerenException me_in)
			{
				// 指定されたモードで終了する。
				me_in.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Any other exception, such as one from the native call, is shown with a dialog
				// and the method still returns false.
				me.SetParameter(e.Message);
				me.NtErrOutWithDialog();
			}
			finally
			{
                // ログ出力
                me.NtLogOut(1, PropertyResource.GetString("LOG_OUT_END"));
			}

			return blnRet;
		}


        /// <summary>
        /// プロキシ情報取得
        /// </summary>
        /// <returns>プロキシ情報</returns>
        public WebProxy GetProxyInfo()
        {
            // 処理開始
            string procName = PropertyResource.GetString("GET_PROXY_INFO");

            // 変数宣言
            EllerenException me = new EllerenException(this.fileName + procName);

            // クラス生成
            WebProxy objProxy = null;

            // クラス生成
            WinNetworkCtrl objNw = null;

            // 変数初期化
            string ipAdress = null;
			// Filled from propPortNumber, whose conversion can throw if the stored value is not
			// numeric; the general catch handles that.
			int portNumber = 0;

			try
			{
                // ログ出力
                me.NtLogOut(1, PropertyResource.GetString("LOG_OUT_STRAT"));

				// プロキシを使用しない場合
				if (!this.propUse)
				{
					// プロキシが未設定です。
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, PropertyResource.GetString("GET_PROXY_INFO_PARAM_ERR1"));
					// With the proxy flag off, no proxy is built and the method returns null.
					throw (me);
				}

				// WINのネットワークを制御するクラス生成
				objNw = new WinNetworkCtrl();

				// IPアドレス取得
				ipAdress = objNw.GetIpAdress(this.propAddress);
				// A null from GetIpAdress means the host name could not be turned into an address;
				// the method then returns null.
				if (ipAdress == null)
				{
					// ホスト名からアドレスを取得できませんでした。
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, PropertyResource.GetString("GET_PROXY_INFO_PARAM_ERR2"));
					throw (me);
				}

				// ポート番号
				portNumber = this.propPortNumber;

				// プロキシ生成
				objProxy = new WebProxy(ipAdress , portNumber);

				// ユーザ情報が有りの場合
				if (this.propAccount)
				{
					// ユーザ情報設定
					objProxy.Credentials = new NetworkCredential(this.propUser , this.propPassword);
				}
			}
			catch (EllerenException me_in)
			{
				// 指定されたモードで終了する。
				me_in.NtOutwithMode();
			}
			catch (Exception e)
			{
				me.SetParameter(e.Message);
				me.NtErrOutWithDialog();
			}
			finally
			{
                // ログ出力
                me.NtLogOut(1, PropertyResource.GetString("LOG_OUT_END"));
			}

			// Null on every failure path, so callers must check before use.
			return objProxy;
        }


		/// <summary>
		/// プロキシの有効フラグのプロパティ
		/// </summary>
		public bool propUse
		{
			get {
				// Relies on the entry added by SetProxyInfo; any stored value other than
				// XML_VALUE_ON reads as false.
				return (base._hash[_tagUse].Equals(ComParam.XML_VALUE_ON));
			}
			set {
				// Stores the ON/OFF marker rather than a bool, so the getter's comparison keeps
				// working.
				base._hash[XmlParamProxy._tagUse] = ((value)? ComParam.XML_VALUE_ON : ComParam.XML_VALUE_OFF);
			}
		}

		/// <summary>
		/// プロキシのアドレスのプロパティ
		/// </summary>
		public string propAddress
		{
			get {
				// A stored value that is not a string would make this cast throw
				// InvalidCastException.
				return (string)base._hash[_tagAddress];
			}
			set {
				base._hash[XmlParamProxy._tagAddress] = value;
			}
		}

		/// <summary>
		/// プロキシのポート番号のプロパティ
		/// </summary>
		public int propPortNumber
		{
			get {
				// The default is a resource string and the setter stores an int, and
				// Convert.ToInt32 accepts both; for example "8080" becomes 8080.
				return System.Convert.ToInt32(base._hash[_tagPortNo]);
			}
			set {
				base._hash[XmlParamProxy._tagPortNo] = value;
			}
		}

		/// <summary>
		/// プロキシの認証有無のプロパティ
		/// </summary>
		public bool propAccount
		{
			get {
				// Same rule as propUse: only XML_VALUE_ON counts as true.
				return (base._hash[_tagAccount].Equals(ComParam.XML_VALUE_ON));
			}
			set {
				base._hash[XmlParamProxy._tagAccount] = ((value)? ComParam.XML_VALUE_ON : ComParam.XML_VALUE_OFF);
			}
		}

		/// <summary>
		/// プロキシのユーザ名のプロパティ
		/// </summary>
		public string propUser
		{
			get {
				// Used for the proxy credentials only when propAccount is true.
				return (string)base._hash[_tagUser];
			}
			set {
				base._hash[XmlParamProxy._tagUser] = value;
			}
		}

		/// <summary>
		/// プロキシのパスワードのプロパティ
		/// </summary>
		public string propPassword
		{
			get {
				return (string)base._hash[_tagPassword];
			}
			set {
				base._hash[XmlParamProxy._tagPassword] = value;
			}
		}

		/// <summary>
		/// プロキシ情報の初期値を設定
		/// </summary>
		private void SetProxyInfo()
		{
			// 変数宣言
			string regyKey = base._version;

			// 変数初期化
			base._hash.Add(AbXmlParam._tagVersion   , regyKey);
			// Add throws if a key already exists, so this method can run only once on a given
			// table.
			base._hash.Add(_tagUse     , ComParam.XML_VALUE_OFF);
			base._hash.Add(_tagAddress , "");
			// The default port is stored as the resource string and converted when read through
			// propPortNumber.
			base._hash.Add(_tagPortNo  , PropertyResource.GetString("PROXY_DEFAULT_PORT_NO"));
			base._hash.Add(_tagAccount   , ComParam.XML_VALUE_OFF);
			base._hash.Add(_tagUser   , "");
			base._hash.Add(_tagPassword  , "");
		}

	}
}
