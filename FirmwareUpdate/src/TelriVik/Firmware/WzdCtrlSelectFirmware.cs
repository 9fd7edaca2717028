/*
 * A wizard step that shows firmware information and keeps Next disabled until the user picks the
 * agree option. createPanelPage builds the panel and stores it in objUserControl, which
 * initPanelPage and preProcessing then cast, so it has to run before either of them. initPanelPage
 * sets the fixed texts, and preProcessing loads the browser and grid and then picks the status
 * messages from the firmware and printer state. GenerateEvent turns panel events into the Next
 * button state. Each method logs its start and end, reports exceptions through EllerenException
 * and returns false if any step failed.
 */
using System;
using System.Windows.Forms;
using RenteLio.EllerenExcept;
using SolmeBex;
using RenteLio.Localize;


namespace TelriVik.Firmware
{
	internal class WzdCtrlSelectFirmware : AbWzdCtrl
	{
		/// <summary>
		/// Each method's EllerenException context is this name plus the method name, so log lines
		/// identify the class and method.
		/// </summary>
		private string i_className = "WzdCtrlSelectFirmware";

		public WzdCtrlSelectFirmware()
		{
            // This page is number 8, and its Next leads to page 9.
            this.wzdPnlPangeNextNo = 9;
            this.wzdPnlPageNo = 8;	
			
			this.isBackground			= false;                
			this.isLastPanel			= false;
			// Next starts disabled; only GenerateEvent enables it, when the agree event arrives.
			this.isNextButton			= false;
			this.isBackButton			= true;
			this.isCancelButton			= true;
			
			this.isNextBtnVisible		= true;
			this.isBackBtnVisible		= true;
			this.isCancelBtnVisible		= true;

			this.nameNextButton			= PropLocalize.propLiteral.getString("btnNext");
			this.nameBackButton			= PropLocalize.propLiteral.getString("btnBack");
			this.nameCancelButton		= PropLocalize.propLiteral.getString("btnCancel");
			
			this.isDisplayBackCtrl		= true;
		}

		//-------------------------------------------------------------------
		//--- creating processing of the wizard panel.
		//-------------------------------------------------------------------
		protected override bool createPanelPage()
		{
			bool blRet = false;
			WzdPanelPageFirmwareInfo objPanel = null;
			EllerenException objExcept = new EllerenException(i_className + "(createPanelPage)");

			// Any failure is logged or shown by EllerenException, and false is returned so the wizard
			// does not use a panel that was only partly built.
			try {
				objExcept.NtLogOut(1, "Start--->");

				// Creating a New Panel.
				objUserControl = new WzdPanelPageFirmwareInfo();

				// Setting control
				objPanel = (WzdPanelPageFirmwareInfo)objUserControl;
				objPanel.setWzdCtrlInstance(this);
				
				// success
				blRet = true;

			} catch ( EllerenException objExcept2 ) {
				// EllerenException reports itself with its own mode, while any other exception is
				// wrapped with its message and shown in an error dialog.
				objExcept2.NtOutwithMode();
			} catch ( Exception objExcept2) {
				objExcept.SetParameter( objExcept2.Message );
				objExcept.NtErrOutWithDialog();

			} finally {
				// The end-of-method log is written in finally, so it appears whether or not
				// creation succeeded.
				objExcept.NtLogOut(1, "End <---");
			}

			return blRet;
		}

