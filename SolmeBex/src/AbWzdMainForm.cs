/*
 * The wizard's main window. On load it creates its main-form controller and (through the
 * subclass) its page manager, hands the manager to the controller, registers itself as the
 * InstanceMainForm interrupt target and shows page 0. The page's UserControl fills the upper part;
 * Back, Next and Cancel below take their captions, enabled and visible states from the page's
 * controller. Next runs the page's postProcessing and moves to propNextPanelPageNo, or closes the
 * window after a page with isLastPanel; Back returns to the page the user came from.
 */
using System;
using System.Windows.Forms;
using RenteLio.EllerenExcept;

namespace SolmeBex
{
    /// <summary>
    /// ウィザードメインフォーム基底クラス(サブクラスがマネージャーを生成する)
    /// </summary>
    public abstract class AbWzdMainForm : Form, IfWzdMainForm, IfWzdMainFormInterrupt
    {
        /// <summary>
        /// Prefix for the log and error contexts, to which the method name is added in parentheses,
        /// for example "AbWzdMainForm(doNextEvent)".
        /// </summary>
        private string i_className = "AbWzdMainForm";

        /// <summary>メインフォーム制御クラス</summary>
        protected AbWzdMainFormCtrl wzdMainFormCtrl;

        /// <summary>画面制御クラスのマネージャー(CreateWzdCtrlManager で生成する)</summary>
        protected AbWzdCtrlManager wzdCtrlManager;

        /// <summary>
        /// Holds the current page's UserControl, and showPanelPage replaces its contents on each
        /// page change.
        /// </summary>
        private Panel pnlPage;
        private Button btnBack;
        private Button btnNext;
        private Button btnCancel;

        /// <summary>
        /// Only the controls are built here; the controller and the manager are created in OnLoad,
        /// so both fields stay null until the form loads.
        /// </summary>
        protected AbWzdMainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// メインフォーム制御クラスを生成する
        /// </summary>
        public virtual void CreateWzdMainFormCtrl()
        {
            // Virtual so a subclass can supply its own controller; it must run before
            // setInstance2WzdMainFormCtrl, which writes into this object.
            this.wzdMainFormCtrl = new AbWzdMainFormCtrl();
        }

        /// <summary>
        /// 画面制御クラスのマネージャーを生成する(wzdCtrlManager に設定)
        /// </summary>
        public abstract void CreateWzdCtrlManager();

        /// <summary>
        /// メインフォーム制御クラスにマネージャーを渡す
        /// </summary>
        public void setInstance2WzdMainFormCtrl()
        {
            // Needs CreateWzdMainFormCtrl and CreateWzdCtrlManager to have run first: with no
            // controller this throws NullReferenceException, and with no manager the controller
            // receives null.
            this.wzdMainFormCtrl.propWzdCtrlManager = this.wzdCtrlManager;
        }

        /// <summary>
        /// 画面制御クラスからの割込み先を自身にする
        /// </summary>
        public void setInstanceMainFormInterrupt()
        {
            // A static slot, so the form that loaded most recently is the one that receives
            // interrupts.
            InstanceMainForm.WzdMainFormInterrupt = this;
        }

