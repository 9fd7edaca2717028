/*
 * Keeps the profile list for one wizard run in a single shared object. InitDownloadInfo clears the
 * lists and sets the fetch status, SetDownloadInfo then appends one row per profile, and
 * GetDownloadInfo turns a row into display text. SetSelectDownloadInfo records the row indexes the
 * user picked, and GetSelectDownloadInfo maps a position in that selection back to a row's URL and
 * byte size. Selections must be recorded after the rows they point to are added, because indexes
 * are checked only when read.
 */
using System;
using System.Collections.Generic;

using RenteLio.ActionInfo;
using RenteLio.EllerenExcept;

namespace TelriVik.Profile
{
    /// <summary>
    /// Holds one wizard session's profile data as a single shared instance, in ActionInfoProgram's
    /// shape. The five profile lists are parallel: row n of each belongs to the same profile, so they
    /// are always cleared and appended together.
    /// </summary>
    public class ActionInfoProfile : AbActionInfo
    {
        // 自身のclassインスタンス
        private static ActionInfoProfile ownInstance = null;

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

        // 対象のプロファイル未登録
        public static int DW_DATA_STATUS_NOGET = 4;

        // 取得OK
        public static int DW_DATA_STATUS_GETOK = 5;

        // メンテ中
        public static int DW_DATA_STATUS_MAINTENANCE = 6;

        // キャンセル
        public static int DW_DATA_STATUS_CANCEL = 7;
#endregion

        // 選択したプロファイル
        private List<int> m_SelectRowidx;

        // メディア名
        private List<String> m_MediaName;

        // メディアメーカー名
        private List<String> m_MediaMakerName;

        // プロファイルバージョン
        private List<String> m_ProfileVersion;

        // ダウンロードURL
        private List<String> m_DownLoadURL;

        // ファイルサイズ
        private List<String> m_FileSize;

        // プロファイル一覧を取得できているか
        private int m_DownloadInfoStatus;

        // DW完了数
        private int m_dwCompleteCount;

        // プロファイル一覧の表示列数
        public static int DATA_CLOUMN_COUN = 4;

        // コンストラクタ
        private ActionInfoProfile()
        {
            // Used as the prefix of each EllerenException name, so log lines read like
            // "ActionInfoProfile(GetDownloadInfo)".
            selfClassName = "ActionInfoProfile";

            m_MediaName = new List<String>();
            m_MediaMakerName = new List<String>();
            m_ProfileVersion = new List<String>();
            m_DownLoadURL = new List<String>();
            m_FileSize = new List<String>();
            m_SelectRowidx = new List<int>();

            // A new object starts as "not fetched" (0) with no finished installs, until
            // InitDownloadInfo or the setters change that.
            m_DownloadInfoStatus = DW_DATA_STATUS_NONE;
            m_dwCompleteCount = 0;
        }

        // インスタンス取得
        public static ActionInfoProfile Instance
        {
            get
            {
                // The object is created on first access, and every later call returns the same
                // one, so the rows and status set on one wizard page can be read on the next.
                if (ownInstance == null)
                {
                    ownInstance = new ActionInfoProfile();
                }
                return ownInstance;
            }
        }

        // プロファイル一覧の初期化
        public void InitDownloadInfo(int status)
        {
            // Selected rows index into the profile lists, so they are dropped together with them.
            m_SelectRowidx.Clear();

            m_MediaName.Clear();
            m_MediaMakerName.Clear();
            m_ProfileVersion.Clear();
            m_DownLoadURL.Clear();
            m_FileSize.Clear();

            // The status comes from the caller, normally one of the DW_DATA_STATUS_* values. The
            // finished count is reset so that a new list starts from zero.
            m_DownloadInfoStatus = status;
            m_dwCompleteCount = 0;
        }

        // プロファイル一覧に1件追加
        public void SetDownloadInfo(String mediaName,
                                    String mediaMakerName,
                                    String profileVersion,
                                    String downloadUrl,
                                    String fileSize)
        {
            // Nothing is checked here. fileSize is stored as text and parsed only when read, so
            // non-numeric text fails later in GetDownloadInfo or GetSelectDownloadInfo, not in
            // this call.
            m_MediaName.Add(mediaName);
            m_MediaMakerName.Add(mediaMakerName);
            m_ProfileVersion.Add(profileVersion);
            m_DownLoadURL.Add(downloadUrl);
            m_FileSize.Add(fileSize);
        }

