/*
 * Keeps the firmware notification on/off setting in a hashtable and works out where its settings
 * file lives. The constructor seeds the table with the target tag and a default on/off value. Init
 * must then be called: it reads an install directory from the local machine registry and builds
 * the full file path from it. propbnotify converts between a bool and the base class's true/false
 * strings held in the table. Registry failures are logged and reported through EllerenException, and
 * Init returns false instead of throwing.
 */
using System;
using System.Text;
using RenteLio.ComConst;

// 通知-保存先ファイルのパス名を操作するクラス

namespace RenteLio.XmlParam.EllerenProxy
{
    public class XmlParamFWNotify : AbXmlParam
    {
        // 通知設定ファイル名
        private static readonly string FE_NOTIFY = (string)ActionInfo.s.lq();

        // 通知-FW保存先指示可・不可キー
        private static readonly string NOTIFY_PROPERTY = (string)ActionInfo.s.lr();

        // エラー時にエラー出力するタイトル文字列
        private readonly string ls_title;

        /**
         * コンストラクタ
         */
        public XmlParamFWNotify()
        {
            // エラー時にエラー出力するタイトル文字列を設定する。
            this.ls_title = (string)ActionInfo.s.lu();

            // private変数に各値を設定する。
            nodeName = (string)ActionInfo.s.ic(); // タグ名を設定
            sDirFolder = XmlParamFWNotify.FE_NOTIFY; // ファイル名を設定
            // A fresh table per instance matters because SetImportantValues uses Hashtable.Add,
            // which throws on a key that is already present.
            nodeData = new System.Collections.Hashtable();
            nodeData.Clear(); // ハッシュテーブルを初期化

            // important値をハッシュテーブルに設定
            SetImportantValues();
        }

        /**
         * 初期化。
         * @param regkey    レジストリキー
         * @return true     初期化成功
         *         false    初期化失敗
         */
        public bool Init(string regkey)
        {
            // authFilePath is set only when this returns true, so callers should check the result
            // before relying on the path.
            return ReadRegistryPath(regkey);
        }

        // fwNotify.xml内の設定値「通知設定」
        public bool propbnotify {
            get {
                // Only a stored value equal to VALUE_TRUE gives true; any other string gives
                // false, and a null stored value would make Equals throw.
                string value_notify = (string)nodeData[XmlParamFWNotify.NOTIFY_PROPERTY];
                return value_notify.Equals(AbXmlParam.VALUE_TRUE);
            }
            set {
                string value_notify = null;
                // The stored value is always one of the base class's two string constants, never a
                // raw bool.
                if (value)
                {
                    value_notify = AbXmlParam.VALUE_TRUE;
                }
                else
                {
                    value_notify = AbXmlParam.VALUE_FALSE;
                }
                // Indexer assignment replaces the entry the constructor added; Add here would
                // throw because the key already exists.
                nodeData[XmlParamFWNotify.NOTIFY_PROPERTY] = value_notify;
            }
        }

        /**
         *  important値をハッシュテーブルに格納します。
         */
        private void SetImportantValues()
        {
            string key_target = AbXmlParam.KEY_TARGET; // 識別対象キー
            // nodeName must already be assigned, which the constructor does before calling this
            // method; otherwise the target entry would hold null.
            string value = this.nodeName; // 値
            string key_notify_property = XmlParamFWNotify.NOTIFY_PROPERTY; // 通知-通知保存先指示可・不可タグ
            string value_notify_property = (string)ActionInfo.s.lt(); // 通知可否デフォルト値

            // Both Add calls would throw ArgumentException if this method ran twice on the same
            // table.
            nodeData.Add(key_target, value);

            // 通知-FW保存先指示可・不可タグを設定
            nodeData.Add(key_notify_property, value_notify_property);
        }

        /**
         * 通知 - 出力パスをレジストリから取得。
         * @param a_regPath  レジストリパス
         * @return true  読込成功
         *         false 読込失敗
         */
        private bool ReadRegistryPath(string a_regPath)
        {
            // Stays false unless every step in the try block completes.
            bool retValue = false;
            string wl_errLog = (string)ActionInfo.s.hy();
            string outMsg = null;
            // One exception object serves the whole method: start and end logging, and carrying
            // the error text if the registry read fails.
            EllerenExcept.EllerenException me_ex = new EllerenExcept.EllerenException(this.ls_title + wl_errLog);

            try
            {
                // 処理開始ログ出力
                me_ex.NtLogOut(1, (string)ActionInfo.s.hz());

                // ディレクトリ格納用(個別ディレクトリ入力用の文字列)
                StringBuilder sb_installDir = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

                // 製品単位のレジストリに登録されているパスを取得
                if (NtComDll.NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, a_regPath, AbComConst.REG_KEY_INSTALLDIR, sb_installDir) != AbComConst.NT_SUCCESS)
                {
                    // メッセージ設定
                    outMsg = (string)ActionInfo.s.iq() + AbComConst.REG_KEY_INSTALLDIR + (string)ActionInfo.s.ir() + a_regPath + (string)ActionInfo.s.it();

                    // 確認メッセージのセット＆処理
                    me_ex.SetParameter(EllerenExcept.EllerenException.OUT_MODE_ERROUT, outMsg);
                    // This is caught by this method's own EllerenException handler below, which
                    // reports it, so the method ends by returning false.
                    throw me_ex;
                }

                // 取得したパスに「fwNotify.xml」を付けて設定
                this.authFilePath = string.Concat(sb_installDir, ActionInfo.s.iu(), AbComConst.PARAM_FE_NOTIFY_FILE);

                // 正終了
                retValue = true;
            }
            catch (EllerenExcept.EllerenException e)
            {
                // ネイティブパラメータ復元途中では、EllerenExceptionの
                // OUT_MODE_NTM出力モードを未サポートのためErrOut出力する。
                e.NtOutwithMode();
            }
            catch (System.Exception e)
            {
                // Any other failure, for example from the registry call, reuses the same exception
                // object to report its message and show a dialog.
                me_ex.SetParameter(e.Message);

                // ErrOut出力＆ダイアログ出力
                me_ex.NtErrOutWithDialog();
            }
            finally
            {
                // 処理終了ログ出力
                me_ex.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            // The finally block has already logged the end by this point, whichever path was
            // taken.
            return retValue;
        }
    }
}
