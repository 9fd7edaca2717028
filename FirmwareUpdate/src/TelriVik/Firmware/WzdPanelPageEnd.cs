/*
 * A user control that shows a final wizard page: six message labels and four read-only text boxes,
 * all laid out by InitializeComponent. Callers push display text in through the public setters
 * after construction. Each label setter assigns its text directly, while each text-box setter
 * either fills its box or hides it when there is no value.
 */
using System;
using System.Windows.Forms;
namespace TelriVik.Firmware
{
    public partial class WzdPanelPageEnd : UserControl
    {
        public WzdPanelPageEnd() 
        {
            // Must run before any setter, since every setter dereferences controls created here.
            InitializeComponent();
        }
        #region LocalizeFunction
        public void localizeLbPageMsg1(String textStr)
        {
            this.lb_page_msg1.Text = textStr;
        }
        public void localizeLbPageMsg2(String textStr)
        {
            this.lb_page_msg2.Text = textStr;
        }
        public void localizeLbPageMsg3(String textStr)
        {
            this.lb_page_msg3.Text = textStr;
        }
        public void localizeLbPageMsg4(String textStr)
        {
            this.lb_page_msg4.Text = textStr;
        }
        public void localizeLbPageMsg5(String textStr)
        {
            this.lb_page_msg5.Text = textStr;
        }
        public void localizeLbPageMsg6(String textStr)
        {
            this.lb_page_msg6.Text = textStr;
        }
        /// <summary>
        /// Only null hides the box; an empty string still shows an empty box. Hiding is one-way,
        /// because a later non-null call sets Text but never restores Visible.
        /// </summary>
        public void localizeTbxModelName(String textStr) 
        {
            if (textStr != null)
            {
                this.tbx_model_name.Text = textStr;
            }
            else 
            {
                this.tbx_model_name.Visible = false;
            }
        }
        public void localizeTbxFWVersion(String textStr) 
        {
            if (textStr != null)
            {
                this.tbx_FW_version.Text = textStr;
            }
            else
            {
                this.tbx_FW_version.Visible = false;
            }
        }
        /// <summary>
        /// Unlike the model and version setters, this hides on both null and "", so a blank path
        /// leaves no empty box behind.
        /// </summary>
        public void localizeTbxParamPath(String textStr) 
        {
            if (textStr != null && textStr != "")
            {
                this.tbx_setting_paramPath.Text = textStr;
            }
            else 
            {
                this.tbx_setting_paramPath.Visible = false;
            }
        }
        public void localizetbxSerialNumber(String textStr) 
        {
            if (textStr != null && textStr != "")
            {
                this.tbx_serialNumber.Text = textStr;
            }
            else 
            {
                this.tbx_serialNumber.Visible = false;
            }
        }

        /// <summary>
        /// The components container is released only on an explicit dispose; base.Dispose then
        /// handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
