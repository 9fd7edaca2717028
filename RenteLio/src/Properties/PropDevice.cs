/*
 * Holds the state of one printer device: its array index, its PropFW record, the interface
 * firmware version, the command type, a status code, a maintenance command and two port names. The
 * IsStat methods each compare the status code with one fixed value; IsStatReady is true for any code
 * but the not-ready one. GetManteCmdType maps the
 * command type to a maintenance type: a value equal to FIRMWARE_COMTYPE_STR_MRL3 or
 * FIRMWARE_COMTYPE_STR_MGL2C gives FIRMWARE_COMTYPE_XP, while null or any other string gives
 * FIRMWARE_COMTYPE_WQ, because the constant's Equals is an exact, case-sensitive match. Every
 * other member is a plain property with no checks.
 */
using System;
using System.IO.Ports;

namespace RenteLio.Properties
{
    using RenteLio.ComConst;

    //■［機　能］ 機器情報プロパティクラス
    public class PropDevice
    {
        private int index = 0;              // 機器情報配列のインデックス
        private PropFW fwInfo = null;       // 機種情報プロパティ
        /// <summary>
        /// The constructor does not set this, so it keeps its null default until propIFFWVersion is
        /// set.
        /// </summary>
        private string ifFwVersion = null;  // オンボードインタフェースＩ/Ｆ－ＦＷのバージョン
        private string commandType = null;  // コマンドの種類
        /// <summary>
        /// Starts at -1, which matches none of the values the IsStat methods test (0, 16, 32, 64
        /// and 67), so each of them but IsStatReady returns false until a status is set.
        /// </summary>
        private int deviceStat = -1;        // 機器(プリンタ)の状態
        /// <summary>
        /// The constructor does not reset this, so it keeps this default until propMentCmd is set.
        /// </summary>
        private int mentCmd = 0;            // メンテナンスコマンド(機器に送信する機能ID)
        private string deviceName = null;   // 機器名
        private string statPort = null;     // ステータス通信用デバイスポート
        private string plotPort = null;     // データ通信用デバイスポート

        //■［機　能］ コンストラクタ
        //■［引　数］ なし
        //■［戻り値］ なし
        public PropDevice()
        {
            index = 0;
            // This null is replaced by a new empty PropFW below, so after construction propFWInfo
            // is never null unless a caller sets it to null.
            fwInfo = null;
            commandType = null;
            deviceStat = -1;
            deviceName = null;
            statPort = null;
            plotPort = null;

            // 機種情報プロパティインスタンス生成
            fwInfo = new PropFW();
        }

        //□ メソッド((公開)プロパティより読取専門) ---------
        //■［機　能］ 機器ステータスと動作可能状況を比較し、プリンタが印動作可能か判定する。
        //■［引　数］ なし。
        //■［戻り値］ True/False
        public bool IsStatReady()
        {
            // 機器の状態が「動作不可」の状態でなければ、trueを返す
            if (!IsStatNotReady())
                return true;
            return false;
        }

        //■［機　能］ 機器ステータスと動作可能状況を比較し、「更新エラー」か否かを判定。
        //■［引　数］ なし。
        //■［戻り値］ True/False
        public bool IsStatUpdateError()
        {
            // 機器ステータスが、状態=更新エラーならば、trueを返す
            if (propDeviceStat == 67)
                return true;
            // The comparison is exact: 67 matches here but not in IsStatUpdateIdole, which needs
            // exactly 64.
            return false;
        }
        //■［機　能］ 機器ステータスと動作可能状況を比較し、「更新中」か否かを判定。
        //■［引　数］ なし。
        //■［戻り値］ True/False
        public bool IsStatUpdateIdole()
        {
            // 機器ステータスが状態=更新中ならば、trueを返す
            if (propDeviceStat == 64)
                return true;
            return false;
        }
        //■［機　能］ 機器ステータスと動作可能状況を比較し、「動作不可」か否かを判定。
        //■［引　数］ なし。
        //■［戻り値］ True/False
        public bool IsStatNotReady()
        {
            // 機器ステータスが状態=動作不可ならば、trueを返す
            if (propDeviceStat == 0)
                return true;
            // Only exactly 0 counts; a negative value such as the initial -1 does not.
            return false;
        }
        //■［機　能］ 機器ステータスと動作可能状況を比較し、「閉局状態」か否かを判定。
        //■［引　数］ なし。
        //■［戻り値］ True/False
        public bool IsStatLocalIdole()
        {
            // 機器ステータスが状態=閉局状態ならば、trueを返す
            if (propDeviceStat == 16)
                return true;
            return false;
        }
        //■［機　能］ 機器ステータスと動作可能状況を比較し、「開局状態」か否かを判定。
        //■［引　数］ なし。
        //■［戻り値］ True/False
        public bool IsStatRemoteIdole()
        {
            // 機器ステータスが状態=開局状態(アイドル)ならば、trueを返す
            if (propDeviceStat == 32)
                return true;
            return false;
        }
        //□ ---------- メソッド(プロパティより読取専門)

