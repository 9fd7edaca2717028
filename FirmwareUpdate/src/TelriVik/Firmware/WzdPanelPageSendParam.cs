/*
 * Shows a panel holding three labels, built and positioned by InitializeComponent, whose texts
 * callers replace through the three localize setters. The control itself is right-to-left, but
 * each label sets RightToLeft to No, so the labels keep left-to-right text. The second and third
 * labels are drawn in red.
 */
#pragma warning disable 1591
namespace TelriVik.Firmware
{
    public class WzdPanelPageSendParam : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 必需的設計師變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 元件設計師所產生的程式碼
        /// <summary> 
        /// 【元件設計師所產生的程式碼】
        /// </summary>
		private void InitializeComponent()
        {
            this.lbPageMsg1 = new System.Windows.Forms.Label();
            this.lbPageMsg2 = new System.Windows.Forms.Label();
            this.lbPageMsg3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbPageMsg1
            // 
            this.lbPageMsg1.AutoSize = true;
            this.lbPageMsg1.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg1.Location = new System.Drawing.Point(39, 46);
            this.lbPageMsg1.Name = "lbPageMsg1";
            this.lbPageMsg1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbPageMsg1.Size = new System.Drawing.Size(86, 16);
            this.lbPageMsg1.TabIndex = 1;
            this.lbPageMsg1.Text = "lbPageMsg1";
            // 
            // lbPageMsg2
            // 
            this.lbPageMsg2.AutoSize = true;
            this.lbPageMsg2.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg2.ForeColor = System.Drawing.Color.Red;
            this.lbPageMsg2.Location = new System.Drawing.Point(54, 98);
            this.lbPageMsg2.Name = "lbPageMsg2";
            this.lbPageMsg2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbPageMsg2.Size = new System.Drawing.Size(86, 16);
            this.lbPageMsg2.TabIndex = 6;
            this.lbPageMsg2.Text = "lbPageMsg2";
            // 
            // lbPageMsg3
            // 
            this.lbPageMsg3.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbPageMsg3.ForeColor = System.Drawing.Color.Red;
            this.lbPageMsg3.Location = new System.Drawing.Point(54, 135);
            this.lbPageMsg3.Name = "lbPageMsg3";
            this.lbPageMsg3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbPageMsg3.Size = new System.Drawing.Size(634, 50);
            this.lbPageMsg3.TabIndex = 7;
            this.lbPageMsg3.Text = "lbPageMsg3";
            // 
            // WzdPanelPageSendParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbPageMsg3);
            this.Controls.Add(this.lbPageMsg2);
            this.Controls.Add(this.lbPageMsg1);
            this.Name = "WzdPanelPageSendParam";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(724, 511);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region Dispose

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base cleanup runs and the designer container is
            // left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary> 
        /// 【修改語言】
        /// 變更.txt
        /// </summary>
        public void localizeLbPageMsg1(string textStr)
        {
            lbPageMsg1.Text = textStr;
        }
        public void localizeLbPageMsg2(string textStr)
        {
            lbPageMsg2.Text = textStr;
        }
        public void localizeLbPageMsg3(string textStr)
        {
            lbPageMsg3.Text = textStr;
        }

        System.Windows.Forms.Label lbPageMsg1;
        System.Windows.Forms.Label lbPageMsg2;
        System.Windows.Forms.Label lbPageMsg3;

        public WzdPanelPageSendParam()
        {
            // Creates the labels; until this runs, the label fields are null and the localize
            // setters would throw.
            InitializeComponent();
        }
    }
}
