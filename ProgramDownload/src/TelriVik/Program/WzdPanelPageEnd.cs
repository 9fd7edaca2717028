/*
 * Final wizard page that shows two message lines. Their text comes only from the two localize
 * methods, since InitializeComponent sets none.
 */
using System;
using System.Windows.Forms;

namespace TelriVik.Program
{
    /// <summary>
    /// ウィザードパネルページ(終了：結果メッセージ)クラス
    /// </summary>
    public class WzdPanelPageEnd : UserControl
    {
        private System.Windows.Forms.Label lbPageMsg1;
        private System.Windows.Forms.Label lbPageMsg2;

        public WzdPanelPageEnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// パネルページ上のメッセージ１を言語化
        /// </summary>
        public void localizeLbPageMsg1(String textStr)
        {
            this.lbPageMsg1.Text = textStr;
        }

        /// <summary>
        /// パネルページ上のメッセージ２を言語化
        /// </summary>
        public void localizeLbPageMsg2(String textStr)
        {
            this.lbPageMsg2.Text = textStr;
        }

        /// <summary>
        /// The labels are not AutoSize, so text longer than the 770 by 50 box wraps instead of
        /// widening the label.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbPageMsg1 = new System.Windows.Forms.Label();
            this.lbPageMsg2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbPageMsg1
            // 
            this.lbPageMsg1.Location = new System.Drawing.Point(78, 132);
            this.lbPageMsg1.Size = new System.Drawing.Size(770, 50);
            this.lbPageMsg1.TabIndex = 0;
            // 
            // lbPageMsg2
            // 
            this.lbPageMsg2.Location = new System.Drawing.Point(78, 192);
            this.lbPageMsg2.Size = new System.Drawing.Size(770, 50);
            this.lbPageMsg2.TabIndex = 1;
            // 
            // WzdPanelPageEnd
            // 
            this.Controls.Add(this.lbPageMsg1);
            this.Controls.Add(this.lbPageMsg2);
            this.Size = new System.Drawing.Size(926, 424);
            this.ResumeLayout(false);
        }
    }
}
