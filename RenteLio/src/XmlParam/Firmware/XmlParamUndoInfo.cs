/*
 * Keeps rollback data for a firmware update as string values in the keyed table inherited from
 * AbXmlParam, where each property reads or writes one key copied from ActionInfo. The constructor
 * must run first: it sets the element name and parameter tag, puts a new table in place and seeds
 * every key with null through setInitProp. Init then passes the file path to
 * XmlParamUndoInfoPutGet, which hands it to the base through propFilePath. That method
 * logs start and end, reports any failure through EllerenException and returns false in that case.
 */
using System;
using System.Collections;

using RenteLio.EllerenExcept;
using RenteLio.ActionInfo;

namespace RenteLio.XmlParam.Firmware
{
    /// <summary>
    /// 実行状況保持用クラス
    /// </summary>
    public class XmlParamUndoInfo : AbXmlParam
    {
        #region フィールド

        /// <summary>
        /// Prefix for the logging identifier, fixed to ActionInfo.FWL in the constructor;
        /// XmlParamUndoInfoPutGet joins it as ActionInfo.FWL + "UndoInfo-XmlParamUndoInfoPutGet".
        /// </summary>
        private string m_ActionId;

        // 実行パラメータタグ
        private static string CST_EXEC_PARAM_TAG_UNDO_INFO = ActionInfoConst.TAG_UNDO_INFO;

        //---------------------------------------------
        // Undo用データ保持領域（実行時のみ使用）
        //---------------------------------------------

        // 旧Ver
        private static string CST_OLD_VER = ActionInfoConst.VER_OLD;

        // 旧メインプログラム
        private static string CST_OLD_STEP_INFO = ActionInfoConst.PRM_OLD;

        // 旧メインプログラム(商品名)
        private static string CST_OLD_STEP_NAME = ActionInfoConst.PGM_OLD;

        // 旧プログラムパラメータ
        private static string CST_OLD_PRM_INFO = ActionInfoConst.PARMS_OLD;

        // 旧プログラムパラメータ(商品名)
        private static string CST_OLD_PRM_NAME = ActionInfoConst.PARMN_OLD;

        // 旧メインプログラム適応日時
        private static string CST_OLD_STEP_DATE = ActionInfoConst.PRM_TMO;

        // 旧プログラムパラメータ適応日時
        private static string CST_OLD_PRM_DATE = ActionInfoConst.PARM_TMO;

        // 旧OSバージョン
        private static string CST_OLD_SYS_VER = ActionInfoConst.SYS_OLD;

        //---------------------------------------------
        // Undo・WebDivUpのダウンロード後用
        //---------------------------------------------

        // 新Ver
        private static string CST_NEW_VER = ActionInfoConst.VER_NEW;

        // 新Ver(基準用)
        private static string CST_NEW_Up_VER = ActionInfoConst.VER_NEWUP;

        // 新プログラムパラメータ
        private static string CST_NEW_PRM_NAME = ActionInfoConst.PARMN_NEW;

        // 新プログラムパラメータ取得日時
        private static string CST_NEW_PRM_DATE = ActionInfoConst.PARM_NEW;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XmlParamUndoInfo() : base()
        {
            // メッセージ識別ID（ファームウェア）
            m_ActionId = ActionInfoConst.FWL;

            // UndoInfoExecElm初期化
            base.sDirFolder = ActionInfoConst.UNDO_INFO_EXEC_ELM;

            // The key constants are static fields copied from ActionInfo once, when the type is
            // first used, so every instance shares the same key names.
            base.nodeName = CST_EXEC_PARAM_TAG_UNDO_INFO;
            // A new table replaces whatever the base held, and it must exist before setInitProp
            // runs, because Add on a null table would throw NullReferenceException.
            base.nodeData = new Hashtable();
            base.nodeData.Clear();

            // データ構成エレメント作成
            setInitProp();
        }

        /// <summary>
        /// UndoInfo情報をXMLファイルから初期化する。
        /// </summary>
        /// <param name="UndoInfoFileFullPath"></param>
        /// <returns></returns>
        public bool Init(string UndoInfoFileFullPath)
        {
            // UndoInfo情報をXMLファイルから初期化する。
            return XmlParamUndoInfoPutGet(UndoInfoFileFullPath);
        }

        #endregion

        #region プロパティ

        //---------------------------------------------
        // Undo用データ保持領域（実行時のみ使用）
        //---------------------------------------------