        /// <summary>
        /// 次へ: 表示中ページの後処理が成功すれば次のページへ(最後のページなら終了)
        /// </summary>
        public void doNextEvent()
        {
            // Created before the try so that the finally block can log the end entry even after an
            // early return.
            EllerenException loge = new EllerenException(i_className + "(doNextEvent)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                AbWzdCtrl wzdCtrl = this.wzdMainFormCtrl.propNowWzdCtrl;
                // When the page's postProcessing returns false the user stays on the current page,
                // and the finally block still logs End.
                if (!wzdCtrl.postProcessing())
                {
                    return;
                }
                // Checked only after postProcessing has succeeded, so the last page's work runs
                // before the window closes.
                if (wzdCtrl.isLastPanel)
                {
                    this.Close();
                    return;
                }
                // Next passes true and Back passes false to movePanelPage; the page is redrawn
                // only when the call returns true, otherwise the current page stays shown.
                if (this.wzdMainFormCtrl.movePanelPage(wzdCtrl.propNextPanelPageNo, true))
                {
                    this.showPanelPage();
                }
            }
            catch (EllerenException miwsex)
            {
                // EllerenException instances report through their own output mode, while the
                // message of any other exception is added to the log object and shown in an error
                // dialog.
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
        }

        /// <summary>
        /// 戻る: 来たページへ戻る
        /// </summary>
        public void doBackEvent()
        {
            EllerenException loge = new EllerenException(i_className + "(doBackEvent)");
            try
            {
                loge.NtLogOut(1, "Start--->");

                // Back runs no postProcessing, so the page being left does not check its input.
                if (this.wzdMainFormCtrl.movePanelPage(this.wzdMainFormCtrl.propNowWzdCtrl.propPrevPanelPageNo, false))
                {
                    this.showPanelPage();
                }
            }
            catch (EllerenException miwsex)
            {
                miwsex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                loge.SetParameter(ex.Message);
                loge.NtErrOutWithDialog();
            }
            finally
            {
                loge.NtLogOut(1, "End <---");
            }
        }

        /// <summary>
        /// ボタンを表示中ページの設定に合わせる
        /// </summary>
        public void UpdateMainWindow()
        {
            // Each of the three buttons takes its text, enabled state and visible state from the
            // current controller, so a page sets those members before this call to hide or disable
            // a button.
            AbWzdCtrl wzdCtrl = this.wzdMainFormCtrl.propNowWzdCtrl;

            this.btnNext.Text = wzdCtrl.nameNextButton;
            this.btnNext.Enabled = wzdCtrl.isNextButton;
            this.btnNext.Visible = wzdCtrl.isNextBtnVisible;
            this.btnBack.Text = wzdCtrl.nameBackButton;
            this.btnBack.Enabled = wzdCtrl.isBackButton;
            this.btnBack.Visible = wzdCtrl.isBackBtnVisible;
            this.btnCancel.Text = wzdCtrl.nameCancelButton;
            this.btnCancel.Enabled = wzdCtrl.isCancelButton;
            this.btnCancel.Visible = wzdCtrl.isCancelBtnVisible;
        }

        /// <summary>
        /// 表示中ページのパネルを表示する
        /// </summary>
        protected void showPanelPage()
        {
            // Clear removes the old page without disposing it, so a page's UserControl can be
            // shown again when the user returns to it.
            this.pnlPage.Controls.Clear();
            this.pnlPage.Controls.Add(this.wzdMainFormCtrl.propNowWzdCtrl.objUserControl);
            this.UpdateMainWindow();
        }

        /// <summary>
        /// The four steps run in this order because each one uses what the step before it created.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.CreateWzdMainFormCtrl();
            this.CreateWzdCtrlManager();
            this.setInstance2WzdMainFormCtrl();
            this.setInstanceMainFormInterrupt();

            // When startPanelPage returns false the form closes before any page is shown.
            if (this.wzdMainFormCtrl.startPanelPage())
            {
                this.showPanelPage();
            }
            else
            {
                this.Close();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.doNextEvent();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.doBackEvent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the window at once, without calling any page's postProcessing.
            this.Close();
        }

        /// <summary>
        /// The panel fills the full 926-pixel client width, with a 56-pixel strip below it for the
        /// buttons: 511 + 56 = 567 client height, and the buttons sit at y = 523 and end at 555.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPage = new Panel();
            this.btnBack = new Button();
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // pnlPage
            // 
            this.pnlPage.Location = new System.Drawing.Point(0, 0);
            // as wide as the program download's pages (926x424), as high as the firmware update's (724x511)
            this.pnlPage.Size = new System.Drawing.Size(926, 511);
            this.pnlPage.AutoScroll = true;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(560, 523);
            this.btnBack.Size = new System.Drawing.Size(111, 32);
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(680, 523);
            this.btnNext.Size = new System.Drawing.Size(111, 32);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(800, 523);
            this.btnCancel.Size = new System.Drawing.Size(111, 32);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // AbWzdMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(926, 567);
            this.Controls.Add(this.pnlPage);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
