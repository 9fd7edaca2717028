/*
 * Runs the firmware update confirmation page of a wizard. It creates a WzdPanelPageUpdateFW panel,
 * passes this controller to it, and localizes its five labels and three buttons. Before the page
 * shows, it picks a confirmation image key from the printer condition and loads that image into
 * the panel. GenerateEvent sets an inherited flag true for the event ID
 * WzdPanelPageUpdateFW.EVENTID_CLICK_RBTB_AGREE and false for any other ID, then refreshes the
 * main window. Each step logs entry and exit and returns false instead of throwing when something
 * fails.
 */
using System;
using System.Windows.Forms;
using RenteLio;
using System.Resources;
using System.Drawing;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using TelriVik.Firmware;
namespace FirmwareUpdate
{
	class UpdatePageCtrl : AbWzdCtrl
	{
		public UpdatePageCtrl()
		{
			className = (string)StringTable.StringAt1270Length40();
			__n3fa3454d96333fde8d620741 = 14;
			__nc5383d74e734367e19be43f8 = 13;
			__n616640bdbdbc96da3e7e3c80 = false;
			__n3d3349087c730588af439d31 = false;
			// This flag starts false, and HandleGenerateEvent later sets it from the event ID.
			__n533d2978eadb09ee0026ac71 = false;
			__n401df8852b47f7aaf76f2d73 = false;
			__ndbc95e79fb9bd86347b16794 = true;
			__nb5da8e88f67daa8c2746bbdd = true;
			__ndfd7d29c05086126e73ea61d = false;
			__n9649ab416e87a58af2d1df7b = true;
			
			__n3804750dd9dabb8f909b2f7a
				= PropLocalize.propLiteral.getString(
				(string)StringTable.DecodeText017());
			
			__nbb0cd9a692cca395308cff9a
				= PropLocalize.propLiteral.getString(
				(string)StringTable.DecodeText018());
			
			__nbd8140fadb68551617b361fe
				= PropLocalize.propLiteral.getString(
				(string)StringTable.DecodeText019());
			
			__nbfe45deaec55893893ba27fa = true;
		}
		protected override bool __n354f1a6f3a95332079c1475b()
		{
			bool ret = false;
			EllerenException ellerenEx
				= new EllerenException(className + (string)StringTable.DecodeText015());
			
			WzdPanelPageUpdateFW free_ctrl = null;

			try
			{
				ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

				// The panel must exist before it is handed this controller, and both z and
				// RunPreProcessingUpdate cast this field back to WzdPanelPageUpdateFW.
				__n63c094373a4b57e1d7c51a7a = new WzdPanelPageUpdateFW();

				free_ctrl = (WzdPanelPageUpdateFW)this.
					__n63c094373a4b57e1d7c51a7a;

				free_ctrl.setWzdCtrlInstance(this);
				
				ret = true;
			}
			catch (EllerenException mex)
			{
				mex.NtOutwithMode();
			}
			catch (Exception e)
			{
				ellerenEx.SetParameter(e.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
			}
			return ret;
		}
		protected override bool z()
		{
			bool ret = false;
			
			EllerenException ellerenEx
				= new EllerenException(className + (string)StringTable.DecodeText009());

			WzdPanelPageUpdateFW free_ctrl = null;
			
			try
			{
				ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

				free_ctrl = (WzdPanelPageUpdateFW)
					this.__n63c094373a4b57e1d7c51a7a;

				// The labels and buttons are set in order, and a failure on any one skips the rest
				// and makes z return false.
				free_ctrl.localizeLbPageMsg1(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText075()));
				
				free_ctrl.localizeLbPageMsg2(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText011()));
				
				free_ctrl.localizeLbPageMsg3(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText076()));
				
				free_ctrl.localizeLbPageMsg4(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText077()));

