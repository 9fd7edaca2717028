/*
 * The part of WzdCtrlUpdateFWUndo that is not among the parts: thread_DoWork, the worker initPanelPage
 * hooks to the BackgroundWorker. It runs the rollback with the steps the rest of the class and its base
 * provide, in the order their progress flags and upactionno labels follow.
 */
using System;
using System.ComponentModel;

using RenteLio.ComConst;
using RenteLio.EllerenExcept;

using FirmwareUpdate;

namespace TelriVik.Firmware.Step3
{
	public partial class WzdCtrlUpdateFWUndo
	{
		/// <summary>
		/// 退避したFWとパラメータの書き戻し
		/// Brings the printer to update-idle, keeps its present parameters in the undo parameter folder,
		/// sends the ROM the update saved (NewROMFileFullPath, set by the undo information search), waits
		/// for the printer to come back and sends the parameters the update saved. Only a run through
		/// every step sets DW_FWUP_STATUS_UNDO_OK; any other status is left for
		/// thread_RunWorkerCompleted to act on.
		/// </summary>
		void thread_DoWork(object sender, DoWorkEventArgs e)
		{
			EllerenException logout = new EllerenException(this.i_className + (string)StringTable.DecodeSegment046());
			try
			{
				logout.NtLogOut(1, (string)StringTable.DecodeSegment006());
				// Named as the other parameter backups are: <serial>_<model>_<time>_Ver<version>.<ext>.
				ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath = this.undoParamFolderPath + (string)StringTable.DecodeSegment062()
					+ ActionInfoFirmware.Instance.PrinterSerialNo + "_" + ActionInfoFirmware.Instance.PrinterModelName + "_"
					+ DateTime.Now.ToString("yyyyMMddHHmmss") + "_Ver" + this.BuildPrinterVersionString() + "." + AbComConst.FIRMWARE_PARAMETER_EXTENSION;

				this.upactionno = 1;
				if (this.WaitForPrinterReady()
					&& this.RunFirmwareUpdate(ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath, ActionInfoFirmware.Instance.PrinterCondition.OldParameterFileFullPath))
				{
					this.upactionno = 2;
					if (this.SendRomToPrinter() && this.RunFirmwareStatusPolling(600))
					{
						this.upactionno = 3;
						if (this.RestoreFirmware(ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath, ActionInfoFirmware.Instance.PrinterCondition.NewParameterFileFullPath))
						{
							ActionInfoFirmware.Instance.FirmwareUpdateInforStatus = ActionInfoFirmware.FIRMWARE_STATUS.DW_FWUP_STATUS_UNDO_OK;
						}
					}
				}
			}
			catch (EllerenException exp)
			{
				exp.NtOutwithMode();
			}
			catch (Exception exp)
			{
				logout.SetParameter(exp.Message);
				logout.NtErrOutWithDialog();
			}
			finally
			{
				logout.NtLogOut(1, (string)StringTable.DecodeSegment015());
			}
		}
	}
}
