/*
 * Builds the last wizard page after a firmware update or rollback, choosing its messages and
 * device fields from the status held in ActionInfoFirmware.Instance. preProcessing runs
 * ShowEndPanel, which reads the install folder from the registry and picks labels by
 * FIRMWARE_STATUS. Depending on the status it may delete the rollback file or rebuild the firmware
 * download folder. It then fills the WzdPanelPageEnd that createPanelPage stores in a base field and
 * refreshes the main window. postProcessing sets the next page number. Each method catches its own
 * exceptions, reports them through EllerenException and returns false instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using SolmeBex;
using RenteLio;
using RenteLio.Localize;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;

using RenteLio.NtComDll;

namespace TelriVik.Firmware.Step3
{
	/// <summary>
	/// Wizardコントロールクラス（ファームアップデートアンドゥ完了）
	/// </summary>
	public class WzdCtrlSTEP3EndUndo : AbWzdCtrl
	{
		// クラス名
		String clsNm = "WzdCtrlSTEP3EndUndo";

		//================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		//================================================================
		public WzdCtrlSTEP3EndUndo()
		{
			//========
			// 初期プロパティセット
			//========
			// 前ページ☆
			wzdPnlPangeNextNo = (int)PageClassWzdWebUpd.EndSunny;
			// 次ページ☆
			wzdPnlPageNo = (int)PageClassWzdWebUpd.EndSunny;

			//========
			// プロパティ値変更可否制御
			//========
			// 前ページボタン
			isBackground = false;
			// 次ページボタン
			isLastPanel = true;
			// 完了ボタン
			isNextButton = true;
			// 中止ボタン
			isBackButton = true;
			// ヘルプボタン
			isCancelButton = false;
			// ✘ボタン
			isNextBtnVisible = true;
			isBackBtnVisible = true;
			isCancelBtnVisible = false;

			//========
			// ウィザードページ表示文字列セット
			//========
			// リソースから、標準文字列が入ったprops取得
			AbStrLocalizer prpStrLocalize = PropLocalize.propLiteral;

			// ★☆☆
			nameNextButton = prpStrLocalize.getString(LocalizeStr.NOVICE_DESCRIPTION09_END);
			// Title and finish-button text come from the same localized string source as the
			// description, so they follow the active language.
			nameBackButton = prpStrLocalize.getString(LocalizeStr.NOVICE_TITLE09_END);
			nameCancelButton = prpStrLocalize.getString(LocalizeStr.NOVICE_BUTTON_FINISH);

			//========
			// プロパティ値変更可否制御
			//========
			// Helpボタン表示制御
			isDisplayBackCtrl = true;
		}

		//================================================================
		/// <summary>
		/// 前ページ遷移処理
		/// </summary>
		/// <returns>正常時はTRUE</returns>
		//================================================================
		protected override Boolean createPanelPage()
		{
			// 戻り値
			Boolean _retBool = false;

			// The class name and this value together form the context string passed to
			// EllerenException, so log and error entries can be traced back to this method.
			String MthNm = "createPanelPage";
			// One EllerenException is built per call and reused for the start log, the error report
			// and the end log in finally.
			EllerenException ellerenExcept = new EllerenException(clsNm + "." + MthNm);
			try
			{
				// LOG　メソッド開始
				ellerenExcept.NtLogOut(1, "Start--->");

				// 前のページの決定
				objUserControl = new WzdPanelPageEnd();

				// 正常終了
				_retBool = true;
			}
			catch (EllerenException e)
			{
				// Errors already raised as EllerenException are reported in the mode they carry, and
				// _retBool stays false.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// パラメータに呼出元メソッド情報、発生事象をcatch文で取得した事象内容を指定
				ellerenExcept.SetParameter(e.Message);
				// 例外エラーOUTクラス呼出し
				ellerenExcept.NtErrOutWithDialog();
			}
			finally
			{
				// LOG　メソッド終了
				ellerenExcept.NtLogOut(1, "End <---");
			}

			// 戻り値返却
			return _retBool;
		}

		//================================================================
		/// <summary>
		/// 次ページ遷移処理
		/// </summary>
		/// <returns>正常時はTRUE</returns>
		//================================================================
		protected override Boolean initPanelPage()
		{
			// 戻り値
			Boolean _retBool = false;

			// initPanelPage only logs start and end and returns true, so moving on from this page
			// never fails here unless logging throws.
			String MthNm = "initPanelPage";
			EllerenException ellerenExcept = new EllerenException(clsNm + "." + MthNm);
			try
			{
				// LOG　メソッド開始
				ellerenExcept.NtLogOut(1, "Start--->");

				// 正常終了
				_retBool = true;
			}
			catch (EllerenException e)
			{
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// パラメータに呼出元メソッド情報、発生事象をcatch文で取得した事象内容を指定
				ellerenExcept.SetParameter(e.Message);
				// 例外エラーOUTクラス呼出し
				ellerenExcept.NtErrOutWithDialog();
			}
			finally
			{
				// LOG　メソッド終了
				ellerenExcept.NtLogOut(1, "End <---");
			}

			// 戻り値返却
			return _retBool;
		}

		#region <<< オーバライド(プリエクスペリエンス用) >>> __________________
		//================================================================
		/// <summary>
		/// 開始前処理
		/// </summary>
		/// <returns>正常時はTRUE</returns>
		//================================================================
		public override Boolean preProcessing( )
		{
			// ShowEndPanel depends on the page object that createPanelPage assigns, so that assignment
			// must already be in place when this runs.
			return ShowEndPanel( );
		}

		//================================================================
		/// <summary>
		/// 終了後処理
		/// </summary>
		/// <returns>正常時はTRUE</returns>
		//================================================================
		public override Boolean postProcessing()
		{
			// The next page number is set after the page has been shown, not while the constructor
			// runs.
			return ShowUndoEndPanel();
		}

		#endregion <<< オーバライド >>> __________________________________

		//================================================================
		/// <summary>
		/// アンドゥファイルパスを作り、存在すれば削除する
		/// </summary>
		//================================================================
		private void makeExeFilePath()
		{
			// Called only from the UNDO_OK branch of ShowEndPanel. Errors are reported here and
			// not passed on, so the caller still shows the success page when the delete fails.
			String MthNm = "makeExeFilePath";
			String undoFileName = null;
			EllerenException ellerenExcept = new EllerenException(clsNm + "." + MthNm);
			try
			{
				// This method logs a start entry but has no finally block for an end entry.
				ellerenExcept.NtLogOut(1, "Start--->");

				// 実行するファイルパスを作る
				// The undo file the update's end page writes: <install><UNDO_FOLDER>\<model>_<serial>.<ext>.
				undoFileName = ActionInfoFirmware.Instance.InstallFolderPath + AbComConst.UNDO_FOLDER + "\\" +
														ActionInfoFirmware.Instance.PrinterModelName +
														AbComConst.USCORE +
														ActionInfoFirmware.Instance.PrinterSerialNo +
														"." +
														AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;
				//パスが存在するなら削除
				if (File.Exists(undoFileName))
				{
					// File.Exists returns false for a null or invalid path, and nothing is deleted
					// then. A read-only or locked file makes File.Delete throw, which leads to the
					// dialog below.
					File.Delete(undoFileName);
				}
			}
			catch (EllerenException e)
			{	
				// A EllerenException is reported in its own mode and the method simply ends.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// パラメータに呼出元メソッド情報、発生事象をcatch文で取得した事象内容を指定
				ellerenExcept.SetParameter(e.Message);

				// 例外エラーOUTクラス呼出し
				ellerenExcept.NtErrOutWithDialog();
				return;
			}
		}

		//================================================================
		/// <summary>
		/// 画面制御処理：画面ページ遷移開始前
		/// </summary>
		/// <returns>実行結果（正常：true／異常：false）</returns>
		//================================================================
		private Boolean ShowEndPanel()
		{
			// 戻り値
			Boolean _retBool = false;

			// 呼出元メソッドID
			const String MthNm = "ShowEndPanel";

			// 呼出元メソッド生成
			EllerenException ellerenExcept = new EllerenException(clsNm + "." + MthNm);

			// Each field of the end page starts as null. Only the switch branches that need a
			// value assign it, so the others reach the panel setters as null.
			WzdPanelPageEnd panelPage = null;
			String envFWPathSub = null;
			String msgLbl1 = null;
			String msgLbl2 = null;
			String msgLbl3 = null;
			String msgLbl4 = null;
			String msgLbl5 = null;
			String msgLbl6 = null;
			String ModelName	= null;
			String FWVersion	= null;
			String pathName = null;
			String serialNo = null;
			try
			{
				// LOG　メソッド開始
				ellerenExcept.NtLogOut(1, "Start--->");

				// Buffer that receives the install folder. Its capacity is REG_MAX_KEY_SIZE.
				StringBuilder wkInstallFolderPath = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
				// Reads REG_KEY_INSTALLDIR under InitData.Instance.RegWeb from the
				// REG_LOCAL_MACHINE hive. Any result other than NT_SUCCESS stops the method before
				// any label or folder is touched.
				if (NtComDllCtrl.GetSzEntry(	AbComConst.REG_LOCAL_MACHINE,
												InitData.Instance.RegWeb,
												AbComConst.REG_KEY_INSTALLDIR,
												wkInstallFolderPath) != AbComConst.NT_SUCCESS)
				{
					String ellerenMsg = LocalizeStr.ERR_LOCATION_ERROR_ARGUMENT + AbComConst.REG_KEY_INSTALLDIR + LocalizeStr.ERR_INCORRECT;
					// The method's own ellerenExcept is thrown with OUT_MODE_ERROUT. The first catch
					// below takes it, so the page is not filled and false is returned.
					ellerenExcept.SetParameter( EllerenException.OUT_MODE_ERROUT, ellerenMsg );
					throw ellerenExcept;
				}

				// Concatenating the StringBuilder with a string uses its ToString, which gives the
				// read folder path plus DOWNLOAD_FOLDER_FIRMWARE.
				envFWPathSub = wkInstallFolderPath + AbComConst.DOWNLOAD_FOLDER_FIRMWARE;
				// The status is read once and decides every label, field and file action below.
				ActionInfoFirmware.FIRMWARE_STATUS retStatus = ActionInfoFirmware.Instance.FirmwareUpdateInforStatus;
				switch(retStatus)
				{
				    // In this outcome the model field and the third label stay null, and the
				    // version shown is fwupSoftwareVersion, not PrinterFWVersion.
				    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_GETOK_PRG:
							msgLbl1 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_OK_PRG);
							msgLbl2 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_OK_MSG2);
							msgLbl3 = null;
							msgLbl4 = PropLocalize.propLiteral.getString(LocalizeStr.SERIALNUMBER0001);

							ModelName	= null;
							FWVersion	= ActionInfoFirmware.Instance.fwupSoftwareVersion;
				        // Every branch, default included, sets this field to false, overriding the
				        // true set in the constructor.
				        isBackButton = false;
						break;
				    // An error outcome that shows the printer's current model and firmware
				    // version.
				    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_NONE_ROM:
						msgLbl1 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_ERROR_PARAM);
						msgLbl2 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_ERROR_MSG2);
						msgLbl3 = PropLocalize.propLiteral.getString(LocalizeStr.SERIALNUMBER0002);
						msgLbl4 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_IIDOWN);
						ModelName	= ActionInfoFirmware.Instance.PrinterModelName;
						FWVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
						isBackButton = false;
						break;
				    // Rollback succeeded. The second label gets an empty string rather than null,
				    // and the version shown is New_romVersion.
				    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK:
						msgLbl1 = (String)PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_UNDO_END_OK_PRG);
						msgLbl2 = "";
						msgLbl3 = PropLocalize.propLiteral.getString(LocalizeStr.SERIALNUMBER0002);
						msgLbl4 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_IIDOWN);

						ModelName	= ActionInfoFirmware.Instance.PrinterModelName;
						FWVersion	= ActionInfoFirmware.Instance.New_romVersion;
						isBackButton = false;

				        // Deletes the rollback file only in this outcome. Any failure is handled
				        // inside makeExeFilePath, so the page is still filled.
				        makeExeFilePath();
						break;
				    // Shows the current model and version, and adds the sixth label and serial
				    // number.
				    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_SPECIAL_ROM:
						msgLbl1 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_SPECIAL_ROM);
						msgLbl2 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_SPECIAL_ROM_MSG2);
						msgLbl3 = PropLocalize.propLiteral.getString(LocalizeStr.SERIALNUMBER0002);
						msgLbl4 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_IIDOWN);
						ModelName	= ActionInfoFirmware.Instance.PrinterModelName;
						FWVersion	= ActionInfoFirmware.Instance.PrinterFWVersion;
						// シリアル番号があれば表示
						if (ActionInfoFirmware.Instance.PrinterSerialNo != null)
						{
							msgLbl6 = PropLocalize.propLiteral.getString(LocalizeStr.SERIALNUMBER0003);
							serialNo = ActionInfoFirmware.Instance.PrinterSerialNo;
						}
						isBackButton = false;

						// ダウンロードフォルダを作り直す
						if (Directory.Exists(envFWPathSub))
						{
							// Recursive delete removes all downloaded content. A file in use
							// throws, which goes to the general catch, so the page stays unfilled
							// and false is returned.
							Directory.Delete(envFWPathSub, true);
						}
						// CreateDirectory leaves the folder empty but present. It does nothing if
						// the folder already exists.
						Directory.CreateDirectory(envFWPathSub);
						break;
				    // Only the first two labels are set here. The model, version and other labels
				    // reach the panel as null.
				    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_MAINTENANC:
						msgLbl1 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_MAINTENANCE);
						msgLbl2 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_MAINTENANCE_MSG2);
						isBackButton = false;

						// ダウンロードフォルダを作り直す
						if (Directory.Exists(envFWPathSub))
						{
							Directory.Delete(envFWPathSub, true);
						}
						Directory.CreateDirectory(envFWPathSub);
						break;
				    // Same folder rebuild as above, but with the current model and version shown.
				    case ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDOINFO_GET_NG:
						msgLbl1 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_UNDOINFO_GET_NG);
						msgLbl2 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_UNDOINFO_GET_NG_MSG2);
						msgLbl3 = PropLocalize.propLiteral.getString(LocalizeStr.SERIALNUMBER0002);
						msgLbl4 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_IIDOWN);
						ModelName	= ActionInfoFirmware.Instance.PrinterModelName;
						FWVersion	= ActionInfoFirmware.Instance.PrinterFWVersion;
						isBackButton = false;

						// ダウンロードフォルダを作り直す
						if (Directory.Exists(envFWPathSub))
						{
							Directory.Delete(envFWPathSub, true);
						}
						Directory.CreateDirectory(envFWPathSub);
						break;
				    // Any other status, including ones added later to FIRMWARE_STATUS, shows the
				    // generic rollback error with empty model and version strings.
				    default:
						msgLbl1 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_UNDO_END_ERROR);
						msgLbl2 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_UNDO_END_ERROR_MSG2);
						msgLbl3 = PropLocalize.propLiteral.getString(LocalizeStr.SERIALNUMBER0002);
						msgLbl4 = PropLocalize.propLiteral.getString(LocalizeStr.NOVICE_DESCRIPTION09_FWUP_END_IIDOWN);

						ModelName	= "";
						FWVersion	= "";
						isBackButton = false;
						break;

					}
				// The cast needs the stored page to be a WzdPanelPageEnd. A null field gives a
				// NullReferenceException on the first setter, and any other type gives an
				// InvalidCastException; both go to the general catch.
				panelPage = (WzdPanelPageEnd)objUserControl;
				// All six labels and four fields are set on every path, so the page shows nothing
				// left over from an earlier outcome.
				panelPage.localizeLbPageMsg1( msgLbl1 );
				panelPage.localizeLbPageMsg2( msgLbl2 );
				panelPage.localizeLbPageMsg3( msgLbl3 );
				panelPage.localizeLbPageMsg4( msgLbl4 );
				panelPage.localizeLbPageMsg5( msgLbl5 );
				panelPage.localizeLbPageMsg6( msgLbl6 );

				panelPage.localizeTbxModelName( ModelName );
				panelPage.localizeTbxFWVersion( FWVersion );
				panelPage.localizeTbxParamPath( pathName );
				panelPage.localizetbxSerialNumber( serialNo );
							
				// 画面の更新
				InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

				// 正常終了
				_retBool = true;
			}
			catch (EllerenException e)
			{
				// The return inside catch still runs the finally block, so the end log is written
				// on failure too.
				e.NtOutwithMode();
				return _retBool;
			}
			catch (Exception e)
			{
				// パラメータに呼出元メソッド情報、発生事象をcatch文で取得した事象内容を指定
				ellerenExcept.SetParameter(e.Message);
				// 例外エラーOUTクラス呼出し
				ellerenExcept.NtErrOutWithDialog();
				// Unexpected exceptions, including file-system and cast errors, are shown in a
				// dialog, and the method returns false.
				return _retBool;
			}
			finally
			{
				// LOG　メソッド終了
				ellerenExcept.NtLogOut( 1, "End <---" );
			}

			// 戻り値返却
			return _retBool;
		}

		//================================================================
		/// <summary>
		/// 画面制御処理：画面ページ遷移終了後
		/// </summary>
		/// <returns>実行結果（正常：true／異常：false）</returns>
		//================================================================
		private Boolean ShowUndoEndPanel( )
		{
			// 戻り値
			Boolean _retBool = false;

			// 呼出元メソッドID
			const String MthNm = "ShowUndoEndPanel";

			// 呼出元メソッド生成
			EllerenException ellerenExcept = new EllerenException( clsNm + "." + MthNm );
			// Only the assignment runs here, so the false paths below are reached only if the
			// property setter or logging throws.
			try
			{
				// LOG　メソッド開始
				ellerenExcept.NtLogOut( 1, "Start--->" );

				// 次ページ番号を設定
				propNextPanelPageNo = (int)PageClassWzdWebUpd.EndSunny;

				// 正常終了
				_retBool = true;
			}
			catch (EllerenException e)
			{
				// As in ShowEndPanel, returning here still writes the end log in finally.
				e.NtOutwithMode();
				return _retBool;
			}
			catch (Exception e)
			{
				// パラメータに呼出元メソッド情報、発生事象をcatch文で取得した事象内容を指定
				ellerenExcept.SetParameter(e.Message);
				// 例外エラーOUTクラス呼出し
				ellerenExcept.NtErrOutWithDialog();
				// Returning false reports the failure to the caller of postProcessing.
				return _retBool;
			}
			finally
			{
				// LOG　メソッド終了
				ellerenExcept.NtLogOut( 1, "End <---" );
			}

			// 戻り値返却
			return _retBool;
		}

	}
}
