using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Data;
using System.Data.OleDb;
using NorreRa.EllerenExcept;
using NorreRa.Code;
using NorreRa.ComConst;
using NorreRa.NtComDll;
using NorreRa.Initialize;

namespace NorreRa.ProfileMDB
{
	/// <summary>
	/// ProfilemdbCtrl の概要の説明です。
	/// </summary>
	public partial class ProfilemdbCtrl
	{
		// ************************************
		//		メンバ変数
		// ************************************
		// クラスのバージョン
		private string m_thisVer;
		// プロファイルMDB ファイルパス
		private string m_dbFilePath;
		// プロファイルMDB データベース接続
		private string m_dbCon;
		// 塗装システムの言語　１：日本語，２：英語
		private string m_ProfileLocale;
		// データベース接続オブジェクト
		private OleDbConnection m_dbConnection;
		// データベースコマンドオブジェクト
		private OleDbCommand m_dbCommand;



		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public ProfilemdbCtrl()
		{
			// Each instance starts with no path, connection string or locale; ProfileDBFind fills
			// the path, connection string and locale on first use and reuses them afterwards.
			this.m_thisVer = Properties.Resources.ProfilemdbCtrl;
			this.m_dbFilePath = null;		// プロファイルMDB ファイルパス
			this.m_dbCon = null;		// プロファイルMDB データベース接続
			this.m_ProfileLocale = null;		// 塗装システムの言語　１：日本語，２：英語
			this.m_dbConnection = null;		// データベース接続オブジェクト
			this.m_dbCommand = null;		// データベースコマンドオブジェクト
		}

		/// <summary>
		/// プロファイルMDBファイル存在チェック
		/// </summary>
		/// <returns>ret	true		：成功
		///				false		：エラー</returns>
		private bool ProfileDBFind()
		{
			// 戻り値
			bool ret = false;

			// エラーメッセージ取得用
			string id = null; // DIALOG ID

			// EllerenException クラスを初期化する。
			EllerenException EllerenErr = new EllerenException(this.m_thisVer + "ProfileDBFind");

			// Any failure is reported here and turned into a false return, so callers only see the
			// bool and never an exception.
			try
			{
				EllerenErr.NtLogOut(1, Properties.Resources.Log_KaishiSagyou);

				// プロファイルDBの接続文字列がnullの場合は取得する
				if(this.m_dbCon == null)
				{
					// ファイルパス取得
					m_dbFilePath = ProfileDBPath();
					// 取得に失敗した場合
					if(m_dbFilePath == null)
					{
						// DIALOGID取得
						id = Properties.Resources.REG_PATH_FALSE + AbComConst.REG_KEY_PROFILE + Properties.Resources.OKUGAKI;
						// The dialog id names the registry key that could not be read, so the
						// message tells the user which entry to check.
						EllerenErr.SetParameter(EllerenException.OUT_MODE_ERROUT, id);

						// Thrown to the EllerenException catch below, which reports using the mode
						// set just above instead of the generic dialog path.
						throw EllerenErr;
					}

					// データベース接続文字列を取得する
					this.m_dbCon = Properties.Resources.PROFILE_MDB_DBCON + m_dbFilePath;
				}

				// 塗装システムの言語を取得する
				if(this.m_ProfileLocale == null)
				{
					// 使用言語を取得
					string num;
					// The locale is read once and cached; any code other than the one compared
					// here falls back to the second locale, so an unexpected value never leaves
					// the locale null.
					CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, NorreRa.Properties.Resource.PropResource.propCopyCat.propLocaleID, out num);
					// OSの設定が日本語の場合
					if(num.CompareTo(Properties.Resources.One) == 0)
					{
						// This locale string is appended directly to the area, colour set and ink
						// queries, so it must stay a bare value that fits the SQL text.
						this.m_ProfileLocale = Properties.Resources.OneStr;
					}
					// OSの設定が英語の場合
					else
					{
						this.m_ProfileLocale = Properties.Resources.TwoStr;
					}
				}

				// 正常終了時
				ret= true;
			}
			// 例外処理
			catch(EllerenException ex)
			{
				// A EllerenException raised inside this method is reported with the mode it carries;
				// other exceptions go to the generic dialog below.
				ex.NtOutwithMode();
			}
			catch(Exception err)
			{
				EllerenErr.SetParameter(err.Message);
				EllerenErr.NtErrOutWithDialog();
			}
			finally
			{
				// The end log line is written on every path, so start and end entries always pair
				// up.
				EllerenErr.NtLogOut(1, Properties.Resources.Log_Owari);
			}

