/*
 * Wraps the outcome of four asynchronous web service calls (device profile, software, firmware,
 * and firmware version info) in AsyncCompletedEventArgs subclasses. Each class keeps the raw
 * object array passed to its internal constructor and exposes each slot through a read-only
 * property at a fixed index. Every getter first calls RaiseExceptionIfNecessary, so after a failed
 * or cancelled call no slot can be read and the stored error surfaces instead. The index layouts
 * differ between classes even where property names match, so each slot must be read through its
 * own class.
 */
namespace TelriVik.Firmware.elleren {
    /// <summary>
    /// プリンター設定を作る際に、使用されるデータが取得できるWebサービスを呼ぶ為クライアント側からのメッセージ
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public class getDeviceProfileCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Positional return values of the call. The properties assume at least 20 slots: indexes 0
        /// to 17 hold string arrays and 18 and 19 hold single strings.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Being internal, this constructor can be called only from within the assembly. The
        /// exception, cancel flag and user state go to the base class, which is what later lets
        /// RaiseExceptionIfNecessary decide whether the results may be read.
        /// </summary>
        internal getDeviceProfileCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // The array reference itself is kept, so later changes to that array by its owner show
            // through these properties.
            this.results = results;
        }
        
        /// <summary>
        /// プリンタープロファイルの情報
        /// </summary>
        public string[] Result {
            get {
                // If Error is set, this throws a TargetInvocationException wrapping it; otherwise,
                // if Cancelled is true, it throws InvalidOperationException. It must come before
                // the index read so that partial or empty results of a failed call are never
                // returned.
                this.RaiseExceptionIfNecessary();
                // A null slot casts to null without error, but a slot holding a single string
                // instead of a string array throws InvalidCastException.
                return ((string[])(this.results[0]));
            }
        }
        
        /// <summary>
        /// マシーンが持つCD(サブ)
        /// </summary>
        public string[] machineSubCD {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        /// <summary>
        /// マシーンが持つCD（LL)
        /// </summary>
        public string[] machineInnerCD {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[2]));
            }
        }
        
        /// <summary>
        /// インクの種類ID
        /// </summary>
        public string[] inkVariationCD {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[3]));
            }
        }
        
        /// <summary>
        /// 色成分ID
        /// </summary>
        public string[] colorSetCD {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[4]));
            }
        }
        
        /// <summary>
        /// 出力品質
        /// </summary>
        public string[] outputSettingCD {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[5]));
            }
        }
        
        /// <summary>
        /// ファイルサイズ
        /// </summary>
        public string[] fileSize {
            get {
                this.RaiseExceptionIfNecessary();
                // Sizes arrive as text, for example "1048576", and are not parsed here; any caller
                // that needs a number must convert them and handle malformed entries.
                return ((string[])(this.results[6]));
            }
        }
        
        /// <summary>
        /// 詳細情報のURL
        /// </summary>
        public string[] infoUrl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[7]));
            }
        }
        
        /// <summary>
        /// 公開日
        /// </summary>
        public string[] openDate {
            get {
                this.RaiseExceptionIfNecessary();
                // Dates are returned as raw strings with no parsing, so their format is whatever
                // the service sent.
                return ((string[])(this.results[8]));
            }
        }
        
        /// <summary>
        /// バージョン
        /// </summary>
        public string[] profileVersion {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[9]));
            }
        }
        
        /// <summary>
        /// メデイアコード
        /// </summary>
        public string[] mediaCD {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[10]));
            }
        }
        
        /// <summary>
        /// 必要 Firmware version (最小)
        /// </summary>
        public string[] reqVersionFarm {
            get {
                this.RaiseExceptionIfNecessary();
                // The minimum here and the maximum at index 12 are separate string arrays; no
                // version comparison happens in this class.
                return ((string[])(this.results[11]));
            }
        }
        
        /// <summary>
        /// 必要 Firmware version (最大)
        /// </summary>
        public string[] maxVeresionFarm {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[12]));
            }
        }
        
        /// <summary>
        /// 必要 RIP応援Lite version（最小）
        /// </summary>
        public string[] reqVersionRL {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[13]));
            }
        }
        
        /// <summary>
        /// 必要 RIP応援Lite version（最大）
        /// </summary>
        public string[] maxVersionRL {
            get {
                this.RaiseExceptionIfNecessary();
                // Index 14 is the last of the paired minimum and maximum version slots; media
                // names follow from index 15.
                return ((string[])(this.results[14]));
            }
        }
        
        /// <summary>
        /// メデイア名
        /// </summary>
        public string[] mediaName {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[15]));
            }
        }
        
        /// <summary>
        /// メディア素材
        /// </summary>
        public string[] mediaMaterialName {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[16]));
            }
        }
        
        /// <summary>
        /// メディア製造社
        /// </summary>
        public string[] mediaMakerName {
            get {
                this.RaiseExceptionIfNecessary();
                // Index 17 is the final string-array slot; from index 18 the slots hold single
                // strings.
                return ((string[])(this.results[17]));
            }
        }
        
        /// <summary>
        /// サーバー側の結果IDとメッセージ
        /// </summary>
        public string errorID {
            get {
                this.RaiseExceptionIfNecessary();
                // Casting to string rather than string[] here; if the service put an array in this
                // slot, the read would throw InvalidCastException.
                return ((string)(this.results[18]));
            }
        }
        
        /// <summary>
        /// Reads the message that goes with errorID, from the last slot at index 19. An array
        /// shorter than 20 makes this getter throw IndexOutOfRangeException.
        /// </summary>
        public string errorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[19]));
            }
        }
    }
    
    /// <summary>
    /// ソフトウェアの更新情報
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public class getSoftwareCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Needs at least 8 slots: indexes 0 to 5 are string arrays and 6 and 7 are single strings.
        /// </summary>
        private object[] results;
        
        internal getSoftwareCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stored as given without validation, so a short or mistyped array only fails when a
            // property reads the affected slot.
            this.results = results;
        }
        
        /// <summary>
        /// 戻り値の情報
        /// </summary>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unlike getFirmwareCompletedEventArgs, Result here is an array, so callers cannot
                // treat both results the same way.
                return ((string[])(this.results[0]));
            }
        }
        
        /// <summary>
        /// 要求バージョン
        /// </summary>
        public string[] requireVersion {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[1]));
            }
        }
        
        /// <summary>
        /// 更新の為のURL
        /// </summary>
        public string[] updataUrl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[2]));
            }
        }
        
        /// <summary>
        /// 指定された表示上で必要な言語のタイトル名称
        /// </summary>
        public string[] versionTitle {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[3]));
            }
        }
        
        /// <summary>
        /// 詳細情報のURL
        /// </summary>
        public string[] infoUrl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[4]));
            }
        }
        
        /// <summary>
        /// 更新されるべきファイルサイズ
        /// </summary>
        public string[] updataSize {
            get {
                this.RaiseExceptionIfNecessary();
                // Like the other sizes, each entry is text that the caller must parse before
                // comparing it with a byte count.
                return ((string[])(this.results[5]));
            }
        }
        
        /// <summary>
        /// 処理に関するエラー
        /// </summary>
        public string errorID {
            get {
                this.RaiseExceptionIfNecessary();
                // The error fields move to indexes 6 and 7 in this class, compared with 18 and 19
                // for the device profile.
                return ((string)(this.results[6]));
            }
        }
        
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string errorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                // Index 7 is the last slot this class reads, so an 8-element array is enough.
                return ((string)(this.results[7]));
            }
        }
    }
    
    /// <summary>
    /// プリンターのファームのURLに関する情報
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public class getFirmwareCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Needs at least 19 slots, and every one is read as a single string.
        /// </summary>
        private object[] results;
        
        internal getFirmwareCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // As with the other classes, the reference is kept and nothing is checked until a
            // property is read.
            this.results = results;
        }
        
        /// <summary>
        /// 戻り値
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Result is a single string here, whereas the device profile and software classes
                // return arrays at index 0.
                return ((string)(this.results[0]));
            }
        }
        
        /// <summary>
        /// 機種名
        /// </summary>
        public string GetModelName {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <summary>
        /// 指定された表示上で必要な言語のタイトル名称
        /// </summary>
        public string versionTitle {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        /// <summary>
        /// ROMのURL
        /// </summary>
        public string romUrl {
            get {
                this.RaiseExceptionIfNecessary();
                // romUrl sits at index 3 here but at index 1 in
                // getFirmwareVerInfoCompletedEventArgs, so the two layouts cannot be swapped.
                return ((string)(this.results[3]));
            }
        }
        
        /// <summary>
        /// ROMのファイルサイズ
        /// </summary>
        public string romSize {
            get {
                this.RaiseExceptionIfNecessary();
                // Returned as text; turning it into a byte count is left to the caller.
                return ((string)(this.results[4]));
            }
        }
        
        /// <summary>
        /// パラメータのURL
        /// </summary>
        public string prmUrl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[5]));
            }
        }
        
        /// <summary>
        /// パラメータのファイルサイズ
        /// </summary>
        public string prmSize {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[6]));
            }
        }
        
        /// <summary>
        /// Converterのurl
        /// </summary>
        public string converterUrl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[7]));
            }
        }
        
        /// <summary>
        /// Converterのファイルサイズ
        /// </summary>
        public string converterSize {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[8]));
            }
        }
        
        /// <summary>
        /// Converterの要求最大バージョン
        /// </summary>
        public string converterReqMaxVersion {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[9]));
            }
        }
        
        /// <summary>
        /// パラメータバックアップ時間
        /// </summary>
        public string paramBackupTime {
            get {
                this.RaiseExceptionIfNecessary();
                // The backup and transfer times at indexes 10 to 13 are strings with no unit
                // applied in this class.
                return ((string)(this.results[10]));
            }
        }
        
        /// <summary>
        /// パラメータ転送時間
        /// </summary>
        public string paramTransmitTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[11]));
            }
        }
        
        /// <summary>
        /// ファーム 転送時間
        /// </summary>
        public string firmwareTransmitTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[12]));
            }
        }
        
        /// <summary>
        /// ファーム 更新時間
        /// </summary>
        public string firmwareUpdateTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[13]));
            }
        }
        
        /// <summary>
        /// プリンターがファームアップする為に最低限、必要となるバージョン情報
        /// </summary>
        public string DownReqVersion {
            get {
                this.RaiseExceptionIfNecessary();
                // The version is returned unparsed, so comparing it with the printer's current
                // version happens elsewhere.
                return ((string)(this.results[14]));
            }
        }
        
        /// <summary>
        /// 詳細情報のURL
        /// </summary>
        public string infoUrl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[15]));
            }
        }
        
        /// <summary>
        /// 最大Firmware・Version
        /// </summary>
        public string latestVersion {
            get {
                this.RaiseExceptionIfNecessary();
                // Index 16 is the last data slot before the error pair at 17 and 18.
                return ((string)(this.results[16]));
            }
        }
        
        /// <summary>
        /// サーバー側の結果IDとメッセージ
        /// </summary>
        public string errorID {
            get {
                this.RaiseExceptionIfNecessary();
                // The error identifier comes after all the data fields, so it is readable only
                // when the call neither failed nor was cancelled.
                return ((string)(this.results[17]));
            }
        }
        
        public string errorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                // Last slot this class reads; an array of 18 or fewer elements throws
                // IndexOutOfRangeException here.
                return ((string)(this.results[18]));
            }
        }
    }
    
    /// <summary>
    /// プリンターのファームのURLに関する情報
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public class getFirmwareVerInfoCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// A shorter layout of 12 single-string slots. Many names repeat from
        /// getFirmwareCompletedEventArgs but sit at different indexes.
        /// </summary>
        private object[] results;
        
        internal getFirmwareVerInfoCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Kept by reference, with every slot checked only when it is read.
            this.results = results;
        }
        
        /// <summary>
        /// 戻り値
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        /// <summary>
        /// ROMのURL
        /// </summary>
        public string romUrl {
            get {
                this.RaiseExceptionIfNecessary();
                // Index 1 here, against index 3 in getFirmwareCompletedEventArgs for the property
                // of the same name.
                return ((string)(this.results[1]));
            }
        }
        
        /// <summary>
        /// ROMのファイルサイズ
        /// </summary>
        public string romSize {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        /// <summary>
        /// パラメータのURL
        /// </summary>
        public string prmUrl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
        
        /// <summary>
        /// パラメータのファイルサイズ
        /// </summary>
        public string prmSize {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
        
        /// <summary>
        /// パラメータバックアップ時間
        /// </summary>
        public string prmBuckuptime {
            get {
                this.RaiseExceptionIfNecessary();
                // Same kind of value as paramBackupTime at index 10 of
                // getFirmwareCompletedEventArgs, but under a different property name and at index
                // 5.
                return ((string)(this.results[5]));
            }
        }
        
        /// <summary>
        /// パラメータ転送時間
        /// </summary>
        public string paramTransmitTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[6]));
            }
        }
        
        /// <summary>
        /// ファーム 転送時間
        /// </summary>
        public string firmwareTransmitTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[7]));
            }
        }
        
        /// <summary>
        /// ファーム 更新時間
        /// </summary>
        public string firmwareUpdateTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[8]));
            }
        }
        
        /// <summary>
        /// 修正ファームの回数
        /// </summary>
        public string CorreStep {
            get {
                this.RaiseExceptionIfNecessary();
                // Returned as a string; any numeric use needs parsing by the caller.
                return ((string)(this.results[9]));
            }
        }
        
        /// <summary>
        /// 処理結果の結果IDとメッセージ
        /// </summary>
        public string errorID {
            get {
                this.RaiseExceptionIfNecessary();
                // The error pair sits at indexes 10 and 11 in this layout.
                return ((string)(this.results[10]));
            }
        }
        
        public string errorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                // Reads the message for errorID from the final slot; the array must have at least
                // 12 elements.
                return ((string)(this.results[11]));
            }
        }
    }
}
