/*
 * Keeps, in one shared instance, the version rows received for download and the rows the user
 * picked. InitDownloadInfo empties everything and sets a status, then SetDownloadInfo appends rows
 * across six parallel lists. GetDownloadInfo reads a row back as three display strings.
 * SetSelectDownloadInfo records chosen row indices, which GetSelectDownloadInfo and
 * GetSelectDownloadVersion look up through.
 */
using System;
using System.Collections.Generic;

using RenteLio.ActionInfo;
using RenteLio.EllerenExcept;
using TelriVik.Program.Properties;

using System.Windows.Forms;
using System.Xml.Serialization;

namespace TelriVik.Program
{
    public class ActionInfoProgram : AbActionInfo
    {
        // 自身のclassインスタンス
        private static ActionInfoProgram ownInstance = null;

        // Class名
        private String selfClassName;

#region ダウンロードStatus定数
        // 未取得
        public static int DW_DATA_STATUS_NONE = 0;

        // 取得済み
        public static int DW_DATA_STATUS_EXIST = 1;

        // DLエラー
        public static int DW_DATA_STATUS_ERROR = 2;

        // 権限エラー
        public static int DW_DATA_STATUS_NOAUTH = 3;

        // 対象のソフト未登録
        public static int DW_DATA_STATUS_NOGET = 4;

        // 取得OK
        public static int DW_DATA_STATUS_GETOK = 5;

        // メンテ中
        public static int DW_DATA_STATUS_MAINTENANCE = 6;

        // キャンセル
        public static int DW_DATA_STATUS_CANCEL = 7;

#endregion

#region ダウンロードです

        // 選択したバージョン情報
        private List<int> m_SelectRowidx;
#endregion

#region プロクシ取得系

		// バージョン一覧（表示用）
		private List<String> m_VersionName;

		// バージョンコード
		private List<String> m_VersionCode;

		// 更新URL
		private List<String> m_SoftwareAuthCode;

		// バージョンタイトル
		private List<String> m_DownLoadURL;

		// 情報URL
		private List<String> m_VersionTitle;

		// プロクシデータサイズ
		private List<String> m_ProxyDataSize;
		
#endregion

#region Manifest系
		// リンク情報を取得できているか
		private int m_DownloadInfoStatus;
#endregion


		// SW起動時アクティブ
		private int m_ActionMode;

		// DW完了数
		private int m_dwCompleteCount;

		// SW起動モード
		public static int ACTION_MODE_NW_GET = 0; // ネット接続、プロクシ取得
		public static int ACTION_MODE_CREATE_FILE = 1; // ファイル作成
		public static int ACTION_MODE_PROXY_GET = 2; // プロクシ取得モードから開始
		public static int ACTION_MODE_OPTION = 3; // オプション

		// バージョン情報取得時の列数
		public static int DATA_CLOUMN_COUN = 3;


        // コンストラクタ
		private ActionInfoProgram()
		{
            selfClassName = (String)MiFormName.ActionInfoProgram.getTitle();

			// The six lists are parallel: index i of each belongs to the same row, so they grow
			// together only through SetDownloadInfo.
			m_VersionName = new List<String>();
			m_VersionCode = new List<String>();
			m_SoftwareAuthCode = new List<String>();
			m_DownLoadURL = new List<String>();
			m_VersionTitle = new List<String>();
			m_ProxyDataSize = new List<String>();
			// 選択したバージョン情報
			m_SelectRowidx = new List<int>();

			// 初期化
			m_DownloadInfoStatus = DW_DATA_STATUS_NONE;
            
            // 起動モード
            m_ActionMode = ACTION_MODE_NW_GET;

            // dwカウント関連
			m_dwCompleteCount = 0;
		}