		protected override bool initPanelPage()
		{
			bool blRet = false;
			WzdPanelPageFirmwareInfo objPanel = null;
			EllerenException objExcept = new EllerenException(i_className + "(initPanelPage)");

			try
			{
				objExcept.NtLogOut(1, "Start--->");

				// Setting controls and messages Fixed.
				objPanel = (WzdPanelPageFirmwareInfo)objUserControl;

				// preProcessing may later replace the Msg6 text set here, depending on version and
				// printer state.
				objPanel.localizeLbPageMsg1(PropLocalize.propLiteral.getString("FW_PageFWInfoMsg1"));
				objPanel.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PageFWInfoMsg6"));
				objPanel.localizeLbPageMsg5(PropLocalize.propLiteral.getString("FW_PageFWInfoMsg5"));

				objPanel.localizerbtnAgree(PropLocalize.propLiteral.getString("FW_PageRestart1Msg11"));
				objPanel.localizerbtnNOAgree(PropLocalize.propLiteral.getString("FW_PageRestart1Msg12"));


				blRet = true;
			} catch( EllerenException objExcept2 ) {
				objExcept2.NtOutwithMode();
			} catch( Exception objExcept2 ) {
				objExcept.SetParameter( objExcept2.Message );
				objExcept.NtErrOutWithDialog();
			}
			finally
			{
				objExcept.NtLogOut(1, "End <---");
			}

			return blRet;
		}

		
		public override bool preProcessing()
		{
			bool blRet = false;
			WzdPanelPageFirmwareInfo objPanel = null;
			EllerenException objExcept	= new EllerenException(i_className + "(preProcessing)");

			try
			{
				objExcept.NtLogOut(1, "Start--->");

				// Retrieving controls to use this class
				objPanel = (WzdPanelPageFirmwareInfo)objUserControl;

				// The browser gets the new info URL, then the grid is cleaned up, filled and its
				// cells sized, in that order.
				objPanel.Browserinit(ActionInfoFirmware.Instance.New_infoUrl); 
				objPanel.CleanupGridViewData();
				objPanel.SetupGridViewData(); 
				objPanel.SetupGridViewCellAutSize(); 

				// A latest-version string other than exactly "1" (e.g. "2" or "") keeps the
				// default Msg6 text and clears Msg7; only "1" reaches the printer-condition checks
				// below.
				if ( ActionInfoFirmware.Instance.New_latestVersion.CompareTo("1") != 0 )
				{
					objPanel.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PageFWInfoMsg6")); 
					objPanel.localizeLbPageMsg7(null);
					
				}  
				else if ( ActionInfoFirmware.Instance.PrinterCondition.IsIFFWUpdate == true )
				{
					// For an IF firmware update, Msg6 is Msg11 when the sub PBC firmware flag is
					// set and Msg7 otherwise; Msg7 is cleared either way.
					if ( ActionInfoFirmware.Instance.PrinterCondition.IsSubPBC_Firmware == true )
					{
						objPanel.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PageFWInfoMsg11")); 
						objPanel.localizeLbPageMsg7(null);
					}
					else
					{
						objPanel.localizeLbPageMsg6(PropLocalize.propLiteral.getString("FW_PageFWInfoMsg7")); 
						objPanel.localizeLbPageMsg7(null);
					} 
				}
				else
				{
					// Neither condition applies: Msg6 is blanked, and Msg9 appears in Msg7 only
					// when IsVersionDownFW returns false.
					objPanel.localizeLbPageMsg6(""); 
					if ( StepConditionConfirm.IsVersionDownFW() == false )
					{
						objPanel.localizeLbPageMsg7(PropLocalize.propLiteral.getString("FW_PageFWInfoMsg9"));
					}
					else
					{
						objPanel.localizeLbPageMsg7(null);
					}

				}

				// Display update
				InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
				// Reached only if every panel call above succeeded; an exception leaves blRet
				// false.
				blRet = true;

			} catch ( EllerenException objExcept2 ) {
				objExcept2.NtOutwithMode();
			} catch ( Exception objExcept2 ) {
				objExcept.SetParameter( objExcept2.Message );
				objExcept.NtErrOutWithDialog();

			} finally {
				objExcept.NtLogOut(1, "End <---");
			}

			return blRet;
		}


		public override bool postProcessing()
		{
			bool blRet = false;
			EllerenException objExcept = new EllerenException(i_className + "(postProcessing)");

			try
			{
				// Leaving this page needs no work beyond logging.
				objExcept.NtLogOut(1, "Start--->");

				// Success
				blRet = true;
			} catch ( EllerenException objExcept2 ) {
				objExcept2.NtOutwithMode();

			} catch ( Exception objExcept2 ) {
				objExcept.SetParameter( objExcept2.Message );
				objExcept.NtErrOutWithDialog();

			} finally {
				objExcept.NtLogOut( 1, "End <---" );
			}

			return blRet;
		}

		public override void GenerateEvent(int eventID, object sender, EventArgs e)
		{
			EllerenException objExcept = new EllerenException(i_className + "(GenerateEvent)");

			try
			{
				objExcept.NtLogOut( 1, "Start--->");

			 
				// Any other event ID disables Next again, so switching away from agree takes back
				// the permission to continue.
				if (eventID == WzdPanelPageFirmwareInfo.EVENTID_CLICK_RBTB_AGREE )
				{
					isNextButton = true;
				}
				else
				{
					isNextButton = false;
				}
			
				
				// Display update
				InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
				
			} catch ( EllerenException objExcept2 ) {
				objExcept2.NtOutwithMode();
			} catch ( Exception objExcept2 ) {
				objExcept.SetParameter( objExcept2.Message );
				objExcept.NtErrOutWithDialog();
			} finally {
				objExcept.NtLogOut( 1, "End <---");
			}
		}
    }
}
