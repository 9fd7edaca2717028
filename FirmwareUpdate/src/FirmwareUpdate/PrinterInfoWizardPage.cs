/*
 * A wizard page that shows printer information, built on AbWzdCtrl. The constructor sets inherited
 * display flags and three localized message labels. OnNext creates a WzdPanelPagePrinterInfo and
 * stores it in the inherited field __n63c094373a4b57e1d7c51a7a; InitializePage and preProcessing
 * cast that field back, so OnNext must run first. InitializePage sets the panel's label texts and
 * prepares its serial, model and version controls, and preProcessing fills those controls from
 * ActionInfoFirmware.Instance and then refreshes the main window. Each override follows one
 * pattern: log entry, do the work, log exit in finally, and return false if anything threw.
 */
using System;
using System.Windows.Forms;

using RenteLio.EllerenExcept;
using RenteLio.Localize;

using SolmeBex;

using TelriVik.Firmware;

namespace FirmwareUpdate {

	/// <summary>
	/// プリンター情報を表示するコントロールクラスです。
	/// </summary>
	internal class PrinterInfoWizardPage : AbWzdCtrl {

		// ローカル固定値
		private string classNamePrefix = StringTable.StringAt11090Length30();


		//*********************************************************************
		// コンストラクタ
		//*********************************************************************

		/// <summary>コンストラクタ</summary>
		public PrinterInfoWizardPage() {
            // ========== パネル情報
            this.__n3fa3454d96333fde8d620741 = 9;        // パネルページ数の表示(-1は使用しない。それ以外(ゼロを含む)は使用)
            this.__nc5383d74e734367e19be43f8 = 8;         // PanelGraphicとPagePnを組み合わせて使用するときに指定する(-1は使用しない。それ以外(ゼロを含む)は使用)
            this.__n616640bdbdbc96da3e7e3c80 = false;   // 表示形態が通常動作およびイレギュラー種別「0x02」以外(動作選択画面表示除く)のとき「前へ, 次へ」の如何を示す。
            this.__n3d3349087c730588af439d31 = false;    // 表示形態が通常動作およびイレギュラー種別「0x02」以外(動作選択画面表示除く)のとき「中止」の如何を示す。
            this.__n533d2978eadb09ee0026ac71 = true;   // 「Excelの印刷操作」などの[キャンセルボタン]押下を抑止する。                         
            this.__n401df8852b47f7aaf76f2d73 = true;    // 【前へ】【次へボタン】の手続きを有効にする、無効にするかを制御する(基本は有効に制御する)。                                  
            this.__ndbc95e79fb9bd86347b16794 = true;   // 中止確認ダイアログで【OK】ボタン押下時にINFOログ出力する。
            this.__nb5da8e88f67daa8c2746bbdd = true;  // エラーメッセージダイアログで【OK】ボタン押下時にINFOログ出力する。サポートページへジャンプしない仕様（マスター参照）。
            this.__ndfd7d29c05086126e73ea61d = true;    // 【中止】ボタンを無効化する(基本は有効です)。
            this.__n9649ab416e87a58af2d1df7b = true;  // 学習コメントで【OK】ボタン押下時にINFOログ出力する。
            // 個別仕様
            this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString(StringTable.DecodeText017());     // コントロールメッセージラベル1           
            this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString(StringTable.DecodeText018());     // コントロールメッセージラベル2
            this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString(StringTable.DecodeText019());     // コントロールメッセージラベル3
            this.__nbfe45deaec55893893ba27fa = true;
		}


		//*********************************************************************
		// override メソッド
		//*********************************************************************

