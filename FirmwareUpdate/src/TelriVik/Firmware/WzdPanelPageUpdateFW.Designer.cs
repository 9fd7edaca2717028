using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Localize;

namespace TelriVik.Firmware
{
	public class WzdPanelPageUpdateFW : UserControl
	{
		string condition;
		Bitmap image1;
		AbWzdCtrl wzdCtrl;
		public static int EVENTID_CLICK_RBTB_NOTAGREE = 0;
		public static int EVENTID_CLICK_RBTB_AGREE = 1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnErrorInfo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbPageMsg3;
		private System.Windows.Forms.Label lbPageMsg1;
		private System.Windows.Forms.Label lbPageMsg2;
		private System.Windows.Forms.Label lbPageMsg4;
		private System.Windows.Forms.Label lbPageMsg5;
		private System.Windows.Forms.RadioButton rbtbAgree;
		private System.Windows.Forms.RadioButton rbtbNOAgree;
		private System.Windows.Forms.Label lbPageMsg6;

		public WzdPanelPageUpdateFW()
		{
			condition = UiStringResFW.UiStr_NTHD_WRC_C05_C_001_condition;

			InitializeComponent();
		}
		public void localizeLbPageMsg1(string textStr)
		{
			lbPageMsg1.Text = textStr;
		}
		public void localizeLbPageMsg2(string textStr)
		{
			lbPageMsg4.Text = textStr;
		}
		public void localizeLbPageMsg3(string textStr)
		{
			lbPageMsg3.Text = textStr;
		}
		public void localizeLbPageMsg4(string textStr)
		{
			lbPageMsg5.Text = textStr;
		}
		public void localizeLbPageMsg5(string textStr)
		{
			lbPageMsg6.Text = textStr;
		}
		public void localizerbtnAgree(string textStr)
		{
			rbtbAgree.Text = textStr;
		}
		public void localizerbtnNOAgree(string textStr)
		{
			rbtbNOAgree.Text = textStr;
		}
		public void localizeBtnErrorInfo(string textStr)
		{
			btnErrorInfo.Text = textStr;
		}
		public void localizeImage1(Bitmap bmp)
		{
			image1 = bmp;
		}
		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawImage(image1, 0, 0, image1.Width, image1.Height);
		}
		public void ErrorInfoVisible(bool value)
		{
			btnErrorInfo.Visible = value;
		}
		private void btnErrorInfo_Click(object sender, System.EventArgs e)
		{

			string stmessage = null;
			string infoPageURLString = null;

			EllerenException wzdEllerenExcept = new EllerenException(
				condition + UiStringResFW.UiStr_NTHD_WRC_C05_6_003_ExceptionPageErr);

			//The Errorinfo.html is displayed on UpdateFirmware page.
			try
			{
				infoPageURLString = FileResourceCtrl.Instance.GetResFileNamePath(
					ActionInfoFirmware.Instance.PrinterCondition.ConfirmUpdate_ErrInfopage);
				Process.Start(infoPageURLString);
			}
			catch
			{
				stmessage = string.Format(UiStringResFW.UiStr_NTHD_WRC_C05_6_005_ExceptionPageErrStrFormat,
					infoPageURLString);

				wzdEllerenExcept.NtLogOut(1, stmessage);
				MessageBox.Show(PropLocalize.propMessage.getString(UiStringResFW.UiStr_NTHD_COM_005_MessageErrInfoFile),
					PropLocalize.propLiteral.getString(UiStringResFW.LtStrlnitMsgTitle),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			stmessage = string.Format(UiStringResFW.UiStr_NTHD_WRC_C05_6_004_ExceptionPageErrStr,
				infoPageURLString);

			wzdEllerenExcept.NtLogOut(1, stmessage);
		}
		public void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance)
		{
			this.wzdCtrl = wzdCtlInstance;
		}
		private void rbtbAgree_CheckedChanged(object sender, System.EventArgs e)
		{
			wzdCtrl.GenerateEvent(EVENTID_CLICK_RBTB_AGREE,sender, e);
		}

		private void rbtbNOAgree_CheckedChanged(object sender, System.EventArgs e)
		{
			wzdCtrl.GenerateEvent(EVENTID_CLICK_RBTB_NOTAGREE, sender, e);
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.btnErrorInfo = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lbPageMsg3 = new System.Windows.Forms.Label();
			this.lbPageMsg1 = new System.Windows.Forms.Label();
			this.lbPageMsg2 = new System.Windows.Forms.Label();
			this.lbPageMsg4 = new System.Windows.Forms.Label();
			this.lbPageMsg5 = new System.Windows.Forms.Label();
			this.rbtbAgree = new System.Windows.Forms.RadioButton();
			this.rbtbNOAgree = new System.Windows.Forms.RadioButton();
			this.lbPageMsg6 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnErrorInfo
			// 
			this.btnErrorInfo.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.btnErrorInfo.Location = new System.Drawing.Point(594, 349);
			this.btnErrorInfo.Name = "btnErrorInfo";
			this.btnErrorInfo.Size = new System.Drawing.Size(117, 34);
			this.btnErrorInfo.TabIndex = 11;
			this.btnErrorInfo.Text = "btnErrorInfo";
			this.btnErrorInfo.UseVisualStyleBackColor = true;
			this.btnErrorInfo.Click += new System.EventHandler(this.btnErrorInfo_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(235, 169);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(281, 69);
			this.pictureBox1.TabIndex = 36;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// lbPageMsg3
			// 
			this.lbPageMsg3.AutoSize = true;
			this.lbPageMsg3.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg3.Location = new System.Drawing.Point(109, 113);
			this.lbPageMsg3.Name = "lbPageMsg3";
			this.lbPageMsg3.Size = new System.Drawing.Size(86, 16);
			this.lbPageMsg3.TabIndex = 4;
			this.lbPageMsg3.Text = "lbPageMsg3";
			// 
			// lbPageMsg1
			// 
			this.lbPageMsg1.AutoSize = true;
			this.lbPageMsg1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg1.Location = new System.Drawing.Point(39, 33);
			this.lbPageMsg1.Name = "lbPageMsg1";
			this.lbPageMsg1.Size = new System.Drawing.Size(86, 16);
			this.lbPageMsg1.TabIndex = 1;
			this.lbPageMsg1.Text = "lbPageMsg1";
			// 
			// lbPageMsg2
			// 
			this.lbPageMsg2.AutoSize = true;
			this.lbPageMsg2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg2.Location = new System.Drawing.Point(84, 113);
			this.lbPageMsg2.Name = "lbPageMsg2";
			this.lbPageMsg2.Size = new System.Drawing.Size(19, 16);
			this.lbPageMsg2.TabIndex = 3;
			this.lbPageMsg2.Text = "lbPageMsg3";
			// 
			// lbPageMsg4
			// 
			this.lbPageMsg4.AutoSize = true;
			this.lbPageMsg4.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg4.Location = new System.Drawing.Point(73, 88);
			this.lbPageMsg4.Name = "lbPageMsg4";
			this.lbPageMsg4.Size = new System.Drawing.Size(86, 16);
			this.lbPageMsg4.TabIndex = 2;
			this.lbPageMsg4.Text = "lbPageMsg4";
			// 
			// lbPageMsg5
			// 
			this.lbPageMsg5.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg5.Location = new System.Drawing.Point(80, 268);
			this.lbPageMsg5.Name = "lbPageMsg5";
			this.lbPageMsg5.Size = new System.Drawing.Size(603, 50);
			this.lbPageMsg5.TabIndex = 37;
			this.lbPageMsg5.Text = "lbPageMsg5";
			// 
			// rbtbAgree
			// 
			this.rbtbAgree.AutoSize = true;
			this.rbtbAgree.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.rbtbAgree.Location = new System.Drawing.Point(87, 408);
			this.rbtbAgree.Name = "rbtbAgree";
			this.rbtbAgree.Size = new System.Drawing.Size(93, 20);
			this.rbtbAgree.TabIndex = 38;
			this.rbtbAgree.Text = "rbtbAgree";
			this.rbtbAgree.UseVisualStyleBackColor = true;
			this.rbtbAgree.CheckedChanged += new System.EventHandler(this.rbtbAgree_CheckedChanged);
			// 
			// rbtbNOAgree
			// 
			this.rbtbNOAgree.AutoSize = true;
			this.rbtbNOAgree.Checked = true;
			this.rbtbNOAgree.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.rbtbNOAgree.Location = new System.Drawing.Point(288, 408);
			this.rbtbNOAgree.Name = "rbtbNOAgree";
			this.rbtbNOAgree.Size = new System.Drawing.Size(114, 20);
			this.rbtbNOAgree.TabIndex = 39;
			this.rbtbNOAgree.TabStop = true;
			this.rbtbNOAgree.Text = "rbtbNOAgree";
			this.rbtbNOAgree.UseVisualStyleBackColor = true;
			this.rbtbNOAgree.CheckedChanged += new System.EventHandler(this.rbtbNOAgree_CheckedChanged);
			// 
			// lbPageMsg6
			// 
			this.lbPageMsg6.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lbPageMsg6.Location = new System.Drawing.Point(80, 339);
			this.lbPageMsg6.Name = "lbPageMsg6";
			this.lbPageMsg6.Size = new System.Drawing.Size(500, 53);
			this.lbPageMsg6.TabIndex = 40;
			this.lbPageMsg6.Text = "lbPageMsg6";
			// 
			// WzdPanelPageUpdateFW
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lbPageMsg6);
			this.Controls.Add(this.rbtbNOAgree);
			this.Controls.Add(this.rbtbAgree);
			this.Controls.Add(this.lbPageMsg5);
			this.Controls.Add(this.btnErrorInfo);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lbPageMsg3);
			this.Controls.Add(this.lbPageMsg2);
			this.Controls.Add(this.lbPageMsg4);
			this.Controls.Add(this.lbPageMsg1);
			this.Name = "WzdPanelPageUpdateFW";
			this.Size = new System.Drawing.Size(724, 511);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
