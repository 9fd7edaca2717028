/*
 * A wizard page control that shows a read-only license in a rich text box with agree and not-agree
 * radio buttons. The host sets the captions and appends the license RTF through the localize
 * methods, and hands over the wizard controller. Each radio button's CheckedChanged forwards its
 * event ID and the sender to that controller. Not-agree starts checked, and this is set before its
 * handler is attached, so construction raises no event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenteLio;
using SolmeBex;

namespace TelriVik.Firmware {
	public class WzdPanelPageLicense : UserControl {
		public void localizeLbPageMsg1(string textStr)
		{
			this.lbPageMsg1.Text = textStr;
		}

		public void localizeRbtnAgree(string textStr)
		{
			this.rbtnAgree.Text = textStr;
		}

		public void localizeRbtnNotAgree(string textStr)
		{
			this.rbtnNotAgree.Text = textStr;
		}

		public void localizeRctbxLicense(string filenamePath)
		{
			// The file is read as code page 932 text and its content is inserted as RTF, so it
			// must hold RTF markup in that encoding.
			System.IO.StreamReader streamReader = new System.IO.StreamReader(filenamePath, System.Text.Encoding.GetEncoding(932));
			string licenseTxt = streamReader.ReadToEnd();

			streamReader.Close();
			// Moving the caret to the end makes SelectedRtf append, so each call adds to any text
			// already loaded rather than replacing it.
			this.rctbxLicense.SelectionStart = this.rctbxLicense.TextLength;
			this.rctbxLicense.SelectedRtf = licenseTxt;
		}

		public void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance)
		{
			this.wzdCtrl = wzdCtlInstance;
		}

		private IContainer components;

		/// <summary>
		/// When disposing explicitly, this frees the designer component container, then lets the
		/// base class release the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public WzdPanelPageLicense()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lbPageMsg1 = new Label();
			this.rctbxLicense = new RichTextBox();
			this.rbtnAgree = new RadioButton();
			this.rbtnNotAgree = new RadioButton();
			this.SuspendLayout();

			this.lbPageMsg1.AutoSize = true;
			this.lbPageMsg1.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg1.Location = new Point(27, 27);
			this.lbPageMsg1.Name = "lbPageMsg1";
			this.lbPageMsg1.Size = new Size(86, 16);
			this.lbPageMsg1.TabIndex = 1;
			this.lbPageMsg1.Text = "lbPageMsg1";

			this.rctbxLicense.BackColor = Color.White;
			this.rctbxLicense.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.rctbxLicense.Location = new Point(30, 49);
			this.rctbxLicense.Name = "rctbxLicense";
			this.rctbxLicense.ReadOnly = true;
			this.rctbxLicense.Size = new Size(668, 381);
			this.rctbxLicense.TabIndex = 4;
			this.rctbxLicense.Text = "";

			this.rbtnAgree.AutoSize = true;
			this.rbtnAgree.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.rbtnAgree.Location = new Point(178, 449);
			this.rbtnAgree.Name = "rbtnAgree";
			this.rbtnAgree.Size = new Size(93, 20);
			this.rbtnAgree.TabIndex = 2;
			this.rbtnAgree.Text = "rbtnAgree";
			this.rbtnAgree.UseVisualStyleBackColor = true;
			this.rbtnAgree.CheckedChanged += new EventHandler(this.rbtnAgree_CheckedChanged);

			this.rbtnNotAgree.AutoSize = true;
			this.rbtnNotAgree.Checked = true;
			this.rbtnNotAgree.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.rbtnNotAgree.Location = new Point(453, 449);
			this.rbtnNotAgree.Name = "rbtnNotAgree";
			this.rbtnNotAgree.Size = new Size(117, 20);
			this.rbtnNotAgree.TabIndex = 3;
			this.rbtnNotAgree.TabStop = true;
			this.rbtnNotAgree.Text = "rbtnNotAgree";
			this.rbtnNotAgree.UseVisualStyleBackColor = true;
			this.rbtnNotAgree.CheckedChanged += new EventHandler(this.rbtnNotAgree_CheckedChanged);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rbtnNotAgree);
			this.Controls.Add(this.rbtnAgree);
			this.Controls.Add(this.rctbxLicense);
			this.Controls.Add(this.lbPageMsg1);
			this.Name = "WzdPanelPageLicense";
			this.Size = new System.Drawing.Size(724, 511);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Label lbPageMsg1;
		private RichTextBox rctbxLicense;
		private RadioButton rbtnAgree;
		private RadioButton rbtnNotAgree;

		AbWzdCtrl wzdCtrl;
		/// <summary>
		/// Event IDs passed to GenerateEvent are 0 for the not-agree button and 1 for agree. The
		/// sender argument is the button whose state changed.
		/// </summary>
		public static int EVENTID_CLICK_RBTB_NOTAGREE = 0;
		public static int EVENTID_CLICK_RBTB_AGREE    = 1;

		/// <summary>
		/// CheckedChanged fires on both buttons when the choice flips, so the controller gets two
		/// events per change; wzdCtrl must be set first.
		/// </summary>
		private void rbtnAgree_CheckedChanged(object sender, EventArgs e) {
			this.wzdCtrl.GenerateEvent(EVENTID_CLICK_RBTB_AGREE, sender, e);
		}

		private void rbtnNotAgree_CheckedChanged(object sender, EventArgs e) {
			this.wzdCtrl.GenerateEvent(EVENTID_CLICK_RBTB_NOTAGREE, sender, e);
		}
	}
}