		/// <summary>プリンター情報コントロールを生成します。</summary>
		protected override bool OnNext() {

			bool       goodFinish = false;
			// Built before the try so it serves both as the entry and exit logger and as the
			// carrier for unexpected errors; its name joins the class prefix with a text specific
			// to this method.
			EllerenException abEllerenException = new EllerenException(classNamePrefix + StringTable.DecodeText015());

			try {
				// The finally block writes the matching exit log, so the entry and exit logs stay
				// paired even when creating the panel fails.
				abEllerenException.NtLogOut(1, StringTable.DecodeText005());

                // プリンター情報コントロールを生成する
                this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPagePrinterInfo();

				// Reached only if the panel constructor did not throw; otherwise the method
				// returns false.
				goodFinish = true;

			}catch(EllerenException e) {
                // An EllerenException raised inside the try reports itself through its own
                // settings, not through the local instance.
                e.NtOutwithMode();
			}catch(System.Exception ex) {
				// Any other exception has its message attached to the local instance and is then
				// shown in an error dialog.
				abEllerenException.SetParameter(ex.Message);
				abEllerenException.NtErrOutWithDialog();
			}finally {
				abEllerenException.NtLogOut(1, StringTable.DecodeText006());
			}

			return goodFinish;
		}
					
				
		/// <summary>
		/// プリンター情報ページにパネルを配置します。
		/// </summary>
		/// <returns>処理終了値(成功:true, 失敗:false)</returns>
		protected override bool InitializePage() {

			bool                  goodFinish = false;
            WzdPanelPagePrinterInfo wzdform = null;
			EllerenException         abEllerenException = new EllerenException(classNamePrefix + StringTable.DecodeText009());

			try    {
				abEllerenException.NtLogOut(1, StringTable.DecodeText005());

                // Requires OnNext to have stored the panel first. A null field makes the next call
                // throw NullReferenceException, and a field of another type throws
                // InvalidCastException here; the catch below handles both, so the method returns
                // false.
                wzdform = (WzdPanelPagePrinterInfo)this.__n63c094373a4b57e1d7c51a7a;
                wzdform.localizeLbPageMsg1(PropLocalize.propLiteral.getString(StringTable.StringAt10566Length48()));
                wzdform.localizeLbPageMsg2(PropLocalize.propLiteral.getString(StringTable.StringAt9586Length48()));
                wzdform.localizeLbPageMsg3(PropLocalize.propLiteral.getString(StringTable.DecodeText129()));
                wzdform.localizeLbPageMsg4(PropLocalize.propLiteral.getString(StringTable.DecodeText130()));
                wzdform.localizeLbPageMsg6(PropLocalize.propLiteral.getString(StringTable.DecodeText139()));
                // The seventh and eighth labels get null instead of a localized text, and there is
                // no call for a fifth label.
                wzdform.localizeLbPageMsg7(null);
                wzdform.localizeLbPageMsg8(null);
                // 本体からのSerialNo情報、本体からのPrnterModel名、FWVersion情報を初期化する
                wzdform.initSerialNoControl(true);            
                wzdform.initModelNoControl(true);            
                wzdform.initIFFWVersion(false);

                goodFinish = true;

			}catch(EllerenException abEllerenException1) {
                abEllerenException1.NtOutwithMode();
			}catch(System.Exception ex) {
				abEllerenException.SetParameter(ex.Message);
				abEllerenException.NtErrOutWithDialog();
			}finally {
				abEllerenException.NtLogOut(1, StringTable.DecodeText006());
			}

			return(goodFinish);
		}


		/// <summary>
		/// 次エリアへの移行前処理の中身を記述して下さい。
		/// </summary>
		public override bool preProcessing() {

			bool                  goodFinish = false;
            WzdPanelPagePrinterInfo wzdform = null;
			EllerenException         abEllerenException = new EllerenException(this.classNamePrefix + StringTable.DecodeText007());

			try    {

				abEllerenException.NtLogOut(1, StringTable.DecodeText005());

                // This is the same cast as in InitializePage, with the same dependence on OnNext
                // having run.
                wzdform = (WzdPanelPagePrinterInfo)this.__n63c094373a4b57e1d7c51a7a;
                // モニタ(IN)で取得したSerialNoをプリンター情報コントロールにセットする
                wzdform.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);
                // モニタ(IN)で取得したModelを選択アプリに表示する
                wzdform.setTbxModelName(ActionInfoFirmware.Instance.PrinterModelName);
                // モニタ(IN)で取得したROM Versionを選択アプリに表示する
                wzdform.setTbxFWVersion(ActionInfoFirmware.Instance.New_romVersion);
                // The interface firmware version box gets null, while the other three boxes take
                // the values held by the ActionInfoFirmware singleton.
                wzdform.setTbxIFFWVersion(null);

				// Called after all four boxes are set, so the main window is refreshed with the
				// new values.
				InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();               

				goodFinish = true;

			}catch(EllerenException abEllerenException1) {
                abEllerenException1.NtOutwithMode();
			}catch(System.Exception ex) {
				abEllerenException.SetParameter(ex.Message);
				abEllerenException.NtErrOutWithDialog();
			}finally {
				abEllerenException.NtLogOut(1, StringTable.DecodeText006());
			}
			return goodFinish;
		}


		/// <summary>
		/// 次エリアへの移行後処理の中身を記述して下さい。
		/// </summary>
		public override bool postProcessing() {

			bool                  goodFinish = false;
			EllerenException         abEllerenException = new EllerenException(this.classNamePrefix + StringTable.DecodeText004());

			try    {

				abEllerenException.NtLogOut(1, StringTable.DecodeText005());

				// There is nothing to do after the transition besides logging, so this returns
				// true unless the entry log call throws.
				goodFinish = true;

			}catch(EllerenException abEllerenException1) {
                abEllerenException1.NtOutwithMode();
			} catch(System.Exception ex) {
				abEllerenException.SetParameter(ex.Message);
				abEllerenException.NtErrOutWithDialog();
			} finally {
				abEllerenException.NtLogOut(1, StringTable.DecodeText006());
			}
			return goodFinish;
		} 
	}
}
