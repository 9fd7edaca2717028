/*
 * Runs the wizard step that, after a firmware update, finds the one connected printer again, can
 * back up its parameters, and checks that it reports the expected firmware version. preProcessing
 * starts a BackgroundWorker whose DoWork makes the device calls in a fixed order: refresh the
 * USB/IEEE1394 port; unless IsIFFWUpdate is set, fetch a PRM file if none is known and back up the
 * parameters; then read the status and compare versions. DoWork catches its own exceptions, so the
 * outcome travels only through ActionInfoFirmware.Instance.FirmwareUpdateInforStatus.
 * RunWorkerCompleted reads that status to advance, or to show a message and go back.
 * postProcessing acts on the same status to move the backed-up files out of the temporary folder
 * and delete it. Progress comes from DoWork and from the native callback callbackfunc, and a
 * cancel click sets the shared status to CANCEL, after which callbackfunc returns false.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.IO;

using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.ComConst;
using RenteLio.Localize;

namespace TelriVik.Firmware
{
	/// <summary>
	/// プリンタ検索
	/// </summary>
	internal class WzdCtrlSearchPrinter2 : AbWzdCtrl {
        /// <summary>
        /// クラス名(トレース用)
        /// </summary>
		private string i_className = "WzdCtrlSearchPrinter2";

		/// <summary>
		/// バックグラウンドワーカ
		/// </summary>
		private BackgroundWorker i_BkWkWaitter;

        /// <summary>
        /// バックグラウンド共有オブジェクト
        /// </summary>
		private object syncObject = new object();

        /// <summary>
        /// 進行状態（値）
        /// </summary>
		private int i_progressCount;
        
        /// <summary>
        /// Full path of the parameter backup written under tmpFolder\&lt;PrinterModelName&gt;\ by
        /// DoWork; it stays null when IsIFFWUpdate is true. postProcessing copies it out, and
        /// DoWork's finally deletes it when the run did not end in UPDATE_OK.
        /// </summary>
        private string i_saveParamfileFullpath;

        /// <summary>
        /// Target path in the download folder for a PRM file that DoWork fetches when
        /// PrinterCondition.NewPRMFileFullPath is null.
        /// </summary>
        private string i_savePRMfileFullpath;

        /// <summary>
        /// True only while the parameter backup is running; ProgressChanged uses it to choose
        /// between the backup texts and the search text.
        /// </summary>
        private bool i_Isparameteruploding;

        /// <summary>
        /// Cleared when the panel is created and set at the start of DoWork, so the first progress
        /// report after the worker starts enables the Cancel button exactly once, and
        /// ProgressChanged then clears it again.
        /// </summary>
        private bool i_CancelReady;

        /// <summary>
        /// Set once DoWork has fetched a PRM file itself; postProcessing then also copies that PRM
        /// next to the old PRM file.
        /// </summary>
        private bool i_IsGetNewPRM;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WzdCtrlSearchPrinter2(){
			// This page is number 15. Success leads to page 20, or to the parameter pages that
			// postProcessing picks, and the wizard's own buttons are hidden while the step runs.
			wzdPnlPangeNextNo         = 20;						// 次のページ(次のビュー)番号
			wzdPnlPageNo              = 15;						// 自ページ(ビュー)番号
			isBackground              = true;					// 背景画像の有無
			isLastPanel               = false;					// 最終ビューページの場合は、true。それ以外は、false
			isNextButton              = false;					// Nextボタンの有無
			isBackButton              = false;					// Backボタンの有無
			isCancelButton            = false;					// Cancelボタンの有無
			isNextBtnVisible          = false;					// Nextボタンの表示/非表示
			isBackBtnVisible          = false;					// Backボタンの表示/非表示
			isCancelBtnVisible        = false;					// Cancelボタンの表示/非表示
			nameNextButton            = PropLocalize.propLiteral.getString("btnNext");
			nameBackButton            = PropLocalize.propLiteral.getString("btnBack");
			nameCancelButton          = PropLocalize.propLiteral.getString("btnCancel");
			isDisplayBackCtrl         = false;
		}
		/// <summary>
		/// AbWzdCtrlの抽象メソッドの具体的処理(実装)
		/// </summary>
		/// <returns>bool</returns>
		protected override bool createPanelPage(){
			// Returns true only when the progress control was created; any exception is logged or
			// shown by the catch blocks and leaves false.
			bool res        = false;
			EllerenException mwse = new EllerenException(this.i_className + "(createPanelPage)");
			try{
				mwse.NtLogOut(1, "Start--->");
				//------------------
				// メイン処理
				//------------------
                objUserControl = new WzdPanelPageProgress();
				// Keeps the Cancel button from being enabled by a progress report until DoWork has
				// actually begun.
				this.i_CancelReady = false;
				//------------------
				// 終了処理
				//------------------
				res = true;
			}catch(EllerenException mwse2){
				// Library exceptions are output according to the mode set on them; any other
				// exception has its message attached to this method's exception and is shown in a
				// dialog.
				mwse2.NtOutwithMode();
			}catch(System.Exception e){
				mwse.SetParameter(e.Message);
				mwse.NtErrOutWithDialog();
			}finally {
				mwse.NtLogOut(1, "End <---");
			}
			return res;
		}
		/// <summary>
		/// AbWzdCtrlの抽象メソッドの具体的処理(実装)
		/// </summary>
		/// <returns>bool</returns>
		protected override bool initPanelPage(){
			// Builds a new worker and resets the progress control's texts each time the page is
			// initialised; returns false if anything throws.
			bool res              = false;
			//--------------------------------
			// 作業用と名前空間
			//--------------------------------
			WzdPanelPageProgress    uc  = null;
			EllerenException         mwse  = new EllerenException(this.i_className + "(initPanelPage)");
			try{
				//------------------
				// 開始処理
				//------------------
				mwse.NtLogOut(1, "Start--->");
				//-----------------------------
				// バックグラウンド処理(初期化)
				//-----------------------------
				this.i_BkWkWaitter                     = new BackgroundWorker();
				// Must be true before any ReportProgress call, or BackgroundWorker throws
				// InvalidOperationException from DoWork and from callbackfunc.
				this.i_BkWkWaitter.WorkerReportsProgress = true;
				// DoWork runs on a pool thread, while ProgressChanged and RunWorkerCompleted are
				// raised through the synchronization context of the thread that called
				// RunWorkerAsync, which is where the control is touched.
				this.i_BkWkWaitter.DoWork             += new DoWorkEventHandler(this.bkWkWaitter_DoWork);
				this.i_BkWkWaitter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkWkWaitter_RunWorkerCompleted);
				this.i_BkWkWaitter.ProgressChanged    += new ProgressChangedEventHandler(this.bkWkWaitter_ProgressChanged);
				//------------------
				// メイン処理
				//------------------
				uc = (WzdPanelPageProgress)this.objUserControl;
				// The page opens with the search text, empty detail and message labels, and a
				// Cancel button that is hidden and disabled until DoWork reports progress.
				uc.localizebtnCancel (PropLocalize.propLiteral.getString("btnCancel"));	
				uc.localizeLbAction(PropLocalize.propLiteral.getString("FW_PageSearchPrinterAction1"));
				uc.localizeLbDetail("");
				uc.localizeLbPageMsg1("");
				uc.localizeLbPageMsg2("");
				uc.cancelbtnVisible(false);
				uc.cancelbtnEnabled (false);

				uc.setWzdCtrlInstance(this);

				//------------------
				// 終了処理
				//------------------
				res = true;
			}catch(EllerenException mwse2){
				mwse2.NtOutwithMode();
			}catch(System.Exception e){
				mwse.SetParameter(e.Message);
				mwse.NtErrOutWithDialog();
			}finally {
				mwse.NtLogOut(1, "End <---");
			}
			return res;
		}

		/// <summary>
		/// AbWzdCtrlの抽象メソッドの具体的処理(実装)
		/// </summary>
		/// <returns>bool</returns>
		public override bool preProcessing(){
			// Starts the background search and returns at once, so true here only means the worker
			// was started; the real result arrives later in RunWorkerCompleted.
			bool res            = false;
			EllerenException mwse  = new EllerenException(this.i_className + "(preProcessing)");
			try{
				//------------------
				// 開始処理
				//------------------
				mwse.NtLogOut(1, "Start--->");
				//------------------
				// メイン処理
				//------------------
				WzdPanelPageProgress uc;
				uc = (WzdPanelPageProgress)this.objUserControl;
                string tStrAction          = PropLocalize.propLiteral.getString("FW_PageSearchPrinterAction1");
				string tStrMuchWait        = PropLocalize.propLiteral.getString("FW_PageCommonMsg7");
				// Throws InvalidOperationException if the worker is still busy; the general catch
				// then shows it and preProcessing returns false.
				this.i_BkWkWaitter.RunWorkerAsync();
				//------------------
				// 終了処理
				//------------------
				res = true;
			}catch(EllerenException mwse2){
				mwse2.NtOutwithMode();
			}catch(System.Exception e){
				mwse.SetParameter(e.Message);
				mwse.NtErrOutWithDialog();
			}finally {
				//------------------
				// 終了ログ
				//------------------
				mwse.NtLogOut(1, "End <---");
			}
			return res;

		}
		/// <summary>
		/// AbWzdCtrlの抽象メソッドの具体的処理(実装)
		/// </summary>
		/// <returns>bool</returns>
		public override bool postProcessing(){
			//--------------------------------
			// 作業用
			//--------------------------------
			bool        res      = false;
			// strFile and strPath end up holding directory names, and strSerial and strDate hold
			// file names.
			string      strFile  = null;
			string      strPath  = null;
			string 		strSerial= null;
			String 		strDate = null;

			EllerenException mwse  = new EllerenException(this.i_className + "(postProcessing)");
			try{
				//------------------
				// 開始処理
				//------------------
				mwse.NtLogOut(1, "Start--->");

				// Files are moved only when the worker ended with UPDATE_OK and this was not an
				// interface-firmware update. On UPDATE_OK with IsIFFWUpdate true, nothing here
				// changes: the temporary folder stays and propNextPanelPageNo is not set.
				if ( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus == ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK ){
					if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate==false){
						//--------------------------------
						//  原本へコピー
						//--------------------------------
						strFile = Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath);
						strSerial = Path.GetFileName(this.i_saveParamfileFullpath);

						// For example, with OldParameterFileFullPath D:\Param\old.x and backup
						// tmp\M\S_M_stamp_Ver102.ext, the copy lands at
						// D:\Param\S_M_stamp_Ver102.ext. Overwrite is true, so an existing file of
						// that name is replaced.
						File.Copy(this.i_saveParamfileFullpath, strFile + "\\" + strSerial, true);

						ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath = strFile + "\\" + strSerial;

						// Only a PRM fetched by this step is copied beside the old PRM, and
						// NewPRMFileFullPath is repointed to the copy; the file in the download
						// folder is left in place.
						if(i_IsGetNewPRM){
							strPath = Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath);
							strDate = Path.GetFileName(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath);
							File.Copy (ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, strPath + "\\" + strDate, true );
							ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = strPath + "\\" + strDate;
						}

						//--------------------------------
						//  正常終了時一時ディレクトリ削除
						//--------------------------------
						if (System.IO.Directory.Exists(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder)){
							System.IO.Directory.Delete(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder, true);
						}
						// The directory of the copied backup, which is strFile above.
						ActionInfoFirmware.Instance.PrinterCondition.SavedParametrFolderPath =Path.GetDirectoryName(ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath);
						// Parameters the new firmware can take and that are not yet sent go through the
						// parameter pages (16-19), whose restart comes back here; otherwise the end page.
						propNextPanelPageNo = (StepConditionConfirm.IsUPloadParameter() && !ActionInfoFirmware.Instance.PrinterCondition.IsParamConverted) ? (int)WzdCtrlManager.wzdPanelPage.pnRestartPrinter3 : (int)WzdCtrlManager.wzdPanelPage.pnEnd;
					}
				}else{
					//--------------------------------
					//  異常終了時一時ディレクトリ削除
					//--------------------------------
					if (System.IO.Directory.Exists(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder)){
						System.IO.Directory.Delete(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder, true);
					}

				}

				//------------------
				// 終了処理
				//------------------
				res = true;
			}catch(EllerenException mwse2){
				mwse2.NtOutwithMode();
			}catch(System.Exception e){
				mwse.SetParameter(e.Message);
				mwse.NtErrOutWithDialog();
			}finally {
				//------------------
				// 終了ログ
				//------------------
				mwse.NtLogOut(1, "End <---");
			}
			return res;
		}

		/// <summary>
		/// プログレスバー表示用メソッド
		/// </summary>
		/// <param name="x">進捗（値）</param>
		/// @memo 呼び出し側からはインスタンスを受け取るため、常にpublicメソッドとなっているためインターフェースが存在していると勘違いして使用しないようにすること
		/// <returns>bool</returns>
		public bool callbackfunc ( int  x )
		{
			// Passed to the native backup call as its progress callback. Once
			// FirmwareUpdateInforStatus is CANCEL, which GenerateEvent sets, it stops reporting
			// and returns false to the caller.
			if( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL ){
				// Serialises ReportProgress calls from the native callback thread; each call posts
				// a ProgressChanged event for the UI.
				lock(syncObject){
					//-------------------------
					// 進捗レポート（処理）
					//-------------------------
					i_BkWkWaitter.ReportProgress(x);
				}//lock
				return true;
			}else{
				return false;
			}
		}

        /// <summary>
        /// プリンタ検索用バックグラウンド処理
        /// </summary>
        private void bkWkWaitter_DoWork(object sender, DoWorkEventArgs e){
			//--------------------------------
			// 作業用
			//--------------------------------
			StringBuilder      	printCondition_New1        	= new StringBuilder(256);   //印刷状態構造体
			// Output buffers of capacity 256 filled by GetRefreshedStatus. New1 and New2 must come
			// back non-empty, and either New2 or New7 carries the version that is compared.
			StringBuilder       printCondition_New2			= new StringBuilder(256);   //印刷状態構造体
			StringBuilder      	printCondition_New3         = new StringBuilder(256);   //印刷状態構造体
			int                 printCondition_New5         = 0;          				//印刷状態残印刷Data
			StringBuilder      	printCondition_New6        	= new StringBuilder(256);   //印刷状態種別番号
			StringBuilder      	printCondition_New7        	= new StringBuilder(256);   //印刷状態ファームウェア Version
			string              src                    		= null;
			string              strRomVer              		= null;

			string 				ErrStr 				   		= null;
			int 				ErrID						= 0;

			EllerenException       mwse                   		= new EllerenException(string.Format("{0}(bkWkWaitter_DoWork)", this.i_className));

			// Progress from both BackUpParametersFunction variants is routed through this delegate
			// into callbackfunc.
			NtComDllCtrl.callback delegateCallback			= this.callbackfunc;
			try{
				//------------------
				// 開始処理
				//------------------
				mwse.NtLogOut(1, "Start--->");
				//------------------
				// メイン処理
				//------------------
				i_CancelReady = true;
				// Resets the per-run state, because the same worker instance can run again when
				// the wizard comes back to this page.
				this.i_Isparameteruploding = false;
				this.i_progressCount = 0;
				// This first report of 0 is what enables the Cancel button through
				// ProgressChanged, since i_CancelReady was just set.
				this.i_BkWkWaitter.ReportProgress(this.i_progressCount);
				Thread.Sleep(100);
				// Cleared so that, if this run fails before a new backup path is assigned, the
				// finally block deletes no file from an earlier run.
				this.i_saveParamfileFullpath = null;

				// 画面に表示する現状のROMバージョンをコンバートする
				string romVer = ActionInfoFirmware.Instance.New_romVersion;
				// Turns "major.minor" into major followed by a two-digit minor: "1.2" gives
				// ["1","2"], iToInt 2, and strRomVer "102"; "1.10" gives "110". A string without a
				// '.' or with a non-numeric minor throws here and ends the run in the general
				// catch.
				string[] AyRomVersion = romVer.Split('.');
				int iToInt = int.Parse(AyRomVersion[1].ToString());
				strRomVer = AyRomVersion[0] + String.Format("{0:D2}", iToInt);

				// E0000297 STEP2 デバイスポートの再取得に対応
				ErrID = GetRefreshedDeviceport();

				// Maps GetRefreshedDeviceport's result: 0 gives PORTGETOK, 1 more than one
				// printer, 2 no printer. Any other value leaves the status as it was, and the
				// check below then fails.
				switch ( ErrID ){
					case 0:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK;
						break;
					case 1:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
						break;
					case 2:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
						break;
					default:
						break;
				}
				if ( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_PORTGETOK ){
					ErrStr = string.Format("Error Get Refreshed Device port.[{0}]" , ErrID);
					mwse.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrStr);
					// Thrown only to jump to this method's own catch, which outputs the error; the
					// status already set is what RunWorkerCompleted acts on.
					throw mwse;
				}

				// The parameter backup runs only for a firmware update that is not an interface
				// update; otherwise DoWork goes straight to reading the status.
				if(ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate==false){
					this.i_Isparameteruploding = true;
					this.i_saveParamfileFullpath = 	ActionInfoFirmware.Instance.PrinterCondition.tmpFolder + @"\" + ActionInfoFirmware.Instance.PrinterModelName + @"\"
													+ ActionInfoFirmware.Instance.PrinterSerialNo + "_" + ActionInfoFirmware.Instance.PrinterModelName + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_Ver" + strRomVer + "." + AbComConst.FIRMWARE_PARAMETER_EXTENSION;

					// Directory.CreateDirectory also creates any missing parent folders, so
					// tmpFolder need not exist yet.
					if ( !System.IO.Directory.Exists(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder + @"\" + ActionInfoFirmware.Instance.PrinterModelName) ){
						System.IO.Directory.CreateDirectory(ActionInfoFirmware.Instance.PrinterCondition.tmpFolder + @"\" + ActionInfoFirmware.Instance.PrinterModelName);
					}

					// A PRM file is fetched only when no path is known. A cancel click clears that
					// path in GenerateEvent, so the next run fetches it again.
					if(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath==null){
						src = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdDownload);
			            // Named from ModelName (not PrinterModelName) and the expected version,
			            // e.g. "<ModelName>_V102.<PRM extension>" for "1.2".
			            this.i_savePRMfileFullpath = src + @"\" + ActionInfoFirmware.Instance.ModelName + "_V" + ConvertNewFWVesion() + "." + AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION;

			            // A command type containing "MRL-III" selects the XP communication type,
			            // and anything else selects WQ; the backup call below makes the same
			            // choice.
			            if(ActionInfoFirmware.Instance.MrlComandType.IndexOf("MRL-III") >=0 ){
				            ErrID = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, // 初期状態判断フラグ
				                ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,	// プロッターパス
				                this.i_savePRMfileFullpath,	                    			// セーブファイルフルパス
				                AbComConst.FIRMWARE_COMTYPE_XP);				   // XP固定
			            }else{
				            ErrID = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, // 初期状態判断フラグ
				                ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,	// プロッターパス
				                this.i_savePRMfileFullpath,	                    			// セーブファイルフルパス
				                AbComConst.FIRMWARE_COMTYPE_WQ);					// WQ固定
			            }
			            // Non-zero codes from -1 to -8 are mapped by SetResult. Any other code
			            // leaves the status at PORTGETOK, which RunWorkerCompleted handles in its
			            // default branch.
			            if ( ErrID != 0 ){
			            	SetResult(ErrID);
			            	throw mwse;
			            }
			            // The flag and the shared PRM path are set only after a successful fetch,
			            // so a failed fetch leaves NewPRMFileFullPath null for the next attempt.
			            this.i_IsGetNewPRM = true;
			            ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = this.i_savePRMfileFullpath;
					}

					// パラメータのエクスポート
					if(ActionInfoFirmware.Instance.MrlComandType.IndexOf("MRL-III") >=0 ){
						ErrID = NtComDllCtrl.BackUpParametersFunction(
						AbComConst.FIRMWARE_COMTYPE_XP,
						ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
						ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
						ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath,
						this.i_saveParamfileFullpath,
						delegateCallback);
					}else{
						ErrID = NtComDllCtrl.BackUpParametersFunction(
						AbComConst.FIRMWARE_COMTYPE_WQ,
						ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
						ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name,
						ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath,
						this.i_saveParamfileFullpath,
						delegateCallback);
					}

					// Same table as SetResult. A code outside 0 to -8 leaves the status at
					// PORTGETOK, so the check below still treats it as a failure.
					switch ( ErrID ){
						case 0:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
							break;
						case -1:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
							break;
						case -2:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO;
							break;
						case -3:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER;
							break;
						case -4:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM;
							break;
						case -5:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA;
							break;
						case -6:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG;
							break;
						case -7:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH;
							break;
						case -8:
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG;
							break;
						default:
							break;
					}
					if ( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK ){
						ErrStr = string.Format("Error Upload Parameter.[{0}]" , ErrID);
						mwse.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrStr);
						throw mwse;
					}
					// Cleared so that later progress reports, including the final 100, show the
					// search text again.
					this.i_Isparameteruploding = false;
				}
				// プリンタの状態取得
				// E0000297 STEP2 USBのポートを再取得した通信に変更
				ErrID = NtComDllCtrl.GetRefreshedStatus(
				    	ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag,
					    ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name,
						printCondition_New1,
						printCondition_New2,
						printCondition_New3,
						ref printCondition_New5,
						printCondition_New6,
						printCondition_New7);

               	// Only 0 counts as success and -1 means the port could not be opened; every other
               	// code is recorded as TIMEOUT, which RunWorkerCompleted shows through its default
               	// message.
               	switch(ErrID){
					case 0:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK;
   						break;
               		case -1:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
						break;
               		default:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TIMEOUT;
						break;
               	}

				if ( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GETOK ){
						ErrStr = string.Format("Error Get Refreshed Status.[{0}]" , ErrID);
						mwse.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrStr);
						throw mwse;
				}
				// A printer that answers but leaves New1 or New2 empty is treated as a failed
				// status read.
				if ( printCondition_New1.ToString() == null || printCondition_New2.ToString() == null || printCondition_New1.ToString() == "" ||  printCondition_New2.ToString() == "" ){
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_STATAS;
					ErrStr = string.Format("Error Can not get statas. ");
					mwse.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrStr);
					throw mwse;
				}
				// ファームウェアVersionの確認
				if(ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate==true){
					if ( printCondition_New7.ToString() != String.Format("{0}.{1:D2}", AyRomVersion[0], iToInt) ){
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION;
						ErrStr = string.Format("Error Disagreement Version.[{0}-{1}]", printCondition_New2.ToString(), AyRomVersion[0] + "." + iToInt);
						mwse.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrStr);
						throw mwse;
					}
				}else{
					if ( printCondition_New2.ToString() != String.Format("{0}.{1:D2}", AyRomVersion[0], iToInt) ){
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION;
						ErrStr = string.Format("Error Disagreement Version.[{0}-{1}]", printCondition_New2.ToString(), AyRomVersion[0] + "." + iToInt);
						mwse.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrStr);
						throw mwse;
					}
				}
				// From here on New_romVersion holds exactly the string the printer reported, not
				// the converted form.
				if(ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate==true){
					ActionInfoFirmware.Instance.New_romVersion  = printCondition_New7.ToString();
				}else{
					ActionInfoFirmware.Instance.New_romVersion  = printCondition_New2.ToString();
				}
                // プログレスバー最大値セット
                this.i_progressCount = 100;
				// Forces the bar to full before the final pause; UPDATE_OK is set only after this,
				// so any earlier throw leaves a failure status.
				this.i_BkWkWaitter.ReportProgress(this.i_progressCount);
                // 1000ミリ秒待機（プログレスバー完了表示のために必要）
                Thread.Sleep(1000);
				// バックグランド処理正常終了
				ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK;

			}catch(EllerenException mwse2){
				mwse2.NtOutwithMode();
			}catch(System.Exception exp){
				mwse.SetParameter(exp.Message);
				mwse.NtErrOutWithDialog();
			}finally {
				// Unless the whole run succeeded, a partly or fully written backup is removed
				// here. The temporary folder itself is removed later in postProcessing.
				if ( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus != ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK ){
					if ( this.i_saveParamfileFullpath != null ){
						if ( System.IO.File.Exists(this.i_saveParamfileFullpath) ){
							System.IO.File.Delete(this.i_saveParamfileFullpath);
						}
					}
				}
				//------------------
				// 終了ログ
				//------------------
				mwse.NtLogOut(1, "End <---");
			}
        }

		/// <summary>
		/// バックグラウンド処理メソッド（バックグラウンド処理プログレスバー更新処理）
		/// </summary>
		/// <param name="sender">（意味なし）</param>
		/// <param name="e">進捗状況と任意状態オブジェクト</param>
		private void bkWkWaitter_ProgressChanged ( object sender, ProgressChangedEventArgs e ){
			//--------------------------------
			// 作業用
			//--------------------------------
			WzdPanelPageProgress      uc               = null;
			// strDetail stays null outside the backup, so the detail label is then set with null.
			string                  action			 = null;
			string                  strDetail		 = null;
			string                  tAddMsg			 = null;
			int                     progress         = 0;
			EllerenException           mwse             = new EllerenException(this.i_className + "(bkWkWaitter_ProgressChanged)");
			try{

				uc = (WzdPanelPageProgress)this.objUserControl;
				//------------------
				// 開始処理
				//------------------
				mwse.NtLogOut(1, "Start--->");
				//------------------
				// メイン処理
				//------------------
                if ( this.i_CancelReady == true ){
					// Runs on the first report after DoWork starts, so Cancel becomes clickable
					// only once the search is under way.
					this._CancelbtnCtrl(true);
                    this.i_CancelReady = false;
                }

                //------------------
                // プログレスバー表示部をプロパティから取得して更新
				//------------------
				uc = (WzdPanelPageProgress)this.objUserControl;
				progress = e.ProgressPercentage;
				if ( (this.i_Isparameteruploding == true) ){
                    // The detail shows the backup-time text followed by a duration formatted from
                    // GetNewFWBackupTime into the FW_PageCommonMsg7 pattern.
                    tAddMsg     =  string.Format(PropLocalize.propLiteral.getString("FW_PageCommonMsg7") ,ActionInfoFirmware.Instance.GetNewFWBackupTime( ));
					action      = PropLocalize.propLiteral.getString("FW_PageSearchPrinterAction2");
					strDetail = PropLocalize.propLiteral.getString("FW_PageSearchPrinterActionUploadingparameterTime") + tAddMsg;
				}else{
					action      = PropLocalize.propLiteral.getString("FW_PageSearchPrinterAction1");
				}

				uc.localizeLbAction(action);
				uc.localizeLbDetail(strDetail);
				// Only the upper bound is clamped, so a report of 120 shows as 100, while values
				// below 0 pass through.
				if ( progress > 100 ){
					progress = 100;
				}
				uc.setProgressValue(progress);
				//-------
				// 更新
				//-------
				uc.Update();
			}catch(EllerenException mwse2){
				mwse2.NtOutwithMode();
			}catch(System.Exception e2){
				mwse.SetParameter(e2.Message);
				mwse.NtErrOutWithDialog();
			}finally {
			}
		}

		/// <summary>
		/// バックグラウンド処理メソッド（完了処理）
		/// </summary>
		/// <param name="sender">（意味なし）</param>
		/// <param name="e">イベント情報</param>
		private void bkWkWaitter_RunWorkerCompleted ( object sender, RunWorkerCompletedEventArgs e ){
			//--------------------------------
			// 作業用
			//--------------------------------
			EllerenException           mwse             = new EllerenException(this.i_className + "(bkWkWaitter_RunWorkerCompleted)");
			try{
				//------------------
				// 開始処理
				//------------------
				mwse.NtLogOut(1, "Start--->");
				//---------------------
				// バックグランド処理
				//---------------------
				//------------------
				// メイン処理
				//------------------
				switch ( ActionInfoFirmware.Instance.FirmwareUpdateInforStatus ){
	               	// The only success path: after a one-second pause the wizard is told to go to
	               	// the next page.
	               	case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_OK:
						Thread.Sleep(1000);
						InstanceMainForm.WzdMainFormInterrupt.doNextEvent();
                       	break;
					// Each failure status below shows its own localized message and then sends the
					// wizard back a page.
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:005"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:006"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:007"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:008"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:009"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:010"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK,MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:011"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK,MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:012"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK,MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					// The device-count problems are shown as warnings rather than errors, but they
					// also go back.
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL:
						MessageBox.Show(PropLocalize.propMessage.getString("WFW:001"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK,MessageBoxIcon.Warning);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER:
						MessageBox.Show(PropLocalize.propMessage.getString("WFW:002"), PropLocalize.propLiteral.getString("CaptionWarn"), MessageBoxButtons.OK,MessageBoxIcon.Warning);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UPDATE_DISAGREEMENT_VERSION:
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:004"), PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
					// Reached by any status not listed, such as TIMEOUT, DEVICE_GET_STATAS,
					// PORTGETOK or CANCEL, all shown with the generic error message.
					default:
						//プログラムエラー
						MessageBox.Show(PropLocalize.propMessage.getString("EFW:001"),  PropLocalize.propLiteral.getString("CaptionError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						InstanceMainForm.WzdMainFormInterrupt.doBackEvent();
                       	break;
				}
			}catch(EllerenException mwse2){
				mwse2.NtOutwithMode();
			}catch(System.Exception e2){
				mwse.SetParameter(e2.Message);
				mwse.NtErrOutWithDialog();
			}finally {
				//------------------
				// 終了ログ
				//------------------
				mwse.NtLogOut(1, "End <---");
			}
		}

		private void SetResult(int ErrID){
			EllerenException           mwse             = new EllerenException(this.i_className + "(SetResult)");
			try{
				// Converts a native result code into the shared status. Codes outside 0 to -8
				// leave the status unchanged.
				switch ( ErrID ){
					case 0:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_OK;
						break;
					case -1:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PROTOPENNG;
						break;
					case -2:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NATIVE_FILEIO;
						break;
					case -3:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_TRANSFER;
						break;
					case -4:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SYSTEM;
						break;
					case -5:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PRMFILE_BADDATA;
						break;
					case -6:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVE_NG;
						break;
					case -7:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_HASH;
						break;
					case -8:
						ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_PARAMETER_RECEIVEDATA_NG;
						break;
					default:
						break;
				}
			}catch(EllerenException mwse2){
				mwse2.NtOutwithMode();
			}catch(System.Exception e2){
				mwse.SetParameter(e2.Message);
				mwse.NtErrOutWithDialog();
			}finally {
			}
		}

		/// <summary>
		/// プログレスバー表示部の更新処理（別プロセスで更新：サブクラス用）
		/// </summary>
		/// <param name="progress">処理経過（値）</param>
		private void UpdateProgress ( int progress) {
			//--------------------------------
			// 作業用と名前空間
			//--------------------------------
			WzdPanelPageProgress uc = null;
			//----------------------------
			// プログレスバー表示部更新
			//----------------------------
			uc = (WzdPanelPageProgress)this.objUserControl;
			
			// Caps the value at 100, while lower values, including negatives, pass through
			// unchanged.
			if ( progress > 100 ){
				progress = 100;
			}			

			uc.setProgressValue(progress);
		}

		/// <summary>
		///  Cancelボタンを有効/無効にする
		/// </summary>
		///
		/// <length name="value">
		///  = true
		///  = false
		/// </length>
		protected void _CancelbtnCtrl (bool value)
		{
			//--------------------------------
			// 作業用
			//--------------------------------
			WzdPanelPageProgress uc = null; 
		
			//----------------------------
			// Cancelボタンを有効/無効選択
			//----------------------------
			uc = (WzdPanelPageProgress)this.objUserControl;
			// Called with true from ProgressChanged once the worker starts, and with false from
			// GenerateEvent when Cancel is clicked.
			uc.cancelbtnEnabled(value); 
			uc.SetdefaultActive();
		}
		/// <summary>
		/// イベント処理メソッド
		/// </summary>
		/// <param name="eventID">イベントの種類</param>
		/// <param name="sender">イベントを起こした画面</param>
		/// <param name="e">イベント</param>
		public override void GenerateEvent ( int eventID, object sender, System.EventArgs e ){
			EllerenException       mwse                       = new EllerenException(this.i_className + "(GenerateEvent)");
			try{
				//------------------
				// 開始処理
				//------------------
				mwse.NtLogOut(1, "Start--->");
				//------------------
				// メイン処理
				//------------------
				if ( eventID == WzdPanelPageProgress.EVENTID_CANCEL_CLICK ){ 
					// Disabling the button at once stops a second click. Clearing the PRM path
					// makes the next run fetch the PRM file again.
					this._CancelbtnCtrl(false);
					ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = null;
				}
			}catch(EllerenException mwse2){
				mwse2.NtOutwithMode();
			}catch(System.Exception exp){
				mwse.SetParameter(exp.Message);
				mwse.NtErrOutWithDialog();
			}finally {
				//------------------
				// 終了ログ
				//------------------
				mwse.NtLogOut(1, "End <---");
				// Set in finally, so it follows any event that reaches this method, even when the
				// lines above throw; callbackfunc returns false from then on.
				ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_CANCEL;
			}
		}
		protected string ConvertNewFWVesion(){
			//--------------------------------
			// 作業用
			//--------------------------------
			string          romVer              = ActionInfoFirmware.Instance.New_romVersion;
			// Same conversion as in DoWork: "2.5" becomes "205". It is called before DoWork
			// overwrites New_romVersion, so it reflects the expected version.
			string[]        ayRomVersion        = romVer.Split('.');
			int             iToInt              = int.Parse(ayRomVersion[1].ToString());
			string          convertRomVersion   = ayRomVersion[0] + String.Format("{0:D2}", iToInt);

			return convertRomVersion;
		}

		/// <summary>
		/// E0000297 STEP2 USB,1394のポートを再取得する
		/// </summary>
		/// <returns>0:正常 1:台数オーバー 2:装置なし</returns>
		private int GetRefreshedDeviceport(){

			// Returns 0 when exactly one printer is found, 1 when there are two or more, and 2
			// when there are none. Res is set before each throw so that the catch returns the
			// right value.
			int 			Res					= 0;
			StringBuilder   USB_Stat_Path    	= null;   		// ステータスを発行するポート名
			StringBuilder   USB_Plot_Path    	= null;   		// プロットを発行するポート名
			StringBuilder   USB_Vendor_Name  	= null;  		// 装置のベンダー名
  			int             USB_Device_Number 	= 0;          	// プリンタの台数
			StringBuilder   ieee1394Name		= null;			// 1394のポート番号

			string 		    hc1394_stat			= AbComConst.FIRMWARE_1394_STAT;
			string 		    hc1394_plot			= AbComConst.FIRMWARE_1394_PLOT;
			int            	_Target_Device_Number 	= 0;

			string 			ErrCode				= null;
			string 			ErrUsb				= null;
			string 			Err1394				= null;

			EllerenException mwse  = new EllerenException(this.i_className + "(Getdeviceport)");
			try{
				// Buffers of capacity 256 for the native call to fill. The USB query fills vendor
				// name, status path and plot path; the IEEE1394 query fills only the port number.
				USB_Stat_Path    	= new StringBuilder(256);
				USB_Plot_Path    	= new StringBuilder(256);			
				USB_Vendor_Name  	= new StringBuilder(256);
				ieee1394Name		= new StringBuilder(256);

				//------------------
				// 開始処理
				//------------------
				mwse.NtLogOut(1, "Start--->");
				//--------------------------------------
				// USBのポート番号、期待値のファイル名取得
				//--------------------------------------
				NtComDllCtrl.GetDevicePorts(
				    AbCondition.i_USB2_Device_Flag, // 装置のタイプ
					USB_Vendor_Name,                // 装置のベンダー名
                    USB_Stat_Path,                  // ステータスを発行する装置パス
					USB_Plot_Path,                  // プロットを発行する装置パス
					null,		    	            // 1394のポート番号
					ref USB_Device_Number);         // プリンタ台数

				//--------------------------------------
				// 1394のポート番号、期待値のファイル名取得
				//--------------------------------------
				NtComDllCtrl.GetDevicePorts(
					AbCondition.i_IEEE1394_Device_Flag, // 装置のタイプ
					null,               	        // 装置のベンダー名
                    null,                           // ステータスを発行する装置パス
					null,                           // プロットを発行する装置パス
					ieee1394Name,		    		// 1394のポート番号
					ref _Target_Device_Number);		// プリンタ台数

				// プリンタ台数をチェック
				if ( (USB_Device_Number + _Target_Device_Number) >= 2 ){
					// Printers are counted across both buses, so one USB printer plus one IEEE1394
					// printer, a total of 2, is already rejected.
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_PLURAL;
					ErrUsb = string.Format("Error USB Device_Number = {0}",USB_Device_Number);
					Err1394 = string.Format("Error 1394 Device_Number = {0}",_Target_Device_Number);
					mwse.SetParameter(EllerenException.OUT_MODE_ERROUT,  ErrUsb + Err1394);
					Res = 1;
					throw mwse;
				}

				// Zero on both buses means nothing is connected. Otherwise the per-bus counts are
				// only logged.
				if ( USB_Device_Number == 0 && _Target_Device_Number == 0 ){
					ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_DEVICE_GET_NOPRINTER;
					ErrCode = "Error The printer is not connected. ";
					mwse.SetParameter(EllerenException.OUT_MODE_ERROUT, ErrCode);
					Res = 2;
					throw mwse;
				}else{
					ErrCode = "Number of USB2.0 Printers = ";
					ErrCode += USB_Device_Number.ToString();
					mwse.NtLogOut(1, ErrCode);

					ErrCode = "Number of IEEE1394 Printers = ";
					ErrCode += _Target_Device_Number.ToString();
					mwse.NtLogOut(1, ErrCode);
				}

				// At this point exactly one printer exists in total: if USB has it, its paths are
				// used; otherwise it is the IEEE1394 one.
				if ( USB_Device_Number == 1 ){
					// 前回選択したプリンタのポート名称が一致しない
					if (ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != USB_Stat_Path.ToString() ||
						ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != USB_Plot_Path.ToString()){
						
						ErrCode = string.Format("StatPath: {0}-->{1}",ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, USB_Stat_Path.ToString());
						mwse.NtLogOut(1, ErrCode);
						ErrCode = string.Format("PlotPath: {0}-->{1}",ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, USB_Plot_Path.ToString());
						mwse.NtLogOut(1, ErrCode);

						// The stored paths are replaced when the port has changed since the
						// printer was chosen, so the later status and backup calls in DoWork reach
						// the current port; each change is logged as old-->new.
						ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = USB_Stat_Path.ToString();
						ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = USB_Plot_Path.ToString();

					}
				}else{
					// The IEEE1394 port number is spliced into the constant templates at character
					// positions 31 and 24 to form the status and plot paths.
					hc1394_stat = hc1394_stat.Insert(31,ieee1394Name.ToString());
					hc1394_plot = hc1394_plot.Insert(24,ieee1394Name.ToString());
		
					// 前回選択したプリンタのポート名称が一致しない
					if (ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name != hc1394_stat.ToString() ||
						ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name != hc1394_plot.ToString()){

						ErrCode = string.Format("StatPath: {0}-->{1}",ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name, hc1394_stat.ToString());
						mwse.NtLogOut(1, ErrCode);
						ErrCode = string.Format("PlotPath: {0}-->{1}",ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name, hc1394_plot.ToString());
						mwse.NtLogOut(1, ErrCode);

						// Same replacement as for USB, using the paths built from the IEEE1394
						// templates.
						ActionInfoFirmware.Instance.PrinterCondition.StatPath_Name = hc1394_stat.ToString();
						ActionInfoFirmware.Instance.PrinterCondition.PlotPath_Name = hc1394_plot.ToString();
					}
				}
			}
			catch(EllerenException mwse2){
				// Returns Res after the error has been output, so a thrown count error still
				// yields 1 or 2 to DoWork.
				mwse2.NtOutwithMode();
			}catch(System.Exception e){
				mwse.SetParameter(e.Message);
				mwse.NtErrOutWithDialog();
			}
			return Res;
		}

	}//class WzdCtrlSearchPrinter2
}
