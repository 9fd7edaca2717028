/*
 * Drives one wizard page of the firmware updater, the restart step, through the panel class
 * WzdPanelPageReStart2Undo. InitializePage creates the panel and stores it in an inherited field.
 * LocalizePage, preProcessing and postProcessing cast that field back, so InitializePage must run
 * before them. preProcessing picks images, visibility and message texts from ActionInfoFirmware's
 * printer condition and step number. GenerateEvent and preProcessing both write the inherited flag
 * __n533d2978eadb09ee0026ac71. Every method logs entry and exit, reports failures through
 * EllerenException, and returns false instead of throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using TelriVik.Firmware;
using RenteLio;
using RenteLio.EllerenExcept;
using SolmeBex;
using RenteLio.Localize;
using RenteLio.NetWorks;

namespace FirmwareUpdate
{
    /// <summary>
    /// Its settings go into fields inherited from AbWzdCtrl, and all panel access goes through the
    /// inherited field __n63c094373a4b57e1d7c51a7a.
    /// </summary>
    class RestartPageControl : AbWzdCtrl
    {
        /// <summary>
        /// Prefix for each method's EllerenException message; each method appends its own
        /// StringTable suffix to it.
        /// </summary>
        String _nMethod;

        public RestartPageControl()
        {
            _nMethod = (string)(StringTable.StringAt15172Length52());

            // These inherited fields are set once here and not touched again in this class, except
            // __n533d2978eadb09ee0026ac71, which preProcessing and GenerateEvent overwrite later.
            __n3fa3454d96333fde8d620741             = 17;
            __nc5383d74e734367e19be43f8             = 14;
            __n616640bdbdbc96da3e7e3c80             = false;
            __n3d3349087c730588af439d31             = false;
            __n533d2978eadb09ee0026ac71             = false;
            __n401df8852b47f7aaf76f2d73             = true;
            __ndbc95e79fb9bd86347b16794             = true;
            __nb5da8e88f67daa8c2746bbdd             = true;
            __ndfd7d29c05086126e73ea61d             = true;
            __n9649ab416e87a58af2d1df7b             = true;
            // These three texts are looked up once, at construction, unlike the panel labels,
            // which LocalizePage and preProcessing set each time they run.
            __n3804750dd9dabb8f909b2f7a             = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            __nbb0cd9a692cca395308cff9a             = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            __nbd8140fadb68551617b361fe             = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            __nbfe45deaec55893893ba27fa             = true;

        }

        //==================================================================================================
        //description	: Call new WzdPnlCtrl and set local member valiable
        //return	    : True-> Success to initialization wizard panel control class
        //          	  False-> Fault to initialization wizard panel control class
        //==================================================================================================
        protected override Boolean InitializePage()
        {
            Boolean bRet = false;

            // Built before the try so that the generic catch and the finally block can both use
            // it, whether or not the body fails.
            EllerenException ellerenExcept = new EllerenException(_nMethod + (string)StringTable.DecodeText015());
            try
            {
	            ellerenExcept.NtLogOut(1, (string)StringTable.DecodeText005()); //function enter log output

                // The panel is kept only in this inherited field. If it is still null when the
                // other methods cast it, their first member call throws, and the generic catch
                // turns that into a false return.
                __n63c094373a4b57e1d7c51a7a     = new WzdPanelPageReStart2Undo();
                WzdPanelPageReStart2Undo wzdPnl = (WzdPanelPageReStart2Undo)__n63c094373a4b57e1d7c51a7a;
                // Hands the panel a reference to this controller.
                wzdPnl.setWzdCtrlInstance(this);
                // This is reached only if every step above succeeded, so any exception leaves the
                // result false.
                bRet = true;
            }
            //Exception while processing
	        catch(EllerenException ellerenExc)
	        {
	            // Library exceptions report themselves; bRet stays false.
	            ellerenExc.NtOutwithMode();
	        }
            //Other exception
	        catch(Exception exc)
	        {
	            // Any other exception has only its message copied into the prepared
	            // EllerenException, which then shows the error dialog.
	            ellerenExcept.SetParameter(exc.Message);
                ellerenExcept.NtErrOutWithDialog();    
	        }
	        finally
            {
                // Runs on success and failure alike, so every entry log has a matching exit log.
                ellerenExcept.NtLogOut(1, (string)StringTable.DecodeText006()); //function exit log output
            }

	        return bRet;
        }
        //==================================================================================================
        //description	: Update View panel
        //return	    : True->Success to update panel
        //          	  False->Fault to update panel
        //==================================================================================================
        protected override Boolean  LocalizePage()
        {
            Boolean bRet = false;

            WzdPanelPageReStart2Undo  reiniStepPageController = null;
            EllerenException ellerenExc = new EllerenException(_nMethod + (string)StringTable.DecodeText009());
            try
            {
	            ellerenExc.NtLogOut(1, (string)StringTable.DecodeText005()); //function enter log output

                // Throws if InitializePage has not created the panel; the generic catch below then
                // returns false.
                reiniStepPageController = (WzdPanelPageReStart2Undo)__n63c094373a4b57e1d7c51a7a;

                // Fills the panel's six message labels with localized text. Labels 3, 4 and 5 are
                // replaced again by preProcessing, whose texts depend on the printer's step
                // number.
                reiniStepPageController.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.StringAt18208Length38()));
                reiniStepPageController.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.StringAt17636Length34()));
reiniStepPageController.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.StringAt16868Length38()));
reiniStepPageController.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.StringAt6186Length38()));
                // This is the same text preProcessing uses when the step number is 3 or higher;
                // for lower steps, preProcessing replaces it.
                reiniStepPageController.localizeLbPageMsg5(PropLocalize.propLiteral.getString((string)StringTable.StringAt5362Length38()));
                reiniStepPageController.localizeLbPageMsg6(PropLocalize.propLiteral.getString((string)StringTable.DecodeText078()));

                // Button and radio-button captions are set only here; preProcessing changes their
                // visibility but not their text.
                reiniStepPageController.localizeBtnErrorInfo(PropLocalize.propLiteral.getString((string)StringTable.DecodeText081()));
                reiniStepPageController.localizeRbtnAgree(PropLocalize.propLiteral.getString((string)StringTable.DecodeText079()));
                reiniStepPageController.localizeRbtnNOAgree(PropLocalize.propLiteral.getString((string)StringTable.DecodeText080()));
                reiniStepPageController.localizeBtnPowerSwitch(PropLocalize.propLiteral.getString((string)StringTable.DecodeText014()));

                bRet = true;
            }
            //Exception while processing
	        catch(EllerenException ellerenExcept)
	        {
	            ellerenExcept.NtOutwithMode();
	        }
            //Other exception
	        catch(Exception exc)
	        {
	            ellerenExc.SetParameter(exc.Message);
                ellerenExc.NtErrOutWithDialog();    
	        }
	        finally
            {
                ellerenExc.NtLogOut(1, (string)StringTable.DecodeText006()); //function exit log output
            }

            return bRet;
        }

        //==================================================================================================
        //description	: The process executed in the case of the panel redisplay
        //return	    : True->Success
        //          	  False->Failure
        //==================================================================================================
        public override  Boolean preProcessing()
        {
            Boolean bRet = false;

            WzdPanelPageReStart2Undo   wzdPnl   = null;
            String sMsgPowerOFF1                = null;
            String sMsgPowerOFF2                = null;
            String sMsgPowerOn                  = null;

            EllerenException   ellerenExc = new EllerenException(_nMethod + (string)StringTable.DecodeText007());
            try
            {
	            ellerenExc.NtLogOut(1, (string)StringTable.DecodeText005()); //function enter log output

                wzdPnl = (WzdPanelPageReStart2Undo)__n63c094373a4b57e1d7c51a7a;

                // Each image file path comes from a key in the current printer condition, resolved
                // through FileResourceCtrl. A missing path or file makes the Bitmap constructor
                // throw, and the page reports failure.
                wzdPnl.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(
	                                                        ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey1)));
                wzdPnl.localizeImage2(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(
	                                                        ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey2)));
                wzdPnl.localizeImage3(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(
                                                        ActionInfoFirmware.Instance.PrinterCondition.PropPowerSwitch)));

                // The power-switch control is shown only for the switch-button type 2 condition;
                // postProcessing closes its dialog under the same test.
                if( ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type == true)
                {
                    wzdPnl.PowerSwtVisible(true);    
                }
                else
                {
                    wzdPnl.PowerSwtVisible(false);    
                }
                // sMsgPowerOFF1 goes straight to label 3. sMsgPowerOn is used only as the format
                // argument for label 4.
                sMsgPowerOFF1 = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                sMsgPowerOn   = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);

                // The step number decides the layout. For example, at step 3 the key, LCD and
                // radio-button controls are hidden and the flag is forced true. At step 2 they are
                // shown and the flag keeps whatever value the constructor or the last
                // GenerateEvent left.
                if(ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 3)
                {
		            wzdPnl.KeyPicVisible(false);
                    wzdPnl.LCDPicVisible(false);
                    wzdPnl.RadiobtnVisible(false); 

                    sMsgPowerOFF2   = PropLocalize.propLiteral.getString((string)StringTable.StringAt6186Length38());
          		   wzdPnl.localizeLbPageMsg5(PropLocalize.propLiteral.getString((string)StringTable.StringAt5362Length38()));
                   // Without a radio button to click, this is the only place that sets the flag
                   // true for later steps.
                   __n533d2978eadb09ee0026ac71 = true;
                }
                else
                {
                    wzdPnl.KeyPicVisible(true);
                    wzdPnl.LCDPicVisible(true);
                    wzdPnl.RadiobtnVisible(true); 

                    sMsgPowerOFF2   = PropLocalize.propLiteral.getString((string)StringTable.StringAt6186Length46());
          		   wzdPnl.localizeLbPageMsg5(PropLocalize.propLiteral.getString((string)StringTable.StringAt5362Length46()));
                }
                // The step-dependent text is the format string and the power-on text its first
                // argument, so label 4 combines both.
                wzdPnl.localizeLbPageMsg4(string.Format(sMsgPowerOFF2,sMsgPowerOn));
                wzdPnl.localizeLbPageMsg3(sMsgPowerOFF1);


                // Refreshes the main window after the panel changes so it reflects the new
                // controls and flag value.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow();
        
                bRet = true;
            }
            //Exception while processing
	        catch(EllerenException ellerenExcept)
	        {
	            ellerenExcept.NtOutwithMode();
	        }
            //Other exception
	        catch(Exception exc)
	        {
	            ellerenExc.SetParameter(exc.Message);
                ellerenExc.NtErrOutWithDialog();    
	        }
	        finally
            {
                ellerenExc.NtLogOut(1, (string)StringTable.DecodeText006()); //function exit log output
            }

            return bRet;
        }
        //==================================================================================================
        //description	: The process executed in the case of the panel “Back”,“Next”
        //return	    : True->Success
        //          	  False->Failure
        //==================================================================================================
        public override  Boolean postProcessing()
        {
            Boolean bRet = false;
            
            WzdPanelPageReStart2Undo   wzdPnl   = null;

            EllerenException ellerenExc = new EllerenException( _nMethod + (string)StringTable.DecodeText004());
            try
            {
	            ellerenExc.NtLogOut(1, (string)StringTable.DecodeText005()); //function enter log output

                // postProcessing also depends on InitializePage having stored the panel.
                wzdPnl = (WzdPanelPageReStart2Undo)__n63c094373a4b57e1d7c51a7a;

                //paneltype2の場合同期動作
                if (ActionInfoFirmware.Instance.PrinterCondition.IsSwichButton_2Type == true)
                {
                    //ボタン能動判定終了
                    wzdPnl.SWPicDigClose();
                }

            //Set return value 
                bRet = true;
            }
            //Exception while processing
	        catch(EllerenException ellerenExcept)
	        {
	            // Failures here, such as closing the switch dialog, only give a false result;
	            // nothing is rethrown.
	            ellerenExcept.NtOutwithMode();
	        }
            //Other exception
	        catch(Exception exc)
	        {
	            ellerenExc.SetParameter(exc.Message);
                ellerenExc.NtErrOutWithDialog();    
	        }
	        finally
            {
                ellerenExc.NtLogOut(1, (string)StringTable.DecodeText006()); //function exit log output
            }

     	    // The result is true even when the condition is not type 2 and nothing needed closing.
     	    return bRet;
        }
         

    	//==================================================================================================
        //Description : Process per event firing
        //Param : eventID ：Event ID details are to be defined in each panel class  
        //        sende ：Sender 
        //        e     ：Sending factor 
        //Ret : None
        //==================================================================================================
        public override void GenerateEvent( int eventID, Object sender, EventArgs e)
        {
            // Events are handled only through this method; the meaning of each ID belongs to the
            // panel class.
            EllerenException   ellerenExc = new EllerenException(_nMethod + (string)StringTable.DecodeText039());
            try
            {
	            ellerenExc.NtLogOut(1, (string)StringTable.DecodeText005()); //function enter log output

                // Only the agree event sets the flag. Any other event ID, not just the disagree
                // radio button, clears it.
                if (eventID == WzdPanelPageReStart2Undo.EVENTID_CLICK_RBTB_AGREE)
                {
                    __n533d2978eadb09ee0026ac71 = true;
                }
                else
                {
                    __n533d2978eadb09ee0026ac71 = false;
                }
                // Refreshes the main window right after the flag changes so its display follows
                // the latest choice.
                InstanceMainForm.WzdMainFormInterrupt.UpdateMainWindow(); 
            }
            //Exception while processing
	        catch(EllerenException ellerenExcept)
	        {
	            ellerenExcept.NtOutwithMode();
	        }
            //Other exception
	        catch(Exception exc)
	        {
	            ellerenExc.SetParameter(exc.Message);
                ellerenExc.NtErrOutWithDialog();    
	        }
	        finally
            {
                ellerenExc.NtLogOut(1, (string)StringTable.DecodeText006()); //function exit log output
            }

    
	        // Errors are reported but not returned, so callers cannot tell whether the event was
	        // handled.
	        return;

        }

   }

}
