/*
 * Dialog that shows a given bitmap at its natural size with a Close button below it. The
 * constructor sizes the form, picture box and button from the bitmap's dimensions, and the Paint
 * handler draws the bitmap into the picture box.
 */
using System;
using System.Windows.Forms;

using RenteLio.Localize;
using FirmwareUpdate;

using System.Drawing;

namespace TelriVik.Firmware
{
    public partial class PowerSwitch : Form
    {
        private Bitmap bmpImage;
        /// <summary>
        /// A null bitmap throws NullReferenceException at the first Width read, after the designer
        /// controls already exist.
        /// </summary>
        public PowerSwitch(Bitmap bmpPowerSwitch)
        {

            this.bmpImage = bmpPowerSwitch;

            // Must run first; the designer sets a fixed 550×550 picture and fixed positions that
            // the lines below override.
            InitializeComponent();

            this.StartPosition = FormStartPosition.Manual;
            // For a 400×300 bitmap, the form is 450×400, the picture sits at (22,25) and the
            // button top is 330.
            this.Width = this.bmpImage.Width + 50;      //余白50
            this.Height = this.bmpImage.Height + 100;   //余白100

            this.ucPowerSwitchPicture.Width = this.bmpImage.Width;
            this.ucPowerSwitchPicture.Height = this.bmpImage.Height;
            this.ucPowerSwitchPicture.Top = 25;
            this.ucPowerSwitchPicture.Left = 22;

            this.buttonClose.Top = this.bmpImage.Height + 30; //画像と余白30 
            // Centers the button against the form's outer width; for a 450-wide form and the
            // 117-wide button, Left is 225−58=167.
            this.buttonClose.Left = (this.Width / 2) - (this.buttonClose.Width / 2);



            // 言語設定
            this.Text = PropLocalize.propLiteral.getString((string)StringTable.DecodeText103());
            this.buttonClose.Text = PropLocalize.propLiteral.getString((string)StringTable.StringAt7234Length14());


        }

        #region Load

        /// <summary>
        /// ucPowerSwitchPictureクラスのPaintイベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void ucPowerSwitchPicture_Paint(object sender, PaintEventArgs e)
        {
            // The picture box is sized to the bitmap, so the image fills it without scaling.
            e.Graphics.DrawImage(bmpImage, 0, 0, this.bmpImage.Width, this.bmpImage.Height);
        }

        #endregion

        #region OnClick

       private void buttonClose_Click(object sender, EventArgs e)
       {
           this.Close();
       }

        #endregion

    }
}
