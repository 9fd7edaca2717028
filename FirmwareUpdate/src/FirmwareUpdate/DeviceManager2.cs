/*
 * Enumerates the USB devices through NtComDllCtrl and builds one PropDevice per device, then lets
 * callers pick a device by serial number and run native parameter transfers against its plot port.
 * Every device read goes through ReadAllDeviceInfo, which calls GetDevicePort and then
 * GetRefreshedStatus_Step3 for each index, because the second call needs the status port returned
 * by the first. Each public method only forwards to a private worker. Every worker reports
 * failures itself through a EllerenException, writes an INFO log entry in its finally block, and
 * gives the caller only a result value, so callers must check that value.
 */
using System;
using System.Collections.Generic;
using RenteLio.EllerenExcept;
using RenteLio.Properties;
using RenteLio.NtComDll;

using System.Text;
using TelriVik.Firmware;

namespace FirmwareUpdate
{
	/// <summary>
	/// Keeps no device state between calls, so each lookup runs a fresh enumeration.
	/// </summary>
	internal class DeviceManager2
	{
		/// <summary>
		/// Prefix for the context name of every EllerenException created here; the constructor
		/// sets it.
		/// </summary>
		private string n_Classex;

		/// <summary>
		/// Returns a new list on each call.
		/// </summary>
		public List<PropDevice> GetAllDeviceInfo() { return ReadAllDeviceInfo(); }
		/// <summary>
		/// If a native call throws partway through, the devices already added are still returned.
		/// </summary>
		private List<PropDevice> ReadAllDeviceInfo()
		{
			int numDevices = 0;

			StringBuilder pFWVer       = null;
			StringBuilder pModel       = null;
			StringBuilder port         = null;
			StringBuilder pGetSensor   = null;
			StringBuilder pGetOption   = null;
			StringBuilder pGetMedia    = null;
			int           deviceStat   = 0;
			int           mentcmd      = 0;
			StringBuilder pGetDvcPlot  = null;
			StringBuilder pGetDvcSts   = null;
			List<PropDevice> prpDeviceList = null;

			RenteLio.EllerenExcept.EllerenException objEllerenEx = new RenteLio.EllerenExcept.EllerenException(n_Classex + @"GetAllDeveiceInfo"); //Error exception object
			try
			{
				// The buffers are allocated once and reused for every device, so each device's
				// values overwrite the previous one's.
				pFWVer        = new StringBuilder(256);
				pModel        = new StringBuilder(256);
				port          = new StringBuilder(256);
				pGetSensor    = new StringBuilder(256);
				pGetOption    = new StringBuilder(256);
				pGetMedia     = new StringBuilder(256);
				pGetDvcSts   = new StringBuilder(256);
				pGetDvcPlot  = new StringBuilder(256);

				prpDeviceList = new List<PropDevice>();

				// numDevices starts at 0, so if the count is never filled the loop does nothing
				// and an empty list comes back.
				NtComDllCtrl.GetDeviceCount(AbCondition.i_USB2_Device_Flag, ref numDevices);
				
				for (int inxDeviceNum = 0; inxDeviceNum < numDevices; inxDeviceNum++)
				{
					PropDevice prpDevice = new PropDevice();
				
					// Fills pFWVer, pGetOption and pGetDvcSts for index inxDeviceNum; the last
					// argument is passed as null.
					NtComDllCtrl.GetDevicePort(AbCondition.i_USB2_Device_Flag, inxDeviceNum, pFWVer, pGetOption, pGetDvcSts, null);

					// Takes the status port string from the call above and fills the remaining
					// buffers and both counters.
					NtComDllCtrl.GetRefreshedStatus_Step3(AbCondition.i_USB2_Device_Flag,
																pGetDvcSts.ToString(), pGetSensor, pModel, port, ref deviceStat, ref mentcmd, pGetMedia, pGetDvcPlot);

					// The properties are filled from the buffers in the positions where the native
					// calls return each value, and these positions do not follow the buffer names.
					prpDevice.propFWInfo.propFWVer      = pModel.ToString();
					prpDevice.propFWInfo.propModel      = pGetSensor.ToString();
					prpDevice.propFWInfo.propSerialno   = pGetMedia.ToString();
					prpDevice.propCommandType           = port.ToString();
					prpDevice.propDeviceName            = pFWVer.ToString();
					prpDevice.propIFFWVersion           = pGetDvcPlot.ToString();
					prpDevice.propDeviceStat            = deviceStat;
					prpDevice.propMentCmd               = mentcmd;
					prpDevice.propPlotPort              = pGetOption.ToString();
					prpDevice.propStatPort              = pGetDvcSts.ToString();

					prpDeviceList.Add(prpDevice);
				}
			}
			catch (RenteLio.EllerenExcept.EllerenException ellerenEx)
			{
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex)
			{
				objEllerenEx.SetParameter(ex.Message);
				objEllerenEx.NtErrOutWithDialog();
			}
			finally 
			{
				objEllerenEx.NtLogOut(1, "INFO");
			}
			return prpDeviceList;
		}
		
