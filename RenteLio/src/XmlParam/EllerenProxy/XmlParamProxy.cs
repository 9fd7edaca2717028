/*
 * Holds proxy settings and turns them into a System.Net.WebProxy. The values are kept as strings
 * in a Hashtable that the constructor sets up, and the typed properties convert between those
 * strings and bool or int. Init reads the install directory from the registry and builds a file
 * path from it. GetProxyInfo checks the settings, resolves the server address and builds the proxy
 * with optional credentials. Both report failures through EllerenException output and return false or
 * null instead of throwing.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.NtComDll;
using System.Net;

/*----------------------------------------------------------------------------
 *  名称      :  プロキシ設定パラメタクラス
 *--------------------------------------------------------------------------*/
namespace RenteLio.XmlParam.EllerenProxy
{
    /// <summary>
    /// Inherits from AbXmlParam, whose members it fills in the constructor and in Init.
    /// </summary>
    public class XmlParamProxy : AbXmlParam
    {

        //プロキシ設定
        private static string s_confName = "CONF_FOLDER\\プロキシ設定";

        // 設定キー(プロキシ設定)
        // パラメータキー(USE ADDRESS PORTNO ACCOUNT USER PASSWORD)
        private static string KEY_USE = "USE";
        /// <summary>
        /// Keys of the settings Hashtable, each read and written by a matching property below.
        /// </summary>
        private static string KEY_ADDRESS = "ADDRESS";
        private static string KEY_PORTNO = "PORTNO";
        private static string KEY_ACCOUNT = "ACCOUNT";
        private static string KEY_USER = "USER";
        private static string KEY_PASSWORD = "PASSWORD";

        /// <summary>
        /// Prefixed to the method name in every EllerenException header of this class.
        /// </summary>
        private string m_msgHeader;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XmlParamProxy()
        {
            this.m_msgHeader = "プロキシ設定パラメタ：";

            this.nodeName = "ProxyParam.xml";

            this.sDirFolder = s_confName;

            // A new Hashtable is created for each instance before InitParamTable runs.
            // InitParamTable needs it empty, because Hashtable.Add throws on a duplicate key.
            this.nodeData = new Hashtable();
            this.nodeData.Clear();

            this.InitParamTable();
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        /// <param name="regkey">レジストリキー</param>
        /// <returns>設定内容取得の成否</returns>
        public bool Init(string regkey)
        {
            return InitProc(regkey);
        }

        /// <summary>
        /// プロキシ情報取得
        /// <returns>プロキシ情報</returns>
        /// </summary>
        public WebProxy GetProxyInfo()
        {
            return CreateProxy();
        }

        /// <summary>
        /// [プロパティ] ユーティリティ使用有無
        /// </summary>
        public bool propUse
        {
            get
            {
                string useValue = null;

                useValue = (string)this.nodeData[KEY_USE];
                // An empty string or any value other than AbXmlParam.VALUE_TRUE reads as false, so with
                // the defaults from InitParamTable proxy use is off. The entry must not be null,
                // or Equals throws.
                return useValue.Equals(AbXmlParam.VALUE_TRUE);
            }
            set
            {
                if (value)
                {
                    this.nodeData[KEY_USE] = AbXmlParam.VALUE_TRUE;
                }
                else
                {
                    this.nodeData[KEY_USE] = AbXmlParam.VALUE_FALSE;
                }
            }
        }

        /// <summary>
        /// [プロパティ] サーバアドレス
        /// </summary>
        public string propAddress
        {
            get
            {
                return (string)this.nodeData[KEY_ADDRESS];
            }
            set
            {
                this.nodeData[KEY_ADDRESS] = value;
            }
        }

        /// <summary>
        /// [プロパティ] ポート番号
        /// </summary>
        public int propPortNumber
        {
            get
            {
                // Convert.ToInt32 parses a stored string and passes through an int stored by the
                // setter; for example "8080" gives 8080. The empty-string default throws
                // FormatException, so a port must be set or loaded before this is read.
                return Convert.ToInt32(this.nodeData[KEY_PORTNO]);
            }
            set
            {
                // Stores the int itself, not a string.
                this.nodeData[KEY_PORTNO] = value;
            }
        }

        /// <summary>
        /// [プロパティ] アカウント認証 有無
        /// </summary>
        public bool propAccount
        {
            get
            {
                string accountValue = null;

                accountValue = (string)this.nodeData[KEY_ACCOUNT];
                // Same rule as propUse: only AbXmlParam.VALUE_TRUE reads as true, and the empty default
                // reads as false.
                return accountValue.Equals(AbXmlParam.VALUE_TRUE);
            }
            set
            {
                if (value)
                {
                    this.nodeData[KEY_ACCOUNT] = AbXmlParam.VALUE_TRUE;
                }
                else
                {
                    this.nodeData[KEY_ACCOUNT] = AbXmlParam.VALUE_FALSE;
                }
            }
        }

        /// <summary>
        /// [プロパティ] ユーザ名
        /// </summary>
        public string propUser
        {
            get
            {
                return (string)this.nodeData[KEY_USER];
            }
            set
            {
                this.nodeData[KEY_USER] = value;
            }
        }

        /// <summary>
        /// [プロパティ] パスワード
        /// </summary>
        public string propPassword
        {
            get
            {
                return (string)this.nodeData[KEY_PASSWORD];
            }
            set
            {
                this.nodeData[KEY_PASSWORD] = value;
            }
        }

        /// <summary>
        /// パラメータキー、プロパティ名称を連想配列に格納
        /// </summary>
        private void InitParamTable()
        {
            string fileName;
            string useValue;
            string addressValue;
            string portValue;
            string accountValue;
            string userValue;
            string passwordValue;


            // The bj value set in the constructor is stored under the AbXmlParam.KEY_TARGET key alongside
            // the settings.
            fileName = this.nodeName;
            useValue = "";
            addressValue = "";
            portValue = "";
            accountValue = "";
            userValue = "";
            passwordValue = "";

            //パラメータキーとプロパティ名称を格納
            this.nodeData.Add(AbXmlParam.KEY_TARGET, fileName);
            // Every setting starts as an empty string, so the string getters return "" rather than
            // null and the bool getters return false.
            this.nodeData.Add(KEY_USE, useValue);
            this.nodeData.Add(KEY_ADDRESS, addressValue);
            this.nodeData.Add(KEY_PORTNO, portValue);
            this.nodeData.Add(KEY_ACCOUNT, accountValue);
            this.nodeData.Add(KEY_USER, userValue);
            this.nodeData.Add(KEY_PASSWORD, passwordValue);

        }

        /// <summary>
        /// 初期設定
        /// <param name="regkey">レジストリキー</param>
        /// <returns>設定内容取得の成否</returns>
        /// </summary>
        private bool InitProc(string regkey)
        {
            bool ret;

            string msg;

            ret = false;

            EllerenException ellerenEx = new EllerenException(this.m_msgHeader + "Init()");
            try
            {
                //LOG OUT
                ellerenEx.NtLogOut(1, "[START]");

                //---------------------------------------
                // インストールパスを取得
                //---------------------------------------
                StringBuilder installDir = new StringBuilder(ComConst.AbComConst.REG_MAX_KEY_SIZE);

                // Any return value other than NT_SUCCESS is a failure, and the message includes
                // REG_KEY_INSTALLDIR and regkey so the failed lookup can be traced.
                if (NtComDllCtrl.GetSzEntry(ComConst.AbComConst.REG_LOCAL_MACHINE, 
                                            regkey, 
                                            ComConst.AbComConst.REG_KEY_INSTALLDIR, 
                                            installDir) != ComConst.AbComConst.NT_SUCCESS)
                {
                    msg = string.Concat("レジストリ ", 
                                        ComConst.AbComConst.REG_KEY_INSTALLDIR, 
                                        " の読込みに失敗しました。レジストリキー=", 
                                        regkey, 
                                        "。");

                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, msg);
                    throw ellerenEx;
                }

                //---------------------------------------
                //各ファイルのフルパスを作成
                //---------------------------------------
                this.authFilePath = string.Concat(installDir.ToString(),
                                        "\\",
                                        ComConst.AbComConst.PARAM_PROXY_FILE);

                //終了
                ret = true;
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                //LOG OUT
                ellerenEx.NtLogOut(1, "[END]");
            }

            // true only when the registry read succeeded and bh was set. On failure bh keeps its
            // earlier value.
            return ret;
        }