        // 一覧表示用の1行（メディア名、メーカー名、バージョン、サイズ）
        public String[] GetDownloadInfo(int idx)
        {
            String[] returnData = null;

            EllerenException myExcept = new EllerenException(selfClassName + "(GetDownloadInfo)");
            try
            {
                myExcept.NtLogOut(1, "Start--->");
                // The array always has DATA_CLOUMN_COUN (4) slots. If parsing the size throws,
                // slots 0 to 2 are already filled and slot 3 stays null.
                returnData = new String[DATA_CLOUMN_COUN];
                // Only the upper bound is checked. A negative idx makes the list indexer throw,
                // and the general catch below reports it.
                if (idx < DownloadInfoRowCout)
                {
                    returnData[0] = m_MediaName[idx];
                    returnData[1] = m_MediaMakerName[idx];
                    returnData[2] = m_ProfileVersion[idx];
                    // Bytes are rounded up to whole KB. "1" gives (1+1023)/1024 = 1, "1025" gives
                    // 2048/1024 = 2, and "1500000" gives 1501023/1024 = 1465, which "#,0" prints
                    // with the current culture's group separator, such as "1,465 KB".
                    returnData[3] = String.Format("{0:#,0} KB", (Convert.ToInt64(m_FileSize[idx]) + 1023) / 1024);
                }
                else
                {
                    // Past the last row, the method returns four empty strings and no exception,
                    // so a display grid can be filled with blank lines.
                    returnData[0] = "";
                    returnData[1] = "";
                    returnData[2] = "";
                    returnData[3] = "";
                }
            }
            catch (EllerenException myE)
            {
                // Neither catch rethrows: the error is only logged or shown, and the caller still
                // gets returnData, which may be partly filled.
                myE.NtOutwithMode();
            }
            catch (Exception excepts)
            {
                myExcept.SetParameter(excepts.Message);
                myExcept.NtErrOutWithDialog();
            }
            finally
            {
                myExcept.NtLogOut(1, "End <---");
            }
            return returnData;
        }

        // 取得している行数
        public int DownloadInfoRowCout
        {
            get
            {
                // The count is taken from the media name list alone, which is correct only while
                // all five lists grow and shrink together.
                return m_MediaName.Count;
            }
        }

        // 選択した行数
        public int SelectDownloadInfoRowCout
        {
            get
            {
                return m_SelectRowidx.Count;
            }
        }

        // プロファイル一覧取得結果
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

        // インストールを終えた件数
        public int CompleteCount
        {
            get
            {
                return m_dwCompleteCount;
            }
            // The count is reset only by this setter or by InitDownloadInfo.
            set
            {
                m_dwCompleteCount = value;
            }
        }

        // 選択したプロファイルを受け取る
        public void SetSelectDownloadInfo(int index)
        {
            // No range or duplicate check is made. A row added twice is counted twice in
            // SelectDownloadInfoRowCout and returned at both positions.
            m_SelectRowidx.Add(index);
        }

        // 選択した idx 番目のプロファイルのダウンロードURLとファイルサイズを返却する
        public String GetSelectDownloadInfo(int idx, out long dataSize)
        {
            String returnData = null;
            dataSize = 0;

            EllerenException myExcept = new EllerenException(selfClassName + "(GetSelectDownloadInfo)");
            try
            {
                myExcept.NtLogOut(1, "Start--->");
                // idx is a position in the selection, not a row number. With selections [3, 0],
                // idx 0 returns row 3's URL.
                if (idx < SelectDownloadInfoRowCout)
                {
                    returnData = m_DownLoadURL[m_SelectRowidx[idx]];
                    // Convert.ToUInt32 accepts sizes from 0 to 4294967295 bytes. On any parse
                    // failure returnData already holds the URL, but dataSize keeps the 0 set
                    // above.
                    dataSize = Convert.ToUInt32(m_FileSize[m_SelectRowidx[idx]]);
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
                myExcept.NtLogOut(1, "End <---");
            }
            // The result is null when idx is not below the selection count, or when reading the
            // URL throws.
            return returnData;
        }
    }
}
