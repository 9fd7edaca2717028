/*
 * Reads a profile database through OLE DB. It reads a registry value, appends a file name to get
 * the database file path, and adds a prefix to that path to form the connection string kept in
 * MDBFullPath. Every query method first calls CmdMdbSettingProc, which builds MDBFullPath and the
 * table-name suffix once per instance and reuses them afterwards. GetModelInfo, GetInkInfo,
 * GetAreaInfo and GetColorsetInfo each run a data adapter on that string and fill a named table in
 * the caller's DataSet. IsInstalled instead uses the long-lived connection and command that
 * ConnectDB creates and DisConnectDB releases, so ConnectDB must succeed before it. Each public
 * method catches its own errors, logs start and end in a finally block, and reports failure as
 * false.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using RenteLio.EllerenExcept;

namespace RenteLio.ProfileMDB
{
    //プロファイルMDBコントロールクラス
    public partial class ProfilemdbCtrl
    {
        //【プロパティ】
        private string classname = null;        // クラス名
        /// <summary>
        /// Holds the registry value with a separator and PROFILE_MDB_NAME appended, as returned by
        /// CnPoflRegKeySetting; only CmdMdbSettingProc assigns it.
        /// </summary>
        private string CNProfRegKey = null;     // プロファイルDB検索用レジストリキー(レジストリからの取得値とは異なります)
        /// <summary>
        /// Used as the OLE DB connection string by every adapter and by ConnectDB: a prefix string
        /// followed by CNProfRegKey. Once it is non-null it is never rebuilt, so this instance does
        /// not see a later registry change.
        /// </summary>
        private string MDBFullPath = null;      // プロファイルMDBのフルパス
        /// <summary>
        /// Appended to the Ink, Area and Colorset queries but not to the Model query;
        /// CmdMdbSettingProc chooses it once from the MCR code comparison.
        /// </summary>
        private string tableSuffix = null;      // 検索テーブル名の接尾辞
        /// <summary>
        /// Only ConnectDB creates it and only DisConnectDB closes it; IsInstalled runs its query
        /// over it.
        /// </summary>
        private OleDbConnection _connection = null; // コネクション
        /// <summary>
        /// Created from _connection in ConnectDB and reused by every IsInstalled call; DisConnectDB
        /// only drops the reference.
        /// </summary>
        private OleDbCommand _command = null;       // コマンド

        //■［機　能］ コンストラクタ
        //■［引　数］ なし
        //■［戻り値］ なし
        public ProfilemdbCtrl()
        {
            // The string stored here starts the label of every EllerenException this class creates.
            this.classname = (string)ActionInfo.s.my();
            // Every cached value starts null, so the first query or ConnectDB call runs the
            // registry and suffix lookups in CmdMdbSettingProc.
            this.CNProfRegKey = null;
            this.MDBFullPath = null;
            this.tableSuffix = null;
            this._connection = null;
            this._command = null;
        }

        //■［機　能］ 検索文･プロファイルDB検索用レジストリキー･プロファイルMDBフルパス作成処理
        //■［引　数］ なし
        //■［戻り値］ true=正常終了,false=エラー終了
        //■［備　考］ 以下の処理を行う
        //： プロファイルDB検索用レジストリキー作成処理
        private bool CmdMdbSettingProc()
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // パラメータ
            string szParam = null;
            // Receives the code from CodeCtrl.CodeString. If it comes back null, CompareTo throws,
            // and the general catch turns that into a false return.
            string szParam2 = null;
            // Miwsの例外を宣言、インスタンス生成
            RenteLio.EllerenExcept.EllerenException ellerenExc
                = new RenteLio.EllerenExcept.EllerenException(this.classname + (string)ActionInfo.s.hy()); 
            // The two cached values are filled independently, each only while it is null, so after
            // one success later calls just log and return true. A registry miss throws before the
            // suffix is chosen and leaves both values null, so the next call tries again.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                // プロファイルMDBのフルパスを保持していない場合
                if (this.MDBFullPath == null)
                {
                    // 検索用レジストリキー作成処理
                    this.CNProfRegKey = CnPoflRegKeySetting();
                    // レジストリキーの作成に失敗した場合
                    if (this.CNProfRegKey == null)
                    {
                        // Miwsの例外情報に、レジストリ読込失敗エラーを設定する
                        szParam = (string)ActionInfo.s.iq() + ComConst.AbComConst.REG_KEY_PROFILE + (string)ActionInfo.s.it();
                        // The error mode is set on the same object that is thrown. The
                        // EllerenException catch below therefore prints it through NtOutwithMode
                        // rather than through the dialog path.
                        ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, szParam);
                        // 異常終了
                        throw ellerenExc;
                    }                   
                    // プロファイルMDBのフルパスを作成する
                    this.MDBFullPath = (string)ActionInfo.s.mu() + this.CNProfRegKey;
                }

                // 検索テーブル名の接尾辞が未設定の場合
                if (this.tableSuffix == null)
                {
                    // MCRコード取得
                    RenteLio.Code.CodeCtrl.CodeString(false, ComConst.AbComConst.CODE_FLG3_PARAM,
                        RenteLio.Properties.Resource.PropResource.propCopyCat.propLocaleID, ref szParam2);
                    // MCRコードが一致する場合
                    if (szParam2.CompareTo((string)ActionInfo.s.mv()) == 0)
                    {
                        // A code equal to the comparison string selects this suffix.
                        this.tableSuffix = (string)ActionInfo.s.mw();
                    }
                    else
                    {
                        // Every other code ends up here, so once this block runs tableSuffix is
                        // never left null.
                        this.tableSuffix = (string)ActionInfo.s.mx();
                    }
                }
                // 正常終了を設定
                retStatus = true;
            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                // 失敗ログを出力
                ellerenExc.SetParameter(ex.Message);
                // Any other exception, such as one from CodeCtrl, takes this path: its message is
                // attached and NtErrOutWithDialog reports it, while retStatus stays false.
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            // Callers treat false as fatal and raise their own error, so a single failure is
            // reported twice.
            return retStatus;
        }
        
        //■［機　能］ プロファイルDB検索用レジストリキー作成処理
        //■［引　数］ なし
        //■［戻り値］ プロファイルMDBのパス(取得できないときはnull)
        private string CnPoflRegKeySetting()
        {
            // The registry is read on every call with no caching; null means the read failed or
            // the value was blank.
            string retStr = null;
            // レジストリ参照変数を宣言、インスタンス生成
            StringBuilder regVal = new StringBuilder(ComConst.AbComConst.REG_MAX_KEY_SIZE);
            // GetSzEntry's status must equal NT_SUCCESS; any other status yields null.
            long retStatus = ComConst.AbComConst.NT_SUCCESS;
            
            // DllUtilからレジストリ情報を取得する
            retStatus = RenteLio.NtComDll.NtComDllCtrl.GetSzEntry(ComConst.AbComConst.REG_LOCAL_MACHINE,
                Initialize.InitData.Instance.RegRLP, ComConst.AbComConst.REG_KEY_PROFILE, regVal);
            // レジストリ情報の取得で正常終了時
            if((retStatus == ComConst.AbComConst.NT_SUCCESS) && (regVal.ToString() != null)
                && (regVal.ToString() != "")) 
            {
                // レジストリの値にプロファイルMDBのファイル名を付加する
                retStr = regVal.ToString() + (string)ActionInfo.s.lv() + ComConst.AbComConst.PROFILE_MDB_NAME;
            }
            // Example: a registry value V gives V, then the separator string, then
            // PROFILE_MDB_NAME. CmdMdbSettingProc prefixes this result to form the connection
            // string, and IsMDBExist checks it on disk.
            return retStr;
        }

        //■［機　能］ プロファイルMDBの存在チェック
        //■［引　数］ なし
        //■［戻り値］ true=正常終了,false=エラー終了
        public bool IsMDBExist()
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // パラメータ
            string szParam = null;

            // プロファイルMDBのパスを取得する
            szParam = CnPoflRegKeySetting();
            
            // This rereads the registry instead of using CNProfRegKey, so it sees the current
            // value. File.Exists returns false rather than throwing for a missing or malformed
            // path, so both a missing registry value and a missing file give false.
            if (szParam != null && File.Exists(szParam)) 
            {
                // ファイルが存在した場合
                retStatus = true;
            }
            return retStatus;
        }


        //■［機　能］ モデル情報取得
        //■［引　数］ (OUT)   DataSet &pdbDataSet : データセット 
        //■［戻り値］ true=正常終了,false=エラー終了
        public bool GetModelInfo(ref DataSet pdbDataSet)
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // パラメータ
            string szParam = null;
            string cmdTxt01 = null;
            // Miwsの例外を宣言、インスタンス生成
            RenteLio.EllerenExcept.EllerenException ellerenExc
                = new RenteLio.EllerenExcept.EllerenException(this.classname + (string)ActionInfo.s.ms());
            // Fills the caller's DataSet under DS_TBLKEY_MODEL. The adapter opens and closes its
            // own connection, so ConnectDB is not needed, and if a table of that name already
            // exists Fill adds the rows to it.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                // 検索文･プロファイルDB検索用レジストリキー･MDBフルパス作成処理
                if (!this.CmdMdbSettingProc())
                {
                    // 致命的エラー
                    szParam = (string)ActionInfo.s.mh();
                    // CmdMdbSettingProc has already reported its own failure. This throw adds a
                    // fatal report and skips the query.
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, szParam);
                    // 異常終了
                    throw ellerenExc;

                }
                // Modelテーブル読み込み
                cmdTxt01 = (string)ActionInfo.s.mt();
                // ModelDB検索文
                OleDbDataAdapter adapter01 = new OleDbDataAdapter(cmdTxt01, this.MDBFullPath);
                // データセットにFillで設定する
                adapter01.Fill(pdbDataSet, ComConst.AbComConst.DS_TBLKEY_MODEL);
                // 正常終了
                retStatus = true;	  
            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                // 失敗ログを出力
                ellerenExc.SetParameter(ex.Message);
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            return retStatus;
        }

        //■［機　能］ インク情報取得
        //■［引　数］ (OUT)   DataSet &pdbDataSet : データセット 
        //■［戻り値］ true=正常終了,false=エラー終了 
        public bool GetInkInfo(string ModelCode, string ModelSubCode, string InternalCode, ref DataSet pdbDataSet)
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // パラメータ
            string szParam = null;
            string cmdTxt01 = null;
            string dbKeyName = null;

            // Miwsの例外を宣言、インスタンス生成
            RenteLio.EllerenExcept.EllerenException ellerenExc
                = new RenteLio.EllerenExcept.EllerenException(this.classname + (string)ActionInfo.s.mm());
            // Builds the query from the ink table prefix, tableSuffix and the three codes, each
            // passed through EscapeSqlValue. It then fills a DataSet table whose name is the raw
            // codes joined together.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                // 検索文･プロファイルDB検索用レジストリキー･MDBフルパス作成処理
                if (!this.CmdMdbSettingProc())
                {
                    // 致命的エラー
                    szParam = (string)ActionInfo.s.mh();
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, szParam);
                    // 異常終了
                    throw ellerenExc;

                }

                // tableSuffix was set by the call above and completes the table name before the
                // filter is appended.
                cmdTxt01 = (string)ActionInfo.s.mn()
                            + this.tableSuffix;


                // Example: ModelCode O'X becomes O''X inside the literal, so the quote stays part
                // of the value. A null code contributes nothing to the concatenation.
                cmdTxt01 = cmdTxt01
                            + (string)ActionInfo.s.mo() + EscapeSqlValue(ModelCode)
                            + (string)ActionInfo.s.mp() + EscapeSqlValue(ModelSubCode)
                            + (string)ActionInfo.s.mq() + EscapeSqlValue(InternalCode)
                            + (string)ActionInfo.s.mr();

                // Example: the codes A, 01 and X give the table name A01X. A later call with the
                // same codes fills that same table again.
                dbKeyName = ModelCode + ModelSubCode + InternalCode;

                // ModelDB検索文
                OleDbDataAdapter adapter01 = new OleDbDataAdapter(cmdTxt01, this.MDBFullPath);
                // データセットにFillで設定する
                adapter01.Fill(pdbDataSet, dbKeyName);
                // 正常終了
                retStatus = true;

            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                // 失敗ログを出力
                ellerenExc.SetParameter(ex.Message);
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            return retStatus;
        }

        //■［機　能］ エリア情報取得
        //■［引　数］ (OUT)   DataSet &pdbDataSet : データセット 
        //■［戻り値］ true=正常終了,false=エラー終了
        public bool GetAreaInfo(ref DataSet pdbDataSet)
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // パラメータ
            string szParam = null;
            string cmdTxt01 = null;
            // Miwsの例外を宣言、インスタンス生成
            RenteLio.EllerenExcept.EllerenException ellerenExc
                = new RenteLio.EllerenExcept.EllerenException(this.classname + (string)ActionInfo.s.mk()); 
            // Follows the same flow as GetModelInfo, except that the table name carries
            // tableSuffix and the rows go under DS_TBLKEY_AREA.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                // 検索文･プロファイルDB検索用レジストリキー･MDBフルパス作成処理
                if (!this.CmdMdbSettingProc())
                {
                    // 致命的エラー
                    szParam = (string)ActionInfo.s.mh();
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, szParam);
                    // 異常終了
                    throw ellerenExc;

                }
                // Areaテーブル読み込み
                cmdTxt01 = (string)ActionInfo.s.ml() + this.tableSuffix;
                // ModelDB検索文
                OleDbDataAdapter adapter01 = new OleDbDataAdapter(cmdTxt01, this.MDBFullPath);
                // データセットにFillで設定する
                adapter01.Fill(pdbDataSet, ComConst.AbComConst.DS_TBLKEY_AREA);
                // 正常終了を設定
                retStatus = true;	  
            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                // 失敗ログを出力
                ellerenExc.SetParameter(ex.Message);
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            return retStatus;
        }

        //■［機　能］ カラーセット情報取得
        //■［引　数］ (OUT)   DataSet &pdbDataSet : データセット 
        //■［戻り値］ true=正常終了,false=エラー終了
        public bool GetColorsetInfo(ref DataSet pdbDataSet)
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // パラメータ
            string szParam = null;
            string cmdTxt01 = null;
            string dbKeyName = null;
            // Miwsの例外を宣言、インスタンス生成
            RenteLio.EllerenExcept.EllerenException ellerenExc
                = new RenteLio.EllerenExcept.EllerenException(this.classname + (string)ActionInfo.s.mi()); 
            // Fills DS_TBLKEY_COLORSET from the suffixed colorset table, then makes its first
            // column the primary key so callers can look rows up by that column, for example with
            // Rows.Find.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                // 検索文･プロファイルDB検索用レジストリキー･MDBフルパス作成処理
                if (!this.CmdMdbSettingProc())
                {
                    // 致命的エラー
                    szParam = (string)ActionInfo.s.mh();
                    ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, szParam);
                    // 異常終了
                    throw ellerenExc;

                }
                // Colorsetテーブル読み込み
                cmdTxt01 = (string)ActionInfo.s.mj() + this.tableSuffix;
                // ModelDB検索文
                OleDbDataAdapter adapter01 = new OleDbDataAdapter(cmdTxt01, this.MDBFullPath);

                
                // The name is kept in a variable because it is used again to reach the filled
                // table when the key is set.
                dbKeyName = ComConst.AbComConst.DS_TBLKEY_COLORSET;

                // データセットにFillで設定する
                adapter01.Fill(pdbDataSet, dbKeyName);

                // プライマリキーを設定する
                DataColumn[] catPk = { pdbDataSet.Tables[dbKeyName].Columns[0] };
                // Setting the key throws if the first column holds duplicate or null values, and
                // the general catch turns that into false. Once the key is set, a later Fill into
                // this table updates rows with matching keys instead of adding copies.
                pdbDataSet.Tables[dbKeyName].PrimaryKey = catPk;                

                // 正常終了を設定
                retStatus = true;	  
            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                // 失敗ログを出力
                ellerenExc.SetParameter(ex.Message);
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            return retStatus;
        }

        //■［機　能］ プロファイルDBの接続
        //■［引　数］ なし
        //■［戻り値］ true=正常終了,false=エラー終了
        //■［備　考］ 以下の処理を行う
        public bool ConnectDB()
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // パラメータ
            string szParam = null;
            // Miwsの例外を宣言、インスタンス生成
            RenteLio.EllerenExcept.EllerenException ellerenExc
                = new RenteLio.EllerenExcept.EllerenException(this.classname + (string)ActionInfo.s.mg()); 
            // The shared connection and command are created only when none exist. If _connection
            // is already set, the method returns true without checking or reopening it.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                // 接続オブジェクトがNullのとき、接続オブジェクトを作成
                if (this._connection == null)
                {
                    /// 検索文･プロファイルDB検索用レジストリキー･MDBフルパス作成処理
                    if (!this.CmdMdbSettingProc())
                    {
                        // 致命的エラー
                        szParam = (string)ActionInfo.s.mh();
                        ellerenExc.SetParameter(EllerenException.OUT_MODE_ERROUT, szParam);
                        // 異常終了
                        throw ellerenExc;

                    }

                    // プロファイルの接続、コマンドオブジェクトを生成
                    this._connection = new OleDbConnection(this.MDBFullPath);
                    // The command is bound to the connection before the connection opens;
                    // IsInstalled only changes its CommandText.
                    this._command = (OleDbCommand)this._connection.CreateCommand();
                    try
                    {
                        this._connection.Open();
                    }
                    catch
                    {
                        // 接続できなかった場合、次回の接続で再作成できるよう破棄する
                        this._command = null;
                        this._connection.Dispose();
                        this._connection = null;
                        throw;
                    }

                }
                // 正常終了を設定
                retStatus = true;
            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                // 失敗ログを出力
                ellerenExc.SetParameter(ex.Message);
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            return retStatus;
        }

        //■［機　能］ プロファイルDBの切断
        //■［引　数］ なし
        //■［戻り値］ true=正常終了,false=エラー終了
        public bool DisConnectDB()
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // Miwsの例外を宣言、インスタンス生成
            RenteLio.EllerenExcept.EllerenException ellerenExc
                = new RenteLio.EllerenExcept.EllerenException(this.classname + (string)ActionInfo.s.mf()); 
            // With nothing open, this just returns true. Afterwards ConnectDB builds both objects
            // again, while MDBFullPath and tableSuffix stay cached.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                if (this._command != null)
                {
                    // コマンドオブジェクトを破棄する
                    this._command = null;
                }
                // プロファイルオブジェクトを開放する
                if (this._connection != null)
                {
                    // Close releases the database connection, and nulling the field is what lets
                    // ConnectDB create a new one.
                    this._connection.Close();
                    this._connection = null;
                }

                // 正常終了を設定
                retStatus = true;
            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                // 失敗ログを出力
                ellerenExc.SetParameter(ex.Message);
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            return retStatus;
        }

        // エリア名称を取得する
        public string GetOutputSettingName( string machineCD, string machineSubCD, string outputsettingcd )
        {
            // Passes the three codes on unchanged and returns GetOutputSettingNameProc's result.
            return GetOutputSettingNameProc(machineCD, machineSubCD, outputsettingcd);
        }

        //■［機　能］ プロファイルのインストール確認
        //■［引　数］ profilename:プロファイル名
        //■［戻り値］ true=インストール済み,false=未インストールまたはエラー
        public bool IsInstalled(string profilename)
        {
            // 処理結果を初期化する
            bool retStatus = false;
            // 検索SQL文
            string sqlstr = null;
            // Miwsの例外を宣言、インスタンス生成
            RenteLio.EllerenExcept.EllerenException ellerenExc
                = new RenteLio.EllerenExcept.EllerenException(this.classname + (string)ActionInfo.s.lw());
            // Needs a prior successful ConnectDB, because _command is null otherwise. The
            // resulting exception goes to the general catch, so the method returns false as if
            // nothing were installed.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                // 検索実行
                sqlstr = (string)ActionInfo.s.lx() + EscapeSqlValue(profilename) + (string)ActionInfo.s.ly();
                // The profile name has its quotes doubled before it goes into the query text.
                this._command.CommandText = sqlstr;
                OleDbDataReader dbr = this._command.ExecuteReader();
                // Only whether a first row exists matters; its columns are never read.
                if (dbr.Read())
                {
                    // 該当レコードが存在した場合
                    retStatus = true;
                }
                // Closing the reader frees the connection, because the shared command cannot run
                // again while a reader from it is still open.
                dbr.Close();
            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                // 失敗ログを出力
                ellerenExc.SetParameter(ex.Message);
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            return retStatus;
        }

        //■［機　能］ SQL文字列値のエスケープ
        //■［引　数］ value:値
        //■［戻り値］ 単一引用符をエスケープした値
        private static string EscapeSqlValue(string value)
        {
            // Null is passed through as null, which adds nothing when callers concatenate it.
            if (value == null)
            {
                return null;
            }
            // Example: It's becomes It''s, the form a single quote takes inside a quoted SQL
            // literal; all other characters are left as they are.
            return value.Replace("'", "''");
        }
    }
}
