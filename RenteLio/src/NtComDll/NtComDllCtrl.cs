using System;
using System.Text;
using System.Runtime.InteropServices;

namespace RenteLio.NtComDll
{
    /// <summary>
    /// NtComDllのファンクションコールクラス.
    /// </summary>
    public class NtComDllCtrl
    {
        #region NtWebClientCom "DLL functionImport"

        /// <summary>
        /// Initialize処理。
        /// </summary>
        /// <param name="rootkey">DB フォルダパス</param>
        /// <remarks>
        /// NtWebClientCom_Initialize\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NtWebClientCom_Initialize(string rootkey);

        /// <summary>
        /// Finalize処理。
        /// </summary>
        /// <remarks>
        /// NtWebClientCom_Finalize\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NtWebClientCom_Finalize();

        /// <summary>
        /// ログレベル取得処理。
        /// </summary>
        /// <returns>ログレベル</returns>
        /// <param name="moduleName">モジュール名</param>
        /// <remarks>
        /// GetLogLevel\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetLogLevel(string moduleName);

        /// <summary>
        /// 文字列取得処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: DB の取得失敗 \n
        /// </returns>
        /// <param name="id">取得対象のHKEY_XXX値</param>
        /// <param name="subkey">サブキー文字列</param>
        /// <param name="key">取得したいキー名</param>
        /// <param name="value">取得した文字列を格納する変数</param>
        /// <remarks>
        /// GetSzEntry\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetSzEntry(int id, string subkey, string key, StringBuilder value);

        /// <summary>
        /// 数値取得処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: DB の取得失敗\n
        /// </returns>
        /// <param name="id">取得対象のHKEY_XXX値</param>
        /// <param name="subkey">サブキー文字列</param>
        /// <param name="key">取得したいキー名</param>
        /// <param name="value">取得した数値を格納する変数</param>
        /// <remarks>
        /// GetDWordEntry\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetDWordEntry(int id, string subkey, string key, ref uint value);

        /// <summary>
        /// 文字列設定処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: DB の設定失敗\n
        /// </returns>
        /// <param name="id">取得対象のHKEY_XXX値</param>
        /// <param name="subkey">サブキー文字列</param>
        /// <param name="key">設定したいキー名</param>
        /// <param name="value">値</param>
        /// <remarks>
        /// SetSzEntry\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int SetSzEntry(int id, string subkey, string key, string value);

        /// <summary>
        /// 数値設定処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: DB の設定失敗\n
        /// </returns>
        /// <param name="id">取得対象のHKEY_XXX値</param>
        /// <param name="subkey">サブキー文字列</param>
        /// <param name="key">設定したいキー名</param>
        /// <param name="value">値</param>
        /// <remarks>
        /// SetDWordEntry\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int SetDWordEntry(int id, string subkey, string key, uint value);

        /// <summary>
        /// サブキー存在確認処理。
        /// </summary>
        /// <returns>
        /// true	: サブキーが存在している。\n
        /// false	: サブキーが存在しない。\n
        /// </returns>
        /// <param name="id">取得対象のHKEY_XXX値</param>
        /// <param name="subkey">サブキー文字列</param>
        /// <remarks>
        /// IsExistKey\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern bool IsExistKey(int id, string subkey);

        /// <summary>
        /// キー存在確認処理。
        /// </summary>
        /// <returns>
        /// true	: キーが存在している。\n
        /// false	: キーが存在しない。\n
        /// </returns>
        /// <param name="id">取得対象のHKEY_XXX値</param>
        /// <param name="subkey">サブキー文字列</param>
        /// <param name="key">取得したいキー名</param>
        /// <remarks>
        /// IsExistEntry\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern bool IsExistEntry(int id, string subkey, string key);

        /// <summary>
        /// サブキー削除処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			:削除失敗\n
        /// </returns>
        /// <param name="id">取得対象のHKEY_XXX値</param>
        /// <param name="subkey">サブキー文字列</param>
        /// <remarks>
        /// DelKey\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int DelKey(int id, string subkey);

