/// <summary>
/// 重新启动引导　第１页
/// File Created: 2019/4/7
/// </summary>
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SolmeBex;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using System.Drawing;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 重新启动引导第1页面
    /// </summary>
    public class WzdPanelPageReStart1 : UserControl
    {
        // 自定义变量
        string pageNameStr;
        // BackgroundImage
        Bitmap BlankBackgroundImage;
        /// <summary>
        /// Passed to the PowerSwitch constructor each time PowerSwtinit runs, while
        /// BlankBackgroundImage is the one drawn by the picture box paint handler.
        /// </summary>
        Bitmap wzdBackgroundImage;

        /// <summary>
        /// Null until setWzdCtrlInstance is called; both radio button handlers call GenerateEvent
        /// on it.
        /// </summary>
        AbWzdCtrl wzdWndCtrl;

        /// <summary>
        /// The controller tells the two choices apart by these ids. They are public and writable,
        /// so changing them changes what GenerateEvent receives.
        /// </summary>
        public static int EVENTID_CLICK_RBTB_NOTAGREE = 0;
        public static int EVENTID_CLICK_RBTB_AGREE = 1;

        /// <summary>
        /// Holds the open power-switch window, or null when none is open; PowerSwtinit sets it, and
        /// btn_PowerSwitch_Click and SWPicDigClose close and clear it.
        /// </summary>
        PowerSwitch SWPic;
        /// <summary>
        /// 构造函数
        /// </summary>
        public WzdPanelPageReStart1()
        {
            // Prefix used for this page's log entries.
            pageNameStr = "WzdPanelPageReStart1";
            InitializeComponent();
        }
        /// <summary>
        /// 本地化提示页面通知文字
        /// </summary>
        /// <param name="textStr"></param>
        public void localizeLbPageMsg1(string textStr)
        {
            // The number in each localize method name does not match the control it sets. For
            // example, this one sets lb_PageMsg2, and localizeBtnErrorInfo sets btn_PowerSwitch.
            // Go by the body when wiring texts.
            lb_PageMsg2.Text = textStr;
        }
        public void localizeLbPageMsg2(string textStr)
        {
            lb_PageMsg1.Text = textStr;
        }
        public void localizeLbPageMsg3(string textStr)
        {
            lb_PageMsg6.Text = textStr;
        }
        public void localizeLbPageMsg4(string textStr)
        {
            lb_PageMsg5.Text = textStr;
        }
        /// <summary>
        /// lb_Dot_1 is the wide label under the error-information picture box, at 185,453.
        /// </summary>
        public void localizeLbPageMsg5(string textStr)
        {
            lb_Dot_1.Text = textStr;
        }
        public void localizeLbPageMsg6(string textStr)
        {
            lb_PageMsg4.Text = textStr;
        }
        public void localizeLbPageMsg7(string textStr)
        {
            lb_PageMsg3.Text = textStr;
        }
        public void localizeLbPageMsg8(string textStr)
        {
            lb_PageMsg9.Text = textStr;
        }
        public void localizeLbPageMsg9(string textStr)
        {
            lb_PageMsg7.Text = textStr;
        }
        /// <summary>
        /// lb_Dot_3 is the only text on this page drawn in bold.
        /// </summary>
        public void localizeLbPageMsg10(string textStr)
        {
            lb_Dot_3.Text = textStr;
        }
        public void localizerbtnAgree(string textStr)
        {
            rbtn_Agree.Text = textStr;
        }
        public void localizerbtnNOAgree(string textStr)
        {
            rbtn_NoAgree.Text = textStr;
        }
        public void localizeBtnErrorInfo(string textStr)
        {
            btn_PowerSwitch.Text = textStr;
        }
        /// <summary>
        /// The text set here becomes the caption of the button that opens the power-switch window,
        /// replacing its designer text red_Progress.
        /// </summary>
        public void localizeBtnPowerSwitch(string textStr)
        {
            lb_Dot_2.Text = textStr;
        }

        public void localizeImage1(Bitmap bmp)
        {
            this.BlankBackgroundImage = bmp;
        }

        /// <summary>
        /// Setting this does not rebuild a window that is already open; the next PowerSwtinit call,
        /// such as on the next click of lb_Dot_2, uses the new image.
        /// </summary>
        public void localizeImage2(Bitmap bmp)
        {
            this.wzdBackgroundImage = bmp;
        }

        /// <summary>
        /// 生成数字开关
        /// </summary>
        public void PowerSwtinit()
        {
            // Call localizeImage2 first, because the window is built from wzdBackgroundImage as it
            // stands at this call.
            this.SWPic = new PowerSwitch(this.wzdBackgroundImage);
        }
        /// <summary>
        ///  设定数字开关按钮是否显示
        /// </summary>
        public void PowerSwtVisible(bool value)
        {
            // lb_Dot_2 is the button that opens the power-switch window, so this hides or shows
            // that entry point.
            this.lb_Dot_2.Visible = value;
        }

        /// <summary>
        /// Attached to the Paint event of btn_ErrorInfo, a PictureBox of 211 by 62, so any part of
        /// a larger image falls outside the box and is not shown.
        /// </summary>
        private void wzdTopPanel_Paint(Object sender, PaintEventArgs arg)
        {
            Graphics g = arg.Graphics;
            // BlankBackgroundImage must be set through localizeImage1 before the picture box first
            // paints. The image is drawn at its own size from the top-left corner.
            g.DrawImage(BlankBackgroundImage, 0, 0, BlankBackgroundImage.Width, BlankBackgroundImage.Height);
        }



        public void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance)
        {
            this.wzdWndCtrl = wzdCtlInstance;
        }

        /// <summary>
        /// 打开故障显示界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ErrorInfo_Click(object sender, EventArgs e)
        {
            string strode1;
            string filepath = null;
            EllerenException m_log = new EllerenException(pageNameStr + "");
            try
            {
                // btn_PowerSwitch.Click leads here, not the picture box. The name from
                // ActionInfoFirmware.Instance.PrinterCondition.ReStart1_ErrInfopage is turned into
                // a file path, and Process.Start opens that file through the shell.
                filepath = FileResourceCtrl.Instance.GetResFileNamePath(ActionInfoFirmware.Instance.PrinterCondition.ReStart1_ErrInfopage);
                System.Diagnostics.Process.Start(filepath);
            }
            catch
            {
                // The bare catch treats a failure in the lookup and in the start alike: it logs
                // the path, which may still be null, shows a localized error box, and lets the
                // method go on.
                strode1 = string.Format("PanelPageReStart1 error:{0}", filepath);
                m_log.NtLogOut(1, strode1);
                MessageBox.Show(PropLocalize.propMessage.getString("ApplicationError"), PropLocalize.propLiteral.getString("ERRORMSG"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This log line runs after a failure too. If the path lookup threw, filepath is still
            // null and the message ends with an empty path.
            strode1 = string.Format("传开PDF文件 {0}", filepath);
            m_log.NtLogOut(1, strode1);
        }
        /// <summary>
        /// CheckedChanged fires when a radio button is checked and also when it is unchecked.
        /// Switching from one choice to the other therefore sends two events, one per button.
        /// setWzdCtrlInstance must be called before the user can click.
        /// </summary>
        private void rbtn_Agree_CheckedChanged(Object sender, EventArgs e)
        {
            wzdWndCtrl.GenerateEvent(EVENTID_CLICK_RBTB_AGREE, sender, e);
        }

        private void rbtn_NotAgree_CheckedChanged(Object sender, EventArgs e)
        {
            // By the two-event rule above, id 0 arrives both when this button becomes checked and
            // when it is cleared; the id alone does not tell which, so the sender's Checked state
            // has to be read.
            wzdWndCtrl.GenerateEvent(EVENTID_CLICK_RBTB_NOTAGREE, sender, e);
        }

        /// <summary>
        /// Attached to the Click of lb_Dot_2, a Button, not of btn_PowerSwitch. Any open window is
        /// closed and a fresh one built from wzdBackgroundImage, so at most one PowerSwitch window
        /// exists at a time.
        /// </summary>
        private void btn_PowerSwitch_Click(object sender, EventArgs e)
        {
            if (SWPic != null)
            {
                this.SWPic.Close();
                SWPic = null;
                // SWPic was cleared just before, so PowerSwtinit builds a new window from the
                // current wzdBackgroundImage instead of reusing the closed one.
                this.PowerSwtinit();
                this.SWPic.Show();
            }
            else
            {
                // First click, or the first after SWPicDigClose: there is nothing to close.
                this.PowerSwtinit();
                this.SWPic.Show();
            }
        }

        /// <summary>
        /// Closes and drops the power-switch window if one is open. It does nothing when none is
        /// open.
        /// </summary>
        public void SWPicDigClose()
        {
            if (SWPic != null)
            {
                this.SWPic.Close();
                SWPic = null;
            }
        }
        /// <summary>
        /// 组件非介入清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose; a call with disposing false
            // goes straight to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// rbtn_NoAgree gets Checked true before its CheckedChanged handler is attached, so
        /// building the page sends no event and the page starts with that choice set. Both radio
        /// buttons sit directly on this control, so they form one group and checking one clears the
        /// other. The click handlers are crossed: btn_PowerSwitch runs btn_ErrorInfo_Click and
        /// lb_Dot_2 runs btn_PowerSwitch_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_PageMsg1 = new System.Windows.Forms.Label();
            this.lb_PageMsg2 = new System.Windows.Forms.Label();
            this.lb_PageMsg3 = new System.Windows.Forms.Label();
            this.lb_PageMsg4 = new System.Windows.Forms.Label();
            this.lb_PageMsg5 = new System.Windows.Forms.Label();
            this.lb_PageMsg6 = new System.Windows.Forms.Label();
            this.lb_PageMsg7 = new System.Windows.Forms.Label();
            this.lb_PageMsg8 = new System.Windows.Forms.Label();
            this.lb_PageMsg9 = new System.Windows.Forms.Label();
            this.lb_PageMsg10 = new System.Windows.Forms.Label();
            this.btn_ErrorInfo = new System.Windows.Forms.PictureBox();
            this.btn_PowerSwitch = new System.Windows.Forms.Button();
            this.lb_2point = new System.Windows.Forms.Label();
            this.lb_10point = new System.Windows.Forms.Label();
            this.lb_Dot_1 = new System.Windows.Forms.Label();
            this.rbtn_NoAgree = new System.Windows.Forms.RadioButton();
            this.rbtn_Agree = new System.Windows.Forms.RadioButton();
            this.lb_Dot_2 = new System.Windows.Forms.Button();
            this.lb_Dot_3 = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.btn_ErrorInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_PageMsg1
            // 
            this.lb_PageMsg1.AutoSize = true;
            this.lb_PageMsg1.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg1.Location = new System.Drawing.Point(39, 49);
            this.lb_PageMsg1.Name = "lb_PageMsg1";
            this.lb_PageMsg1.Size = new System.Drawing.Size(86, 16);
            this.lb_PageMsg1.TabIndex = 2;
            this.lb_PageMsg1.Text = "lb_PageMsg1";
            // 
            // lb_PageMsg2
            // 
            this.lb_PageMsg2.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg2.Location = new System.Drawing.Point(39, 13);
            this.lb_PageMsg2.Name = "lb_PageMsg2";
            this.lb_PageMsg2.Size = new System.Drawing.Size(659, 36);
            this.lb_PageMsg2.TabIndex = 1;
            this.lb_PageMsg2.Text = "lb_PageMsg2";
            // 
            // lb_PageMsg3
            // 
            this.lb_PageMsg3.AutoSize = true;
            this.lb_PageMsg3.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg3.Location = new System.Drawing.Point(39, 251);
            this.lb_PageMsg3.Name = "lb_PageMsg3";
            this.lb_PageMsg3.Size = new System.Drawing.Size(86, 16);
            this.lb_PageMsg3.TabIndex = 9;
            this.lb_PageMsg3.Text = "lb_PageMsg3";
            // 
            // lb_PageMsg4
            // 
            this.lb_PageMsg4.AutoSize = true;
            this.lb_PageMsg4.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg4.Location = new System.Drawing.Point(39, 228);
            this.lb_PageMsg4.Name = "lb_PageMsg4";
            this.lb_PageMsg4.Size = new System.Drawing.Size(86, 16);
            this.lb_PageMsg4.TabIndex = 8;
            this.lb_PageMsg4.Text = "lb_PageMsg4";
            // 
            // lb_PageMsg5
            // 
            this.lb_PageMsg5.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg5.Location = new System.Drawing.Point(75, 147);
            this.lb_PageMsg5.Name = "lb_PageMsg5";
            this.lb_PageMsg5.Size = new System.Drawing.Size(634, 41);
            this.lb_PageMsg5.TabIndex = 6;
            this.lb_PageMsg5.Text = "lb_PageMsg5";
            // 
            // lb_PageMsg6
            // 
            this.lb_PageMsg6.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg6.Location = new System.Drawing.Point(75, 80);
            this.lb_PageMsg6.Name = "lb_PageMsg6";
            this.lb_PageMsg6.Size = new System.Drawing.Size(634, 54);
            this.lb_PageMsg6.TabIndex = 4;
            this.lb_PageMsg6.Text = "lb_PageMsg6";
            // 
            // lb_PageMsg7
            // 
            this.lb_PageMsg7.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg7.Location = new System.Drawing.Point(75, 331);
            this.lb_PageMsg7.Name = "lb_PageMsg7";
            this.lb_PageMsg7.Size = new System.Drawing.Size(634, 68);
            this.lb_PageMsg7.TabIndex = 13;
            this.lb_PageMsg7.Text = "lb_PageMsg7";

            // 
            // lb_PageMsg8
            // 
            this.lb_PageMsg8.AutoSize = true;
            this.lb_PageMsg8.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg8.Location = new System.Drawing.Point(50, 324);
            this.lb_PageMsg8.Name = "lb_PageMsg8";
            this.lb_PageMsg8.Size = new System.Drawing.Size(19, 16);
            this.lb_PageMsg8.TabIndex = 12;
            this.lb_PageMsg8.Text = "●";
            // 
            // lb_PageMsg9
            // 
            this.lb_PageMsg9.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg9.Location = new System.Drawing.Point(75, 281);
            this.lb_PageMsg9.Name = "lb_PageMsg9";
            this.lb_PageMsg9.Size = new System.Drawing.Size(634, 16);
            this.lb_PageMsg9.TabIndex = 11;
            this.lb_PageMsg9.Text = "lb_PageMsg9";
            // 
            // lb_PageMsg10
            // 
            this.lb_PageMsg10.AutoSize = true;
            this.lb_PageMsg10.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_PageMsg10.Location = new System.Drawing.Point(50, 274);
            this.lb_PageMsg10.Name = "lb_PageMsg10";
            this.lb_PageMsg10.Size = new System.Drawing.Size(19, 16);
            this.lb_PageMsg10.TabIndex = 10;
            this.lb_PageMsg10.Text = "●";
            // 
            // btn_ErrorInfo
            // 
            this.btn_ErrorInfo.Location = new System.Drawing.Point(188, 388);
            this.btn_ErrorInfo.Name = "btn_ErrorInfo";
            this.btn_ErrorInfo.Size = new System.Drawing.Size(211, 62);
            this.btn_ErrorInfo.TabIndex = 25;
            this.btn_ErrorInfo.TabStop = false;
            this.btn_ErrorInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.wzdTopPanel_Paint);
            // 
            // btn_PowerSwitch
            // 
            this.btn_PowerSwitch.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_PowerSwitch.Location = new System.Drawing.Point(575, 388);
            this.btn_PowerSwitch.Name = "btn_PowerSwitch";
            this.btn_PowerSwitch.Size = new System.Drawing.Size(117, 30);
            this.btn_PowerSwitch.TabIndex = 15;
            this.btn_PowerSwitch.Text = "btn_PowerSwitch";
            this.btn_PowerSwitch.UseVisualStyleBackColor = true;
            this.btn_PowerSwitch.Click += new System.EventHandler(this.btn_ErrorInfo_Click);

            // 
            // lb_2point
            // 
            this.lb_2point.AutoSize = true;
            this.lb_2point.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_2point.Location = new System.Drawing.Point(50, 145);
            this.lb_2point.Name = "lb_2point";
            this.lb_2point.Size = new System.Drawing.Size(19, 16);
            this.lb_2point.TabIndex = 27;
            this.lb_2point.Text = "●";
            // 
            // lb_10point
            // 
            this.lb_10point.AutoSize = true;
            this.lb_10point.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_10point.Location = new System.Drawing.Point(50, 80);
            this.lb_10point.Name = "lb_10point";
            this.lb_10point.Size = new System.Drawing.Size(19, 16);
            this.lb_10point.TabIndex = 26;
            this.lb_10point.Text = "●";
            // 
            // lb_Dot_1
            // 
            this.lb_Dot_1.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_Dot_1.Location = new System.Drawing.Point(185, 453);
            this.lb_Dot_1.Name = "lb_Dot_1";
            this.lb_Dot_1.Size = new System.Drawing.Size(500, 30);
            this.lb_Dot_1.TabIndex = 41;
            this.lb_Dot_1.Text = "lb_Dot_1";
            // 
            // rbtn_NoAgree
            // 
            this.rbtn_NoAgree.AutoSize = true;
            this.rbtn_NoAgree.Checked = true;
            this.rbtn_NoAgree.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtn_NoAgree.Location = new System.Drawing.Point(393, 486);
            this.rbtn_NoAgree.Name = "rbtn_NoAgree";
            this.rbtn_NoAgree.Size = new System.Drawing.Size(114, 20);
            this.rbtn_NoAgree.TabIndex = 43;
            this.rbtn_NoAgree.TabStop = true;
            this.rbtn_NoAgree.Text = "rbtn_NoAgree";
            this.rbtn_NoAgree.UseVisualStyleBackColor = true;
            this.rbtn_NoAgree.CheckedChanged += new System.EventHandler(this.rbtn_NotAgree_CheckedChanged);
            // 
            // rbtn_Agree
            // 
            this.rbtn_Agree.AutoSize = true;
            this.rbtn_Agree.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtn_Agree.Location = new System.Drawing.Point(188, 486);
            this.rbtn_Agree.Name = "rbtn_Agree";
            this.rbtn_Agree.Size = new System.Drawing.Size(93, 20);
            this.rbtn_Agree.TabIndex = 42;
            this.rbtn_Agree.Text = "rbtn_Agree";
            this.rbtn_Agree.UseVisualStyleBackColor = true;
            this.rbtn_Agree.CheckedChanged += new System.EventHandler(this.rbtn_Agree_CheckedChanged);
            // 
            // lb_Dot_2
            // 
            this.lb_Dot_2.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_Dot_2.Location = new System.Drawing.Point(277, 193);
            this.lb_Dot_2.Name = "lb_Dot_2";
            this.lb_Dot_2.Size = new System.Drawing.Size(424, 30);
            this.lb_Dot_2.TabIndex = 44;
            this.lb_Dot_2.Text = "red_Progress";
            this.lb_Dot_2.UseVisualStyleBackColor = true;
            this.lb_Dot_2.Click += new System.EventHandler(this.btn_PowerSwitch_Click);
            // 
            // lb_Dot_3
            // 
            this.lb_Dot_3.Font = new System.Drawing.Font(ProductData.PROGRAM_FONT, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_Dot_3.Location = new System.Drawing.Point(75, 299);
            this.lb_Dot_3.Name = "lb_Dot_3";
            this.lb_Dot_3.Size = new System.Drawing.Size(634, 16);
            this.lb_Dot_3.TabIndex = 45;
            this.lb_Dot_3.Text = "lb_Dot_3";
            // 
            // WzdPanelPageReStart1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lb_Dot_3);
            this.Controls.Add(this.lb_Dot_2);
            this.Controls.Add(this.rbtn_NoAgree);
            this.Controls.Add(this.rbtn_Agree);
            this.Controls.Add(this.lb_Dot_1);
            this.Controls.Add(this.lb_2point);
            this.Controls.Add(this.lb_10point);
            this.Controls.Add(this.btn_PowerSwitch);
            this.Controls.Add(this.btn_ErrorInfo);
            this.Controls.Add(this.lb_PageMsg7);
            this.Controls.Add(this.lb_PageMsg8);
            this.Controls.Add(this.lb_PageMsg9);
            this.Controls.Add(this.lb_PageMsg10);
            this.Controls.Add(this.lb_PageMsg3);
            this.Controls.Add(this.lb_PageMsg4);
            this.Controls.Add(this.lb_PageMsg5);
            this.Controls.Add(this.lb_PageMsg6);
            this.Controls.Add(this.lb_PageMsg1);
            this.Controls.Add(this.lb_PageMsg2);
            this.Name = "WzdPanelPageReStart1";
            this.Size = new System.Drawing.Size(724, 511);
            ((System.ComponentModel.ISupportInitialize)this.btn_ErrorInfo).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label lb_PageMsg1;
        private System.Windows.Forms.Label lb_PageMsg2;
        private System.Windows.Forms.Label lb_PageMsg3;
        private System.Windows.Forms.Label lb_PageMsg4;
        private System.Windows.Forms.Label lb_PageMsg5;
        private System.Windows.Forms.Label lb_PageMsg6;
        private System.Windows.Forms.Label lb_PageMsg7;
        /// <summary>
        /// lb_PageMsg8 and lb_PageMsg10, like lb_2point and lb_10point, hold a fixed bullet, and no
        /// localize method sets them.
        /// </summary>
        private System.Windows.Forms.Label lb_PageMsg8;
        private System.Windows.Forms.Label lb_PageMsg9;
        private System.Windows.Forms.Label lb_PageMsg10;

        /// <summary>
        /// Used for display only: its look comes from wzdTopPanel_Paint, and no Click handler is
        /// attached to it here.
        /// </summary>
        private System.Windows.Forms.PictureBox btn_ErrorInfo;
        private System.Windows.Forms.Button btn_PowerSwitch;

        private System.Windows.Forms.Label lb_2point;
        private System.Windows.Forms.Label lb_10point;
        private System.Windows.Forms.Label lb_Dot_1;
        private IContainer components;
        private System.Windows.Forms.RadioButton rbtn_NoAgree;
        private System.Windows.Forms.RadioButton rbtn_Agree;
        /// <summary>
        /// Declared as a Button, so it takes focus and clicks like btn_PowerSwitch even though it
        /// is named like the labels.
        /// </summary>
        private System.Windows.Forms.Button lb_Dot_2;
        private System.Windows.Forms.Label lb_Dot_3;
    }
}