			return ret;
		}

		/// <summary>
		/// プロファイルMDBから型式情報を取得する
		/// </summary>
		/// <returns>true：成功，false：失敗</returns>
		/// <param name="pdbDataSet">プロファイルMDBの型式情報</param>
		public bool GetModelInfo(ref DataSet pdbDataSet)
		{
			// Rows are added to the caller's DataSet under the model table key; calling twice on
			// the same DataSet fills the same table again.
			return this.m_SerchModelInfo(ref pdbDataSet);
		}

		/// <summary>
		/// プロファイルMDBから各ティーチの画量情報を取得する
		/// </summary>
		/// <returns>true：成功，false：失敗</returns>
		/// <param name="ModelCode">型式コード</param>
		/// <param name="ModelSubCode">サブ型式コード</param>
		/// <param name="InternalCode">社内型式コード</param>
		/// <param name="pdbDataSet">プロファイルMDBから各ティーチの画量情報</param>
		public bool GetInkInfo(string ModelCode, string ModelSubCode, string InternalCode, ref DataSet pdbDataSet)
		{
			// The result table is named by joining the three codes, so a different split of the
			// same characters lands in the same table.
			return this.m_SerchInkInfo(ModelCode, ModelSubCode, InternalCode, ref pdbDataSet);
		}


		/// <summary>
		/// プロファイルMDBのエリア情報を取得する
		/// </summary>
		/// <returns>true：成功，false：失敗</returns>
		/// <param name="pdbDataSet">プロファイルMDBのエリア情報</param>
		public bool GetAreaInfo(ref DataSet pdbDataSet)
		{
			return this.m_SerchTableInfoArea(ref pdbDataSet);
		}

		/// <summary>
		/// プロファイルMDBの色セット情報を取得する
		/// </summary>
		/// <returns>true：成功，false：失敗</returns>
		/// <param name="pdbDataSet">プロファイルMDBの色セット情報</param>
		public bool GetColorsetInfo(ref DataSet pdbDataSet)
		{
			return this.m_SerchTableInfoColorset(ref pdbDataSet);
		}

		/// <summary>
		/// プロファイルMDBに接続する
		/// </summary>
		/// <returns>true：成功，false：失敗</returns>
		public bool ConnectDB()
		{
			// Only the connection made here is used by IsInstalled; the Get methods build their
			// own connection from the connection string.
			return this.m_ConnectProfileMDB();
		}

		/// <summary>
		/// プロファイルMDBを切断する
		/// </summary>
		/// <returns>true：成功，false：失敗</returns>
		public bool DisConnectDB()
		{
			return this.m_DisConnectProfileMDB();
		}

		/// <summary>
		/// プロファイルMDBより引数に合致した出力設定名称を返す
		/// </summary>
		/// <returns>出力設定名称</returns>
		/// <param name="machineCD">型式コード</param>
		/// <param name="machineSubCD">サブ型式コード</param>
		/// <param name="outputsettingcd">出力設定CD</param>
		public string GetOutputSettingName(string machineCD, string machineSubCD, string outputsettingcd)
		{
			return this.m_GetOutputSetting(machineCD, machineSubCD, outputsettingcd);
		}

