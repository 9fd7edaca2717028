/*
 * Drives the wizard page shown as panel 16, reusing the WzdPanelPageReStart2 panel type with its
 * own texts. createPanelPage constructs the panel, and initPanelPage fills the labels with
 * restart-3 texts and hides the note. preProcessing loads one restart image and replaces Msg3 and
 * Msg4 with printer-dependent texts, in the same way as the restart-2 controller. Cancel is
 * disabled and hidden from the start, leaving Back and Next. postProcessing has nothing to release
 * and only logs.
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
    /// Interrupt Restart Printer drive3
    /// </summary>
    class WzdCtrlRestartPrinter3
                : AbWzdCtrl
    {
        //Class Name Definition
        private string i_className = "WzdCtrlRestartPrinter3";

        /// <summary>
        /// Constructor 
        /// </summary>
        public WzdCtrlRestartPrinter3()
        {

            // This page is panel 16 and leads to panel 17.
            wzdPnlPangeNextNo = 17;				//Next Panel Setting
            wzdPnlPageNo = 16;                  //Current Panel Settings
            isBackground = false;				//Background Settings
            isLastPanel = false;				//Last Panel Settings
            isNextButton = true;				//Display status of button(NEXT)
            isBackButton = true;				//Display status of button(BACK)
            // Unlike the earlier restart pages, Cancel is disabled, and it is also hidden below,
            // so only Back and Next are offered.
            isCancelButton = false;				//Display status of button(CANCEL)
            isNextBtnVisible = true;			//Visibility of button(NEXT)
            isBackBtnVisible = true;			//Visibility of button(BACK)
            isCancelBtnVisible = false;			//Visibility of button(CANCEL)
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

                // This is the same panel type the restart-2 controller uses, so every cast in this
                // class targets WzdPanelPageReStart2.
                objUserControl = new WzdPanelPageReStart2();

                funcStatus = true;

            }
            catch (EllerenException sExc1)
            {
                // An EllerenException is reported as it stands.
                sExc1.NtOutwithMode();
            }
            catch (System.Exception sExc2)
            {
                // Any other exception is wrapped with this method's context, with its message as
                // the parameter.
                sExcorg.SetParameter(sExc2.Message);
                sExcorg.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on every path, so each Start log line gets a matching End line.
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

                // A missing or mistyped objUserControl throws at this cast or at the next call,
                // and the method returns false.
                objWPREST = (WzdPanelPageReStart2)this.objUserControl;

                objWPREST.localizeLbPageMsg1(propLiteral.getString("FW_PageRestart3Msg1"));
                objWPREST.localizeLbPageMsg2(propLiteral.getString("FW_PageCommonMsg2"));
                // preProcessing later overwrites the Msg3 and Msg4 defaults, exactly as in the
                // restart-2 controller.
                objWPREST.localizeLbPageMsg3(propLiteral.getString("FW_PageRestart3Msg2"));
                objWPREST.localizeLbPageMsg4(propLiteral.getString("FW_PageRestart3Msg3"));
                objWPREST.localizeLbPageMsg5(propLiteral.getString("FW_PageRestart3Msg4"));
                objWPREST.localizeBtnErrorInfo(propLiteral.getString("FW_PageCommonMsg4"));

                // Hide Note label
                objWPREST.NoteVisible(false);

                // With the note hidden, Msg6, Msg7 and the power-switch caption that the restart-2
                // controller fills are not set here.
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

            // lblPic_Down ends up in Msg3, and message_Msg4local, formatted from the other two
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

                 // Set a RestartPrinter3 pic
                 objWPREST.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey1)));

                // Only the first image is loaded, using the same ReStart2_ResFileKey1 key as the
                // restart-2 controller. Image2 and the power-switch visibility are not touched by
                // this class.
                lblPic_Down = propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                lblPowerSWName_Msg4local = propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);
                lblPowerSWName_Msg3local = propLiteral.getString("FW_PageRestart2Msg3");
                // FW_PageRestart2Msg3 is used as a format template with the switch name as {0}. A
                // template that refers to {1} or higher throws FormatException, and the labels
                // keep their initPanelPage texts.
                message_Msg4local = string.Format(lblPowerSWName_Msg3local, lblPowerSWName_Msg4local);
                // Display message
                objWPREST.localizeLbPageMsg4(message_Msg4local);			// Left switch localize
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
            EllerenException sExcorg = new EllerenException(this.i_className + "(postProcessing)");

            try
            {
                // preProcessing never shows a power-switch picture here, so there is nothing to
                // release, and the method succeeds unless logging itself throws.
                sExcorg.NtLogOut(1, "Start--->");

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
