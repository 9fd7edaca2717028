/*
 * Sets the text of five of the page's seven labels after the designer layout is built; lbPageMsg3
 * and lbPageMsg5 keep their designer text.
 */
namespace TelriVik.Firmware
{
    using System.Windows.Forms; 
    
    public partial class WzdPanelPageSendFW : UserControl
    {
        public WzdPanelPageSendFW()
        { 
            // Builds the labels, so it must run before any setter below.
            this.InitializeComponent();
        }

        /// <summary>
        /// The setters map by position, not by label name: Msg1 sets lbPageCaption2, Msg2
        /// lbPageCaption1, Msg3 lbPageMsg4, Msg4 lbPageMsg2, Msg5 lbPageMsg1.
        /// </summary>
        public void localizeLbPageMsg1(string textStr)
        {
            this.lbPageCaption2.Text = textStr;  
        }

        public void localizeLbPageMsg2(string textStr)
        {
            this.lbPageCaption1.Text = textStr; 
        }

        public void localizeLbPageMsg3(string textStr)
        {
            this.lbPageMsg4.Text = textStr; 
        }

        public void localizeLbPageMsg4(string textStr)
        {
            this.lbPageMsg2.Text = textStr; 
        }

        public void localizeLbPageMsg5(string textStr)
        {
            this.lbPageMsg1.Text = textStr; 
        }
    }
}
