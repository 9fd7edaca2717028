/*
 * Declares static P/Invoke entry points into the native NtWebClientCom.dll. The class keeps no
 * state, and each method is a direct call into the DLL. The DLL is loaded on the first call, so a
 * missing DLL or export shows up as an exception at that call rather than at startup. The methods
 * cover initialize and finalize, a per-module log level, and get, set, exists and delete of string
 * and DWORD entries addressed by an int id, subkey and key. They also cover grouped string records
 * (PRN, cut, Win and environment info), each with a setter and a getter whose parameters come in
 * matching order. CharSet.Unicode sends every string as UTF-16, and getters return text through
 * StringBuilder buffers that the caller must size.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace NorreRa.NtComDll
{
    /// <summary>
    /// NtWebClientCom.dll制御用クラス
    /// </summary>
    public class NtComDllCtrl
    {

        // NtWebClientCom.dllの初期化
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern void NtWebClientCom_Initialize(string rootkey);


        // NtWebClientCom.dllの終了
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern void NtWebClientCom_Finalize();


        // ログ出力モードの取得
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetLogLevel(string moduleName);


        // ユーザーレジストリデータ取得処理
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetSzEntry(int id, string subkey, string key, StringBuilder value);


        // ユーザーレジストリデータ取得処理
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetDWordEntry(int id, string subkey, string key, ref uint value);


        // ユーザーレジストリデータ設定処理
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int SetSzEntry(int id, string subkey, string key, string value);


        // ユーザーレジストリデータ設定処理
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int SetDWordEntry(int id, string subkey, string key, uint value);


        // レジストリキー存在確認
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern bool IsExistKey(int id, string subkey);


        // レジストリエントリー存在確認
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern bool IsExistEntry(int id, string subkey, string key);


        // レジストリキーの削除
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int DelKey(int id, string subkey);


        // レジストリエントリーの削除
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int DelEntry(int id, string subkey, string key);


        // RIP関連フォルダ情報 設定
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int SetPrnInfo(int key1, int key2
                                            , string key
                                            , string valProNo
                                            , string valRipVer
                                            , string valDate
                                            , string valSerial
                                            , string valPcId
                                            , string valCancel
                                            , string valLocale
                                            , string valFormatVer);


        // RIP関連フォルダ情報 取得
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrnInfo(int key1, int key2
                                            , string key
                                            , StringBuilder valProNo
                                            , StringBuilder valRipVer
                                            , StringBuilder valDate
                                            , StringBuilder valSerial
                                            , StringBuilder valPcId
                                            , StringBuilder valCancel
                                            , StringBuilder valLocale
                                            , StringBuilder valFormatVer);


        /// <summary>
        /// SetCutInfo uses the same two int keys as SetPrnInfo, but takes a folder string instead
        /// of a key. It carries only cancel and format-version values.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int SetCutInfo(int key1, int key2
                                            , string FolderRip
                                            , string valCancel
                                            , string valFormatVer);

        /// <summary>
        /// Each StringBuilder is marshalled as a writable buffer sized from its current Capacity,
        /// and the text the DLL writes is copied back after the call. Callers must therefore size
        /// it before calling; for example, new StringBuilder(256) hands over a buffer sized for 256
        /// characters.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetCutInfo(int key1, int key2
                                            , string FolderRip
                                            , StringBuilder valCancel
                                            , StringBuilder valFormatVer);


        /// <summary>
        /// SetWinInfo takes eleven strings, from valStatus to valFormatVer, bound by position only.
        /// Swapping two arguments still compiles but writes each value into the other's slot.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int SetWinInfo(int key1, int key2
                                            , string valStatus
                                            , string valTimeLimit
                                            , string valProNo
                                            , string valRipVer
                                            , string valDate
                                            , string valSerial
                                            , string valPcId
                                            , string valCancel
                                            , string valLocale
                                            , string valLastRun
                                            , string valFormatVer);

        /// <summary>
        /// GetWinInfo returns the same eleven fields in SetWinInfo's order, through one
        /// caller-sized buffer per field.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWinInfo(int key1, int key2
                                            , StringBuilder valStatus
                                            , StringBuilder valTimeLimit
                                            , StringBuilder valProNo
                                            , StringBuilder valRipVer
                                            , StringBuilder valDate
                                            , StringBuilder valSerial
                                            , StringBuilder valPcId
                                            , StringBuilder valCancel
                                            , StringBuilder valLocale
                                            , StringBuilder valLastRun
                                            , StringBuilder valFormatVer);


        /// <summary>
        /// IsWinInfo returns an int, not a bool like IsExistKey and IsExistEntry, so its result is
        /// compared as a number. The meaning of each value is set by the DLL.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int IsWinInfo(int key1, int key2);


        /// <summary>
        /// SetEllerenEnvInfo has exactly the same eleven-string positional layout as SetWinInfo, so
        /// the same care with argument order applies.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int SetEllerenEnvInfo(int key1, int key2
                                            , string valStatus
                                            , string valTimeLimit
                                            , string valProNo
                                            , string valRipVer
                                            , string valDate
                                            , string valSerial
                                            , string valPcId
                                            , string valCancel
                                            , string valLocale
                                            , string valLastRun
                                            , string valFormatVer);

        /// <summary>
        /// Fills the caller's StringBuilders in the same order that SetEllerenEnvInfo takes its
        /// strings.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetEllerenEnvInfo(int key1, int key2
                                            , StringBuilder valStatus
                                            , StringBuilder valTimeLimit
                                            , StringBuilder valProNo
                                            , StringBuilder valRipVer
                                            , StringBuilder valDate
                                            , StringBuilder valSerial
                                            , StringBuilder valPcId
                                            , StringBuilder valCancel
                                            , StringBuilder valLocale
                                            , StringBuilder valLastRun
                                            , StringBuilder valFormatVer);


        /// <summary>
        /// Like IsWinInfo, this returns an int status rather than a marshalled bool.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int IsEllerenEnvInfo(int key1, int key2);


        /// <summary>
        /// GetCodeInfo takes two int keys, an int flg and two input strings. It writes its two
        /// results into codeKeyOut and codeIVOut, whose capacity must be set beforehand.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetCodeInfo(int key1, int key2, int flg
                                            , string codeKeyIn, string codeIVIn
                                            , StringBuilder codeKeyOut, StringBuilder codeIVOut);


        /// <summary>
        /// Two results come back: the int return value, and the value written through result.
        /// result is passed by reference so the DLL can set the caller's variable directly.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int CheckSerialkey(string serialKey, ref int result);

        /// <summary>
        /// The only text output is the single buffer outputval; the returned int is separate from
        /// it.
        /// </summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetRlArgKey(StringBuilder outputval);
    }
}
