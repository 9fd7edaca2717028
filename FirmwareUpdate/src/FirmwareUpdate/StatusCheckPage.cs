/*
 * Shows the new firmware version for the printer, checks the device's status when the page is
 * left, and for some devices shows an initialization picture. It builds its own
 * WzdPanelPagePrinterInfo and sets labels and control visibility to a fixed layout. preProcessing
 * shows the serial number, the model and New_romVersion from ActionInfoFirmware.Instance.
 * postProcessing asks DeviceManager2 for the status by serial number. If IsStep3Device accepts the
 * device's propMentCmd, it shows a modal picture from a resource file and sets
 * wzdPnlPangeNextNo to 22. A failed status query or a missing picture file shows an
 * error and makes the method return false.
 */
using System;
using System.IO;
using System.Windows.Forms;

using RenteLio;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;
using RenteLio.Properties;

using SolmeBex;
using TelriVik.Firmware;
using TelriVik.Firmware.Step3;

namespace FirmwareUpdate
{
	internal class StatusCheckPage : AbWzdCtrl
	{
		private string errLogHead;
		/// <summary>
		/// Holds the last picture dialog shown and is assigned only in postProcessing.
		/// </summary>
		private PictureDialog pictureDialog;
		public StatusCheckPage()
		{
			// Same setup as PrinterInfoPage, but with this page's own log prefix and the values 9
			// and 8.
			this.errLogHead = (string)StringTable.TextAt7028Of30();
			this.wzdPnlPangeNextNo = 9;
			this.wzdPnlPageNo = 8;
			this.isBackground = false;
			this.isLastPanel = false;
			this.isNextButton = true;
			this.isBackButton = true;
			this.isCancelButton = true;
			this.isNextBtnVisible = true;
			this.isBackBtnVisible = true;
			this.isCancelBtnVisible = true;
			this.nameNextButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment002());
			this.nameBackButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment003());
			this.nameCancelButton = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());
			this.isDisplayBackCtrl = true;
		}
		protected override bool createPanelPage()
		{
			var result = false;
			var prcException = new EllerenException(this.errLogHead + (string)StringTable.DecodeSegment044());
			try {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// Creates a separate panel instance of the same type the printer info page uses.
				this.objUserControl = new WzdPanelPagePrinterInfo();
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
		protected override bool initPanelPage()
		{
			var result = false;
			WzdPanelPagePrinterInfo panel=null;

			var prcException = new EllerenException(this.errLogHead + (string)StringTable.DecodeSegment042());
			try {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// Unlike PrinterInfoPage, the layout here does not depend on the printer data.
				// Labels 7 and 8 are passed null, the serial number and model controls are
				// enabled, and the interface firmware version control is turned off.
				panel = (WzdPanelPagePrinterInfo)this.objUserControl;
				panel.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.TextAt3462Of48()));
				panel.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.TextAt2188Of48()));
				panel.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment170()));
				panel.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment171()));
				panel.localizeLbPageMsg6(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment172()));
				
				panel.localizeLbPageMsg7(null);
				panel.localizeLbPageMsg8(null);
				panel.initSerialNoControl(true);
				panel.initModelNoControl(true);
				panel.initIFFWVersion(false);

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
				panel = (WzdPanelPagePrinterInfo)this.objUserControl;
				// If PrinterInfoPage.postProcessing has run first, this may be
				// FIRMWARE_NO_SERIALNUMBER rather than a serial number read from the printer.
				panel.setTbxSerialNo(ActionInfoFirmware.Instance.PrinterSerialNo);
				panel.setTbxModelName(ActionInfoFirmware.Instance.PrinterModelName);
				// The firmware box shows New_romVersion, not the printer's current
				// PrinterFWVersion.
				panel.setTbxFWVersion(ActionInfoFirmware.Instance.New_romVersion);
				panel.setTbxIFFWVersion(null);

				// Called after all panel fields have been set.
				InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();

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
			DeviceManager2 deviceManager=null;
			PropDevice propDevice=null;
			string fileName=null;
			string messageText=null;

			var prcException = new EllerenException(this.errLogHead + (string)StringTable.DecodeSegment040());
			try {
				prcException.NtLogOut(1, (string)StringTable.DecodeSegment006());
				deviceManager = new DeviceManager2();
				// GetRefleshStatas reports success as a bool and fills propDevice through ref. On
				// false, a message box is shown and prcException is thrown. The EllerenException
				// catch then reports it and the method returns false.
				if (!deviceManager.GetRefleshStatas(ActionInfoFirmware.Instance.PrinterSerialNo, ref propDevice)) {
					MessageBox.Show(PropLocalize.propMessage.getString((string)StringTable.DecodeSegment031()), PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment025()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					throw prcException;
				}
				if (StepConditionConfirm.IsStep3Device(propDevice.propMentCmd)) {
					// The picture path comes from the printer condition's InitializeOperation. The
					// existence check makes the Bitmap constructor run only on a path that exists.
					fileName = FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.InitializeOperation);
					if (System.IO.File.Exists(fileName)) {
						using (var picture = new System.Drawing.Bitmap(fileName))
						using (this.pictureDialog = new PictureDialog(picture)) {
							this.pictureDialog.localizelbl1(String.Format(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment047()), (string)StringTable.DecodeSegment048()));
							this.pictureDialog.StartPosition = FormStartPosition.CenterParent;
							// ShowDialog is modal, so the code below runs only after the dialog has
							// been closed.
							this.pictureDialog.ShowDialog();
						}
					}
					else {
						// The error text includes InitializeOperation. OUT_MODE_ERRDIALG is set on
						// the exception before it is thrown, so the catch below reports it through
						// NtOutwithMode and the method returns false.
						messageText = String.Format((string)StringTable.DecodeSegment049(), ActionInfoFirmware.Instance.PrinterCondition.InitializeOperation);
						prcException.SetParameter(EllerenException.OUT_MODE_ERRDIALG, messageText);
						throw prcException;
					}
					// Set only after the picture has been shown. The else branch leaves this field
					// unchanged.
					this.wzdPnlPangeNextNo = 22;
				}
				else {
					// For other devices a message box is shown, but the method still returns true.
					messageText = String.Format(PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment050()));
					MessageBox.Show(messageText, PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment023()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
	}
}
