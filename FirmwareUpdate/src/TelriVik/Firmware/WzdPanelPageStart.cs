/*
 * A wizard page shows eleven message labels, stacked one under another, and a proxy-option link.
 * The localize setters fill in their text. A click on the link goes to the wizard controller as
 * event 1, so setWzdCtrlInstance must run before the page takes clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;

namespace TelriVik.Firmware {
	/// <summary>
	/// 最初のパネルページ: eleven page messages and the proxy option link, whose click reports
	/// EVENTID_CLICK_OPT_PROXY to the controller.
	/// </summary>
	public class WzdPanelPageStart : UserControl, IfWzdPanelPageEvent {
		/// <summary>
		/// Passed to the controller's GenerateEvent as the event id when the proxy link is clicked.
		/// </summary>
		public const int EVENTID_CLICK_OPT_PROXY = 1;

		public void localizeLbPageMsg1(string textStr)
		{
			this.lbPageMsg1.Text = textStr;
		}

		public void localizeLbPageMsg2(string textStr)
		{
			this.lbPageMsg2.Text = textStr;
		}

		public void localizeLbPageMsg3(string textStr)
		{
			this.lbPageMsg3.Text = textStr;
		}

		public void localizeLbPageMsg4(string textStr)
		{
			this.lbPageMsg4.Text = textStr;
		}

		public void localizeLbPageMsg5(string textStr)
		{
			this.lbPageMsg5.Text = textStr;
		}

		public void localizeLbPageMsg6(string textStr)
		{
			this.lbPageMsg6.Text = textStr;
		}

		public void localizeLbPageMsg7(string textStr)
		{
			this.lbPageMsg7.Text = textStr;
		}

		public void localizeLbPageMsg8(string textStr)
		{
			this.lbPageMsg8.Text = textStr;
		}

		public void localizeLbPageMsg9(string textStr)
		{
			this.lbPageMsg9.Text = textStr;
		}

		public void localizeLbPageMsg10(string textStr)
		{
			this.lbPageMsg10.Text = textStr;
		}

		public void localizeLbPageMsg11(string textStr)
		{
			this.lbPageMsg11.Text = textStr;
		}

		public void localizeLbOptProxy(string textStr)
		{
			this.lblnkOptProxy.Text = textStr;
		}

		public void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance)
		{
			this.wzdCtrl = wzdCtlInstance;
		}

		public WzdPanelPageStart()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Labels start at x=27, y=27 and sit 36 pixels apart, so message 11 lands at 27+10*36=387.
		/// Each shows its own name as text until a localize call replaces it.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbPageMsg1 = new Label();
			this.lbPageMsg2 = new Label();
			this.lbPageMsg3 = new Label();
			this.lbPageMsg4 = new Label();
			this.lbPageMsg5 = new Label();
			this.lbPageMsg6 = new Label();
			this.lbPageMsg7 = new Label();
			this.lbPageMsg8 = new Label();
			this.lbPageMsg9 = new Label();
			this.lbPageMsg10 = new Label();
			this.lbPageMsg11 = new Label();
			this.lblnkOptProxy = new LinkLabel();
			this.SuspendLayout();

			this.lbPageMsg1.AutoSize = true;
			this.lbPageMsg1.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg1.Location = new Point(27, 27);
			this.lbPageMsg1.Name = "lbPageMsg1";
			this.lbPageMsg1.Text = "lbPageMsg1";
			this.Controls.Add(this.lbPageMsg1);

			this.lbPageMsg2.AutoSize = true;
			this.lbPageMsg2.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg2.Location = new Point(27, 63);
			this.lbPageMsg2.Name = "lbPageMsg2";
			this.lbPageMsg2.Text = "lbPageMsg2";
			this.Controls.Add(this.lbPageMsg2);

			this.lbPageMsg3.AutoSize = true;
			this.lbPageMsg3.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg3.Location = new Point(27, 99);
			this.lbPageMsg3.Name = "lbPageMsg3";
			this.lbPageMsg3.Text = "lbPageMsg3";
			this.Controls.Add(this.lbPageMsg3);

			this.lbPageMsg4.AutoSize = true;
			this.lbPageMsg4.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg4.Location = new Point(27, 135);
			this.lbPageMsg4.Name = "lbPageMsg4";
			this.lbPageMsg4.Text = "lbPageMsg4";
			this.Controls.Add(this.lbPageMsg4);

			this.lbPageMsg5.AutoSize = true;
			this.lbPageMsg5.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg5.Location = new Point(27, 171);
			this.lbPageMsg5.Name = "lbPageMsg5";
			this.lbPageMsg5.Text = "lbPageMsg5";
			this.Controls.Add(this.lbPageMsg5);

			this.lbPageMsg6.AutoSize = true;
			this.lbPageMsg6.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg6.Location = new Point(27, 207);
			this.lbPageMsg6.Name = "lbPageMsg6";
			this.lbPageMsg6.Text = "lbPageMsg6";
			this.Controls.Add(this.lbPageMsg6);

			this.lbPageMsg7.AutoSize = true;
			this.lbPageMsg7.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg7.Location = new Point(27, 243);
			this.lbPageMsg7.Name = "lbPageMsg7";
			this.lbPageMsg7.Text = "lbPageMsg7";
			this.Controls.Add(this.lbPageMsg7);

			this.lbPageMsg8.AutoSize = true;
			this.lbPageMsg8.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg8.Location = new Point(27, 279);
			this.lbPageMsg8.Name = "lbPageMsg8";
			this.lbPageMsg8.Text = "lbPageMsg8";
			this.Controls.Add(this.lbPageMsg8);

			this.lbPageMsg9.AutoSize = true;
			this.lbPageMsg9.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg9.Location = new Point(27, 315);
			this.lbPageMsg9.Name = "lbPageMsg9";
			this.lbPageMsg9.Text = "lbPageMsg9";
			this.Controls.Add(this.lbPageMsg9);

			this.lbPageMsg10.AutoSize = true;
			this.lbPageMsg10.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg10.Location = new Point(27, 351);
			this.lbPageMsg10.Name = "lbPageMsg10";
			this.lbPageMsg10.Text = "lbPageMsg10";
			this.Controls.Add(this.lbPageMsg10);

			this.lbPageMsg11.AutoSize = true;
			this.lbPageMsg11.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg11.Location = new Point(27, 387);
			this.lbPageMsg11.Name = "lbPageMsg11";
			this.lbPageMsg11.Text = "lbPageMsg11";
			this.Controls.Add(this.lbPageMsg11);

			this.lblnkOptProxy.AutoSize = true;
			this.lblnkOptProxy.Font = new Font("ＭＳ ゴシック", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblnkOptProxy.Location = new Point(520, 470);
			this.lblnkOptProxy.Name = "lblnkOptProxy";
			this.lblnkOptProxy.TabStop = true;
			this.lblnkOptProxy.Text = "lblnkOptProxy";
			this.lblnkOptProxy.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblnkOptProxy_LinkClicked);
			this.Controls.Add(this.lblnkOptProxy);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WzdPanelPageStart";
			this.Size = new System.Drawing.Size(724, 511);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Label lbPageMsg1;
		private Label lbPageMsg2;
		private Label lbPageMsg3;
		private Label lbPageMsg4;
		private Label lbPageMsg5;
		private Label lbPageMsg6;
		private Label lbPageMsg7;
		private Label lbPageMsg8;
		private Label lbPageMsg9;
		private Label lbPageMsg10;
		private Label lbPageMsg11;
		private LinkLabel lblnkOptProxy;

		/// <summary>
		/// Stays null until setWzdCtrlInstance is called.
		/// </summary>
		AbWzdCtrl wzdCtrl;

		private void lblnkOptProxy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Passes on the link's own sender and event args unchanged.
			this.wzdCtrl.GenerateEvent(EVENTID_CLICK_OPT_PROXY, sender, e);
		}
	}
}
