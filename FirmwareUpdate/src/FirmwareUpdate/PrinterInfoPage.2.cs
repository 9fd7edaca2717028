/*
 * Runs one firmware-update wizard page that shows the printer's model name, firmware version,
 * interface firmware version and serial number, all read from the shared ActionInfoFirmware
 * instance. CreatePage builds the panel, LoadPage sets its labels, and preProcessing fills the
 * fields and turns their controls on or off before display. postProcessing stores a typed serial
 * number when none was read, then calls CreatePrinterCondition. LoadPage and preProcessing cast
 * _WzdPageCharacter to the panel type, so they rely on CreatePage having run first; caught
 * exceptions are reported and turned into a false return.
 */
using System;

using SolmeBex;

using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;

using TelriVik.Firmware;



namespace FirmwareUpdate
{
	/// <summary>
	/// プリンタ情報
	/// </summary>
	internal class PrinterInfoPage : AbWzdCtrl
	{
		/// <summary>
		/// Prefix joined to a per-method suffix to form the context text of the exception object
		/// each page method creates.
		/// </summary>
		string C;

		//---
		//--- フィールド
		//---


		//---
		//--- コンストラクタ
		//---
		public PrinterInfoPage()
			: base()
		{
			// Assigned here so every page method can prefix its exception context with it.
			this.C = (string)StringTable.StringAt17872Length44();

			//--- IFウィザードシーケンス番号
			this._fwWzdSeqNo = 7;

			//--- ファームウェア更新ウィザードページ中間の番号
			this._WzdFirmwareChapIndex = 6;


			//--- ページ移動チェック用
			this._isLastPage = false;
			this._isCheckPgView = false;
			this._isCheckPgBtnBack = true;
			this._isCheckPgBtnNext = true;
			this._isCheckPgBtnCancel = true;
			this._isCheckPgBtnHelp = true;
			this._isCheckPgBtnSkip = true;
			this._isCheckPgBtnFinish = true;

			//--- ボタン名
			this._name_btn_back = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
			this._name_btn_next = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
			this._name_btn_cancel = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());

			// 移動OK
			this._isMovableNextPage = true;

		} // end func


		//---
		//--- プロパティ
		//---


		//---
		//--- メソッド
		//---
		#region "interface"
		/// <summary>
		/// ページを生成します
		/// </summary>
		/// <returns></returns>
		protected override bool CreatePage()
		{
			bool b_result = false;

			// Created before the try so the finally block can log the exit and the general catch
			// can wrap any other error in it.
			EllerenException me = new EllerenException(this.C + (string)StringTable.DecodeText015());

			try
			{
				me.NtLogOut(1, (string)StringTable.DecodeText005());

				//--- ページを生成
				this._WzdPageCharacter = new WzdPanelPagePrinterInfo();

				// Only reached when the panel was built without an exception; otherwise the method
				// returns false.
				b_result = true;
			}
			catch (EllerenException me1)
			{
				// A EllerenException reports itself through its own mode; any other exception is
				// wrapped in me and shown as an error dialog, and in both cases the method returns
				// false.
				me1.NtOutwithMode();
			}
			catch (System.Exception e1)
			{
				me.SetParameter(e1.Message);
				me.NtErrOutWithDialog();
			}
			finally
			{
				me.NtLogOut(1, (string)StringTable.DecodeText006());
			}
			return b_result;
		} // end func