        /// <summary>
        /// キー削除処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			:削除失敗\n
        /// </returns>
        /// <param name="id">取得対象のHKEY_XXX値</param>
        /// <param name="subkey">サブキー文字列</param>
        /// <param name="key">削除したいキー名</param>
        /// <remarks>
        /// DelEntry\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int DelEntry(int id, string subkey, string key);

        /// <summary>
        /// プリンタ設定値を設定。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <param name="key1">key1</param>
        /// <param name="key2">key2</param>
        /// <param name="key">プリンタの名称</param>
        /// <param name="valProNo">製品番号</param>
        /// <param name="valRipVer">Rip Version</param>
        /// <param name="valDate">日付情報</param>
        /// <param name="valSerial">Serial</param>
        /// <param name="valPcId">PC ID</param>
        /// <param name="valCancel">Cancel Count</param>
        /// <param name="valLocale">ロケール</param>
        /// <param name="valFormatVer">フォーマットVer</param>
        /// <remarks>
        /// SetPrnInfo\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int SetPrnInfo(int key1, int key2, string key,
			String valProNo,
			String valRipVer,
			String valDate,
			String valSerial,
			String valPcId,
			String valCancel,
			String valLocale,
			String valFormatVer);

        /// <summary>
        /// プリンタ設定値を取得。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <param name="key1">key1</param>
        /// <param name="key2">key2</param>
        /// <param name="key">プリンタの名称</param>
        /// <param name="valProNo">製品番号</param>
        /// <param name="valRipVer">Rip Version</param>
        /// <param name="valDate">日付情報</param>
        /// <param name="valSerial">Serial</param>
        /// <param name="valPcId">PC ID</param>
        /// <param name="valCancel">Cancel Count</param>
        /// <param name="valLocale">ロケール</param>
        /// <param name="valFormatVer">フォーマットVer</param>
        /// <remarks>
        /// GetPrnInfo\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetPrnInfo(int key1, int key2, string key,
              StringBuilder valProNo,
              StringBuilder valRipVer,
              StringBuilder valDate,
              StringBuilder valSerial,
              StringBuilder valPcId,
              StringBuilder valCancel,
              StringBuilder valLocale,
              StringBuilder valFormatVer);




        /// <summary>
        /// カッティングプロッタ設定値を設定。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <param name="key1">key1</param>
        /// <param name="key2">key2</param>
        /// <param name="FolderRip">カッチィングプロッターの名称</param>
        /// <param name="valCancel">Cancel Count</param>
        /// <param name="valFormatVer">フォーマットVer</param>
        /// <remarks>
        /// SetCutInfo\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int SetCutInfo(int key1, int key2, 
            string FolderRip, string valCancel, string valFormatVer);

        /// <summary>
        /// カッティングプロッタ設定値を取得。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <param name="key1">key1</param>
        /// <param name="key2">key2</param>
        /// <param name="FolderRip">カッチィングプロッターの名称</param>
        /// <param name="valCancel">Cancel Count</param>
        /// <param name="valFormatVer">フォーマットVer</param>
        /// <remarks>
        /// GetCutInfo\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetCutInfo(int key1, int key2, 
            string FolderRip,
            StringBuilder valCancel,
            StringBuilder valFormatVer);





        /// <summary>
        /// 環境関係の情報に値をセット。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <param name="key1">Key1</param>
        /// <param name="key2">Key2</param>
        /// <param name="valStatus">ステータス</param>
        /// <param name="valTimeLimit">試用期間</param>
        /// <param name="valProNo">製品番号</param>
        /// <param name="valRipVer">Rip Version</param>
        /// <param name="valDate">日付情報</param>
        /// <param name="valSerial">Serial</param>
        /// <param name="valPcId">PC Id</param>
        /// <param name="valCancel">Cancel Count</param>
        /// <param name="valLocale">ロケール</param>
        /// <param name="valLastRun">起動日</param>
        /// <param name="valFormatVer">フォーマットVer</param>
        /// <remarks>
        /// SetWinInfo\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int SetWinInfo(int key1, int key2,
			String valStatus,
			String valTimeLimit,
			String valProNo,
			String valRipVer,
			String valDate,
			String valSerial,
			String valPcId,
			String valCancel,
			String valLocale,
			String valLastRun,
			String valFormatVer);

        /// <summary>
        /// 環境関係情報取得。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 取得失敗\n
        /// </returns>
        /// <param name="key1">Key1</param>
        /// <param name="key2">Key2</param>
        /// <param name="valStatus">ステータス</param>
        /// <param name="valTimeLimit">試用期間</param>
        /// <param name="valProNo">製品番号</param>
        /// <param name="valRipVer">Rip Version</param>
        /// <param name="valDate">日付情報</param>
        /// <param name="valSerial">Serial</param>
        /// <param name="valPcId">PC Id</param>
        /// <param name="valCancel">Cancel Count</param>
        /// <param name="valLocale">ロケール</param>
        /// <param name="valLastRun">起動日</param>
        /// <param name="valFormatVer">フォーマットVer</param>
        /// <remarks>
        /// GetWinInfo\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetWinInfo(int key1, int key2,
              StringBuilder valStatus,
              StringBuilder valTimeLimit,
              StringBuilder valProNo,
              StringBuilder valRipVer,
              StringBuilder valDate,
              StringBuilder valSerial,
              StringBuilder valPcId,
              StringBuilder valCancel,
              StringBuilder valLocale,
              StringBuilder valLastRun,
              StringBuilder valFormatVer);

        /// <summary>
        /// 環境関係情報が存在するか確認。
        /// </summary>
        /// <returns>
        /// 1	: 存在している。\n
        /// 0	: 存在しない。\n
        /// </returns>
        /// <param name="key1">Key1</param>
        /// <param name="key2">Key2</param>
        /// <remarks>
        /// IsWinInfo\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int IsWinInfo(int key1, int key2);

        #endregion
        #region NtWebClientCom "DLL functionImport"

        /// <summary>
        /// 環境関係の情報に値をセット。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <param name="key1">Key1</param>
        /// <param name="key2">Key2</param>
        /// <param name="valStatus">ステータス</param>
        /// <param name="valTimeLimit">試用期間</param>
        /// <param name="valProNo">製品番号</param>
        /// <param name="valRipVer">Rip Version</param>
        /// <param name="valDate">日付情報</param>
        /// <param name="valSerial">Serial</param>
        /// <param name="valPcId">PC Id</param>
        /// <param name="valCancel">Cancel Count</param>
        /// <param name="valLocale">ロケール</param>
        /// <param name="valLastRun">起動日</param>
        /// <param name="valFormatVer">フォーマットVer</param>
        /// <remarks>
        /// SetEllerenEnvInfo\n
        /// </remarks>
        [DllImport("NtWebClientCom.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int SetEllerenEnvInfo(int key1, int key2,
            String valStatus,
            String valTimeLimit,
            String valProNo,
            String valRipVer,
            String valDate,
            String valSerial,
            String valPcId,
            String valCancel,
            String valLocale,
            String valLastRun,
            String valFormatVer);

        /// <summary>
        /// 環境関係情報取得。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 取得失敗\n
        /// </returns>
        /// <param name="key1">Key1</param>
        /// <param name="key2">Key2</param>
        /// <param name="valStatus">ステータス</param>
        /// <param name="valTimeLimit">試用期間</param>
        /// <param name="valProNo">製品番号</param>
        /// <param name="valRipVer">Rip Version</param>
        /// <param name="valDate">日付情報</param>
        /// <param name="valSerial">Serial</param>
        /// <param name="valPcId">PC Id</param>
        /// <param name="valCancel">Cancel Count</param>
        /// <param name="valLocale">ロケール</param>
        /// <param name="valLastRun">起動日</param>
        /// <param name="valFormatVer">フォーマットVer</param>
        /// <remarks>
        /// GetEllerenEnvInfo\n
        /// </remarks>
        [DllImport("NtWebClientCom.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetEllerenEnvInfo(int key1, int key2,
            StringBuilder valStatus,
            StringBuilder valTimeLimit,
            StringBuilder valProNo,
            StringBuilder valRipVer,
            StringBuilder valDate,
            StringBuilder valSerial,
            StringBuilder valPcId,
            StringBuilder valCancel,
            StringBuilder valLocale,
            StringBuilder valLastRun,
            StringBuilder valFormatVer);

        /// <summary>
        /// 環境関係情報が存在するか確認。
        /// </summary>
        /// <returns>
        /// 1	: 存在している。\n
        /// 0	: 存在しない。\n
        /// </returns>
        /// <param name="key1">Key1</param>
        /// <param name="key2">Key2</param>
        /// <remarks>
        /// IsEllerenEnvInfo\n
        /// </remarks>
        [DllImport("NtWebClientCom.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int IsEllerenEnvInfo(int key1, int key2);

        #endregion

        #region NtWebClientComFW "DLL functionImport"

        /// <summary>
        /// Algorithmの情報取得処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <param name="key1">key1</param>
        /// <param name="key2">key2</param>
        /// <param name="flg">取得(0) or (1)設定</param>
        /// <param name="codeKeyIn">入力のコードKey</param>
        /// <param name="codeIVIn">入力のコードIV</param>
        /// <param name="codeKeyOut">出力のコードKey</param>
        /// <param name="codeIVOut">出力のコードIV</param>
        /// <remarks>
        /// GetCodeInfo\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetCodeInfo(int key1, int key2, int flg, string codeKeyIn,
                string codeIVIn, StringBuilder codeKeyOut, StringBuilder codeIVOut);

        /// <summary>
        /// ライセンスキーチェック処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <param name="serialKey">シリアルキー</param>
        /// <param name="result">check結果</param>
        /// <remarks>
        /// CheckSerialkey\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int CheckSerialkey(string serialKey, ref int result);

        /// <summary>
        /// ライセンスキー取得処理。
        /// </summary>
        /// <returns>
        /// ZENRAVIK_A_SERV_OK(0)	: 正常終了\n
        /// その他			: 失敗\n
        /// </returns>
        /// <returns>ライセンスキー</returns>
        /// <param name="outputval">output</param>
        /// <remarks>
        /// GetRlArgKey\n
        /// </remarks>
        [DllImport("NtWebClientComFW.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetRlArgKey(StringBuilder outputval);
        #endregion

        #region ZenravikPortMgrFW "DLL functionImport"

        /// <summary>
        /// プリンタレジストリから情報取得。
        /// </summary>
        /// <returns>
        /// -1以上		: 該当デバイス数
        /// -1		: 引数その他でエラーが発生した場合
        /// </returns>
        /// <param name="DeviceFlag">デバイスフラグ</param>
        /// <param name="PrinName">プリンタ名</param>
        /// <param name="StatPath">ステータスポート</param>
        /// <param name="PlotPath">印刷ポート</param>
        /// <param name="PortNum">ポート番号</param>
        /// <param name="PrinNum">プリンタ数</param>
        /// <remarks>
        /// GetDevicePorts\n
        /// </remarks>
        [DllImport("ZenravikPortMgrFW.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetDevicePorts(int DeviceFlag, StringBuilder PrinName, StringBuilder StatPath, StringBuilder PlotPath, StringBuilder PortNum, ref int PrinNum);

        /// <summary>
        /// 該当デバイス数を返します。
        /// </summary>
        /// <returns>
        /// -1以上			: 該当デバイス数
        /// -1			: 引数その他でエラーが発生した場合
        /// </returns>
        /// <param name="pr_PortFlag">ポートフラグ</param>
        /// <param name="pr_nPrinter">デバイス数格納アドレス</param>
        /// <remarks>
        /// GetDeviceCount\n
        /// </remarks>
        [DllImport("ZenravikPortMgrFW.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetDeviceCount(int pr_PortFlag, ref int pr_nPrinter);

        /// <summary>
        /// プリンタレジストリから情報取得。
        /// </summary>
        /// <returns>
        /// 0以上	: 該当するデバイス名の文字列数\n
        /// -1	: 該当デバイスが存在しなかった場合\n
        /// </returns>
        /// <param name="pr_PortFlag">ポートフラグ</param>
        /// <param name="pr_nDvice">デバイス数取得したポインタを入力</param>
        /// <param name="pr_sPrn_p">plint名格納アドレス</param>
        /// <param name="pr_sPlot_p">plot用ポート番号格納アドレス</param>
        /// <param name="pr_sStat_p">stat用ポート番号格納アドレス</param>
        /// <param name="pr_Port">パラレルポート番号</param>
        /// <remarks>
        /// GetDevicePort\n
        /// </remarks>
        [DllImport("ZenravikPortMgrFW.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetDevicePort(int pr_PortFlag, int pr_nDvice, StringBuilder pr_sPrn_p, StringBuilder pr_sPlot_p, StringBuilder pr_sStat_p, StringBuilder pr_Port);

        #endregion

        #region ZenravikPrnStatFW "DLL functionImport"

        /// <summary>
        /// プリンタのステータスを再取得。
        /// </summary>
        /// <returns>ZENRAVIK_R_SERV_AL_QUEUEDATA_FULL(-160): 内部キューが一杯</returns>
        /// <param name="DeviceFlag">コンフィグで取得したデバイスの値を入力</param>
        /// <param name="DeviceName">プリンタ名を入力</param>
        /// <param name="ModelName">モデル名文字列格納アドレス</param>
        /// <param name="PrinterEngineVer">プリントエンジンバージョン文字列格納アドレス</param>
        /// <param name="Mrlcomand">ステータスに付随するコマンド文字列</param>
        /// <param name="MainteCommandInfo">3100:原点動作要求、3200:キャップ動作要求、その他:0</param>
        /// <param name="SerialNumber">シリアルナンバー</param>
        /// <param name="IFWFVer">IFW用のfwversionを取得</param>
        /// <remarks>
        /// GetRefreshedStatus\n
        /// </remarks>
        [DllImport("ZenravikPrnStatFW.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetRefreshedStatus(int DeviceFlag, string DeviceName, StringBuilder ModelName, StringBuilder PrinterEngineVer, StringBuilder Mrlcomand, ref int MainteCommandInfo, StringBuilder SerialNumber, StringBuilder IFWFVer);

        /// <summary>
        /// プリンタのステータスを再取得。
        /// </summary>
        /// <returns>ZENRAVIK_R_SERV_AL_QUEUEDATA_FULL(-160): 内部キューが一杯</returns>
        /// <param name="DeviceFlag">コンフィグで取得したデバイスの値を入力</param>
        /// <param name="DeviceName">プリンタ名を入力</param>
        /// <param name="ModelName">モデル名文字列格納アドレス</param>
        /// <param name="PrinterEngineVer">プリントエンジンバージョン文字列格納アドレス</param>
        /// <param name="Mrlcomand">ステータスに付随するコマンド文字列</param>
        /// <param name="pr_iCdstat">切断/接続の状態</param>
        /// <param name="MainteCommandInfo">3100:原点動作要求、3200:キャップ動作要求、その他:0</param>
        /// <param name="SerialNumber">シリアルナンバー</param>
        /// <param name="IFWFVer">IFW用のfwversionを取得</param>
        /// <remarks>
        /// GetRefreshedStatus_Step3\n
        /// </remarks>
        [DllImport("ZenravikPrnStatFW.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
        public static extern int GetRefreshedStatus_Step3(int DeviceFlag, string DeviceName, StringBuilder ModelName, StringBuilder PrinterEngineVer, StringBuilder Mrlcomand, ref int pr_iCdstat, ref int MainteCommandInfo, StringBuilder SerialNumber, StringBuilder IFWFVer);

        #endregion

        #region DeviceIo "delegate"

        /// <summary>
        /// コールバック
        /// </summary>
        /// <returns>this is continuing to perform the processing</returns>
        /// <param name="prog">progress value 0-99, and 99 notices the process has terminated normally</param>
        public delegate bool callback(int prog);

        #endregion

        #region DeviceIo "DLL functionImport"

        /// <summary>
        /// U-OS機器のリセットして、ROM書き込みます。
        /// </summary>
        /// <returns>ResultCode</returns>
        /// <param name="DeviceFlag">Device Flag</param>
        /// <param name="DeviceName">Device Name</param>
        /// <param name="ROMPath">Firmware File Path</param>
        /// <param name="cb">CallBack</param>
        /// <remarks>
        /// SendROMToPrinter\n
        /// </remarks>
        [DllImport("DeviceIo.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        public static extern int SendROMToPrinter(int DeviceFlag, string DeviceName, string ROMPath, callback cb);

        /// <summary>
        /// パラメーターのバックアップ、ダウンロード機能のメイン処理。
        /// </summary>
        /// <returns>ResultCode</returns>
        /// <param name="portflag">ポートフラグ</param>
        /// <param name="DeviceName">デバイス名</param>
        /// <param name="PrmFilepath">パラメータファイルパス</param>
        /// <remarks>
        /// GetPRMMainFunction\n
        /// </remarks>
        [DllImport("DeviceIo.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        public static extern int GetPRMMainFunction(int portflag, string DeviceName, string PrmFilepath, int ComandFlag);

        /// <summary>
        /// モード切替処理のメイン処理。
        /// </summary>
        /// <returns>ResultCode</returns>
        /// <param name="portflag">ポートフラグ</param>
        /// <param name="DeviceName">デバイス名</param>
        /// <param name="ComandFlag">ModeFlg cut(1), pstscript(2)</param>
        /// <remarks>
        /// ModeChangeFunction\n
        /// </remarks>
        [DllImport("DeviceIo.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        public static extern int ModeChangeFunction(int portflag, string DeviceName, int ComandFlag);

        /// <summary>
        /// パラメーターのバックアップ機能のメイン処理。
        /// </summary>
        /// <returns>ResultCode</returns>
        /// <param name="ComandFlag">バックアップ(1) or リストア(2)</param>
        /// <param name="DeviceFlag"> (1) or (2)</param>
        /// <param name="DeviceName">デバイス名</param>
        /// <param name="PrmFile">パラメータファイルパス</param>
        /// <param name="PrmTemp">テンポラリパラメータファイルパス</param>
        /// <param name="cb">CallBack</param>
        /// <remarks>
        /// BackUpParametersFunction\n
        /// </remarks>
        [DllImport("DeviceIo.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        public static extern int BackUpParametersFunction(int ComandFlag, int DeviceFlag, string DeviceName, string PrmFile, string PrmTemp, callback cb);

        /// <summary>
        /// パラメーターのダウンロード機能のメイン処理。
        /// </summary>
        /// <returns>ResultCode</returns>
        /// <param name="ComandFlag">バックアップ(1) or リストア(2)</param>
        /// <param name="portflag">ポートフラグ</param>
        /// <param name="DeviceName">デバイス名</param>
        /// <param name="PrmFile">パラメータファイルパス</param>
        /// <param name="PrmTemp">テンポラリパラメータファイルパス</param>
        /// <param name="cb">CallBack</param>
        /// <remarks>
        /// DownloadParametersFunction\n
        /// </remarks>
        [DllImport("DeviceIo.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        public static extern int DownloadParametersFunction(int ComandFlag, int portflag, string DeviceName, string PrmFile, string PrmTemp, callback cb);

        #endregion
    }
}