        /// <summary>
        /// 旧Ver
        /// </summary>
        public string Oldver
        {
            // Hashtable's indexer returns null for a missing key, and casting null to string gives
            // null, so a key that was never seeded also reads as null; a stored value that is not
            // a string would throw InvalidCastException.
            get
            {
                return (string)nodeData[CST_OLD_VER];
            }
            set
            {
                // The indexer setter adds the key or replaces its value, so it never fails on a
                // key that already exists, unlike the Add calls in setInitProp.
                nodeData[CST_OLD_VER] = value;
            }
        }

        /// <summary>
        /// 旧メインプログラム
        /// </summary>
        public string OldStepInfo
        {
            get
            {
                return (string)nodeData[CST_OLD_STEP_INFO];
            }
            set
            {
                nodeData[CST_OLD_STEP_INFO] = value;
            }
        }

        /// <summary>
        /// 旧メインプログラム商品名
        /// </summary>
        public string OldROMname
        {
            get
            {
                return (string)nodeData[CST_OLD_STEP_NAME];
            }
            set
            {
                nodeData[CST_OLD_STEP_NAME] = value;
            }
        }

        /// <summary>
        /// 旧プログラムパラメータ
        /// </summary>
        public string OldPRMname
        {
            get
            {
                return (string)nodeData[CST_OLD_PRM_INFO];
            }
            set
            {
                nodeData[CST_OLD_PRM_INFO] = value;
            }
        }

        /// <summary>
        /// 旧プログラムパラメータ商品名
        /// </summary>
        public string OldPARMname
        {
            get
            {
                return (string)nodeData[CST_OLD_PRM_NAME];
            }
            set
            {
                nodeData[CST_OLD_PRM_NAME] = value;
            }
        }

        /// <summary>
        /// 旧メインプログラム適応日時
        /// </summary>
        public string OldSendROMTime
        {
            // Reads and writes the key from ActionInfo.PRM_TMO, the same key setInitProp seeds
            // under the old main program date comment.
            get
            {
                return (string)nodeData[CST_OLD_STEP_DATE];
            }
            set
            {
                nodeData[CST_OLD_STEP_DATE] = value;
            }
        }

        /// <summary>
        /// 旧プログラムパラメータ適応日時
        /// </summary>
        public string OldUpdateROMTime
        {
            get
            {
                return (string)nodeData[CST_OLD_PRM_DATE];
            }
            set
            {
                nodeData[CST_OLD_PRM_DATE] = value;
            }
        }

        /// <summary>
        /// 旧OSバージョン
        /// </summary>
        public string OldSendPARMTime
        {
            // Despite the property name, this reads the key from ActionInfo.SYS_OLD, which the
            // field comment describes as the old OS version, not a date.
            get
            {
                return (string)nodeData[CST_OLD_SYS_VER];
            }
            set
            {
                nodeData[CST_OLD_SYS_VER] = value;
            }
        }
        //---------------------------------------------
        // Undo・WebDivUpのダウンロード後用
        //---------------------------------------------
        /// <summary>
        /// 新Ver
        /// </summary>
        public string Newver
        {
            get
            {
                return (string)nodeData[CST_NEW_VER];
            }
            set
            {
                nodeData[CST_NEW_VER] = value;
            }
        }

        /// <summary>
        /// 新Ver(基準用)
        /// </summary>
        public string NewUpver
        {
            // Uses its own key, ActionInfo.VER_NEWUP, separate from Newver, so the two values are
            // stored and changed independently.
            get
            {
                return (string)nodeData[CST_NEW_Up_VER];
            }
            set
            {
                nodeData[CST_NEW_Up_VER] = value;
            }
        }

        /// <summary>
        /// 新Verパラメータ
        /// </summary>
        public string NewPRMname
        {
            get
            {
                return (string)nodeData[CST_NEW_PRM_NAME];
            }
            set
            {
                nodeData[CST_NEW_PRM_NAME] = value;
            }
        }

        /// <summary>
        /// 新Verパラメータ取得日時
        /// </summary>
        public string NewGetPARMTime
        {
            get
            {
                return (string)nodeData[CST_NEW_PRM_DATE];
            }
            set
            {
                nodeData[CST_NEW_PRM_DATE] = value;
            }
        }

        #endregion

        #region メソッド：XmlParamUndoInfo