		// インスタンス取得
		public static ActionInfoProgram Instance
		{
			get
			{
				// Mainで実行を始めているので、自身のクラスが静的にメモリを掴んでいる事はない。
				// よって new で動的に領域を確保できる。
				if (ownInstance == null)
				{
					// Created on first access; every later access returns this same object, so all
					// callers share its lists and counters.
					ownInstance = new ActionInfoProgram();
				}
				return ownInstance;
			}
		}

/***********************
 * ダウンロード関連
 */
        // exelogからの受け取り情報保存処理 イベントint status
        public void InitDownloadInfo(int status){
            // Selections are cleared with the rows because they hold row indices that would point
            // into the old data.
            m_SelectRowidx.Clear();

			m_VersionName.Clear();
			m_VersionCode.Clear();
			m_SoftwareAuthCode.Clear();
			m_DownLoadURL.Clear();
			m_VersionTitle.Clear();
			m_ProxyDataSize.Clear();

			// The status passed in replaces any earlier one, and the completion count starts again
			// at zero.
			m_DownloadInfoStatus = status;
            m_dwCompleteCount = 0;
        }

        // exelogからの受け取り情報保存処理
        public void SetDownloadInfo(String softwareVersion,
						 String requireVersion,
						 String updataUrl,
						 String versionTitle,
						 String infoUrl,
						 String updataSize)
		{
			// Rows append after whatever is stored, so InitDownloadInfo must run first to start a
			// fresh list.
			m_VersionName.Add(softwareVersion);
			m_VersionCode.Add(requireVersion);
			m_SoftwareAuthCode.Add(updataUrl);

			// Arguments are stored by position: versionTitle goes to m_DownLoadURL, infoUrl to
			// m_VersionTitle, and updataUrl above to m_SoftwareAuthCode; the readers below rely on
			// this mapping.
			m_DownLoadURL.Add(versionTitle);
			m_VersionTitle.Add(infoUrl);
			m_ProxyDataSize.Add(updataSize);
		}

        // 指定行の情報URLを返却する
        public String GetLinkUrlInfo(int index)
        {
            // Returns the infoUrl value given for that row; the index is not checked, so one
            // outside the rows throws.
            return m_VersionTitle[index];
        }

 
		// ダウンロード測アプレット向け情報送信
		public String[] GetDownloadInfo(int idx)
		{
            String[] returnData = null;
            int i = 0;

            EllerenException myExcept = new EllerenException(selfClassName + (string)MiFormName.GetDownloadInfo.getTitle());
            try
            {
                myExcept.NtLogOut(1, MiDEBUGMSG.STARTSUB);
				// Only an upper bound is tested: an index at or past the row count gives three
				// empty strings, while a negative index throws into the general catch and the
				// array comes back holding nulls.
				if(idx < DownloadInfoRowCout)
				{
					returnData = new String[DATA_CLOUMN_COUN];
					// バージョンタイトル
					returnData[i++] = m_DownLoadURL[idx];
					returnData[i++] = m_VersionName[idx];
					// If the stored size is not a number, the conversion throws and this entry
					// stays null while the first two are filled.
					returnData[i++] = GetDataSizeString(m_ProxyDataSize[idx]);
				}
				else
				{
					returnData = new String[DATA_CLOUMN_COUN];
					// バージョンタイトル
					returnData[i++] = "";
					returnData[i++] = "";
					returnData[i++] = "";
				}
            }
            catch (EllerenException myE)
            {
                // Whichever catch runs, the method still returns what returnData holds at that
                // point.
                myE.NtOutwithMode();
            }
            catch (Exception excepts)
            {
                myExcept.SetParameter(excepts.Message);
                myExcept.NtErrOutWithDialog();
            }
            finally
            {
                myExcept.NtLogOut(1, MiDEBUGMSG.ENDSUB);
            }
			return returnData;
		}

		// データサイズ(バイト数の文字列)を表示用の KB 表記にする
		private String GetDataSizeString(String dataSize)
		{
			// Adding 1023 before the integer division rounds up, so any partial kilobyte counts as
			// a whole one: "1500" gives 2523 / 1024 = 2, shown as "2 KB".
			return String.Format("{0:#,0} KB", (Convert.ToInt64(dataSize) + 1023) / 1024);
		}

