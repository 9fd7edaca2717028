/*
 * Wizard page control that shows firmware download details in a grid, an embedded web page,
 * several localized labels and a pair of agree/not-agree radio buttons. The constructor builds the
 * designer controls and then adds the grid with localized column headers. The host then fills and
 * resets the grid through the public setup and cleanup methods. Radio button changes and grid link
 * clicks are forwarded outward: the first to the wizard control given by setWzdCtrlInstance, the
 * second to the system browser. The embedded browser may load only the page passed to Browserinit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SolmeBex;
using SolmeBex.DataGridView;
using RenteLio.Localize;
using FirmwareUpdate;
namespace TelriVik.Firmware
{
    /// <summary>
    /// User control for display on the WZD panel
    /// </summary>
    public class WzdPanelPageFirmwareInfo : UserControl, IfEllerenDataGridViewEvents
    {
        private EllerenDataGridView m_ellerenDataGridView;
        /// <summary>
        /// Stays null until setWzdCtrlInstance is called, yet both radio handlers dereference it,
        /// so the host must set it before the user can change the selection.
        /// </summary>
        private AbWzdCtrl m_wzdCtrlInstance;
        /// <summary>
        /// The one URL the embedded browser is allowed to load itself; mWebBrowser_Navigating
        /// compares every navigation against it.
        /// </summary>
        private string homepage;
        private IContainer components;
        private Label m_lbPageMgs;
        private RadioButton m_radioNotAgree;
        private RadioButton m_radioAgree;
        private Label m_lbPageMgs0;
        private WebBrowser mWebBrowser;
        private Label m_lbPageMgs1;
        private Label m_lbPageMgs5;
        public WzdPanelPageFirmwareInfo()
        {
            InitializeComponent();

            //// setup the data grid view
            string[] addColumn = new string[ActionInfoFirmware.DATA_CLOUMN_COUN];
            // The first three column headers are looked up through the localization table.
            addColumn[0] = PropLocalize.propLiteral.getString((string)StringTable.StringAt14334Length34());
            addColumn[1] = PropLocalize.propLiteral.getString((string)StringTable.StringAt13548Length34());
            addColumn[2] = PropLocalize.propLiteral.getString((string)StringTable.StringAt12736Length34());

            // The grid is built here rather than in InitializeComponent, so it is added to
            // Controls after all designer controls.
            m_ellerenDataGridView =  new EllerenDataGridView(380, 70);
            ((System.ComponentModel.ISupportInitialize)(this.m_ellerenDataGridView)).BeginInit();

            // Layout is held off while the grid is placed and added, and is resumed once at the
            // end without forcing an immediate layout pass.
            this.SuspendLayout();

            // the data grid view
            m_ellerenDataGridView.PointLocation = new Point(39, 80);
            // setup the data grid view
            IfEllerenDataGridViewEvents ellerenDataGridViewEventsHandler = this;
            // Passing this as the event sink routes grid link clicks back into doLinkClickEvent
            // below.
            m_ellerenDataGridView.SetupDataGridView(ellerenDataGridViewEventsHandler, addColumn.Length, addColumn);
            // the data grid view
            this.Controls.Add(m_ellerenDataGridView);
            ((System.ComponentModel.ISupportInitialize)(this.m_ellerenDataGridView)).EndInit();

            this.ResumeLayout(false);
        }




        /// <summary>
        /// localize message for label m_lbPageMgs
        /// </summary>
        /// <param name="textStr"></param>
        public void localizeLbPageMsg1(string textStr)
        {
            m_lbPageMgs.Text = textStr;
        }


        /// <summary>
        /// localize message for label m_lbPageMgs0
        /// </summary>
        /// <param name="textStr"></param>
        public void localizeLbPageMsg6(string textStr)
        {
            m_lbPageMgs0.Text = textStr;
        }


        /// <summary>
        /// localize message for label m_lbPageMgs1
        /// </summary>
        /// <param name="textStr"></param>
        public void localizeLbPageMsg7(string textStr)
        {
            m_lbPageMgs1.Text = textStr;
        }


        /// <summary>
        /// localize message for label m_lbPageMgs5
        /// </summary>
        /// <param name="textStr"></param>
        public void localizeLbPageMsg5(string textStr)
        {
            m_lbPageMgs5.Text = textStr;
        }


        /// <summary>
        /// localize message for the agree radio button
        /// </summary>
        /// <param name="textStr"></param>
        public void localizerbtnAgree(string textStr)
        {
            this.m_radioAgree.Text = textStr; 
        }

        
        /// <summary>
        /// localize message for the not agree radio button
        /// </summary>
        /// <param name="textStr"></param>
        public void localizerbtnNOAgree(string textStr)
        {
            this.m_radioNotAgree.Text = textStr; 
        }

        /// <summary>
        /// UI setup for the data grid view
        /// </summary>
        public void SetupGridViewData()
        {
            // Rows come from the shared ActionInfoFirmware singleton.
            m_ellerenDataGridView.AddData(ActionInfoFirmware.Instance.GetFirmwareDownloadInfo());

        }

        public void SetupGridViewCellAutSize()
        {
            // Columns size to fit every cell, headers included. The next statement reads
            // CurrentRow, which is null when the grid has no rows, so this must run after
            // SetupGridViewData has added data.
            this.m_ellerenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            //// see no grid row select status

            this.m_ellerenDataGridView.CurrentRow.Selected = false;

        }


        /// <summary>
        /// Set the WZD control instance for this user control
        /// </summary>
        /// <param name="wzdCtlInstance"></param>
        public void setWzdCtrlInstance(AbWzdCtrl wzdCtlInstance)
        {
            m_wzdCtrlInstance = wzdCtlInstance;
        }
        /// <summary>
        /// Clean up the UI
        /// </summary>
        public void CleanupGridViewData()
        {
            // Rows are cleared first, and then at most one extra column is dropped.
            this.m_ellerenDataGridView.Rows.Clear();

            if (this.m_ellerenDataGridView.Columns.Count != ActionInfoFirmware.DATA_CLOUMN_COUN)
            {
                // Removes the column just past the base set. For example, with a base count of 3
                // and 4 columns present, index 3 is removed; only one column goes per call.
                this.m_ellerenDataGridView.Columns.RemoveAt(ActionInfoFirmware.DATA_CLOUMN_COUN);
            }

        }
        #region implement of IfEllerenDataGridViewEvents

        /// <summary>
        /// Implement the IfEllerenDataGridViewEvents to handle the Data Grid View Link events
        /// </summary>
        /// <param name="index"></param>
        void IfEllerenDataGridViewEvents.doLinkClickEvent(int index)
        {
            // The clicked row index is ignored, so every link opens the same New_infoUrl.
            string temp = ActionInfoFirmware.Instance.New_infoUrl;
            OpenInDefaultBrowser(temp);
        }
        #endregion

        /// <summary>
        /// Opens a web address in the default browser
        /// </summary>
        /// <param name="url"></param>
        private static void OpenInDefaultBrowser(string url)
        {
            Uri uri;
            // Only absolute http or https addresses are opened. Relative strings and other schemes
            // such as file are silently ignored.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // Starting a process with a URL hands it to the shell, which opens the user's
                // default browser.
                Process.Start(uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Ids passed to GenerateEvent to tell the wizard which choice changed.
        /// </summary>
        public static int EVENTID_CLICK_RBTB_NOTAGREE = 0;
        public static int EVENTID_CLICK_RBTB_AGREE = 1;

        /// <summary>
        /// This function is called when the checked state of m_radioAgree changes
        /// it will call m_wzdCtrlInstance.GenerateEvent with the agree event id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ShortYes_Click(object sender, EventArgs e)
        {
            // Wired to CheckedChanged, which fires on both checking and unchecking, so one switch
            // between the buttons raises both ids. The sender's Checked state tells which way it
            // went.
            m_wzdCtrlInstance.GenerateEvent(EVENTID_CLICK_RBTB_AGREE, sender, e);
        }
        /// <summary>
        /// This function is called when the checked state of m_radioNotAgree changes
        /// it will call m_wzdCtrlInstance.GenerateEvent with the not agree event id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnShortNo_Click(object sender, EventArgs e)
        {
            m_wzdCtrlInstance.GenerateEvent(EVENTID_CLICK_RBTB_NOTAGREE, sender, e);
        }


        private void mWebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Any navigation other than the recorded homepage is opened in the system browser and
            // then cancelled, so the embedded view keeps showing its page.
            if(homepage!=e.Url.ToString())
            {
                OpenInDefaultBrowser(e.Url.ToString());
                e.Cancel = true;
            }


        }
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public void Browserinit(string url)
        {
            // Recorded before Navigate so that the Navigating handler lets this first load through
            // instead of redirecting it.
            homepage = url;
            mWebBrowser.Navigate(url);

        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_lbPageMgs = new System.Windows.Forms.Label();
            m_lbPageMgs0 = new System.Windows.Forms.Label();
            mWebBrowser = new System.Windows.Forms.WebBrowser();
            m_lbPageMgs1 = new System.Windows.Forms.Label();
            m_radioNotAgree = new System.Windows.Forms.RadioButton();
            m_radioAgree = new System.Windows.Forms.RadioButton();
            m_lbPageMgs5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lbPageMgs
            // 
            this.m_lbPageMgs.AutoSize = true;
            this.m_lbPageMgs.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_lbPageMgs.Location = new System.Drawing.Point(21, 33);
            this.m_lbPageMgs.Name = (string)StringTable.DecodeText046();
            this.m_lbPageMgs.Size = new System.Drawing.Size(86, 16);
            this.m_lbPageMgs.TabIndex = 1;
            this.m_lbPageMgs.Text = (string)StringTable.DecodeText046();
            // 
            // m_lbPageMgs0
            // 
            this.m_lbPageMgs0.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_lbPageMgs0.ForeColor = System.Drawing.Color.Red;
            this.m_lbPageMgs0.Location = new System.Drawing.Point(21, 148);
            this.m_lbPageMgs0.Name = (string)StringTable.DecodeText048();
            this.m_lbPageMgs0.Size = new System.Drawing.Size(545, 71);
            this.m_lbPageMgs0.TabIndex = 6;
            this.m_lbPageMgs0.Text = (string)StringTable.DecodeText048();
            // 
            // mWebBrowser
            // 
            this.mWebBrowser.AllowWebBrowserDrop = false;
            this.mWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.mWebBrowser.Location = new System.Drawing.Point(4, 222);
            this.mWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.mWebBrowser.Name = (string)StringTable.StringAt12162Length22();
            this.mWebBrowser.Size = new System.Drawing.Size(717, 227);
            this.mWebBrowser.TabIndex = 7;
            this.mWebBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(mWebBrowser_Navigating);
            // 
            // m_lbPageMgs1
            // 
            this.m_lbPageMgs1.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_lbPageMgs1.ForeColor = System.Drawing.Color.Red;
            this.m_lbPageMgs1.Location = new System.Drawing.Point(456, 77);
            this.m_lbPageMgs1.Name = (string)StringTable.DecodeText047();
            this.m_lbPageMgs1.Size = new System.Drawing.Size(233, 71);
            this.m_lbPageMgs1.TabIndex = 8;
            this.m_lbPageMgs1.Text = (string)StringTable.DecodeText047();
            // 
            // m_radioNotAgree
            // 
            this.m_radioNotAgree.AutoSize = true;
            this.m_radioNotAgree.Checked = true;
            this.m_radioNotAgree.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_radioNotAgree.Location = new System.Drawing.Point(390, 484);
            this.m_radioNotAgree.Name = (string)StringTable.DecodeText062();
            this.m_radioNotAgree.Size = new System.Drawing.Size(114, 20);
            this.m_radioNotAgree.TabIndex = 46;
            this.m_radioNotAgree.TabStop = true;
            this.m_radioNotAgree.Text = (string)StringTable.DecodeText062();
            this.m_radioNotAgree.UseVisualStyleBackColor = true;
            this.m_radioNotAgree.CheckedChanged += new System.EventHandler(this.m_btnShortNo_Click);
            // 
            // m_radioAgree
            // 
            this.m_radioAgree.AutoSize = true;
            this.m_radioAgree.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_radioAgree.Location = new System.Drawing.Point(185, 484);
            this.m_radioAgree.Name = (string)StringTable.DecodeText063();
            this.m_radioAgree.Size = new System.Drawing.Size(93, 20);
            this.m_radioAgree.TabIndex = 45;
            this.m_radioAgree.Text = (string)StringTable.DecodeText063();
            this.m_radioAgree.UseVisualStyleBackColor = true;
            this.m_radioAgree.CheckedChanged += new System.EventHandler(this.m_ShortYes_Click);
            // 
            // m_lbPageMgs5
            // 
            this.m_lbPageMgs5.Font = new System.Drawing.Font((string)StringTable.DecodeText044(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_lbPageMgs5.Location = new System.Drawing.Point(168, 452);
            this.m_lbPageMgs5.Name = (string)StringTable.DecodeText061();
            this.m_lbPageMgs5.Size = new System.Drawing.Size(500, 30);
            this.m_lbPageMgs5.TabIndex = 44;
            this.m_lbPageMgs5.Text = (string)StringTable.DecodeText061();
            // 
            // WzdPanelPageFirmwareInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_radioNotAgree);
            this.Controls.Add(this.m_radioAgree);
            this.Controls.Add(this.m_lbPageMgs5);
            this.Controls.Add(this.m_lbPageMgs1);
            this.Controls.Add(this.mWebBrowser);
            this.Controls.Add(this.m_lbPageMgs0);
            this.Controls.Add(this.m_lbPageMgs);
            this.Name = (string)StringTable.StringAt11670Length48();
            this.Size = new System.Drawing.Size(724, 511);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion



    }
}