        //□ メソッド
        //■［機　能］ メンテナンスコマンドタイプの取得
        //■［引　数］ なし
        //■［戻り値］ メンテナンスコマンドタイプ（機種によって値が異なる）
        //■［備　考］ 
        public int GetManteCmdType()
        {
            // メンテナンスコマンドのタイプを取得する。
            if (AbComConst.FIRMWARE_COMTYPE_STR_MRL3.Equals(this.propCommandType) ||
                AbComConst.FIRMWARE_COMTYPE_STR_MGL2C.Equals(this.propCommandType))
            {
                // MRL3またはMGL2Cの場合はメンテコマンドタイプが「色別」（XP）
                return AbComConst.FIRMWARE_COMTYPE_XP;
            }
            else
            {
                // それ以外の場合はメンテコマンドタイプが「色混合」（WQ）
                return AbComConst.FIRMWARE_COMTYPE_WQ;
            }

        }

        //□ ---------- メソッド

        //□ プロパティ
        //■［機　能］ 機器情報配列のインデックス設定。
        //■［引　数］ index:インデックス
        //■［戻り値］ なし。

        public int propIndex
        {
            set
            {
                // No range check is made, so any int is accepted.
                this.index = value;
            }
            get
            {
                return index;
            }
        }

        //■［機　能］ 機種情報プロパティの設定。
        //■［引　数］ p_FWInfo:機種情報プロパティ
        //■［戻り値］ なし。
        public PropFW propFWInfo
        {
            set
            {
                // Accepts null, which replaces the PropFW made by the constructor.
                fwInfo = value;
            }
            get
            {
                return fwInfo;
            }
        }

        //■［機　能］ オンボードインタフェースＩ／Ｆ－ＦＷのバージョン取得
        //■［引　数］ strIFFWVersion:オンボードインタフェースＩ／Ｆ－ＦＷのバージョン
        //■［戻り値］ なし。
        public string propIFFWVersion
        {
            get
            {
                return ifFwVersion;
            }
            set
            {
                ifFwVersion = value;
            }
        }

        //■［機　能］ 機器(プリンタ)の状態
        //■［引　数］ なし
        //■［戻り値］ intDeviceStat:プリンタステータスの値
        public int propDeviceStat
        {
            get 
            { 
                return deviceStat; 
            }
            set
            { 
                // Any int is stored; only the values tested by the IsStat methods change their
                // results.
                deviceStat = value;
            }
        }

        //■［機　能］ コマンドの種類取得
        //■［引　数］ なし
        //■［戻り値］ CommandType:コマンド種別文字列
        public string propCommandType
        {
            get
            {
                return commandType;
            }
            set
            {
                // GetManteCmdType reads this on every call, so changing it changes the maintenance
                // type returned.
                commandType = value;
            }
        }

        //■［機　能］ メンテナンスコマンドタイプ設定（機種によって値が異なる）
        //■［引　数］ メンテナンスコマンドタイプ（機種によって値が異なる）
        //■［戻り値］ なし。
        public int propMentCmd
        {
            set
            {
                this.mentCmd = value;
            }
            get
            {
                return mentCmd;
            }
        }

        //■［機　能］ 機器名の取得
        //■［引　数］ なし
        //■［戻り値］ プロパティ機器名
        public string propDeviceName
        {
            set
            {
                deviceName = value;
            }
            get
            {
                return deviceName;
            }
        }

        //■［機　能］ ステータス通信用デバイスポート
        //■［引　数］ なし。
        //■［戻り値］ ステータス通信用デバイスポート。
        public string propStatPort
        {
            get
            {
                return statPort;
            }
            set
            {
                // Stored as given; no check is made on the port name.
                statPort = value;
            }
        }
        //■［機　能］ データ通信用デバイスポート
        //■［引　数］ なし。
        //■［戻り値］ データ通信用デバイスポート。
        public string propPlotPort
        {
            get
            {
                return plotPort;
            }
            set
            {
                // Stored as given and kept separate from propStatPort, so the two ports can
                // differ.
                plotPort = value;
            }
        }


    }
}
