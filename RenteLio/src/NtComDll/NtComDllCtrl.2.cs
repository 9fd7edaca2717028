/*
 * Declares P/Invoke entry points into native libraries as public static methods, with no managed
 * logic between caller and export. There are keyed string and DWORD entry accessors, record
 * getters and setters, and device I/O calls that report progress through the callback delegate.
 * Most entries use CharSet.Unicode, so strings and StringBuilder buffers marshal as UTF-16;
 * GetRefreshedStatus states ANSI and GetDevicePorts takes the default, which is also ANSI. Outputs
 * come back through caller-supplied StringBuilder buffers or ref parameters, so each StringBuilder
 * needs enough Capacity before the call. The int results are passed through unchanged. The Elleren
 * environment entries load from NtWebClientCom.dll, while the other record entries load from
 * NtWebClientComFW.dll.
 */
using System.Runtime.InteropServices;
using System;
using System.Text;

namespace RenteLio.NtComDll
{
    public class NtComDllCtrl
    {
        #region "DLL entry function declaration"
        /// <summary>
        /// Takes a single root key string and returns nothing; this class does not enforce any
        /// order between this call, NtWebClientCom_Finalize and the other entries.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern void NtWebClientCom_Initialize(String rootkey);

        /// <summary>
        /// Has no parameters and no return value, so this signature cannot report a failure back to
        /// the caller.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern void NtWebClientCom_Finalize();

        /// <summary>
        /// Returns the native int as it is; nothing here maps it to a named level.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int GetLogLevel(String moduleName);

        /// <summary>
        /// The value is written into the caller's StringBuilder, which the marshaller passes as a
        /// buffer of Capacity UTF-16 characters and then reads back into the builder.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int GetSzEntry(int id, string subkey, string key, StringBuilder value);

        /// <summary>
        /// uint matches a 32-bit unsigned DWORD; ref passes the caller's variable in and lets the
        /// native side write the result back into it.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int GetDWordEntry(int id, string subkey, string key, ref uint value);

        /// <summary>
        /// The write counterpart of GetSzEntry: the value goes in as a read-only string and the int
        /// result is returned unchanged.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int SetSzEntry(int id, string subkey, string key, string value);

        /// <summary>
        /// Takes the value by value, unlike GetDWordEntry, since nothing comes back through it.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int SetDWordEntry(int id, string subkey, string key, uint value);

        /// <summary>
        /// A Boolean return with no MarshalAs attribute is marshalled as a 4-byte Win32 BOOL, so
        /// any nonzero native value reads as true.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern Boolean IsExistKey(int id, string subkey);

        /// <summary>
        /// Takes the same id and subkey as IsExistKey plus an entry key, and its Boolean return is
        /// marshalled the same way.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern Boolean IsExistEntry(int id, string subkey, string key);

        /// <summary>
        /// Takes only id and subkey, with no entry key, unlike DelEntry below.
        /// </summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int DelKey(int id, string subkey);

        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int DelEntry(int id, string subkey, string key);

        /// <summary>SetPrnInfoWrapper</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int SetPrnInfo(
            int key1,
            int key2,
            string key,
            string valProNo,
            string valRipVer,
            string valDate,
            string valSerial,
            string valPcId,
            string valCancel,
            string valLocale,
            string valFormatVer
            );

