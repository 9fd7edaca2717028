/*
 * Reads and writes three groups of settings through NtComDllCtrl and reports success as a bool.
 * The workstation group is PropResource.propCopyCat, the printer group is propRipPrn and the
 * cutter group is propRipCut. Each method seeds an ID/KEY pair from AbComConst, lets
 * CodeCtrl.CreateCodeNumber rework that pair by ref for its group, calls one NtComDllCtrl routine
 * and compares the result with NT_SUCCESS. Setup methods copy the call's StringBuilder results
 * into the shared PropResource objects, and Save methods send those shared values back, so a Save
 * writes whatever the shared object holds at that moment. Errors are reported inside each method
 * and not rethrown, so callers learn of a failure only through a false return.
 */
using System;
using System.Text;
using Microsoft.Win32;
using RenteLio.ComConst;
using RenteLio.Code;
using RenteLio.NtComDll;
using RenteLio.EllerenExcept;
using RenteLio.NtComFunc;

namespace RenteLio.Properties.Resource
{
	/// <summary>
	/// DLL ÃÝ×Ø(PropResourceIO)¸
	////----|----1----|----2----|----3----|----4----|----5----|----6----|----7----|----8----|
    /// </summary>
    public class PropResourceIO
    {
        //
        // Ø¸¸Ñ×ÉÞ(P)
        //
        private readonly String faCPC = EllerenException.CLASS_TITLE + "PropResourceIO.";
		//
		// Ø¸Ö°ÌßÒÝÄØé³Ù¸(M) 
		//
		/// <summary>
		/// WinInfo¾ÝÄÎ×²ÝÄÞ¾ØÆÊÓÝ
		//// ܰ¯¼ÞÝÈ·²Ý¡:
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
 		public bool CheckWinInfo()
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_G;
			// The G/H seed pair goes with NT_SEC_KEY_CREATE_WIN here and in every workstation
			// method of this class, so all workstation calls start CreateCodeNumber from the same
			// inputs.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_H;
			int size		  = AbComConst.RES_MAX_SIZE;
			//
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"CheckWinInfo()");
            // ret becomes true only when IsWinInfo returns NT_SUCCESS; any other code, and any
            // exception of either kind, leaves it false.
            try {
				// The start line is logged inside the try, so an exception raised while logging
				// reaches the general catch below and is shown through myException.
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_CHECK_WIN_INFO_START);
	            //
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_WIN,
					ref dummyID,
					ref dummyKEY);
             	//
             	// WinInfo¾ÝÄÎ×²ÝÄÞ¾ØÆÊÓÝ
             	//
                if (NtComDllCtrl.IsWinInfo(dummyID, dummyKEY)
                	!= AbComConst.NT_SUCCESS)
                {
                    //
                    // S.UÚ
                    //
                    ret = false;
                }
                else
                {
                    //
                    // .UÚ
                    //
                    ret = true;
                }
			}
			catch (EllerenException e)
			{
				// Exceptions raised as EllerenException already carry their output mode, so they are
				// handed back to be written in that mode rather than reworded here.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Only the Message of an exception that is not an EllerenException is handed to
				// myException before the dialog is shown; its type is not passed on.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// Runs on success, after a reported failure and after an unexpected exception
				// alike. PadLeft(20) right-aligns the end message in 20 characters: a 12-character
				// message gets 8 leading spaces, while a message of 20 or more characters is left
				// as it is.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_CHECK_WIN_INFO_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}
		/// <summary>
		/// EllerenEnvInfo¾ÝÄÎ×²ÝÄÞ¾ØÆÊÓÝ
		//// ܰ¯¼ÞÝÈ·²Ý¡:
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
 		public bool CheckEllerenEnvInfo()
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_G;
			// Same seed pair and create constant as CheckWinInfo; the two checks differ only in
			// calling IsEllerenEnvInfo instead of IsWinInfo and in their log messages.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_H;
			int size		  = AbComConst.RES_MAX_SIZE;
			//
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"CheckEllerenEnvInfo()");
            // A result other than NT_SUCCESS only sets ret to false; no exception is thrown for
            // it, so nothing beyond the start and end log lines records the failed check.
            try {
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_CHECK_ELLEREN_ENV_INFO_START);
	            //
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_WIN,
					ref dummyID,
					ref dummyKEY);
             	//
             	// EllerenEnvInfo¾ÝÄÎ×²ÝÄÞ¾ØÆÊÓÝ
             	//
				if (NtComDllCtrl.IsEllerenEnvInfo(dummyID, dummyKEY)
                	!= AbComConst.NT_SUCCESS)
                {
                    //
                    // S.UÚ
                    //
                    ret = false;
                }
                else
                {
                    //
                    // .UÚ
                    //
                    ret = true;
                }
			}
			catch (EllerenException e)
			{
				// This catch handles EllerenException raised by the helpers, which are output in
				// their own mode.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// An unexpected exception ends in a dialog and a false return, as in CheckWinInfo.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// The end line is written for every outcome, padded to width 20 like the other
				// methods.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_CHECK_ELLEREN_ENV_INFO_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}
		//
		///////////////////////////////////////////////////////////////////////////////////
		////
		//// ÊÞ²ÝÎ(Setup)¸ÄÞ²
		//// ܴ°ÄÞÃÏ½Ø:´°ÄÞÃÏ½ØÝÄÉÁÞÝÊÞ²ÝÎÄÞ²
		////
		///////////////////////////////////////////////////////////////////////////////////
		//
		/// <summary>
		/// ÃÞ½¸É¤·¼¯¡ÊÞ²ÝÎÄÞ²
		//// ܰ¯¼ÞÝÈ·²Ý¡:
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
		public bool SetupPropCopyCat()
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_G;
			// Workstation pair, replaced by CreateCodeNumber before GetEllerenEnvInfo is called.
			// Reading with a different pair than SavePropCopyCat uses would not address the same
			// stored data.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_H;
			// RES_MAX_SIZE becomes the starting capacity of each of the eleven buffers that
			// GetEllerenEnvInfo fills.
			int size		  = AbComConst.RES_MAX_SIZE;
            // ret turns true only after every propCopyCat field below has been assigned, so true
            // means all eleven values came from one successful read.
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"SetupPropCopyCat()");
            try {
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_SETUP_PROP_COPY_CAT_START);
				//
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_WIN,
					ref dummyID,
					ref dummyKEY);
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				//
				System.Text.StringBuilder dummyAUTH_MODE = new System.Text.StringBuilder(size);
				// All eleven buffers are StringBuilder, so if the argument order passed to
				// GetEllerenEnvInfo were swapped, the compiler would not notice and values would
				// land in the wrong fields.
				System.Text.StringBuilder dummyEXPIRY_DATE = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyPRODUCT_NO = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyRIP_VERSION = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyAUTH_DATE = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummySERIAL_KEY = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyPC_ID = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyCANCEL_KEY = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyLOCALE_ID = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyUSAGE_DATE = new System.Text.StringBuilder(size);
				// SavePropCopyCat later sends these same eleven values back, in this same order.
				System.Text.StringBuilder dummyFORMAT_VERSION = new System.Text.StringBuilder(size);
             	//
             	// EllerenEnvInfo¾ÝÄÎ¾²ÝÄÞ¾ØÆÊÓÝ
             	//
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				//
					if (NtComDllCtrl.GetEllerenEnvInfo(dummyID,
					    	dummyKEY,
							dummyAUTH_MODE,
				    		dummyEXPIRY_DATE,
				    		dummyPRODUCT_NO, 
				    		dummyRIP_VERSION, 
				    		dummyAUTH_DATE, 
				    		dummySERIAL_KEY, 
				    		dummyPC_ID, 
				    		dummyCANCEL_KEY, 
				    		dummyLOCALE_ID,  
				    		dummyUSAGE_DATE,
					    	dummyFORMAT_VERSION)
                	!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_GET_ELLEREN_ENV_INFO);
						// The exception is thrown inside this try block, so the EllerenException
						// catch below handles it. ret stays false and the shared values are not
						// updated.
						throw myException;
                }
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				// [PropResource]¼®ÝÃÞ°À²²ÏÞ°Ä
				PropResource.propCopyCat.propAuthMode = dummyAUTH_MODE.ToString();
				// Each buffer's text up to its current length, not its capacity, becomes a plain
				// string; propExpityDate is the property SavePropCopyCat reads back as the expiry
				// value.
				PropResource.propCopyCat.propExpityDate = dummyEXPIRY_DATE.ToString();
				PropResource.propCopyCat.propProductNo = dummyPRODUCT_NO.ToString();
				PropResource.propCopyCat.propRipVersion = dummyRIP_VERSION.ToString();
				PropResource.propCopyCat.propAuthDate = dummyAUTH_DATE.ToString();
				PropResource.propCopyCat.propSerialKey = dummySERIAL_KEY.ToString();
				PropResource.propCopyCat.propPcID = dummyPC_ID.ToString();
				PropResource.propCopyCat.propCancelKey = dummyCANCEL_KEY.ToString();
				PropResource.propCopyCat.propLocaleID = dummyLOCALE_ID.ToString();
				// The locale value is written to the log right after it is stored; it is the only
				// field of this group that is logged.
				myException.NtLogOut(1,dummyLOCALE_ID.ToString());
				PropResource.propCopyCat.propUsageDate = dummyUSAGE_DATE.ToString();
				PropResource.propCopyCat.propFormatVersion = dummyFORMAT_VERSION.ToString();
				// Reached only when the read succeeded and all eleven fields were copied.
				ret = true;
			}
			catch (EllerenException e)
			{
				// Besides EllerenException from helpers, this catch receives myException itself
				// from the failed-read branch, so NtOutwithMode writes
				// JP_C_FAILED_GET_ELLEREN_ENV_INFO in the OUT_MODE_ERROUT mode.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Reached only for exceptions that are not EllerenException, for example a
				// NullReferenceException if PropResource.propCopyCat is null.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// End line written for every outcome.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_SETUP_PROP_COPY_CAT_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}
		/// <summary>
		/// Ò²¼Þ®³¼¯¡ÊÞ²ÝÎÄÞ²
		//// ܰ¯¼ÞÝÈ·²Ý¡:PRINTER-ID±ÄÝÄÎÞÆÞ                
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
		public bool SetupPropRipPrn(string regkey)
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_C;
			// The printer group uses the C/D seed pair with NT_SEC_KEY_CREATE_PRN; SavePropRipPrn
			// uses the same pair and constant, so reads and writes of this group start from
			// matching values.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_D;
			// Capacity for all eight printer buffers.
			int size		  = AbComConst.RES_MAX_SIZE;
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"SetupPropRipPrn()");
            // regkey goes to GetPrnInfo as given, and the returned code alone decides whether
            // whatever entry it selects was read.
            try {
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_SETUP_PROP_RIP_PRN_START);
				//
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_PRN,
					ref dummyID,
					ref dummyKEY);
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				// XÌßÅ°ÄÞØÚ°½×°¼®Ý±ÄÞ²
				//
				System.Text.StringBuilder dummyPRODUCT_NO = new System.Text.StringBuilder(size);
				// Eight buffers rather than eleven: the printer group has no auth mode, expiry
				// date or usage date, so propRipPrn receives only these fields.
				System.Text.StringBuilder dummyRIP_VERSION = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyAUTH_DATE = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummySERIAL_KEY = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyPC_ID = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyCANCEL_KEY = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyLOCALE_ID = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyFORMAT_VERSION = new System.Text.StringBuilder(size);
				//
				// Printer-IdØÚ°½×°¼®Ý±ÄÞ²
				//
				////----|----1----|----2----|----3----|----4----|----5----|
			    if (NtComDllCtrl.GetPrnInfo(
 			    		dummyID,							// WinPC-ID×²ÁÞ³
 			    		dummyKEY,							// WinPC-KEY×²ÁÞ³
 						regkey,								// ÚÞ¼ÛÝÄ½ÄÞÌ§²Ý·ÀÞ
 			    		dummyPRODUCT_NO, 					// »²ÝÃÞ°ÀÞØÀ²ÊÞ²
 			    		dummyRIP_VERSION, 					// RIPÊÞ°¼®Ý
 			    		dummyAUTH_DATE, 					// ¾ØÆÊÓÝÃÞ°À
 			    		dummySERIAL_KEY, 					// °×²ÃÞÊ°
 			    		dummyPC_ID, 						// Pc-Id
 			    		dummyCANCEL_KEY, 					// ÝÍ»×Ù¾°
 			    		dummyLOCALE_ID,						// °DÞÆ-Id
 				    	dummyFORMAT_VERSION)				// ËÏÝÌÞÝÊÞ°¼®Ý
                	!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_GET_PRN_INFO);
						// This throw is handled by the EllerenException catch below; propRipPrn keeps
						// its earlier values.
						throw myException;
                }
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				// [PropResource]PRINTER-IdØÚ°½×°¼®Ý²²ÏÞ°Ä
				PropResource.propRipPrn.propProductNo = dummyPRODUCT_NO.ToString();
				// Copied only after GetPrnInfo returned NT_SUCCESS; SavePropRipPrn reads these
				// eight properties back.
				PropResource.propRipPrn.propRipVersion = dummyRIP_VERSION.ToString();
				PropResource.propRipPrn.propAuthDate = dummyAUTH_DATE.ToString();
				PropResource.propRipPrn.propSerialKey = dummySERIAL_KEY.ToString();
				PropResource.propRipPrn.propPcID = dummyPC_ID.ToString();
				PropResource.propRipPrn.propCancelKey = dummyCANCEL_KEY.ToString();
				PropResource.propRipPrn.propLocaleID = dummyLOCALE_ID.ToString();
				PropResource.propRipPrn.propFormatVersion = dummyFORMAT_VERSION.ToString();
				// true only once all eight printer fields have been copied.
				ret = true;
			}
			catch (EllerenException e)
			{
				// For the failed-read throw above, NtOutwithMode writes JP_C_FAILED_GET_PRN_INFO
				// in the OUT_MODE_ERROUT mode set just before it.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Other exceptions are shown in a dialog with their message, and the method
				// returns false.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// End line written for every outcome.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_SETUP_PROP_RIP_PRN_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}
		/// <summary>
		/// ¶¯¼Þ®³¼¯¡ÊÞ²ÝÎÄÞ²
		//// ܰ¯¼ÞÝÈ·²Ý¡:CUTTERÊÞ°¼®ÝÚÞ¼ÛÝÄ                
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
		public bool SetupPropRipCut(string regkey)
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_E;
			// The cutter group uses the E/F seed pair with NT_SEC_KEY_CREATE_CUT, the same pair
			// and constant SavePropRipCut uses.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_F;
			// Capacity for the two cutter output buffers.
			int size		  = AbComConst.RES_MAX_SIZE;
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"SetupPropRipCut()");
            // Unlike the printer methods, regkey does not go to the cutter call: it names a key
            // under REG_LOCAL_MACHINE whose REG_KEY_BINDIR value is read first into dummyDIR, and
            // that string is what GetCutInfo receives.
            try {
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_SETUP_PROP_RIP_CUT_START);
				//
	            // CUTTER-KEY¾ÝÄÎÊÞ°¼®ÝÖ°¼ÞÔÏ
	            //
				// ³ÝØ®³¼ÛÝÄÏÞÀÉÍÞÝÄÞ²
				//
				StringBuilder dummyDIR = new StringBuilder(
					AbComConst.REG_MAX_KEY_SIZE);
				//
		        if (NtComDllCtrl.GetSzEntry(
								AbComConst.REG_LOCAL_MACHINE,
								regkey,
								AbComConst.REG_KEY_BINDIR,
								dummyDIR)
								!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_GET_BINDIR);
						// A failed registry read ends the method before CreateCodeNumber or
						// GetCutInfo runs, so propRipCut is unchanged and false is returned.
						throw myException;
                }
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_CUT,
					ref dummyID,
					ref dummyKEY);
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				// XÌßÅ°ÄÞØÚ°½×°¼®Ý±ÄÞ²
				System.Text.StringBuilder dummyCANCEL_KEY = new System.Text.StringBuilder(size);
				// The cutter group has only two values, so only two buffers are filled.
				System.Text.StringBuilder dummyFORMAT_VERSION  = new System.Text.StringBuilder(size);
				// Cutter-IdØÚ°½×°¼®Ý±ÄÞ²
				//
				////----|----1----|----2----|----3----|----4----|----5----|
			    if (NtComDllCtrl.GetCutInfo(
 			    		dummyID,							// WinPC-ID×²ÁÞ³
 			    		dummyKEY,							// WinPC-KEY×²ÁÞ³
 						dummyDIR.ToString(),				// KEY²ÝÄÞÚÞ¼ÛÝÄ½ÄÞÌ§²Ý·ÀÞ
 			    		dummyCANCEL_KEY, 					// Cutter-Id
 				    	dummyFORMAT_VERSION)				// ËÏÝÌÞÝÊÞ°¼®Ý
                	!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_GET_CUT_INFO);
						throw myException;
                }
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				// [PropResource]Cutter-IdØÚ°½×°¼®Ý²²ÏÞ°Ä
				PropResource.propRipCut.propCancelKey = dummyCANCEL_KEY.ToString();
				// Both cutter fields are replaced together, and only after GetCutInfo succeeded.
				PropResource.propRipCut.propFormatVersion = dummyFORMAT_VERSION.ToString();
				// true only after both fields are copied.
				ret = true;
			}
			catch (EllerenException e)
			{
				// Receives either throw above, each carrying its own message:
				// JP_C_FAILED_GET_BINDIR for the registry step or JP_C_FAILED_GET_CUT_INFO for the
				// cutter read.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Other exceptions are shown in a dialog with their message, and the method
				// returns false.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// End line written for every outcome.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_SETUP_PROP_RIP_CUT_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}
		//
		///////////////////////////////////////////////////////////////////////////////////
		////
		//// ±¯ÀÀ°Ý(Save)¸ÄÞ²
		//// ܴ°ÄÞÃÏ½Ø:´°ÄÞÃÏ½ØÝÄÉÁÞÝ±¯ÀÀ°ÝÄÞ²
		////
		///////////////////////////////////////////////////////////////////////////////////
		//
		/// <summary>
		/// ÃÞ½¸É¤·¼¯¡±¯ÀÀ°ÝÄÞ²
		//// ܰ¯¼ÞÝÈ·²Ý¡:
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
		public bool SavePropCopyCat()
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_G;
			// Same G/H pair and NT_SEC_KEY_CREATE_WIN as SetupPropCopyCat; no buffer size is
			// needed here because values go out as strings.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_H;
            // ret turns true only after SetEllerenEnvInfo returns NT_SUCCESS.
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"SavePropCopyCat()");
            try {
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_SAVE_PROP_COPY_CAT_START);
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_WIN,
					ref dummyID,
					ref dummyKEY);
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				//
				string dummyAUTH_MODE = PropResource.propCopyCat.propAuthMode;
				// Values are taken from propCopyCat at call time, so this writes whatever the
				// shared object holds, whether filled by SetupPropCopyCat, by
				// SetupPropCopyCatinWinIni or changed elsewhere; a null property is passed on as
				// null.
				string dummyEXPIRY_DATE = PropResource.propCopyCat.propExpityDate;
				// Values are passed to SetEllerenEnvInfo as strings in the same order used for
				// reading.
				string dummyPRODUCT_NO = PropResource.propCopyCat.propProductNo;
				string dummyRIP_VERSION = PropResource.propCopyCat.propRipVersion;
				string dummyAUTH_DATE = PropResource.propCopyCat.propAuthDate;
				string dummySERIAL_KEY = PropResource.propCopyCat.propSerialKey;
				string dummyPC_ID = PropResource.propCopyCat.propPcID;
				string dummyCANCEL_KEY = PropResource.propCopyCat.propCancelKey;
				string dummyLOCALE_ID = PropResource.propCopyCat.propLocaleID;
				string dummyUSAGE_DATE = PropResource.propCopyCat.propUsageDate;
				string dummyFORMAT_VERSION = PropResource.propCopyCat.propFormatVersion;
             	//
             	// EllerenEnvInfo¾ÝÄÎ¾²ÝÄÞØ¾ØÆÊÓÝ
             	//
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				//
			    	if (NtComDllCtrl.SetEllerenEnvInfo(
 			    		dummyID,							// WinPC-ID×²ÁÞ³
 			    		dummyKEY,							// WinPC-KEY×²ÁÞ³
 						dummyAUTH_MODE,						// »²ÝÃÞ°ÀÞØÀ²ÊÞ²
 			    		dummyEXPIRY_DATE,					// ³×Ý¸Þ°»²ÝÃÞ°ÀÞØÀ²ÊÞ²
 			    		dummyPRODUCT_NO, 					// »²ÝÃÞ°ÀÞØÀ²ÊÞ²
 			    		dummyRIP_VERSION, 					// RIPÊÞ°¼®Ý
 			    		dummyAUTH_DATE,						// ¾ØÆÊÓÝÃÞ°À
 			    		dummySERIAL_KEY, 					// °×²ÃÞÊ°
 			    		dummyPC_ID, 						// Pc-Id
 			    		dummyCANCEL_KEY, 					// ÝÍ»×Ù¾°
 			    		dummyLOCALE_ID,  					// °DÞÆ-Id
 			    		dummyUSAGE_DATE,					// ³×Þ°ÀÞØÀ²ÊÞ²
 				    	dummyFORMAT_VERSION)				// ËÏÝÌÞÝÊÞ°¼®Ý
                	!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_SET_ELLEREN_ENV_INFO);
						// Handled by the EllerenException catch below, so a failed write returns
						// false.
						throw myException;
                }
				// Nothing in PropResource changes here; the method only writes outward and reports
				// the result.
				ret = true;
			}
			catch (EllerenException e)
			{
				// e is either myException carrying JP_C_FAILED_SET_ELLEREN_ENV_INFO or an
				// EllerenException from a helper; each is output in its own mode.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Exceptions that are not EllerenException, including one from reading
				// PropResource.propCopyCat, are shown in a dialog with their message.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// End line written for every outcome.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_SAVE_PROP_COPY_CAT_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}
		/// <summary>
		/// Ò²¼Þ®³¼¯¡±¯ÀÀ°ÝÄÞ²
		//// ܰ¯¼ÞÝÈ·²Ý¡:PRINTER-ID±ÄÝÄÎÞÆÞ                
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
		public bool SavePropRipPrn(string regkey)
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_C;
			// C/D seed pair with NT_SEC_KEY_CREATE_PRN, matching SetupPropRipPrn.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_D;
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"SavePropRipPrn()");
            // regkey is passed straight to SetPrnInfo, as in SetupPropRipPrn, so the same key
            // should be used for both to read and write the same entry.
            try {
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_SAVE_PROP_RIP_PRN_START);
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_PRN,
					ref dummyID,
					ref dummyKEY);
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				// XÌßÅ°ÄÞØÚ°½×°¼®Ý±ÄÞ²
 				string dummyPRODUCT_NO = PropResource.propRipPrn.propProductNo;
 				// The eight printer values go out in the order SetPrnInfo takes them, which is
 				// also the order SetupPropRipPrn reads them in.
 				string dummyRIP_VERSION = PropResource.propRipPrn.propRipVersion;
 				string dummyAUTH_DATE = PropResource.propRipPrn.propAuthDate;
 				string dummySERIAL_KEY = PropResource.propRipPrn.propSerialKey;
 				string dummyPC_ID = PropResource.propRipPrn.propPcID;
 				string dummyCANCEL_KEY = PropResource.propRipPrn.propCancelKey;
 				string dummyLOCALE_ID = PropResource.propRipPrn.propLocaleID;
 				string dummyFORMAT_VERSION = PropResource.propRipPrn.propFormatVersion;
				//
				////----|----1----|----2----|----3----|----4----|----5----|
			    if (NtComDllCtrl.SetPrnInfo(
 			    		dummyID,							// WinPC-ID×²ÁÞ³
 			    		dummyKEY,							// WinPC-KEY×²ÁÞ³
						regkey,								// ÚÞ¼ÛÝÄ½ÄÞÌ§²Ý·ÀÞ
						dummyPRODUCT_NO,					// »²ÝÃÞ°ÀÞØÀ²ÊÞ²
						dummyRIP_VERSION,					// RIPÊÞ°¼®ÝÊÞ²
						dummyAUTH_DATE,						// ¾ØÆÊÓÝÃÞ°À
						dummySERIAL_KEY,					// °×²ÃÞÊ°
						dummyPC_ID,							// Pc-Id
						dummyCANCEL_KEY,					// ÝÍ»×Ù¾°
						dummyLOCALE_ID,						// °DÞÆ-Id
						dummyFORMAT_VERSION) 				// ËÏÝÌÞÝÊÞ°¼®Ý
                	!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_SET_PRN_INFO);
						// Lands in the EllerenException catch below, which writes
						// JP_C_FAILED_SET_PRN_INFO; the method then returns false.
						throw myException;
                }
				// Reached only when SetPrnInfo returned NT_SUCCESS.
				ret = true;
			}
			catch (EllerenException e)
			{
				// Outputs the exception in the mode it carries.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Other exceptions are shown in a dialog with their message.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// End line written for every outcome.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_SAVE_PROP_RIP_PRN_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}
		/// <summary>
		/// ¶¯¼Þ®³¼¯¡±¯ÀÀ°ÝÄÞ²
		//// ܰ¯¼ÞÝÈ·²Ý¡:CUTTERÊÞ°¼®ÝÚÞ¼ÛÝÄ                
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
		public bool SavePropRipCut(string regkey)
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_E;
			// E/F seed pair with NT_SEC_KEY_CREATE_CUT, matching SetupPropRipCut.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_F;
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"SavePropRipCut()");
            // As in SetupPropRipCut, the REG_KEY_BINDIR value under regkey, not regkey itself, is
            // what SetCutInfo receives, and it is looked up before CreateCodeNumber runs.
            try {
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_SAVE_PROP_RIP_CUT_START);
				//
	            // CUTTER-KEY¾ÝÄÎÊÞ°¼®ÝÖ°¼ÞÔÏ
	            //
				// ³ÝØ®³¼ÛÝÄÏÞÀÉÍÞÝÄÞ²
				//
				StringBuilder dummyDIR = new StringBuilder(
					AbComConst.REG_MAX_KEY_SIZE);
				//
				if (NtComDllCtrl.GetSzEntry(
								AbComConst.REG_LOCAL_MACHINE,
								regkey,
								AbComConst.REG_KEY_BINDIR,
								dummyDIR) 
								!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_GET_BINDIR);
						// A failed registry read ends the method here, so nothing is written and
						// false is returned.
						throw myException;
                }
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_CUT,
					ref dummyID,
					ref dummyKEY);
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				// XÌßÅ°ÄÞØÚ°½×°¼®Ý±ÄÞ²
 				string dummyCANCEL_KEY = PropResource.propRipCut.propCancelKey;
 				// Only propCancelKey and propFormatVersion are sent for the cutter group.
 				string dummyFORMAT_VERSION = PropResource.propRipCut.propFormatVersion;
				// Cutter-IdØÚ°½×°¼®Ý±ÄÞ²
				//
				////----|----1----|----2----|----3----|----4----|----5----|
			    if (NtComDllCtrl.SetCutInfo(
 			    		dummyID,							// WinPC-ID×²ÁÞ³
 			    		dummyKEY,							// WinPC-KEY×²ÁÞ³
						dummyDIR.ToString(),							// ÚÞ¼ÛÝÄ½ÄÞÌ§²Ý·ÀÞ
						dummyCANCEL_KEY,					// Cutter-Id
						dummyFORMAT_VERSION) 				// ËÏÝÌÞÝÊÞ°¼®Ý
                	!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_SET_CUT_INFO);
						// Handled by the EllerenException catch below, which writes
						// JP_C_FAILED_SET_CUT_INFO.
						throw myException;
                }
				// Reached only when SetCutInfo returned NT_SUCCESS.
				ret = true;
			}
			catch (EllerenException e)
			{
				// Receives JP_C_FAILED_GET_BINDIR or JP_C_FAILED_SET_CUT_INFO from the two throws
				// above, or an EllerenException from a helper.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Other exceptions are shown in a dialog with their message.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// End line written for every outcome.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_SAVE_PROP_RIP_CUT_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}		
		//
		///////////////////////////////////////////////////////////////////////////////////
		////
		//// ÃÞ½¿°×²·ÞÄÞ(public)¸ÄÞ²
		//// ܴ°ÄÞÃÏ½Ø:´°ÄÞÃÏ½ØÝÄÉÁÞÃÞ½¿°×²·ÞÄÞ
		////
		///////////////////////////////////////////////////////////////////////////////////
		//
		/// <summary>
		/// O/SÂ²¼Þ®³¼¯¡ÊÞ²ÝÎÄÞ²
		//// ܰ¯¼ÞÝÈ·²Ý¡:
		//// ܲØö°:
		/// </summary>
		/// <returns>
		//// ܱÄÞ:true:UÚ
		/// 	    false:ÙUÚ
		/// </returns>
		public bool SetupPropCopyCatinWinIni()
		{
			//
			//////////----|----1----|----2----|----3----|----4----| 
			//
			//
			// ÏÄ
			//
			int dummyID		  = AbComConst.NT_SEC_KEY_CODE_G;
			// Workstation pair, but the data comes from GetWinInfo rather than GetEllerenEnvInfo.
			// Both fill the same propCopyCat fields.
			int dummyKEY	  = AbComConst.NT_SEC_KEY_CODE_H;
			// Capacity for the eleven buffers GetWinInfo fills.
			int size		  = AbComConst.RES_MAX_SIZE;
			//
            bool ret = false;
            //
            EllerenException myException = new EllerenException(faCPC+"SetupPropCopyCatinWinIni()");
            // Same flow as SetupPropCopyCat, with GetWinInfo as the source and its own log and
            // error messages.
            try {
				myException.NtLogOut(1,"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ :" +
					PropResourceIOMsg.JP_C_SETUP_PROP_COPY_CAT_IN_WIN_INI_START);
	            //
	            // mXÌßÅ°ÄÞ¥ó¸×Ý(³ÝÞØ­)Í¯¼Þ
	            //
				CodeCtrl.CreateCodeNumber(
                    AbComConst.NT_SEC_KEY_CREATE_WIN,
					ref dummyID,
					ref dummyKEY);
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				//
				System.Text.StringBuilder dummyAUTH_MODE = new System.Text.StringBuilder(size);
				// Same eleven buffers in the same order as SetupPropCopyCat, so GetWinInfo must
				// take its arguments in that order too.
				System.Text.StringBuilder dummyEXPIRY_DATE = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyPRODUCT_NO = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyRIP_VERSION = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyAUTH_DATE = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummySERIAL_KEY = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyPC_ID = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyCANCEL_KEY = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyLOCALE_ID = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyUSAGE_DATE = new System.Text.StringBuilder(size);
				System.Text.StringBuilder dummyFORMAT_VERSION = new System.Text.StringBuilder(size);
             	//
             	// O/SÊÞ°¼®ÝÂ²¼Þ®³¼¯¡
             	//
			    if (NtComDllCtrl.GetWinInfo(
 			    		dummyID,							// WinPC-ID×²ÁÞ³
 			    		dummyKEY,							// WinPC-KEY×²ÁÞ³
 						dummyAUTH_MODE,						// »²ÝÃÞ°ÀÞØÀ²ÊÞ²
 			    		dummyEXPIRY_DATE,					// ³×Ý¸Þ°»²ÝÃÞ°ÀÞØÀ²ÊÞ²
 			    		dummyPRODUCT_NO, 					// »²ÝÃÞ°ÀÞØÀ²ÊÞ²
 			    		dummyRIP_VERSION, 					// RIPÊÞ°¼®Ý
 			    		dummyAUTH_DATE,						// ¾ØÆÊÓÝÃÞ°À
 			    		dummySERIAL_KEY, 					// °×²ÃÞÊ°
 			    		dummyPC_ID, 						// Pc-Id
 			    		dummyCANCEL_KEY, 					// ÝÍ»×Ù¾°
 			    		dummyLOCALE_ID,  					// °DÞÆ-Id
 			    		dummyUSAGE_DATE,					// ³×Þ°ÀÞØÀ²ÊÞ²
 				    	dummyFORMAT_VERSION)				// ËÏÝÌÞÝÊÞ°¼®Ý
                	!= AbComConst.NT_SUCCESS)
                {
					//
					////----|----1----|----2----|----3----|----4----|----5----|
					//
					myException.SetParameter(
						EllerenException.OUT_MODE_ERROUT,
						PropResourceIOMsg.JP_C_FAILED_GET_ELLEREN_INFO_IN_WIN_INI);
						// Caught below; JP_C_FAILED_GET_ELLEREN_INFO_IN_WIN_INI is output, and
						// propCopyCat keeps its earlier values.
						throw myException;
                }
				//
				////----|----1----|----2----|----3----|----4----|----5----|
				// [PropResource]¼®ÝÃÞ°À²²ÏÞ°Ä
				PropResource.propCopyCat.propAuthMode = dummyAUTH_MODE.ToString();
				// Overwrites the same propCopyCat fields that SetupPropCopyCat fills, so whichever
				// of the two ran last decides what SavePropCopyCat later writes.
				PropResource.propCopyCat.propExpityDate = dummyEXPIRY_DATE.ToString();
				PropResource.propCopyCat.propProductNo = dummyPRODUCT_NO.ToString();
				PropResource.propCopyCat.propRipVersion = dummyRIP_VERSION.ToString();
				PropResource.propCopyCat.propAuthDate = dummyAUTH_DATE.ToString();
				PropResource.propCopyCat.propSerialKey = dummySERIAL_KEY.ToString();
				PropResource.propCopyCat.propPcID = dummyPC_ID.ToString();
				PropResource.propCopyCat.propCancelKey = dummyCANCEL_KEY.ToString();
				PropResource.propCopyCat.propLocaleID = dummyLOCALE_ID.ToString();
				// The locale value is logged here as well, just after it is stored.
				myException.NtLogOut(1,dummyLOCALE_ID.ToString());
				PropResource.propCopyCat.propUsageDate = dummyUSAGE_DATE.ToString();
				PropResource.propCopyCat.propFormatVersion = dummyFORMAT_VERSION.ToString();
				// true only after all eleven fields are copied.
				ret = true;
			}
			catch (EllerenException e)
			{
				// Outputs myException or a helper's EllerenException in the mode it carries.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Other exceptions are shown in a dialog with their message, and the method
				// returns false.
				myException.SetParameter(e.Message);
				myException.NtErrOutWithDialog();
			}
			finally
			{
				// End line written for every outcome.
				myException.NtLogOut(1,
					"Æ¼¼ÝÄÎÞÆÞÁ¯·Ù¯¼Þ ¸" +
					PropResourceIOMsg.JP_C_SETUP_PROP_COPY_CAT_IN_WIN_INI_END.PadLeft(20));
			}
			//
			////----|----1----|----2----|----3----|----4----|----5----|
			//
			return ret;
		}
	}
}
