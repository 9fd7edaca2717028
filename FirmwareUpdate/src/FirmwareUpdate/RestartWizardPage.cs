/*
 * Builds one restart page of the firmware-update wizard on top of the base wizard control and
 * fills its WzdPanelPageReStart2 panel with localized text and a printer-specific image. The panel
 * is created and stored in __n63c094373a4b57e1d7c51a7a, and z and preProcessing later cast that
 * field back, so the panel must be created before either of them runs. Each method logs INF090 on
 * entry and INF091 in finally. Each returns true only when its whole body completes; any failure
 * is reported and turns into false.
 */
using System;
using System.Windows.Forms;
using SolmeBex;
using RenteLio;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using TelriVik.Firmware;
using System.Drawing;

namespace FirmwareUpdate
{
    class RestartWizardPage : AbWzdCtrl
    {
        /// <summary>
        /// Combined with a method name to label each method's EllerenException, for example
        /// "P0707P-preProcessing".
        /// </summary>
        private string _ClassName;

        public RestartWizardPage()
        {
            this._ClassName = "P0707P";
            this.__n3fa3454d96333fde8d620741 = 17;
            this.__nc5383d74e734367e19be43f8 = 16;
            this.__n616640bdbdbc96da3e7e3c80 = false;
            this.__n3d3349087c730588af439d31 = false;
            this.__n533d2978eadb09ee0026ac71 = true;
            this.__n401df8852b47f7aaf76f2d73 = true;
            this.__ndbc95e79fb9bd86347b16794 = false;
            this.__nb5da8e88f67daa8c2746bbdd = true;
            this.__ndfd7d29c05086126e73ea61d = true;
            this.__n9649ab416e87a58af2d1df7b = false;
            // The three captions are looked up once, here, so their text is fixed when the page is
            // built.
            this.__n3804750dd9dabb8f909b2f7a = PropLocalize.propLiteral.getString("buttonPrevCancel"); 
            this.__nbb0cd9a692cca395308cff9a = PropLocalize.propLiteral.getString("buttonNext"); 
            this.__nbd8140fadb68551617b361fe = PropLocalize.propLiteral.getString("buttonPrevRestart");
            this.__nbfe45deaec55893893ba27fa = true;
        }

        /// <summary>
        /// Creates the panel and keeps it in the base field that the other methods read. An
        /// EllerenException is handled through NtOutwithMode and the method returns false.
        /// </summary>
        protected override bool __n354f1a6f3a95332079c1475b()
        {
            bool lbln_ret = false;
            EllerenException aoEllerenException = new EllerenException(this._ClassName + "-" + "__n354f1a6f3a95332079c1475b");
            try
            {

                aoEllerenException.NtLogOut(1, "INF090");
                __n63c094373a4b57e1d7c51a7a = new WzdPanelPageReStart2();
                lbln_ret = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (System.Exception except)
            {
                // Failures other than EllerenException are wrapped into this page's exception so the
                // dialog and log name the method that failed.
                aoEllerenException.SetParameter(except.Message);
                aoEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                aoEllerenException.NtLogOut(1, "INF091");
            }
            return lbln_ret;
        }

        /// <summary>
        /// Fills all five message labels and the error-info button with the PrintStop texts and
        /// hides the note area.
        /// </summary>
        protected override bool z()
        {
            bool lbln_ret = false;
            WzdPanelPageReStart2 pWzdPanel = null;
            EllerenException aoEllerenException = new EllerenException(this._ClassName + "-" + "z");
            try
            {

                aoEllerenException.NtLogOut(1, "INF090");
                // If the panel was never created, this cast yields null and the next call throws.
                // The general catch then shows the error dialog and the method returns false.
                pWzdPanel = (WzdPanelPageReStart2)this.__n63c094373a4b57e1d7c51a7a;
                pWzdPanel.localizeLbPageMsg1(PropLocalize.propLiteral.getString("PrintStop_txt0"));
                pWzdPanel.localizeLbPageMsg2(PropLocalize.propLiteral.getString("PrintStop_txt1"));
                pWzdPanel.localizeLbPageMsg3(PropLocalize.propLiteral.getString("PrintStop_txt2"));
                pWzdPanel.localizeLbPageMsg4(PropLocalize.propLiteral.getString("PrintStop_txt3"));
                pWzdPanel.localizeLbPageMsg5(PropLocalize.propLiteral.getString("PrintStop_txt4"));
                pWzdPanel.localizeBtnErrorInfo(PropLocalize.propLiteral.getString("ErrorInfo_btn"));
                pWzdPanel.NoteVisible(false);
                lbln_ret = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (System.Exception except)
            {
                aoEllerenException.SetParameter(except.Message);
                aoEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                aoEllerenException.NtLogOut(1, "INF091");
            }
            return lbln_ret;
        }

        /// <summary>
        /// Loads the image for the current printer condition and rewrites message labels 3 and 4
        /// with printer-specific text. Whatever z put in those two labels is replaced.
        /// </summary>
        public override bool preProcessing()
        {
            bool lbln_ret = false;
            WzdPanelPageReStart2 pWzdPanel = null;
            string imageKeyPower = null;
            string spotText = null;
            string spotText1 = null;
            EllerenException aoEllerenException = new EllerenException(this._ClassName + "-" + "preProcessing");
            try
            {

                aoEllerenException.NtLogOut(1, "INF090");
                pWzdPanel = (WzdPanelPageReStart2)this.__n63c094373a4b57e1d7c51a7a;
                // If the resource path cannot be loaded as a bitmap, the Bitmap constructor
                // throws, so neither label below is updated and false is returned.
                pWzdPanel.localizeImage1(new Bitmap(FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart2_ResFileKey1)));
                spotText = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitchtypeOFF);
                // Despite its name, imageKeyPower holds localized text for the power switch, not
                // an image.
                imageKeyPower = PropLocalize.propLiteral.getString(ActionInfoFirmware.Instance.PrinterCondition.localizeKeyPowerSwitch);
                spotText1 = PropLocalize.propLiteral.getString("PrintStop_txt3");
                // The power-switch text fills {0} in PrintStop_txt3. For example, "Press {0}."
                // with "the power button" gives "Press the power button.". A placeholder beyond
                // {0} makes string.Format throw, which is handled like any other failure.
                pWzdPanel.localizeLbPageMsg4(string.Format(spotText1, imageKeyPower));
                pWzdPanel.localizeLbPageMsg3(spotText);
                lbln_ret = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (System.Exception except)
            {
                aoEllerenException.SetParameter(except.Message);
                aoEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                aoEllerenException.NtLogOut(1, "INF091");
            }
            return lbln_ret;
        }

        /// <summary>
        /// Has no work beyond the entry and exit logging, so it returns true unless the logging
        /// itself throws.
        /// </summary>
        public override bool postProcessing()
        {
            bool lbln_ret = false;
            EllerenException aoEllerenException = new EllerenException(this._ClassName + "-" + "postProcessing");
            try
            {

                aoEllerenException.NtLogOut(1, "INF090");
                lbln_ret = true;
            }
            catch (EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (System.Exception except)
            {
                aoEllerenException.SetParameter(except.Message);
                aoEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                aoEllerenException.NtLogOut(1, "INF091");
            }
            return lbln_ret;
        }
    }
}