		/// <summary>
		/// プロファイルMDB内の引数に合致した塗色シートが登録済みかを返す
		/// </summary>
		/// <returns>true:登録済み，false:未登録</returns>
		/// <param name="profilename">塗色シート（内部名称）</param>
		public bool IsInstalled(string profilename)
		{
			// Requires ConnectDB to have succeeded first; without it the command object is null
			// and the call reports an error and returns false.
			return this.m_IsInstalled(profilename);
		}

		/// <summary>
		/// プロファイルMDBのパス取得
		/// </summary>
		/// <returns>string プロファイルMDBファイルパス</returns>
		private string ProfileDBPath()
		{
			// プロファイルMDBファイルパス
			string profileDBFilePath = null;

			// レジストリ値取得用変数
			StringBuilder value = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

			// レジストリからプロファイルMDBのファイルパスを取得する
			if(NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegRLP, AbComConst.REG_KEY_PROFILE, value) == AbComConst.NT_SUCCESS)
			{
				// nullでない場合
				if(value.ToString() != null)
				{
					// 空欄でない場合
					if(value.ToString().CompareTo("") != 0)
					{
						// プロファイルMDBファイルパスを設定する
						profileDBFilePath = value.ToString()
							+ Properties.Resources.KAIGYOU
							+ AbComConst.PROFILE_MDB_NAME;

						// プロファイルMDBファイルパスを返す
						return profileDBFilePath;
					}
				}
			}

