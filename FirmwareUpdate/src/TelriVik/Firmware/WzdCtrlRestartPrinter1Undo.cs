/*
 * Drives a wizard page whose Next button stays disabled until the panel reports its agree event,
 * built on a WzdPanelPageReStart1 panel. createPanelPage builds the panel and hands it a reference
 * to this controller. initPanelPage fills the fixed labels and button captions from localized
 * strings. preProcessing loads the restart and power-switch images and swaps two default labels
 * for switch names that depend on the printer condition, and postProcessing releases the
 * power-switch picture. GenerateEvent sets isNextButton from the event ID and asks the main window
 * to redraw; each method logs Start and End and reports its own exceptions instead of throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Localize;

namespace TelriVik.Firmware
{
    class WzdCtrlRestartPrinter1Undo
                : AbWzdCtrl
    {
        //Class Name Definition
        private string i_className = "WzdCtrlRestartPrinter1Undo";

        /// <summary>
        /// Constructor 
        /// </summary>
        public WzdCtrlRestartPrinter1Undo()
        {
            // This page is panel 10 and leads to panel 11.
            wzdPnlPangeNextNo = 11;				//Next Panel Setting
            wzdPnlPageNo = 10;                  //Current Panel Settings

            isBackground = false;				//Background Settings
            isLastPanel = false;				//Last Panel Settings
            // Next starts disabled but visible; only GenerateEvent sets it true, and only for the
            // agree event.
            isNextButton = false;				//Display status of button(NEXT)
            isBackButton = false;				//Display status of button(BACK)
            isCancelButton = true;				//Display status of button(CANCEL)
            isNextBtnVisible = true;			//Visibility of button(NEXT)
            // Back is both disabled and hidden, so this page offers only Next and Cancel.
            isBackBtnVisible = false;			//Visibility of button(BACK)
            isCancelBtnVisible = true;			//Visibility of button(CANCEL)
            nameNextButton = propLiteral.getString("btnNext");	//Button Name Settings(NEXT)
            nameBackButton = propLiteral.getString("btnBack");	//Button Name Settings(BACK)
            nameCancelButton = propLiteral.getString("btnCancel"); //Button Name Settings(CANCEL)

            isDisplayBackCtrl = true;			//BackCtrl display
        }

        /// <summary>
        /// Creating a Panel
        /// </summary>
        /// <returns>True:Success or False:Faild</returns>
        /// <remarks>
        /// Created a control panel on the screen.
        /// </remarks>
        override protected bool createPanelPage()
        {
            // Set true only after every step in the try completes, so any caught exception makes
            // the method return false.
            bool funcStatus = false;  //Method Response
            WzdPanelPageReStart1 objWPREST = null; //Instance Panel Area
            EllerenException sExcorg = new EllerenException(this.i_className + "(createPanelPage)");

            try
            {
                sExcorg.NtLogOut(1, "Start--->");

                // objUserControl is the panel that initPanelPage, preProcessing and postProcessing
                // later cast back to WzdPanelPageReStart1, so they depend on this assignment
                // having run first.
                objUserControl = new WzdPanelPageReStart1();
                objWPREST = (WzdPanelPageReStart1)this.objUserControl;
                // Gives the panel a reference to this controller; the restart-2 and restart-3
                // controllers only construct their panel and make no such call.
                objWPREST.setWzdCtrlInstance(this);

                funcStatus = true;
            }
            catch (EllerenException sExc1)
            {
                // An EllerenException is reported as it stands, with its own context.
                sExc1.NtOutwithMode();
            }
            catch (System.Exception sExc2)
            {
                // Any other exception is wrapped in this method's own exception object, with its
                // message as the parameter.
                sExcorg.SetParameter(sExc2.Message);
                sExcorg.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on success and failure alike, so every Start log line is paired with an End
                // line.
                sExcorg.NtLogOut(1, "End <---");
            }

            return funcStatus;
        }

        /// <summary>
        /// Initialize the panel
        /// </summary>
        /// <returns>True:Success or False:Faild</returns>
        /// <remarks>
        /// Initialize the panel
        /// </remarks>
        override protected bool initPanelPage()
        {
            bool funcStatus = false;  //Method Response
            WzdPanelPageReStart1 objWPREST = null;
            EllerenException sExcorg = new EllerenException(this.i_className + "(initPanelPage)");

            try
            {
                sExcorg.NtLogOut(1, "Start--->");

                // An objUserControl of another type throws InvalidCastException; a null one, left
                // when createPanelPage has not run, makes the next call throw
                // NullReferenceException. Either way the generic catch reports it and the method
                // returns false.
                objWPREST = (WzdPanelPageReStart1)this.objUserControl;

                // Message to label
                objWPREST.localizeLbPageMsg1(propLiteral.getString("FW_PageRestartUndo1Msg1"));
                objWPREST.localizeLbPageMsg2(propLiteral.getString("FW_PageCommonMsg2"));

                // Msg3 and Msg4 get default texts here, but preProcessing overwrites both with the
                // OFF and ON power-switch names for the current printer condition.
                objWPREST.localizeLbPageMsg3(propLiteral.getString("FW_PageRestart1Msg8"));
                objWPREST.localizeLbPageMsg4(propLiteral.getString("FW_PageRestart1Msg3"));

				objWPREST.localizeLbPageMsg5(propLiteral.getString("FW_PageRestart1Msg10"));
                objWPREST.localizeLbPageMsg6(propLiteral.getString("FW_PageRestart1Msg5"));

				objWPREST.localizeLbPageMsg7(propLiteral.getString("FW_PageCommonMsg3"));
				objWPREST.localizeLbPageMsg8(propLiteral.getString("FW_PageRestart1Msg6"));
				objWPREST.localizeLbPageMsg9(propLiteral.getString("FW_PageRestart1Msg7"));

				objWPREST.localizeLbPageMsg10(propLiteral.getString("FW_PageRestart1Msg13"));

                // Set agree button caption
                objWPREST.localizerbtnAgree(propLiteral.getString("FW_PageRestart1Msg11"));
                objWPREST.localizerbtnNOAgree(propLiteral.getString("FW_PageRestart1Msg12"));

				objWPREST.localizeBtnErrorInfo(propLiteral.getString("FW_PageCommonMsg4"));

				objWPREST.localizeBtnPowerSwitch(propLiteral.getString("FW_PageCommonMsg8"));

                funcStatus = true;
            }
            catch (EllerenException sExc1)
            {
                sExc1.NtOutwithMode();
            }
            catch (System.Exception sExc2)
            {
                sExcorg.SetParameter(sExc2.Message);
                sExcorg.NtErrOutWithDialog();
            }
            finally
            {
                sExcorg.NtLogOut(1, "End <---");
            }
            return funcStatus;
        }
        
        /// <summary>
        /// Pre-processing
        /// </summary>
        /// <returns>True:Success or False:Faild</returns>
        /// <remarks>
        /// Pre-processing
        /// </remarks>
        override public bool preProcessing()
        {
            bool funcStatus = false;  //Method Response
            WzdPanelPageReStart1 objWPREST = null;

			string lblName_OFFlocal = null;
			string lblName_ONlocal = null;
			EllerenException sExcorg = new EllerenException(this.i_className + "(preProcessing)");

			try
            {
                sExcorg.NtLogOut(1, "Start--->");

                // Get control
                objWPREST = (WzdPanelPageReStart1)this.objUserControl;

                // Set a RestartPrint1 pic
                objWPREST.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart1_ResFileKey)));
                // Both image paths are looked up through keys on the current printer condition. If
                // a file can't be loaded, the Bitmap constructor throws, the switch visibility and
                // labels below are skipped, and the method returns false.
                objWPREST.localizeImage2(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));

                // Set the Power SW pic
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                    objWPREST.PowerSwtVisible(true);
                else
                    objWPREST.PowerSwtVisible(false);

				// Display message
				lblName_OFFlocal = propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
				// Like the OFF name above, the ON name is looked up through a key that the printer
				// condition supplies, so both names follow the current printer condition and
				// language.
				lblName_ONlocal = propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeON);

				// These replace the initPanelPage defaults; if anything above threw, Msg3 and Msg4
				// keep those defaults.
				objWPREST.localizeLbPageMsg3(lblName_OFFlocal);					// Left switch localize
				objWPREST.localizeLbPageMsg4(lblName_ONlocal);

				funcStatus = true;
            }
            catch (EllerenException sExc1)
            {
                sExc1.NtOutwithMode();
            }
            catch (System.Exception sExc2)
            {
                sExcorg.SetParameter(sExc2.Message);
                sExcorg.NtErrOutWithDialog();
            }
            finally
            {
                sExcorg.NtLogOut(1, "End <---");
            }

            return funcStatus;
        }

        /// <summary>
        /// Post-processing
        /// </summary>
        /// <returns>True:Success or False:Faild</returns>
        /// <remarks>
        /// Post-processing
        /// </remarks>
        override public bool postProcessing()
        {
            bool funcStatus = false;  //Method Response
            WzdPanelPageReStart1 objWPREST = null;
            EllerenException sExcorg = new EllerenException(this.i_className + "(postProcessing)");

            try
            {
                sExcorg.NtLogOut(1, "Start--->");

                // The picture is released only under IsSwichButton_2Type, the same flag
                // preProcessing checked before showing it.
                objWPREST = (WzdPanelPageReStart1)this.objUserControl;

                //Release PowerSW picture object
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                    objWPREST.SWPicDigClose();

                funcStatus = true;

            }
            catch (EllerenException sExc1)
            {
                sExc1.NtOutwithMode();
            }
            catch (System.Exception sExc2)
            {
                sExcorg.SetParameter(sExc2.Message);
                sExcorg.NtErrOutWithDialog();
            }
            finally
            {
                sExcorg.NtLogOut(1, "End <---");
            }
            return funcStatus;
        }

        /// <summary>
        /// Event Processing
        /// </summary>
        /// <remarks>
        /// Event Processing
        /// </remarks>
        public override void GenerateEvent(int eventID, object sender, EventArgs e)
        {
            // GenerateEvent returns nothing, so a failure here is only logged and reported, and
            // isNextButton may keep its previous value.
            EllerenException sExcorg = new EllerenException(this.i_className + "(GenerateEvent)");

            try
            {
                sExcorg.NtLogOut(1, "Start--->");

                // Every event other than the agree one, the no-agree click included, clears
                // isNextButton, so Next follows the latest choice: agree and then no-agree leaves
                // Next disabled. The flag alone does not redraw anything, so the main window is
                // refreshed afterwards to show the new button state.
                if (eventID == WzdPanelPageReStart1.EVENTID_CLICK_RBTB_AGREE)
                {
					// The agree radio button has been selected.
					// To [Next] button it enables. 
					isNextButton = true;
				}
				else
				{
					// The agree radio button is not selected.
					// To [Next] button is inactive.
					isNextButton = false;
				}

                // Refresh the main window.
                SolmeBex.InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
            }
            catch (EllerenException sExc1)
            {
                sExc1.NtOutwithMode();
            }
            catch (System.Exception sExc2)
            {
                sExcorg.SetParameter(sExc2.Message);
                sExcorg.NtErrOutWithDialog();
            }
            finally
            {
                sExcorg.NtLogOut(1, "End <---");
            }
        }

    }


}