		/// <summary>
		/// ページを読み込み、ラベルをローカライズします
		/// </summary>
		/// <returns></returns>
		protected override bool LoadPage()
		{
			bool b_result = false;

			WzdPanelPagePrinterInfo wzdPage = null;
			EllerenException me = new EllerenException(this.C + (string)StringTable.DecodeText009());

			try
			{
				me.NtLogOut(1, (string)StringTable.DecodeText005());

				//--- ページを取得
				wzdPage = (WzdPanelPagePrinterInfo)this._WzdPageCharacter;

				// Label 8 starts with the same text preProcessing uses when the printer is not a
				// sub-PBC, and preProcessing may replace it.
				wzdPage.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.StringAt20992Length48()));
				wzdPage.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeText240()));
				wzdPage.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.DecodeText129()));
				wzdPage.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.DecodeText130()));
				wzdPage.localizeLbPageMsg6(PropLocalize.propLiteral.getString((string)StringTable.DecodeText139()));
				wzdPage.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeText136()));

				b_result = true;
			}
			catch (EllerenException me1)
			{
				me1.NtOutwithMode();
			}
			catch (System.Exception e1)
			{
				me.SetParameter(e1.Message);
				me.NtErrOutWithDialog();
			}
			finally
			{
				me.NtLogOut(1, (string)StringTable.DecodeText006());
			}
			return b_result;
		} // end func


		/// <summary>
		/// ページ表示前処理を実行します
		/// </summary>
		/// <returns></returns>
		public override bool preProcessing()
		{
			bool b_result = false;

			WzdPanelPagePrinterInfo wzdPage = null;
			EllerenException me = new EllerenException(this.C + (string)StringTable.DecodeText007());

			try
			{
				me.NtLogOut(1, (string)StringTable.DecodeText005());

				//--- ページを取得
				wzdPage = (WzdPanelPagePrinterInfo)this._WzdPageCharacter;


				wzdPage.setTbxModelName(ActionInfoFirmware.Instance.PrinterModelName);
				wzdPage.setTbxFWVersion(ActionInfoFirmware.Instance.PrinterFWVersion);

				// IF_FWバージョンが取得できない場合の処理
				if (ActionInfoFirmware.Instance.PrinterIFFW_Version == null)
				{
					// With no interface firmware version, no version is written and label 8 keeps
					// the text LoadPage gave it.
					wzdPage.initIFFWVersionControl(false);
				}
				else
				{
					// 副PBCか本体かによってラベルのテキストを切り替える
					if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
					{
						// The label choice reads PrinterCondition as it stands now; postProcessing
						// only rebuilds it with CreatePrinterCondition after this page is left.
						wzdPage.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeText134()));
					}
					else
					{
						wzdPage.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeText136()));
					}

					wzdPage.setTbxIFFWVersion(ActionInfoFirmware.Instance.PrinterIFFW_Version);
					wzdPage.initIFFWVersionControl(true);
				}


				// シリアルNoがnullだったら入力できるようにする
				if (ActionInfoFirmware.Instance.PrinterSerialNo == null)
				{
					// The box is emptied and its control initialized with false, so a serial typed
					// here is what postProcessing later reads.
					wzdPage.setTbxSerialNo("");
					wzdPage.initSerialNoControl(false);
				}
				else
				{
					wzdPage.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);
					wzdPage.initSerialNoControl(true);

					// Label 7 is cleared only when a serial number was read; LoadPage never sets
					// it.
					wzdPage.localizeLbPageMsg7("");
				}

				b_result = true;
			}
			catch (EllerenException me1)
			{
				me1.NtOutwithMode();
			}
			catch (System.Exception e1)
			{
				me.SetParameter(e1.Message);
				me.NtErrOutWithDialog();
			}
			finally
			{
				me.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return b_result;
		} // end func


		/// <summary>
		/// ページ表示後処理を実行します
		/// </summary>
		/// <returns></returns>
		public override bool postProcessing()
		{
			bool b_result = false;

			WzdPanelPagePrinterInfo wzdPage = null;
			EllerenException me = new EllerenException(this.C + (string)StringTable.DecodeText004());

			try
			{
				me.NtLogOut(1, (string)StringTable.DecodeText005());

				// シリアルNoが取得できなかった場合は入力値を使用する
				if (ActionInfoFirmware.Instance.PrinterSerialNo == null)
				{
					//--- ページを取得
					wzdPage = (WzdPanelPagePrinterInfo)this._WzdPageCharacter;

					// Both null and an empty box fall back to FIRMWARE_NO_SERIALNUMBER; any other
					// text is stored exactly as typed.
					if (wzdPage.getTbxSerialNo() == null || wzdPage.getTbxSerialNo() == "")
					{
						// Once this is assigned, PrinterSerialNo is no longer null, so a later
						// preProcessing pass takes the read-only branch and shows this value.
						ActionInfoFirmware.Instance.PrinterSerialNo = AbComConst.FIRMWARE_NO_SERIALNUMBER;
					}
					else
					{
						ActionInfoFirmware.Instance.PrinterSerialNo = wzdPage.getTbxSerialNo();
					}
				}

				// Called on every pass that gets this far, whether or not the serial number was
				// replaced above.
				ActionInfoFirmware.Instance.CreatePrinterCondition();

				b_result = true;
			}
			catch (EllerenException me1)
			{
				me1.NtOutwithMode();
			}
			catch (System.Exception e1)
			{
				me.SetParameter(e1.Message);
				me.NtErrOutWithDialog();
			}
			finally
			{
				me.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return b_result;
		} // end function

		#endregion

	} // end class
}