        /// <summary>GetPrnInfoWrapper</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrnInfo(
            int key1,
            int key2,
            string key,
            StringBuilder valProNo,
            StringBuilder valRipVer,
            StringBuilder valDate,
            StringBuilder valSerial,
            StringBuilder valPcId,
            StringBuilder valCancel,
            StringBuilder valLocale,
            StringBuilder valFormatVer
            );

        /// <summary>SetCutInfoWrapper</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int SetCutInfo(
            int key1,
            int key2,
            string FolderRip,
            string valCancel,
            string valFormatVer
            );

        /// <summary>GetCutInfoWrapper</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int GetCutInfo(
            int key1,
            int key2,
            string FolderRip,
            StringBuilder valCancel,
            StringBuilder valFormatVer
            );

        /// <summary>SetWinInfoWrapper</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int SetWinInfo(
            int key1,
            int key2,
            string valStatus,
            string valTimeLimit,
            string valProNo,
            string valRipVer,
            string valDate,
            string valSerial,
            string valPcId,
            string valCancel,
            string valLocale,
            string valLastRun,
            string valFormatVer
            );

        /// <summary>GetWinInfoWrapper</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWinInfo(
            int key1,
            int key2,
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
            StringBuilder valFormatVer
            );

        /// <summary>IsWinInfoWrapper</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int IsWinInfo(int key1, int key2);

        /// <summary>SetEllerenEnvInfoWrapper</summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int SetEllerenEnvInfo(
            int key1,
            int key2,
            string valStatus,
            string valTimeLimit,
            string valProNo,
            string valRipVer,
            string valDate,
            string valSerial,
            string valPcId,
            string valCancel,
            string valLocale,
            string valLastRun,
            string valFormatVer
            );

        /// <summary>GetEllerenEnvInfoWrapper</summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int GetEllerenEnvInfo(
            int key1,
            int key2,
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
            StringBuilder valFormatVer
            );

        /// <summary>IsEllerenEnvInfoWrapper</summary>
        [DllImport("NtWebClientCom.dll", CharSet = CharSet.Unicode)]
        public static extern int IsEllerenEnvInfo(int key1, int key2);

        /// <summary>GetCodeInfoWrapper</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int GetCodeInfo(int key1, int key2, int flg, string codeKeyIn, string codeIVIn, StringBuilder codeKeyOut, StringBuilder codeIVOut);

        /// <summary>執行序列号核对</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int CheckSerialkey(string serialKey, ref int result);

        /// <summary>取得算式材料</summary>
        [DllImport("NtWebClientComFW.dll", CharSet = CharSet.Unicode)]
        public static extern int GetRlArgKey(StringBuilder outputval);

        /// <summary>调用获取PORT信息接口（IO层）</summary>
        [DllImport("ZenravikPortMgrFW.dll")]
        public static extern int GetDevicePorts(int DeviceFlag, StringBuilder PrinName, StringBuilder StatPath, StringBuilder PlotPath, StringBuilder PortNum, ref int PrinNum);

        /// <summary>调用获取打印机状态信息接口（IO层）</summary>
        [DllImport("ZenravikPrnStatFW.dll", CharSet = CharSet.Ansi)]
        public static extern int GetRefreshedStatus(int DeviceFlag, String DeviceName, StringBuilder ModelName, StringBuilder PrinterEngineVer, StringBuilder Mrlcomand, ref int MainteCommandInfo, StringBuilder SerialNumber, StringBuilder IFWFVer);

        /// <summary>调用ROM文件下载接口（IO层）</summary>
        [DllImport("DeviceIo.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int SendROMToPrinter(int DeviceFlag, String DeviceName, string ROMPath, callback cb);

        /// <summary>
        /// Unlike the other DeviceIo.dll entries, this one takes no callback, so no progress comes
        /// back while it runs.
        /// </summary>
        [DllImport("DeviceIo.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetPRMMainFunction(int portflag, string DeviceName, string PrmFilepath, int ComandFlag);

        /// <summary>
        /// The callback is marshalled as a function pointer that stays valid only while the
        /// delegate is alive; if the native side keeps it after returning, the caller must hold a
        /// reference so the garbage collector does not collect it.
        /// </summary>
        [DllImport("DeviceIo.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int BackUpParametersFunction(int ComandFlag, int DeviceFlag,string DeviceName,string PrmFile,string PrmTemp,callback cb);

        /// <summary>
        /// ComandFlag comes first here, as in BackUpParametersFunction, and P/Invoke binds
        /// arguments by position, so the order must match the native export exactly.
        /// </summary>
        [DllImport("DeviceIo.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int DownloadParametersFunction(int ComandFlag,int portflag, String DeviceName, string PrmFile, string PrmTemp,callback cb);

        /// <summary>
        /// Receives an int progress value from native code and returns a bool to it, which is
        /// marshalled as a 4-byte BOOL. With no UnmanagedFunctionPointer attribute the delegate
        /// uses the platform default convention, which on Windows is StdCall, the same as the
        /// imports that take it.
        /// </summary>
        public delegate bool callback(int prog);
        #endregion
    }
}