			// ここまで来たら正しく取得に失敗している
			return null;
		}

		/// <summary>
		/// SQL文字列リテラル用に単一引用符をエスケープする
		/// </summary>
		/// <returns>エスケープ後の文字列</returns>
		/// <param name="value">対象文字列</param>
		private static string m_EscapeSql(string value)
		{
			// Null passes through unchanged, so a null code joins the SQL as an empty value rather
			// than failing here.
			if(value == null)
			{
				return null;
			}
			// Doubling each quote keeps a value inside its SQL literal; for example O'Neil becomes
			// O''Neil.
			return value.Replace("'", "''");
		}

		/// <summary>
		/// プロファイルMDBから型式情報を取得する
		/// </summary>
		/// <returns>bool ：true(成功)/false(失敗)</returns>
		/// <param name="pdbDataSet">プロファイルMDBの型式情報</param>
		private bool m_SerchModelInfo(ref DataSet pdbDataSet)
		{
			// 戻り値
			bool retModel = false;

			// DIALOG ID
			string id = null;

			// SQLクエリ結果格納用
			string strSQL = null;

			// EllerenException クラスを初期化する。
			EllerenException EllerenErr = new EllerenException(this.m_thisVer + Properties.Resources.m_SerchModelInfo);

			try
			{
				// ログ出力
				EllerenErr.NtLogOut(1, Properties.Resources.Log_KaishiSagyou);

				// プロファイルMDBの接続情報が取得できない場合
				if(!ProfileDBFind())
				{
					// DIALOG ID取得
					id = Properties.Resources.NotOpenDB;
					// The same NotOpenDB dialog covers both a missing registry path and any other
					// failure inside ProfileDBFind.
					EllerenErr.SetParameter(EllerenException.OUT_MODE_ERROUT, id);

					// ProfileDBFind has already shown its own error, so a failed lookup can
					// produce two messages.
					throw EllerenErr;
				}

				// SQLを取得する
				strSQL = Properties.Resources.uTitle1;

				// データベース SELECT
				OleDbDataAdapter DataAdapter = new OleDbDataAdapter(strSQL, m_dbCon);

				// DataSetにModel情報を格納する
				DataAdapter.Fill(pdbDataSet, AbComConst.DS_TBLKEY_MODEL);

				// 正常終了時
				retModel= true;
			}
			// 例外処理
			catch(EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch(Exception err)
			{
				EllerenErr.SetParameter(err.Message);
				EllerenErr.NtErrOutWithDialog();
			}
			finally
			{
				EllerenErr.NtLogOut(1, Properties.Resources.Log_Owari);
			}

			return retModel;
		}


		/// <summary>
		/// プロファイルMDBから各ティーチの画量情報を取得する
		/// </summary>
		/// <returns>bool ：true(成功)/false(失敗)</returns>
		/// <param name="ModelCode">型式コード</param>
		/// <param name="ModelSubCode">サブ型式コード</param>
		/// <param name="InternalCode">社内型式コード</param>
		/// <param name="pdbDataSet">プロファイルMDBから各ティーチの画量情報</param>
		private bool m_SerchInkInfo(string ModelCode, string ModelSubCode, string InternalCode, ref DataSet pdbDataSet)
		{
			// 戻り値
			bool retModel = false;

			// DIALOG ID
			string id = null;

			// SQLクエリ結果格納用
			string strSQL = null;

			// EllerenException クラスを初期化する。
			EllerenException EllerenErr = new EllerenException(this.m_thisVer + Properties.Resources.m_SerchInkInfo);

			try
			{
				// ログ出力
				EllerenErr.NtLogOut(1, Properties.Resources.Log_KaishiSagyou);

				// プロファイルMDBの接続情報が取得できない場合
				if(!ProfileDBFind())
				{
					// DIALOG ID取得
					id = Properties.Resources.NotOpenDB;
					EllerenErr.SetParameter(EllerenException.OUT_MODE_ERROUT, id);

					throw EllerenErr;
				}

				// SQLを組み立てる
				strSQL = Properties.Resources.uTitle2
					+ this.m_ProfileLocale
					+ Properties.Resources.uTitle3
					+ m_EscapeSql(ModelCode)
					+ Properties.Resources.uTitle4
					+ m_EscapeSql(ModelSubCode)
					+ Properties.Resources.uTitle5
					+ m_EscapeSql(InternalCode)
					+ Properties.Resources.uTitle6;

				// データベース SELECT
				OleDbDataAdapter DataAdapter = new OleDbDataAdapter(strSQL, m_dbCon);

				// DataSetに取得した情報を格納する
				DataAdapter.Fill(pdbDataSet, ModelCode + ModelSubCode + InternalCode);

				// 正常終了時
				retModel= true;
			}
			// 例外処理
			catch(EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch(Exception err)
			{
				EllerenErr.SetParameter(err.Message);
				EllerenErr.NtErrOutWithDialog();
			}
			finally
			{
				EllerenErr.NtLogOut(1, Properties.Resources.Log_Owari);
			}

			return retModel;
		}


		/// <summary>
		/// プロファイルMDBからエリア情報を取得する
		/// </summary>
		/// <returns>bool true:成功 false:失敗</returns>
		/// <param name="pdbDataSet">プロファイルMDBエリア情報</param>
		private bool m_SerchTableInfoArea(ref DataSet pdbDataSet)
		{
			// 戻り値
			bool retModel = false;

			// DIALOG ID
			string id = null;

			// SQLクエリ結果格納用
			string strSQL = null;

			// EllerenException クラスを初期化する。
			EllerenException EllerenErr = new EllerenException(this.m_thisVer + Properties.Resources.m_SerchTableInfoArea);

			try
			{
				// ログ出力
				EllerenErr.NtLogOut(1, Properties.Resources.Log_KaishiSagyou);

				// プロファイルMDBの接続情報が取得できない場合
				if(!ProfileDBFind())
				{
					// DIALOG ID取得
					id = Properties.Resources.NotOpenDB;
					EllerenErr.SetParameter(EllerenException.OUT_MODE_ERROUT, id);

					throw EllerenErr;
				}

				// SQLを組み立てる
				strSQL = Properties.Resources.uTitle7
					+ this.m_ProfileLocale;
				// データベース SELECT
				OleDbDataAdapter DataAdapter = new OleDbDataAdapter(strSQL, m_dbCon);

				// DataSetに取得した情報を格納する
				DataAdapter.Fill(pdbDataSet, AbComConst.DS_TBLKEY_AREA);

				// 正常終了時
				retModel= true;
			}
			// 例外処理
			catch(EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch(Exception err)
			{
				EllerenErr.SetParameter(err.Message);
				EllerenErr.NtErrOutWithDialog();
			}
			finally
			{
				EllerenErr.NtLogOut(1, Properties.Resources.Log_Owari);
			}

			return retModel;
		}


		/// <summary>
		/// プロファイルMDBから色セット情報を取得する
		/// </summary>
		/// <returns>bool true:成功 false:失敗</returns>
		/// <param name="pdbDataSet">プロファイルMDB色セット情報</param>
		private bool m_SerchTableInfoColorset(ref DataSet pdbDataSet)
		{
			// 戻り値
			bool retModel = false;

			// DIALOG ID
			string id = null;

			// SQLクエリ結果格納用
			string strSQL = null;

			// EllerenException クラスを初期化する。
			EllerenException EllerenErr = new EllerenException(this.m_thisVer + Properties.Resources.m_SerchTableInfoColorset);

			try
			{
				// ログ出力
				EllerenErr.NtLogOut(1, Properties.Resources.Log_KaishiSagyou);

				// プロファイルMDBの接続情報が取得できない場合
				if(!ProfileDBFind())
				{
					// DIALOG ID取得
					id = Properties.Resources.NotOpenDB;
					EllerenErr.SetParameter(EllerenException.OUT_MODE_ERROUT, id);

					throw EllerenErr;
				}

				// SQLを組み立てる
				strSQL = Properties.Resources.uTitle8
					+ this.m_ProfileLocale;

				// データベース SELECT
				OleDbDataAdapter DataAdapter = new OleDbDataAdapter(strSQL, m_dbCon);

				// DataSetに取得した情報を格納する
				DataAdapter.Fill(pdbDataSet, AbComConst.DS_TBLKEY_COLORSET);

				// The first column of the colour set table is made its primary key so callers can
				// look rows up with Rows.Find; if values in that column repeat, setting the key
				// throws and the method returns false.
				DataColumn[] key = new DataColumn[1];

				key[0] = pdbDataSet.Tables[AbComConst.DS_TBLKEY_COLORSET].Columns[0];
				pdbDataSet.Tables[AbComConst.DS_TBLKEY_COLORSET].PrimaryKey = key;

				// 正常終了時
				retModel= true;
			}
			// 例外処理
			catch(EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch(Exception err)
			{
				EllerenErr.SetParameter(err.Message);
				EllerenErr.NtErrOutWithDialog();
			}
			finally
			{
				EllerenErr.NtLogOut(1, Properties.Resources.Log_Owari);
			}

			return retModel;
		}


		/// <summary>
		/// プロファイルMDBに接続する
		/// </summary>
		/// <returns>bool true：成功，false：失敗</returns>
		private bool m_ConnectProfileMDB()
		{
			// 戻り値
			bool ret = false;

			// DIALOG ID取得用
			string id = null;

			// EllerenException クラスを初期化する。
			EllerenException EllerenErr = new EllerenException(this.m_thisVer + Properties.Resources.m_ConnectProfileMDB);

			try
			{
				// ログ出力
				EllerenErr.NtLogOut(1, Properties.Resources.Log_KaishiSagyou);

				// 初期化されていない場合
				if(this.m_dbConnection == null)
				{
					// プロファイルMDBの接続可能情報の取得
					// プロファイルMDBファイル存在チェック
					if(!ProfileDBFind())
					{
						// DIALOG ID取得
						id = Properties.Resources.NotOpenDB;
						EllerenErr.SetParameter(EllerenException.OUT_MODE_ERROUT, id);

						throw EllerenErr;
					}

					// 接続オブジェクトの生成
					OleDbConnection dbConnection = new OleDbConnection(this.m_dbCon);

					// プロファイルMDBデータベースを開く
					dbConnection.Open();
					this.m_dbConnection = dbConnection;

					//コマンドオブジェクトの作成
					this.m_dbCommand = (OleDbCommand) this.m_dbConnection.CreateCommand();
				}

				// 正常終了時
				ret= true;
			}
			// 例外処理
			catch(EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch(Exception err)
			{
				EllerenErr.SetParameter(err.Message);
				EllerenErr.NtErrOutWithDialog();
			}
			finally
			{
				EllerenErr.NtLogOut(1, Properties.Resources.Log_Owari);
			}

			return ret;
		}

		/// <summary>
		/// プロファイルMDBを切断する
		/// </summary>
		/// <returns>bool true：成功，false：失敗</returns>
		private bool m_DisConnectProfileMDB()
		{
			// 戻り値
			bool ret = false;

			// EllerenException クラスを初期化する。
			EllerenException EllerenErr = new EllerenException(this.m_thisVer + Properties.Resources.m_DisConnectProfileMDB);

			try
			{
				// ログ出力
				EllerenErr.NtLogOut(1, Properties.Resources.Log_KaishiSagyou);

				// インスタンスが残っていいる場合
				if(this.m_dbCommand != null)
				{
					// クラスの解放
					this.m_dbCommand = null;
				}

				// インスタンスが残っていいる場合
				if(this.m_dbConnection != null)
				{
					// DBの切断
					this.m_dbConnection.Close();

					// クラスの解放
					this.m_dbConnection = null;
				}

				// 正常終了時
				ret= true;
			}
			// 例外処理
			catch(EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch(Exception err)
			{
				EllerenErr.SetParameter(err.Message);
				EllerenErr.NtErrOutWithDialog();
			}
			finally
			{
				EllerenErr.NtLogOut(1, Properties.Resources.Log_Owari);
			}

			return ret;
		}


		/// <summary>
		/// プロファイルMDB内の引数に合致した塗色シートが登録済みかを返す
		/// </summary>
		/// <returns>true:登録済み，false:未登録</returns>
		/// <param name="profilename">塗色シート（内部名称）</param>
		private bool m_IsInstalled(string profilename)
		{
			// 戻り値
			bool ret = false;

			// SQLクエリ結果格納用
			string strSQL = null;

			// EllerenException クラスを初期化する。
			EllerenException EllerenErr = new EllerenException(this.m_thisVer + Properties.Resources.IsInstalled);

			try
			{
				// ログ出力
				EllerenErr.NtLogOut(1, Properties.Resources.Log_KaishiSagyou);
				strSQL = Properties.Resources.ProfileDB_SQL1
					+ m_EscapeSql(profilename)
					+ Properties.Resources.ProfileDB_Tuika1;

				// SQLを実行する
				m_dbCommand.CommandText = strSQL;
				// The reader is not disposed if Read throws, so the single shared command can be
				// left with an open reader.
				OleDbDataReader myReader = (OleDbDataReader)m_dbCommand.ExecuteReader();

				
				// 1件でも読み込めれば登録済み
				if (myReader.Read()){
					ret = true;
				}

				// DBデータリーダーの切断処理
				myReader.Close();

				// Returning inside try still runs the finally block, so the end log is written for
				// found and not-found results alike.
				return ret;
			}
			// 例外処理
			catch(EllerenException ex)
			{
				ex.NtOutwithMode();
			}
			catch(Exception err)
			{
				EllerenErr.SetParameter(err.Message);
				EllerenErr.NtErrOutWithDialog();
			}
			finally
			{
				EllerenErr.NtLogOut(1, Properties.Resources.Log_Owari);
			}

			return ret;
		}


		/// <summary>
		/// プロファイルMDBに接続可能なファイルが存在するかを確認する
		/// </summary>
		/// <returns>true：存在する, false：存在しない  </returns>
		public bool IsMDBExist(){
			// Unlike the Get methods, this checks that the file is on disk, not just that the
			// registry value is set, and it writes no log and shows no dialog.
			bool isExist = false;

			// プロファイルMDBファイルのパスを取得する
			string filePath = this.ProfileDBPath();

			// ファイルパスがnullでない場合
			if(filePath != null)
			{
				// ファイルが存在する場合
				if(File.Exists(filePath))
				{
					isExist = true;
				}
			}

			return isExist;
		}
	}
}
