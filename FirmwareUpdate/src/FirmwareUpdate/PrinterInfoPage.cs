/*
 * Shows the printer data held in the shared ActionInfoFirmware.Instance on a
 * WzdPanelPagePrinterInfo panel, and writes a serial number back to it. The panel must be built by
 * CreatePrinterInfoPanel and stored in __n63c094373a4b57e1d7c51a7a before the other methods run,
 * because they cast that field and call methods on it. LocalizePageMessages sets the label texts,
 * preProcessing fills the text boxes, and postProcessing settles the serial number and then calls
 * CreatePrinterCondition. Every method logs its entry and, in a finally block, its exit. Any
 * exception is reported and turns into a false result.
 */
using System;
using System.Windows.Forms;

using RenteLio;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;

using SolmeBex;
using TelriVik.Firmware;

namespace FirmwareUpdate
{
	internal class PrinterInfoPage : AbWzdCtrl
	{
		/// <summary>
		/// Prefix for the message of every EllerenException this class creates, so its log lines
		/// can be told apart from other pages'.
		/// </summary>
		private string errLogHead;
		public PrinterInfoPage()
		{
			this.errLogHead = (string)StringTable.TextAt6670Of44();
			this.__n3fa3454d96333fde8d620741 = 7;
			this.__nc5383d74e734367e19be43f8 = 6;
			this.__n616640bdbdbc96da3e7e3c80 = false;
			this.__n3d3349087c730588af439d31 = false;
			this.__n533d2978eadb09ee0026ac71 = true;
			this.__n401df8852b47f7aaf76f2d73 = true;
			this.__ndbc95e79fb9bd86347b16794 = true;
			this.__nb5da8e88f67daa8c2746bbdd = true;
			this.__ndfd7d29c05086126e73ea61d = true;
			this.__n9649ab416e87a58af2d1df7b = true;
			this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment002());
			this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment003());
			this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());
			this.__nbfe45deaec55893893ba27fa = true;
		}
		protected override bool CreatePrinterInfoPanel()
		{
			var result = false;
			// Built before the try so that the finally block can log the exit on every path.
			var prcException = new EllerenException(this.errLogHead + (string)StringTable.DecodeSegment044());
			try {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment006());
				this.__n63c094373a4b57e1d7c51a7a = new WzdPanelPagePrinterInfo();
				result = true;
				// Returning inside the try still runs the finally block, so the exit is logged on
				// success as well.
				return result;
			}
			catch (EllerenException ellerenEx) {
				// The exception reports itself through its own output mode, and the method then
				// returns false.
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex) {
				prcException.SetParameter(ex.Message);
				prcException.NtErrOutWithDialog();
			}
			finally {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			
			return result;
		}
		protected override bool LocalizePageMessages()
		{
			var result = false;
			WzdPanelPagePrinterInfo panel=null;

			var prcException = new EllerenException(this.errLogHead + (string)StringTable.DecodeSegment042());
			try {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment006());

				// If the panel was never created, the cast yields null, the next call throws
				// NullReferenceException, and the general catch reports it.
				panel = (WzdPanelPagePrinterInfo)this.__n63c094373a4b57e1d7c51a7a;
				panel.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.TextAt5498Of48()));
				panel.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment169()));
				panel.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment170()));
				panel.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment171()));
				panel.localizeLbPageMsg6(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment172()));
				panel.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment167()));
				result = true;
				return result;
			}
			catch (EllerenException ellerenEx) {
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex) {
				prcException.SetParameter(ex.Message);
				prcException.NtErrOutWithDialog();
			}
			finally {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			
			return result;
		}
		public override bool preProcessing()
		{
			var result = false;
			WzdPanelPagePrinterInfo panel=null;

			var prcException = new EllerenException(this.errLogHead + (string)StringTable.DecodeSegment041());
			try {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment006());
				panel = (WzdPanelPagePrinterInfo)this.__n63c094373a4b57e1d7c51a7a;
				panel.setTbxModelName(ActionInfoFirmware.Instance.PrinterModelName);
				panel.setTbxFWVersion(ActionInfoFirmware.Instance.PrinterFWVersion);
				// With no interface firmware version, that control is set up with false. Otherwise
				// the text of label 8 is chosen by IsSubPBC_Firmware before the version is shown.
				if (ActionInfoFirmware.Instance.PrinterIFFW_Version == null) {
					panel.initIFFWVersionControl(false);
				}
				else {
					if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware) {
						panel.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment166()));
					}
					else {
						panel.localizeLbPageMsg8(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment167()));
					}
					panel.setTbxIFFWVersion(ActionInfoFirmware.Instance.PrinterIFFW_Version);
					panel.initIFFWVersionControl(true);
				}
				// The serial box is cleared when no serial number is known. postProcessing reads
				// this box back in that case, so it sees only text put there after this call.
				if (ActionInfoFirmware.Instance.PrinterSerialNo == null) {
					panel.setTbxSerialNo("");
					panel.initSerialNoControl(false);
				}
				else {
					panel.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);
					panel.initSerialNoControl(true);
					// An empty label 7 replaces the text LocalizePageMessages gave it when a
					// serial number is already known.
					panel.localizeLbPageMsg7("");
				}

				result = true;
				return result;
			}
			catch (EllerenException ellerenEx) {
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex) {
				prcException.SetParameter(ex.Message);
				prcException.NtErrOutWithDialog();
			}
			finally {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			
			return result;
		}
		public override bool postProcessing()
		{
			var result = false;
			WzdPanelPagePrinterInfo panel=null;

			var prcException = new EllerenException(this.errLogHead + (string)StringTable.DecodeSegment040());
			try {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment006());

				// A serial number that already exists is never overwritten. Only a missing one is
				// filled from the panel.
				if (ActionInfoFirmware.Instance.PrinterSerialNo == null) {
					panel = (WzdPanelPagePrinterInfo)this.__n63c094373a4b57e1d7c51a7a;
					// Both a null box and an empty box store FIRMWARE_NO_SERIALNUMBER, so
					// PrinterSerialNo is never null after this step. For example, "" stores the
					// constant and "ABC123" stores "ABC123".
					if (panel.getTbxSerialNo() == null || panel.getTbxSerialNo() == "") {
						ActionInfoFirmware.Instance.PrinterSerialNo = AbComConst.FIRMWARE_NO_SERIALNUMBER;
					}
					else {
						ActionInfoFirmware.Instance.PrinterSerialNo = panel.getTbxSerialNo();
					}
				}
				// Runs on every path that reaches it, and only after the serial number has been
				// settled.
				ActionInfoFirmware.Instance.CreatePrinterCondition();

				result = true;
				return result;
			}
			catch (EllerenException ellerenEx) {
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex) {
				prcException.SetParameter(ex.Message);
				prcException.NtErrOutWithDialog();
			}
			finally {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
			
			return result;
		}
	}
}
