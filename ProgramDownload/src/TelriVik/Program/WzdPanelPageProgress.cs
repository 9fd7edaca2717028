/*
 * Shows download progress as a percentage bar with an action label, a detail label and a cancel
 * button that starts hidden. The controller drives it from outside: it sets the percentage and the
 * label text, and it shows and enables the button. It must pass its wizard control through
 * setWzdCtrlInstance so that a cancel click can be sent on as EVENTID_CANCEL_CLICK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RenteLio.ActionInfo;
using RenteLio.EllerenExcept;
using SolmeBex;

namespace TelriVik.Program
{
    /// <summary>
    /// Wizard page that shows download progress, with status labels and an optional cancel button.
    /// </summary>
    public class WzdPanelPageProgress : UserControl, IfWzdPanelPageEvent
    {
        public WzdPanelPageProgress()
        {
            InitializeComponent();
            // The fixed 0–100 range makes setProgressValue take a percentage.
            pbDownload.Minimum = 0;
            pbDownload.Maximum = 100;
            pbDownload.Value = 0;
         }

        public void setProgressValue( int value )
        {
            // Values outside 0–100 make ProgressBar throw ArgumentOutOfRangeException.
            pbDownload.Value = value;
        }
        /// <summary>
        /// lbAction and lbDetail are AutoSize, so longer text widens them to the right of their
        /// fixed left edges.
        /// </summary>
        public void localizeLbAction( string textStr )
        {
            lbAction.Text = textStr;
        }

        public void localizeLbDetail(string textStr)
        {
            lbDetail.Text = textStr;
        }

        public void localizebtnCancel(string textStr)
        {
            btnCancel.Text = textStr;
        }
        public void cancelbtnEnabled( bool value )
        {
            btnCancel.Enabled = value;
        }
        public void cancelbtnVisible(bool value)
        {
            btnCancel.Visible = value;
        }
        public void SetdefaultActive()
        {
           // The button starts hidden, and a hidden or disabled button cannot take focus.
           btnCancel.Focus();
        }
        /// <summary>
        /// The controller tells a cancel click apart by this ID, which the handler reads when the
        /// click happens.
        /// </summary>
        public static int EVENTID_CANCEL_CLICK = 0;
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button is disabled before the event is raised, so a repeated click cannot send
            // the cancel event twice.
            cancelbtnEnabled(false);
            // setWzdCtrlInstance must have been called first. Otherwise parentWzdPanel is null and
            // the click throws.
            parentWzdPanel.GenerateEvent(EVENTID_CANCEL_CLICK, sender, e );
        }
        /// <summary>
        /// The wizard control that receives the page's events. It stays null until
        /// setWzdCtrlInstance is called.
        /// </summary>
        private AbWzdCtrl parentWzdPanel;
        public void setWzdCtrlInstance( AbWzdCtrl wzdCtlInstance )
        {
            parentWzdPanel = wzdCtlInstance;
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.Label lbDetail;
        private System.Windows.Forms.Label lbAction;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cancel button is hidden and hooked to btnCancel_Click here, so cancelling is
        /// possible only after cancelbtnVisible(true).
        /// </summary>
        private void InitializeComponent()
        {
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.lbAction = new System.Windows.Forms.Label();
            this.lbDetail = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pbDownload
            // 
            this.pbDownload.Location = new System.Drawing.Point(94, 228);
            this.pbDownload.Name = (string)Wizard.StringDecoder.DecodeStringAt838();
            this.pbDownload.Size = new System.Drawing.Size(741, 26);
            this.pbDownload.TabIndex = 0;
            // 
            // lbAction
            // 
            this.lbAction.AutoSize = true;
            this.lbAction.Font = new System.Drawing.Font((string)Wizard.StringDecoder.DecodeStringAt4068(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAction.Location = new System.Drawing.Point(399, 171);
            this.lbAction.Name = (string)Wizard.StringDecoder.DecodeStringAt4634();
            this.lbAction.Size = new System.Drawing.Size(129, 16);
            this.lbAction.TabIndex = 2;
            this.lbAction.Text = (string)Wizard.StringDecoder.DecodeStringAt4170();
            // 
            // lbDetail
            // 
            this.lbDetail.AutoSize = true;
            this.lbDetail.Font = new System.Drawing.Font((string)Wizard.StringDecoder.DecodeStringAt4068(), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbDetail.Location = new System.Drawing.Point(92, 202);
            this.lbDetail.Name = (string)Wizard.StringDecoder.DecodeStringAt1162();
            this.lbDetail.Size = new System.Drawing.Size(55, 14);
            this.lbDetail.TabIndex = 3;
            this.lbDetail.Text = (string)Wizard.StringDecoder.DecodeStringAt1110();
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font((string)Wizard.StringDecoder.DecodeStringAt4068(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(408, 271);
            this.btnCancel.Name = (string)Wizard.StringDecoder.DecodeStringAt624();
            this.btnCancel.Size = new System.Drawing.Size(111, 32);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = (string)Wizard.StringDecoder.DecodeStringAt392();
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WzdPanelPageProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbDetail);
            this.Controls.Add(this.lbAction);
            this.Controls.Add(this.pbDownload);
            this.Name = (string)Wizard.StringDecoder.DecodeStringAt5336();
            this.Size = new System.Drawing.Size(926, 424);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
 }
