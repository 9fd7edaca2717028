/*
 * Sets up a firmware-send wizard step that skips the start and confirm pages and goes from the
 * send page to the finish page. TryCreatePage creates the WzdPanelPageSendFW panel and stores it
 * in __nextpagectrl. LoadPageMessages and preProcessing cast that field back and set its labels,
 * so the panel must be created before either runs. Each method logs start and stop, returns false
 * on any exception, hands EllerenException to its own output and wraps any other exception's
 * message in a dialog.
 */
using System;
using System.Windows.Forms;
using RenteLio.Tspi;
using RenteLio.Xml.Jc.Conf;
using RenteLio.ExternalTools;
using RenteLio.ConfigMgmt.Wrapper;
using SolmeBex;
using RenteLio.Localize;
using RenteLio;
using SolmeBex.BIParameters;
using System.IO.Compression;
using RenteLio.EllerenExcept;
using System.Net.NetworkInformation;
using RenteLio.JcComFunction;
using RenteLio.JcComFunction.JcObjMgmt;
using RenteLio.Common;
using RenteLio.Constants;
using RenteLio.EllerenMessage;
using RenteLio.Xml.Jc;
using RenteLio.Network;
using System.IO.Ports;
using TelriVik.Firmware;
using uint32_t = System.UInt32;
using BOOL = System.Int32;

namespace FirmwareUpdate
{
	/// <summary>
	/// ウィザードのコントロールのファームウェア
	/// </summary>
	class FirmwareSendWizard : AbWzdCtrl
	{
        #region　定義
        /// <summary>
        /// Prefix for each method's log and error text; each method adds its own suffix.
        /// </summary>
        private string _className;                                  //クラス名

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public FirmwareSendWizard()
            : base()
        {
            // クラス名
            _className = (string)StringTable.StringAt3294Length44();
            // Wizard 12 with parent 11; the flags below turn off the start and confirm pages and
            // turn on the send and finish pages and all four buttons.
            this.__wizardId = 12;
            this.__parentWizardId = 11;
            this.__useConfirmPage = false;
            this.__useStartPage = false;
            this.__useSendPage = true;
            this.__useFinishPage = true;
            this.__showBackButton = true;
            this.__showNextButton = true;
            this.__showCancelButton = true;
            this.__showCloseButton = true;
            // Title, subtitle and description are looked up through the localizer once, at
            // construction.
            this.__wizardTitle = PropLocalize.propLiteral.getString((string)StringTable.DecodeText017());
            this.__wizardSubTitle = PropLocalize.propLiteral.getString((string)StringTable.DecodeText018());
            this.__wizardDescription = PropLocalize.propLiteral.getString((string)StringTable.DecodeText019());
            this.__localizeCheck = true;
        }
        #endregion

        #region ウィザードの流れの制御
		/// <summary>
		/// スタートページ判定
		/// </summary>
		/// <returns>true: 成功、false: 失敗</returns>
		protected override bool TryCreatePage()
		{
            bool result = false;

            // Every method builds this logger up front so the finally block can always log the
            // stop entry, even when the work fails.
            EllerenException exCheck = new EllerenException(_className + (string)StringTable.DecodeText015());

            try
            {
                exCheck.NtLogOut(1, CommConstants.FUNCSTART);

                // Later page methods read this field and cast it to WzdPanelPageSendFW, so it must
                // hold that type.
                this.__nextpagectrl = new WzdPanelPageSendFW();

                result = true;

            }
            catch (EllerenException ex)
            {
                // An EllerenException from the work reports itself; exCheck is used only for other
                // exception types.
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                exCheck.SetParameter(ex.Message);
                exCheck.NtErrOutWithDialog();
            }
            finally
            {
                exCheck.NtLogOut(1, CommConstants.FUNCSTOP);
            }
            return result;
		}

		/// <summary>
		/// 送信ページ判定
		/// </summary>
		/// <returns>true: 成功、false: 失敗</returns>
		protected override bool LoadPageMessages()
		{

            bool result = false;
            WzdPanelPageSendFW controlPanel = null;
            EllerenException exCheck = new EllerenException(_className + (string)StringTable.DecodeText009());

            try
            {
                exCheck.NtLogOut(1, CommConstants.FUNCSTART);

                // If TryCreatePage has not run, the field is null and the first label call throws
                // NullReferenceException; the general catch shows it in a dialog and the method
                // returns false.
                controlPanel = (WzdPanelPageSendFW)this.__nextpagectrl;

                controlPanel.localizeLbPageMsg1(PropLocalize.propLiteral.getString((string)StringTable.StringAt2868Length42()));
                // Message 2 gets only the base text here; preProcessing later replaces it with the
                // base text plus the transmit time.
                controlPanel.localizeLbPageMsg2(PropLocalize.propLiteral.getString((string)StringTable.DecodeText251()));
				controlPanel.localizeLbPageMsg3(PropLocalize.propLiteral.getString((string)StringTable.DecodeText252()));
                controlPanel.localizeLbPageMsg4(PropLocalize.propLiteral.getString((string)StringTable.StringAt4446Length34()));
                controlPanel.localizeLbPageMsg5(PropLocalize.propLiteral.getString((string)StringTable.StringAt3806Length34()));

                result = true;
                  
            }catch (EllerenException ex) {
                ex.NtOutwithMode();
            }catch (System.Exception ex) {
                exCheck.SetParameter(ex.Message);
                exCheck.NtErrOutWithDialog();
            }finally{
                exCheck.NtLogOut(1, CommConstants.FUNCSTOP);
            }

            return result;
		

        }
        
        public override bool preProcessing() {
            bool result = false;
            WzdPanelPageSendFW control = null;
            string msg1 = null;
            string msg2 = null;

            EllerenException exCheck = new EllerenException(_className + (string)StringTable.DecodeText007());
            try
            {
                exCheck.NtLogOut(1, CommConstants.FUNCSTART);

                control = (WzdPanelPageSendFW)this.__nextpagectrl;

                msg1 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText251());
                msg2 = PropLocalize.propLiteral.getString((string)StringTable.DecodeText074());
                // Message 2 is the base text followed by the second text, used as a format string
                // with the time in {0}. For example, base "A", format "B {0}" and time 30 give "AB
                // 30". If the format has no placeholder, the time is dropped; a malformed format
                // throws FormatException and the method returns false.
                control.localizeLbPageMsg2(msg1 + string.Format(msg2, ActionInfoFirmware.Instance.GetNewFWTransmitTime()));

                result = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                exCheck.SetParameter(ex.Message);
                exCheck.NtErrOutWithDialog();
            }
            finally
            {
                exCheck.NtLogOut(1, CommConstants.FUNCSTOP);
            }

            return result;
        }
        public override bool postProcessing()
        {
            bool result = false;
            EllerenException exCheck = new EllerenException(_className + (string)StringTable.DecodeText004());

            try
            {
                exCheck.NtLogOut(1, CommConstants.FUNCSTART);

               // Does no work besides logging, so it returns true unless the logging itself
               // throws.
               result = true;
            }
            catch (EllerenException ex)
            {
                ex.NtOutwithMode();
            }
            catch (System.Exception ex)
            {
                exCheck.SetParameter(ex.Message);
                exCheck.NtErrOutWithDialog();
            }
            finally
            {
                exCheck.NtLogOut(1, CommConstants.FUNCSTOP);
            }

            return result;
        }

        #endregion
    }
}
