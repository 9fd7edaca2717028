/*
 * Drives the wizard page shown as panel 14, built on a WzdPanelPageReStart2 panel, with Next, Back
 * and Cancel all enabled from the start. createPanelPage only constructs the panel. initPanelPage
 * fills the labels, shows the note and sets the button captions. preProcessing loads the restart
 * and power-switch images and replaces two labels with texts taken from the printer condition, one
 * of them built with string.Format. postProcessing releases the power-switch picture when
 * IsSwichButton_2Type is set. Each method logs Start and End, reports its own exceptions and
 * returns false instead of throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Localize;

namespace TelriVik.Firmware
{
    /// <summary>
    /// Interrupt Restart Printer drive2
    /// </summary>
    class WzdCtrlRestartPrinter2
                : AbWzdCtrl
    {
        //Class Name Definition
        private string i_className = "WzdCtrlRestartPrinter2";

        /// <summary>
        /// Constructor 
        /// </summary>
        public WzdCtrlRestartPrinter2()
        {

            // This page is panel 14 and leads to panel 15.
            wzdPnlPangeNextNo = 15;				//Next Panel Setting
            wzdPnlPageNo = 14;                  //Current Panel Settings
            isBackground = false;				//Background Settings
            isLastPanel = false;				//Last Panel Settings
            // Unlike the undo page, Next and Back start enabled here, so no choice on the panel is
            // needed before moving on.
            isNextButton = true;				//Display status of button(NEXT)
            isBackButton = true;				//Display status of button(BACK)
            isCancelButton = true;				//Display status of button(CANCEL)
            isNextBtnVisible = true;			//Visibility of button(NEXT)
            isBackBtnVisible = true;			//Visibility of button(BACK)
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
            // Stays false if any exception is caught below.
            bool funcStatus = false;  //Method Response
            EllerenException sExcorg = new EllerenException(this.i_className + "(createPanelPage)");

            try
            {
                sExcorg.NtLogOut(1, "Start--->");

                // objUserControl is the panel that the other three methods cast back to
                // WzdPanelPageReStart2; no controller reference is handed to it.
                objUserControl = new WzdPanelPageReStart2();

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
        /// Initialize the panel
        /// </summary>
        /// <returns>True:Success or False:Faild</returns>
        /// <remarks>
        /// Initialize the panel.
        /// </remarks>
        override protected bool initPanelPage()
        {
            bool funcStatus = false;  //Method Response
            WzdPanelPageReStart2 objWPREST = null;
            EllerenException sExcorg = new EllerenException(this.i_className + "(initPanelPage)");

            try
            {
                sExcorg.NtLogOut(1, "Start--->");

                // A missing or mistyped objUserControl makes this cast or the first call below
                // throw; the generic catch reports it and the method returns false.
                objWPREST = (WzdPanelPageReStart2)this.objUserControl;


                objWPREST.localizeLbPageMsg1(propLiteral.getString("FW_PageRestart2Msg1"));
                objWPREST.localizeLbPageMsg2(propLiteral.getString("FW_PageCommonMsg3"));
                // Msg3 and Msg4 get default texts here. preProcessing replaces Msg3 with the
                // OFF-switch name and Msg4 with this same FW_PageRestart2Msg3 text formatted with
                // the switch name. The unformatted template therefore stays on screen only if
                // preProcessing fails before those calls.
                objWPREST.localizeLbPageMsg3(propLiteral.getString("FW_PageRestart2Msg2"));
                objWPREST.localizeLbPageMsg4(propLiteral.getString("FW_PageRestart2Msg3"));
                objWPREST.localizeLbPageMsg5(propLiteral.getString("FW_PageRestart2Msg4"));
                objWPREST.localizeBtnErrorInfo(propLiteral.getString("FW_PageCommonMsg4"));

                // Display the Note label
                objWPREST.NoteVisible(true);

                // Msg6 and Msg7 belong with the note shown above; the restart-3 controller hides
                // the note on the same panel type and sets neither label.
                objWPREST.localizeLbPageMsg6(propLiteral.getString("FW_PageCommonMsg1"));
                objWPREST.localizeLbPageMsg7(propLiteral.getString("FW_PageRestart2Msg6"));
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
            WzdPanelPageReStart2 objWPREST = null;

            // lblPic_Down ends up in Msg3, and message_Msg4local, built from the other two
            // strings, ends up in Msg4.
            string lblPic_Down = null;
            string lblPowerSWName_Msg3local = null;
            string lblPowerSWName_Msg4local = null;
            string message_Msg4local = null;

            EllerenException sExcorg = new EllerenException(this.i_className + "(preProcessing)");

            try
            {
                sExcorg.NtLogOut(1, "Start--->");

                // Get control
                objWPREST = (WzdPanelPageReStart2)this.objUserControl;

                // Set a RestartPrinter2 pic
                objWPREST.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey1)));
                // Both images come from paths keyed by the printer condition. A file that can't be
                // loaded makes the Bitmap constructor throw, so the visibility and label updates
                // below are skipped.
                objWPREST.localizeImage2(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));

                // Set the Power SW pic
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                    objWPREST.PowerSwtVisible(true);
                else
                    objWPREST.PowerSwtVisible(false);

                // The printer condition supplies localization keys, not texts, so the displayed
                // names follow the current language.
                lblPic_Down = propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                lblPowerSWName_Msg4local = propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);
                lblPowerSWName_Msg3local = propLiteral.getString("FW_PageRestart2Msg3");
                // With a template of "Turn off {0}" and a switch name of "POWER", Msg4 reads "Turn
                // off POWER". A template that refers to {1} or higher throws FormatException, and
                // the labels keep their initPanelPage texts.
                message_Msg4local = string.Format(lblPowerSWName_Msg3local, lblPowerSWName_Msg4local);
                // Display message
                objWPREST.localizeLbPageMsg4(message_Msg4local);			// Left switch localize
                // This overwrites the Msg3 default from initPanelPage with the OFF-switch name.
                objWPREST.localizeLbPageMsg3(lblPic_Down);					// CF Image Pic display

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
            WzdPanelPageReStart2 objWPREST = null;
            EllerenException sExcorg = new EllerenException(this.i_className + "(postProcessing)");

            try
            {
                // Get control
                objWPREST = (WzdPanelPageReStart2)this.objUserControl;

                // The cast above runs before this log call, so a failed cast leaves an End line
                // with no Start line.
                sExcorg.NtLogOut(1, "Start--->");
                // This is the same flag preProcessing used to show the picture, so the picture is
                // released only in the case where it was made visible.
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type)
                    objWPREST.SWPicDigClose();//-Release PowerSW picture object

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

    }
}
