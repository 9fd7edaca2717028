/*
 * Shows the power-switch bitmap passed to the constructor beside a message label, with a localized
 * title and OK text. The caller sets the message through localizelbl1, and the OK button closes
 * the form.
 */
using RenteLio.Localize;
using System;
using System.Windows.Forms;

namespace TelriVik.Firmware.Step3
{
    public partial class PictureDialog : Form
    {
        #region <Private変数>
        private System.Drawing.Bitmap DialogBmpPowerSwitch;
        #endregion

        #region <コンストラクタ>
        public PictureDialog(System.Drawing.Bitmap bmpPowerSwitch)
            : base()
        {
            DialogBmpPowerSwitch = bmpPowerSwitch;
            InitializeComponent();
            // Overrides the CenterParent position set in InitializeComponent, so the form opens at
            // its Location property unless the caller sets it.
            StartPosition = FormStartPosition.Manual;

            this.Text = PropLocalize.propLiteral.getString("ipad_title");
            OKBtn.Text = PropLocalize.propLiteral.getString("common_ok");
        }
        #endregion

        public void localizelbl1(string lbl)
        {
            Lbl1.Text = lbl;
        }

        #region ボタンイベント
        private void OKBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PictureDialog_Paint(object sender, PaintEventArgs e)
        {
            // 電源スイッチの状態図を表示する.
            OkPictureBox.Image = DialogBmpPowerSwitch;
        }
        #endregion
    }
}