		// 取得している 行場所を返却する
		public int DownloadInfoRowCout
		{
			get
			{
				// The version name list stands for the row count of all six lists.
				return m_VersionName.Count;
			}
		}

		// 取得している 行場所を返却する
		public int SelectDownloadInfoRowCout
		{
			get
			{
				return m_SelectRowidx.Count;
			}
		}
		
		// Manifest情報取得結果
		public int DownloadInforStatus
		{
			get
			{
				return m_DownloadInfoStatus;
			}
			set
			{
				m_DownloadInfoStatus = value;
			}
		}

		// SW起動モードを取得
		public int ActionMode
		{
			get
			{
				return m_ActionMode;
			}
			set
			{
				m_ActionMode = value;
			}
		}
		
		// ダウンロード非同期プログレスバー進行度
		public int CompleteCount
		{
			get
			{
				return m_dwCompleteCount;
			}
			set
			{
				m_dwCompleteCount = value;
			}
		}

		// 選択したバージョン情報を受け取る
		public void SetSelectDownloadInfo(int index)
		{
			// The index is stored unchecked, and duplicates are kept; a value outside the rows
			// fails only when a GetSelect method looks it up.
			m_SelectRowidx.Add(index);
		}

		// ダウンロード行側で行の特定の行にある更新URLとデータサイズを返却する
		public String GetSelectDownloadInfo(int idx, out long dataSize)
		{
			String returnData = null;
			dataSize = 0;

            EllerenException myExcept = new EllerenException(selfClassName + (string)MiFormName.GetSelectDownloadInfo.getTitle());
            try
            {
                myExcept.NtLogOut(1, MiDEBUGMSG.STARTSUB);
				// idx is a position in the selection list, not a row index; the row is found
				// through m_SelectRowidx[idx].
				if(idx < SelectDownloadInfoRowCout)
				{
					returnData = m_SoftwareAuthCode[m_SelectRowidx[idx]];
					// The size text is parsed as an unsigned 32-bit number, so text that is not
					// numeric or is above 4,294,967,295 throws; the URL is then already set while
					// dataSize stays 0.
					dataSize = Convert.ToUInt32(m_ProxyDataSize[m_SelectRowidx[idx]]);
				}
				else
				{
					returnData = null;
					dataSize = 0;
				}
            }
            catch (EllerenException myE)
            {
                myE.NtOutwithMode();
            }
            catch (Exception excepts)
            {
                myExcept.SetParameter(excepts.Message);
                myExcept.NtErrOutWithDialog();
            }
            finally
            {
                myExcept.NtLogOut(1, MiDEBUGMSG.ENDSUB);
            }
			return returnData;
		}

		// ダウンロード行側で行の特定の行にあるソフトウェアバージョンを返却する
		public String GetSelectDownloadVersion(int idx)
		{
			String returnData = null;

            EllerenException myExcept = new EllerenException(selfClassName + (string)MiFormName.GetSelectDownloadVersion.getTitle());
            try
            {
                myExcept.NtLogOut(1, MiDEBUGMSG.STARTSUB);
				if(idx < SelectDownloadInfoRowCout)
				{
					// Uses the same lookup through the selection list and returns the row's
					// softwareVersion value.
					returnData = m_VersionName[m_SelectRowidx[idx]];
				}
				else
				{
					returnData = null;
				}
            }
            catch (EllerenException myE)
            {
                myE.NtOutwithMode();
            }
            catch (Exception excepts)
            {
                myExcept.SetParameter(excepts.Message);
                myExcept.NtErrOutWithDialog();
            }
            finally
            {
                myExcept.NtLogOut(1, MiDEBUGMSG.ENDSUB);
            }
			return returnData;
		}

	}
}