		/// <summary>
		/// Returns true only when a device with exactly this serial number is connected.
		/// </summary>
		public bool GetRefleshStatas(String pr_SerialNm, ref PropDevice pr_propDev) { return FindDeviceBySerial(pr_SerialNm, ref pr_propDev); }
		private bool FindDeviceBySerial(string pr_SerialNm, ref PropDevice pr_propDev)
		{
			List<PropDevice> prpDeviceList = null;
			PropDevice        tmpPrpDevice = null;
			bool                          ret = false;
			RenteLio.EllerenExcept.EllerenException objEllerenEx = new RenteLio.EllerenExcept.EllerenException(n_Classex + @"GetRefleshStatas"); //Error exception object
			try
			{
				// Enumerates the devices again, so the status it returns is current at the time of
				// the call.
				prpDeviceList = this.ReadAllDeviceInfo();

				foreach (PropDevice items in prpDeviceList)
				{
					// Uses ordinal, case-sensitive matching and takes the first match; a null
					// pr_SerialNm throws here and goes to the dialog branch.
					if (pr_SerialNm.Equals(items.propFWInfo.propSerialno))
					{
						tmpPrpDevice = items;
						break;
					}
				}
				// Sets the caller's reference to null when nothing matches, so a stale device is
				// not kept.
				pr_propDev = tmpPrpDevice;
			}
			catch (RenteLio.EllerenExcept.EllerenException ellerenEx)
			{
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex)
			{
				objEllerenEx.SetParameter(ex.Message);
				objEllerenEx.NtErrOutWithDialog();
			}
			finally
			{
				// Runs even after an exception; only a device matched by this call decides the
				// result.
				ret = tmpPrpDevice == null ? false : true ;
				objEllerenEx.NtLogOut(1, "INFO");
			}
			return ret;
		}

		/// <summary>
		/// Returns true only when the native call returns 0.
		/// </summary>
		public bool GetPRM(PropDevice pr_propDev, String pr_path) { return LoadPrm(pr_propDev, pr_path); }
		private bool LoadPrm(PropDevice pr_propDev, String pr_path)
		{
			bool ret = false;
			int ntRet = 0;
			string s = null;
			RenteLio.EllerenExcept.EllerenException objEllerenEx = new RenteLio.EllerenExcept.EllerenException(n_Classex + @"GetPRM"); //Error exception object
			try
			{
				// Uses the device flag in use now rather than the USB2 flag used for enumeration,
				// and sends the request to the device's plot port.
				ntRet = NtComDllCtrl.GetPRMMainFunction(ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, pr_propDev.propPlotPort, pr_path, pr_propDev.GetManteCmdType());
				if ((ntRet!=0))
				{
					ret = false;
					// For example, a native result of 5 becomes the message "Error code = 5".
					s = string.Format("Error code = {0}", ntRet);
					objEllerenEx.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT,s);
					// The throw is caught by the first catch below, so an error result is shown
					// through NtOutwithMode and ret stays false.
					throw objEllerenEx;
				}
				ret = true;
			}
			catch (RenteLio.EllerenExcept.EllerenException ellerenEx)
			{
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex)
			{
				objEllerenEx.SetParameter(ex.Message);
				objEllerenEx.NtErrOutWithDialog();
			}
			finally
			{
				objEllerenEx.NtLogOut(1, "INFO");
			}
			return ret;
		}