        /// <summary>
        /// プロキシ情報取得
        /// <returns>プロキシ情報</returns>
        /// </summary>
        private System.Net.WebProxy CreateProxy()
        {
            System.Net.WebProxy proxy = null;

            WinNetworkCtrl netCtrl = null;
            string ipAddress = null;
            int portNo = 0;

            EllerenException ellerenEx = new EllerenException(this.m_msgHeader + "GetProxyInfo()");
            try
            {
                //LOG OUT
                ellerenEx.NtLogOut(1, "[START]");

                //プロキシ情報未設定チェック
                if (this.propUse == false)
                {
                    //ERROR
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "プロキシ情報が設定されていません。");
                    // Proxy use switched off is reported as an error, so the caller receives null.
                    throw ellerenEx;
                }

                //IPアドレス取得
                netCtrl = new WinNetworkCtrl();
                // The address is resolved through WinNetworkCtrl.GetIpAdress, and a null result is
                // treated as failure.
                ipAddress = netCtrl.GetIpAdress(this.propAddress);
                if (ipAddress == null)
                {
                    //ERROR
                    ellerenEx.SetParameter(EllerenException.OUT_MODE_ERROUT, "IPアドレスの取得に失敗しました。");
                    throw ellerenEx;
                }

                // A non-numeric stored port throws here and ends in the general catch, which again
                // returns null.
                portNo = this.propPortNumber;

                //WebProxyインスタンス生成
                proxy = new WebProxy(ipAddress, portNo);

                //認証情報取得
                if (this.propAccount == true)
                {
                    // Credentials are attached only when account authentication is on. The user
                    // name and password are passed exactly as stored.
                    proxy.Credentials = new NetworkCredential(this.propUser, this.propPassword);
                }

            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenEx.SetParameter(ex.Message);
                ellerenEx.NtErrOutWithDialog();
            }
            finally
            {
                //LOG OUT
                ellerenEx.NtLogOut(1, "[END]");
            }

            // null on every failure path, because proxy is assigned only after all checks have
            // passed. The caller must check for null before using it.
            return proxy;
        }
    }
}