				free_ctrl.localizeLbPageMsg5(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText078()));

				free_ctrl.localizerbtnAgree(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText079()));

				free_ctrl.localizerbtnNOAgree(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText080()));

				free_ctrl.localizeBtnErrorInfo(
					PropLocalize.propLiteral.getString(
					(string)StringTable.DecodeText081()));
				
				ret = true;
			}
			catch (EllerenException mex)
			{
				mex.NtOutwithMode();
			}
			catch (Exception e)
			{
				ellerenEx.SetParameter(e.Message);
				ellerenEx.NtErrOutWithDialog();
			}
			finally
			{
				ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
			}

			return ret;
		}
		
		public override bool preProcessing()
		{
			return Handler.RunPreProcessingUpdate(this);
		}
		
		public override bool postProcessing()
		{
			return Handler.RunPostProcessingUpdate(this);
		}
		
		/// <summary>
		/// Every event goes through Handler, so the flag is updated in one place.
		/// </summary>
		public override void GenerateEvent(
			int eventID, object sender, EventArgs e)
		{
			Handler.HandleGenerateEvent(this, eventID, sender, e);
		}

		private string className;

		class Handler
		{
			static internal void HandleGenerateEvent(
			   object _this, int eventID, object sender, EventArgs e)
			{
				// The page is cast before the try block, so a wrong argument type throws out of
				// this method instead of being reported.
				EllerenException ellerenEx
							= new EllerenException(
							((UpdatePageCtrl)_this).className + (string)StringTable.DecodeText039()
							);
				
				try
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

					// Only the agree event ID sets the flag true, and every other ID clears it,
					// including events for other controls.
					if (eventID ==
						WzdPanelPageUpdateFW.EVENTID_CLICK_RBTB_AGREE)
					{
						((UpdatePageCtrl)(_this)).__n533d2978eadb09ee0026ac71 = true;
					}
					else
					{
						((UpdatePageCtrl)(_this)).__n533d2978eadb09ee0026ac71 = false;
					}

					// The main window is refreshed after every handled event, whatever its ID.
					InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
				}
				catch (EllerenException mex)
				{
					mex.NtOutwithMode();
				}
				catch (Exception ex)
				{
					ellerenEx.SetParameter(ex.Message);
					ellerenEx.NtErrOutWithDialog();
				}
				finally
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
				}
				
			}
			
			static internal bool RunPostProcessingUpdate(object _this)
			{
				bool ret = false;
				
				EllerenException ellerenEx = new EllerenException(
					((UpdatePageCtrl)_this).className + (string)StringTable.DecodeText004());
				
				try
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());
					ret = true;
				}
				catch (EllerenException mex)
				{
					mex.NtOutwithMode();
				}
				catch (Exception e)
				{
					ellerenEx.SetParameter(e.Message);
					ellerenEx.NtErrOutWithDialog();
				}
				finally
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
				}
				
				return ret;
			}
			
			static internal bool RunPreProcessingUpdate(object _this)
			{
				bool ret = false;
				// As in HandleGenerateEvent, the cast here runs outside the try block.
				EllerenException ellerenEx
					= new EllerenException(((UpdatePageCtrl)_this).className + (string)StringTable.DecodeText007());
				
				try
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText005());

					WzdPanelPageUpdateFW free_ctrl = null;
					
					free_ctrl
						= (WzdPanelPageUpdateFW)((UpdatePageCtrl)
						_this).__n63c094373a4b57e1d7c51a7a;

					// When IsIFFWUpdate is false, ConfirmUpdate_ResFileKey keeps the value it
					// already had, and label 4 keeps the text z gave it.
					if (ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate)
					{
						// The key is the confirm-update base name plus a condition code: the
						// SUBFWUP code when IsSubPBC_Firmware is set, otherwise the IFFWUP code.
						// For example, base "X" with code "7" gives key "X7".
						if (ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware)
						{
							ActionInfoFirmware.Instance.PrinterCondition.ConfirmUpdate_ResFileKey
								= FileResourceCtrl.FILE_NAME_IMG_CONFIRMUPDATE
								+ ActionInfoFirmware.Instance.PrinterCondition.SUBFWUPConditionCode;

							free_ctrl.localizeLbPageMsg4
								(PropLocalize.propLiteral.getString(
								(string)StringTable.StringAt18714Length40()));
						}
						else
						{
							ActionInfoFirmware.Instance.PrinterCondition.ConfirmUpdate_ResFileKey
								=
								FileResourceCtrl.FILE_NAME_IMG_CONFIRMUPDATE
								+ ActionInfoFirmware.Instance.PrinterCondition.IFFWUPConditionCode;

							free_ctrl.localizeLbPageMsg4(
								PropLocalize.propLiteral.getString(
								(string)StringTable.StringAt17944Length38()));
						}
					}
					
					// The Bitmap is built from the path resolved for the key. If that file is
					// missing, the constructor throws, the error is caught below and the hook
					// returns false.
					free_ctrl.localizeImage1(
							new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(
							ActionInfoFirmware.Instance.PrinterCondition.ConfirmUpdate_ResFileKey))
						);
					
					PropLocalize.propLiteral.getString(
						(string)StringTable.DecodeText073());
					
					PropLocalize.propLiteral.getString(
						(string)StringTable.DecodeText074());

					ret = true;
				}
				catch (EllerenException mex)
				{
					mex.NtOutwithMode();
				}
				catch (Exception e)
				{
					ellerenEx.SetParameter(e.Message);
					ellerenEx.NtErrOutWithDialog();
				}
				finally
				{
					ellerenEx.NtLogOut(1, (string)StringTable.DecodeText006());
				}
				return ret;
				
			}
		}
		
	}
}
