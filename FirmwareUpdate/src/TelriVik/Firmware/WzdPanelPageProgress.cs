/*
 * Shows a wizard progress page whose texts, bar value and cancel button state are all set from
 * outside through its public methods. setWzdCtrlInstance must run before the user can click
 * cancel, because the click handler calls GenerateEvent on the stored controller. After a click
 * the button stays disabled until cancelbtnEnabled(true) is called again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;

namespace TelriVik.Firmware {
	/// <summary>
	/// 進捗パネルページ: two page messages, the action and detail labels, a 0-100 progress bar and a
	/// cancel button that reports EVENTID_CANCEL_CLICK to the controller.
	/// </summary>
	public class WzdPanelPageProgress : UserControl, IfWzdPanelPageEvent {
		public const int EVENTID_CANCEL_CLICK = 0;

		public void localizeLbPageMsg1(string textStr)
		{
			this.lbPageMsg1.Text = textStr;
		}

		public void localizeLbPageMsg2(string textStr)
		{
			this.lbPageMsg2.Text = textStr;
		}

		public void localizeLbAction(string textStr)
		{
			this.lbAction.Text = textStr;
		}

		public void localizeLbDetail(string textStr)
		{
			this.lbDetail.Text = textStr;
		}

		public void localizebtnCancel(string textStr)
		{
			this.btnCancel.Text = textStr;
		}

		public void cancelbtnEnabled(bool value)
		{
			this.btnCancel.Enabled = value;
		}

		public void cancelbtnVisible(bool value)
		{
			this.btnCancel.Visible = value;
		}

		public void setProgressValue(int value)
		{
			// The range is fixed at 0 to 100 in InitializeComponent, and ProgressBar.Value throws
			// ArgumentOutOfRangeException outside it, so a value such as 101 or -1 throws here.
			this.pbProgress.Value = value;
		}

		public void SetdefaultActive()
		{
			this.btnCancel.Focus();
		}

		public void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance)
		{
			this.wzdCtrl = wzdCtlInstance;
		}

		public WzdPanelPageProgress()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lbPageMsg1 = new Label();
			this.lbPageMsg2 = new Label();
			this.lbAction = new Label();
			this.lbDetail = new Label();
			this.pbProgress = new ProgressBar();
			this.btnCancel = new Button();
			this.SuspendLayout();

			this.lbPageMsg1.AutoSize = true;
			this.lbPageMsg1.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg1.Location = new Point(27, 27);
			this.lbPageMsg1.Name = "lbPageMsg1";
			this.lbPageMsg1.Text = "lbPageMsg1";

			this.lbPageMsg2.AutoSize = true;
			this.lbPageMsg2.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbPageMsg2.Location = new Point(27, 59);
			this.lbPageMsg2.Name = "lbPageMsg2";
			this.lbPageMsg2.Text = "lbPageMsg2";

			this.lbAction.AutoSize = true;
			this.lbAction.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbAction.Location = new Point(60, 171);
			this.lbAction.Name = "lbAction";
			this.lbAction.Text = "lbAction";

			this.lbDetail.AutoSize = true;
			this.lbDetail.Font = new Font("ＭＳ ゴシック", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lbDetail.Location = new Point(60, 202);
			this.lbDetail.Name = "lbDetail";
			this.lbDetail.Text = "lbDetail";

			this.pbProgress.Location = new Point(60, 228);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new Size(600, 26);
			this.pbProgress.Minimum = 0;
			this.pbProgress.Maximum = 100;

			this.btnCancel.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.btnCancel.Location = new Point(306, 271);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(111, 32);
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pbProgress);
			this.Controls.Add(this.lbDetail);
			this.Controls.Add(this.lbAction);
			this.Controls.Add(this.lbPageMsg2);
			this.Controls.Add(this.lbPageMsg1);
			this.Name = "WzdPanelPageProgress";
			this.Size = new System.Drawing.Size(724, 511);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Label lbPageMsg1;
		private Label lbPageMsg2;
		private Label lbAction;
		private Label lbDetail;
		private ProgressBar pbProgress;
		private Button btnCancel;

		AbWzdCtrl wzdCtrl;

		/// <summary>
		/// Disabled before the event is raised, so a second click cannot cancel twice.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
			this.cancelbtnEnabled(false);
			this.wzdCtrl.GenerateEvent(EVENTID_CANCEL_CLICK, sender, e);
		}
	}
}