		/// <summary>
		/// Returns true only when the native backup returns 0; pr_cb is passed unchanged to the
		/// native call.
		/// </summary>
		public bool GetParam(PropDevice pr_propDev, String pr_prmPath, String pr_paramPath, NtComDllCtrl.callback pr_cb) { return BackupParam(pr_propDev, pr_prmPath, pr_paramPath, pr_cb); }
		private bool BackupParam(PropDevice pr_propDev, String pr_prmPath, String pr_paramPath, NtComDllCtrl.callback pr_cb)
		{
			bool ret = false;
			int ntRet = 0;
			string s = null;
			// Logs under the same GetPRM context name as LoadPrm.
			RenteLio.EllerenExcept.EllerenException objEllerenEx = new RenteLio.EllerenExcept.EllerenException(n_Classex + @"GetPRM"); //Error exception object
			try
			{
				// The maintenance command type comes first here, unlike the argument order of
				// GetPRMMainFunction.
				ntRet = NtComDllCtrl.BackUpParametersFunction(pr_propDev.GetManteCmdType(), ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, pr_propDev.propPlotPort, pr_prmPath, pr_paramPath, pr_cb);
				if ((ntRet != 0))
				{
					ret = false;
					s = string.Format("Error code = {0}", ntRet);
					objEllerenEx.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, s);
					throw objEllerenEx;
				}
				ret = true;
			}
			catch (RenteLio.EllerenExcept.EllerenException ellerenEx)
			{
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex)
			{
				objEllerenEx.SetParameter(ex.Message);
				objEllerenEx.NtErrOutWithDialog();
			}
			finally
			{
				objEllerenEx.NtLogOut(1, "INFO");
			}
			return ret;
		}

		/// <summary>
		/// Mirrors GetParam in the other direction and returns true only when the native call
		/// returns 0.
		/// </summary>
		public bool SendParam(PropDevice pr_propDev, String pr_prmPath, String pr_paramPath, NtComDllCtrl.callback pr_cb) { return DownloadParam(pr_propDev, pr_prmPath, pr_paramPath, pr_cb); }
		private bool DownloadParam(PropDevice pr_propDev, String pr_prmPath, String pr_paramPath, NtComDllCtrl.callback pr_cb)
		{
			bool ret = false;
			int ntRet = 0;
			string s = null;
			RenteLio.EllerenExcept.EllerenException objEllerenEx = new RenteLio.EllerenExcept.EllerenException(n_Classex + @"SendParam"); //Error exception object
			try
			{
				// A null pr_propDev throws before the call is made and is reported through the
				// general dialog branch.
				ntRet = NtComDllCtrl.DownloadParametersFunction(pr_propDev.GetManteCmdType(), ActionInfoFirmware.Instance.PrinterCondition.Now_Device_Flag, pr_propDev.propPlotPort, pr_prmPath, pr_paramPath, pr_cb);
				if ((ntRet!=0))
				{
					ret = false;
					s = string.Format("Error code = {0}", ntRet);
					objEllerenEx.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, s);
					throw objEllerenEx;
				}
				ret = true;
			}
			catch (RenteLio.EllerenExcept.EllerenException ellerenEx)
			{
				ellerenEx.NtOutwithMode();
			}
			catch (Exception ex)
			{
				objEllerenEx.SetParameter(ex.Message);
				objEllerenEx.NtErrOutWithDialog();
			}
			finally
			{
				objEllerenEx.NtLogOut(1, "INFO");
			}
			return ret;
		}

		public DeviceManager2()
		{
			// Reads the prefix from the string table once for each instance.
			n_Classex = (string)StringTable.TextAt3974Of24();
		}

	}
}
