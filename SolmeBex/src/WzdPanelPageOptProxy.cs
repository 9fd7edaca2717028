/*
 * Page of the proxy-option step: use-proxy switch, server address and port, and the optional
 * account (user and password). WzdCtrlOptionProxy fills and reads the fields.
 */
using System.Windows.Forms;

namespace SolmeBex
{
    /// <summary>
    /// ウィザードパネルページ(プロキシ設定)
    /// </summary>
    public class WzdPanelPageOptProxy : UserControl
    {
        /// <summary>
        /// These are public so that WzdCtrlOptionProxy can label, fill and read the controls
        /// directly.
        /// </summary>
        public CheckBox chkUse;
        public Label lbAddress;
        public TextBox txtAddress;
        public Label lbPort;
        public TextBox txtPort;
        public CheckBox chkAccount;
        public Label lbUser;
        public TextBox txtUser;
        public Label lbPassword;
        public TextBox txtPassword;

        public WzdPanelPageOptProxy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Places the controls at fixed pixel spots on a 926 by 424 page, with labels on the left
        /// and entry boxes at x 310; the texts come later from initPanelPage.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkUse = new CheckBox();
            this.lbAddress = new Label();
            this.txtAddress = new TextBox();
            this.lbPort = new Label();
            this.txtPort = new TextBox();
            this.chkAccount = new CheckBox();
            this.lbUser = new Label();
            this.txtUser = new TextBox();
            this.lbPassword = new Label();
            this.txtPassword = new TextBox();
            this.SuspendLayout();

            this.chkUse.Location = new System.Drawing.Point(78, 60);
            this.chkUse.Size = new System.Drawing.Size(400, 24);
            this.lbAddress.Location = new System.Drawing.Point(100, 110);
            this.lbAddress.Size = new System.Drawing.Size(200, 20);
            this.txtAddress.Location = new System.Drawing.Point(310, 108);
            this.txtAddress.Size = new System.Drawing.Size(300, 20);
            this.lbPort.Location = new System.Drawing.Point(100, 150);
            this.lbPort.Size = new System.Drawing.Size(200, 20);
            this.txtPort.Location = new System.Drawing.Point(310, 148);
            this.txtPort.Size = new System.Drawing.Size(100, 20);
            this.chkAccount.Location = new System.Drawing.Point(100, 200);
            this.chkAccount.Size = new System.Drawing.Size(400, 24);
            this.lbUser.Location = new System.Drawing.Point(120, 240);
            this.lbUser.Size = new System.Drawing.Size(180, 20);
            this.txtUser.Location = new System.Drawing.Point(310, 238);
            this.txtUser.Size = new System.Drawing.Size(200, 20);
            this.lbPassword.Location = new System.Drawing.Point(120, 280);
            this.lbPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.Location = new System.Drawing.Point(310, 278);
            this.txtPassword.Size = new System.Drawing.Size(200, 20);
            this.txtPassword.PasswordChar = '*';

            this.Controls.Add(this.chkUse);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.chkAccount);
            this.Controls.Add(this.lbUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.txtPassword);
            this.Size = new System.Drawing.Size(926, 424);
            this.ResumeLayout(false);
        }
    }
}