        /// <summary>
        /// XmlParamUndoInfoファイスの読み書き処理。
        /// </summary>
        /// <param name="strUndoInfoFilePath">UndoInfoファイルのパス</param>
        /// <returns>True：正常終了    False：エラー終了</returns>
        private bool XmlParamUndoInfoPutGet(String strUndoInfoFilePath)
        {
            // ログ出力クラスのためのデータ
            string strClassName = "UndoInfo";
            // strClassName and strFuncName only form the identifier passed to EllerenException for
            // logging.
            string strFuncName = "XmlParamUndoInfoPutGet";

            // Stays false unless the path assignment completes, so any exception caught below
            // leads to a false return.
            bool RetCode = false;

            // Built before the try as a logger rather than thrown, so the finally block can write
            // the end log on every path.
            EllerenException ellerenExcMethod = new EllerenException(m_ActionId + strClassName + "-" + strFuncName);
            try
            {
                // ログ：関数開始処理
                ellerenExcMethod.NtLogOut(1, ActionInfoConst.CST_START);

                // 上書き保存
                propFilePath = strUndoInfoFilePath;

                // Reached only if the propFilePath setter returned without throwing.
                RetCode = true;
            }
            catch (EllerenException ellerenExc)
            {
                // A EllerenException thrown from within the try carries its own identifier and is
                // reported in its own mode, not under this method's identifier.
                ellerenExc.NtOutwithMode();
            }
            catch (Exception exc)
            {
                // Any other exception has its message attached to this method's logger and is
                // shown in a dialog, so callers see only the false return value.
                ellerenExcMethod.SetParameter(exc.Message);
                ellerenExcMethod.NtErrOutWithDialog();
            }
            finally
            {
                // ログ：関数終了出力
                ellerenExcMethod.NtLogOut(1, ActionInfoConst.CST_END);
            }
            // true means the path was accepted; false means an error was already reported, so
            // callers need not report it again.
            return RetCode;
        }

        #endregion

        #region メソッド：Hashtable

        /// <summary>
        /// Uses Add, which throws ArgumentException on a key already present, so this may run only
        /// once on a fresh table; two ActionInfo constants with equal values, or a null constant,
        /// would also make Add throw.
        /// </summary>
        private void setInitProp()
        {
            // 各データにデフォルト値を設定する
            string _strProp;

            // UndoInfoExecElm
            nodeData.Add(AbXmlParam.KEY_TARGET, sDirFolder);

            //---------------------------------------------
            // Undo用データ保持領域（実行時のみ使用）
            //---------------------------------------------

            // 旧VerNo
            _strProp = null;
            // Hashtable accepts null values, so each key exists from the start and its getter
            // returns null until a setter assigns it.
            nodeData.Add(CST_OLD_VER, _strProp);

            // 旧プログラム
            _strProp = null;
            nodeData.Add(CST_OLD_STEP_INFO, _strProp);

            // 旧プログラム商品名
            _strProp = null;
            nodeData.Add(CST_OLD_STEP_NAME, _strProp);

            // 旧プログラムパラメータ
            _strProp = null;
            nodeData.Add(CST_OLD_PRM_INFO, _strProp);

            // 旧プログラムパラメータ商品名
            _strProp = null;
            nodeData.Add(CST_OLD_PRM_NAME, _strProp);

            // 旧プログラム適応日付
            _strProp = null;
            nodeData.Add(CST_OLD_STEP_DATE, _strProp);

            // 旧プログラムパラメータ適応日付
            _strProp = null;
            nodeData.Add(CST_OLD_PRM_DATE, _strProp);

            // 旧OSバージョン
            _strProp = null;
            // This slot is the one exposed by OldSendPARMTime.
            nodeData.Add(CST_OLD_SYS_VER, _strProp);

            //---------------------------------------------
            // Undo・WebDivUpのダウンロード後用
            //---------------------------------------------

            // 新VerNo
            _strProp = null;
            // The new version values below are seeded with null in the same way, so a caller
            // cannot tell an unset value from an explicit null.
            nodeData.Add(CST_NEW_VER, _strProp);

            // 新Ver(基準用)
            _strProp = null;
            nodeData.Add(CST_NEW_Up_VER, _strProp);

            // 新プログラムパラメータ
            _strProp = null;
            nodeData.Add(CST_NEW_PRM_NAME, _strProp);

            // 新プログラムパラメータ取得日付
            _strProp = null;
            // With this entry, the table holds thirteen keys: the element name and twelve values,
            // one for each property.
            nodeData.Add(CST_NEW_PRM_DATE, _strProp);
        }

        #endregion
    }
}
