/*
 * Builds the entrance dialog whose buttons and links end it with a DialogResult that tells the
 * caller what the user chose: OK for the update, Retry for a rollback, or a confirmed close from
 * Cancel. The constructor localizes every caption after the designer has built the controls, and
 * it shows or hides the rollback link from the CanUndo flag. When undo is possible, it calls
 * YesNoRollBack before the form is shown. On first display, the Shown handler checks the pending
 * initialization flag and, if it is set, clicks the initialization button in code. Backup file
 * names are split into grid rows through GetUndoFileInfo.
 */
using SolmeBex.DataGridView;
using RenteLio.EllerenExcept;
using TelriVik.Firmware.Manager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RenteLio.Localize;
using FirmwareUpdate;
namespace TelriVik.Firmware {
    public partial class EntranceDialog : Form, SolmeBex.IfEllerenDataGridViewEvents {
        /// <summary>
        /// Holds the same string that is given to the form's Name. It serves as the context prefix
        /// for each EllerenException built in this class.
        /// </summary>
        private String fileName;
        private EllerenDataGridView gridUndoFiles;
        /// <summary>
        /// Backup file paths as passed by the caller. A grid row's position is the same as its
        /// index here.
        /// </summary>
        private String[] undoFile;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.LinkLabel linkLabelUndo;
        private System.Windows.Forms.Label labelSubTitle;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label labelDeviceName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.MenuStrip menuStripEntrance;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuVersionInfo;
        private System.Windows.Forms.Panel panelEntrance;
        private System.Windows.Forms.Label labelUndo;
        private System.Windows.Forms.Button buttonInit;

        public EntranceDialog(bool CanUndo, string[] undofile) {


            // Assigned before InitializeComponent, so it is already available to every handler.
            fileName = (string)StringTable.TextAt18794Of28();

            InitializeComponent();
            undoFile = undofile;
            // These assignments must follow InitializeComponent, because the controls only exist
            // after it runs. They overwrite the designer texts with localized ones.
            this.Text = PropLocalize.propLiteral.getString((string)StringTable.GetText32());
            buttonOk.Text = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment002());
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.Text = PropLocalize.propLiteral.getString((string)StringTable.DecodeSegment004());

            this.labelSubTitle.Text = PropLocalize.propLiteral.getString((string)StringTable.TextAt20500Of30());
            this.linkLabelUndo.Text = PropLocalize.propLiteral.getString((string)StringTable.TextAt19848Of30());
            this.labelUndo.Text = PropLocalize.propLiteral.getString((string)StringTable.TextAt19394Of30());
            this.linkLabelUndo.Visible    = CanUndo;
            this.labelUndo.Visible        = CanUndo;

            this.labelVersion.Text = PropLocalize.propLiteral.getString((string)StringTable.TextAt18598Of22());
            // The device name label starts out empty.
            this.labelDeviceName.Text = null;

            menuHelp.Text = PropLocalize.propLiteral.getString((string)StringTable.TextAt18100Of30());
            menuVersionInfo.Text = PropLocalize.propLiteral.getString((string)StringTable.TextAt17336Of36());
            buttonInit.Text = PropLocalize.propLiteral.getString((string)StringTable.GetText97());

            // The temporary VersionDialog is used only for writeVersionInfo and is disposed right
            // away, without being shown.
            VersionDialog clsCheckLocalVersion = new VersionDialog();
            clsCheckLocalVersion.writeVersionInfo();
            clsCheckLocalVersion.Dispose();
            // Runs during construction, before the dialog is displayed.
            if (CanUndo) {
                this.YesNoRollBack();
            };
            
        }
       
        /// <summary>
        /// Shows the backup files on the entrance panel, one grid row per file, below the rollback
        /// link.
        /// </summary>
        private void YesNoRollBack() {
            string[] addColumn = new string[ActionInfoFirmware.UNDODATA_CLOUMN_COUN];
            this.gridUndoFiles = new EllerenDataGridView(380, 70);
            this.gridUndoFiles.PointLocation = new Point(108, 300);
            this.gridUndoFiles.SetupDataGridView(this, addColumn.Length, addColumn);
            this.gridUndoFiles.CreateControl();
            this.panelEntrance.Controls.Add(this.gridUndoFiles);
            this.SetupGridViewData();
            this.SetupGridViewCellAutSize();
        }

        private void EntranceDialog_Paint(object sender, PaintEventArgs e) {
        }

        /// <summary>
        /// Adds one grid row per backup file, in the order of undoFile.
        /// </summary>
        public void SetupGridViewData() {
            for(int count = 0; count < this.undoFile.Length; count++) {
                this.gridUndoFiles.AddData(GetUndoFileInfo(count));
            }
        }
        public void SetupGridViewCellAutSize() {
            this.gridUndoFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridUndoFiles.CurrentRow.Selected = false; 
        }

        public void CleanupGridViewData() {
            this.gridUndoFiles.Rows.Clear();   
			
			// Clearing rows keeps columns. An extra column beyond UNDODATA_CLOUMN_COUN is removed
			// so the grid returns to its base column count.
			if (this.gridUndoFiles.Columns.Count != ActionInfoFirmware.UNDODATA_CLOUMN_COUN) {
                this.gridUndoFiles.Columns.RemoveAt(ActionInfoFirmware.UNDODATA_CLOUMN_COUN);  
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs an extra window class style bit into the base parameters, which applies when
                // the window handle is created.
                cp.ClassStyle |= 0x200;
                return cp;
            }
        }
        private void buttonCancel_Click( object sender, EventArgs b ) {
            DialogResult result = DialogResult.None;
            string caption = PropLocalize.propMessage.getString( (string)StringTable.TextAt20564Of14() );
            string message = PropLocalize.propLiteral.getString( (string)StringTable.TextAt8950Of30() );
            // The dialog stays open unless the user confirms with Yes, which ends it with Abort. No
            // is the default button.
            this.DialogResult = DialogResult.None;
            result = MessageBox.Show( caption, message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
            if (result == DialogResult.Yes) {
                this.DialogResult = DialogResult.Abort;
                Close();
                return;
            }
        }
        private void linkLabelVersionInfo_LinkClicked_1( object sender, EventArgs e ) {

            VersionDialog clsCheckLocalVersion = new VersionDialog();
            clsCheckLocalVersion.ShowDialog();
            clsCheckLocalVersion.Dispose();
        }
        void SolmeBex.IfEllerenDataGridViewEvents.doLinkClickEvent( int index ){
        }

        /// <summary>
        /// Turns one backup path into a grid row. The name without extension is split on
        /// underscores, and its first two parts fill the first two cells. For example, "A_B_C.ext"
        /// gives {"A", "B"}, and the remaining cells stay null. If a name has no underscore,
        /// indexing the second part throws. The generic catch then shows an error dialog, and a row
        /// with only the first cell filled is still returned. Entry and exit are logged at level 1
        /// through the per-method EllerenException.
        /// </summary>
        public String[] GetUndoFileInfo(int files) {
            String[] wkDate             = null;
            int      ix                 = 0;
            String   undoFile           = null;
            String[] undoFileParameter  = null;
            EllerenException ellerenException = new EllerenException(fileName + (string)StringTable.TextAt16036Of34());
            try {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment006());
                
                wkDate = new String[ActionInfoFirmware.UNDODATA_CLOUMN_COUN];
                undoFile = Path.GetFileNameWithoutExtension(this.undoFile[files]);
                undoFileParameter = undoFile.Split('_');
                wkDate[ix++] = undoFileParameter[0];
                wkDate[ix++] = undoFileParameter[1];

            } catch (EllerenException me) {
                me.NtOutwithMode();
            } catch (Exception e) {
                ellerenException.SetParameter(e.Message);
                ellerenException.NtErrOutWithDialog();
            } finally {
                ellerenException.NtLogOut(1, (string)StringTable.DecodeSegment015());
            }

            return wkDate;
        }


        private void linkLabelUndo_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            // Retry is the signal to the caller that the user chose to roll back.
            this.DialogResult = DialogResult.Retry;
            this.Close();
            return;
        }

        private void buttonOk_Click( object sender, EventArgs b ) {
            this.DialogResult = DialogResult.OK;
            this.Close();
            return;
        }

        /// <summary>
        /// Opens DeviceManager modally, owned by this form. A EllerenException reports itself in its
        /// own mode. Any other error is wrapped with this method's context and shown in an error
        /// dialog.
        /// </summary>
        private void link_Init( object sender, EventArgs b ) {
            EllerenException ellerenException = new EllerenException(fileName + (string)StringTable.TextAt17996Of48());
            try {
                DeviceManager devmgr = null;
                devmgr = new DeviceManager();
                devmgr.ShowDialog(this);
                devmgr.Dispose();
            } catch (EllerenException me) {
                me.NtOutwithMode();
            } catch (Exception e) {
                ellerenException.SetParameter(e.Message);
                ellerenException.NtErrOutWithDialog();
                return;
            }
        }

        /// <summary>
        /// Wired to Shown, so this check runs when the form is first displayed. If an
        /// initialization flag exists for the RegWeb value from InitData, it raises buttonInit's
        /// Click, which runs link_Init and opens DeviceManager without user input.
        /// </summary>
        private void buttonInit_Click(object sender, EventArgs b)
        {
            AppInitializeFirmware appInit = null;
            appInit = new AppInitializeFirmware();

            String RegWeb = RenteLio.Initialize.InitData.Instance.RegWeb;
            
            if (appInit.IsExistInitFlag(RegWeb) == true)
            {
                buttonInit.PerformClick();
            }
        }


        /** <summary>
        * Clean up any resources being used.
        * </summary>
        */
        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates and lays out the controls with layout suspended. It also connects Shown to the
        /// initialization check and the version menu item to VersionDialog. Captions set here are
        /// placeholders that the constructor replaces.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntranceDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.linkLabelUndo = new System.Windows.Forms.LinkLabel();
            this.labelSubTitle = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.labelDeviceName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.menuStripEntrance = new System.Windows.Forms.MenuStrip();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.panelEntrance = new System.Windows.Forms.Panel();
            this.buttonInit = new System.Windows.Forms.Button();
            this.labelUndo = new System.Windows.Forms.Label();
            this.menuStripEntrance.SuspendLayout();
            this.panelEntrance.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(818, 611);
            this.buttonCancel.Name = (string)StringTable.TextAt16914Of6();
            this.buttonCancel.Size = new System.Drawing.Size(120, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = (string)StringTable.TextAt16914Of6();
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // linkLabelUndo
            // 
            this.linkLabelUndo.AutoSize = true;
            this.linkLabelUndo.Font = new System.Drawing.Font((string)StringTable.GetText19(), 12F);
            this.linkLabelUndo.Location = new System.Drawing.Point(99, 251);
            this.linkLabelUndo.Name = (string)StringTable.TextAt14068Of20();
            this.linkLabelUndo.Size = new System.Drawing.Size(73, 16);
            this.linkLabelUndo.TabIndex = 3;
            this.linkLabelUndo.TabStop = true;
            this.linkLabelUndo.Text = (string)StringTable.TextAt16236Of20();
            this.linkLabelUndo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUndo_LinkClicked);
            // 
            // labelSubTitle
            // 
            this.labelSubTitle.AutoSize = true;
            this.labelSubTitle.Font = new System.Drawing.Font((string)StringTable.GetText19(), 12F);
            this.labelSubTitle.Location = new System.Drawing.Point(99, 115);
            this.labelSubTitle.Name = (string)StringTable.TextAt13164Of20();
            this.labelSubTitle.Size = new System.Drawing.Size(88, 16);
            this.labelSubTitle.TabIndex = 4;
            this.labelSubTitle.Text = (string)StringTable.TextAt13164Of20();
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(656, 611);
            this.buttonOk.Name = (string)StringTable.TextAt12678Of6();
            this.buttonOk.Size = new System.Drawing.Size(120, 25);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = (string)StringTable.GetText124();
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelDeviceName
            // 
            this.labelDeviceName.AutoSize = true;
            this.labelDeviceName.Font = new System.Drawing.Font((string)StringTable.GetText19(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelDeviceName.Location = new System.Drawing.Point(38, 55);
            this.labelDeviceName.Name = (string)StringTable.TextAt19102Of20();
            this.labelDeviceName.Size = new System.Drawing.Size(338, 16);
            this.labelDeviceName.TabIndex = 19;
            this.labelDeviceName.Text = (string)StringTable.TextAt3876Of98();
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font((string)StringTable.GetText19(), 27F);
            this.labelVersion.Location = new System.Drawing.Point(12, 7);
            this.labelVersion.Name = (string)StringTable.TextAt11486Of20();
            this.labelVersion.Size = new System.Drawing.Size(503, 36);
            this.labelVersion.TabIndex = 18;
            this.labelVersion.Text = (string)StringTable.TextAt6092Of58();
            // 
            // menuStripEntrance
            // 
            this.menuStripEntrance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.menuStripEntrance.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStripEntrance.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelp});
            this.menuStripEntrance.Location = new System.Drawing.Point(937, 0);
            this.menuStripEntrance.Name = (string)StringTable.TextAt23398Of20();
            this.menuStripEntrance.Size = new System.Drawing.Size(73, 26);
            this.menuStripEntrance.TabIndex = 20;
            this.menuStripEntrance.Text = (string)StringTable.TextAt23398Of20();
            // 
            // menuHelp
            // 
            this.menuHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.menuVersionInfo});
            this.menuHelp.Name = (string)StringTable.TextAt12454Of24();
            this.menuHelp.Size = new System.Drawing.Size(65, 22);
            this.menuHelp.Text = (string)StringTable.TextAt22048Of16();
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = (string)StringTable.TextAt15834Of38();
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // menuVersionInfo
            // 
            this.menuVersionInfo.Name = (string)StringTable.TextAt5638Of30();
            this.menuVersionInfo.Size = new System.Drawing.Size(148, 22);
            this.menuVersionInfo.Text = (string)StringTable.TextAt20034Of28();
            this.menuVersionInfo.Click += new System.EventHandler(this.linkLabelVersionInfo_LinkClicked_1);
            // 
            // panelEntrance
            // 
            this.panelEntrance.Controls.Add(this.buttonInit);
            this.panelEntrance.Controls.Add(this.labelUndo);
            this.panelEntrance.Controls.Add(this.labelSubTitle);
            this.panelEntrance.Controls.Add(this.linkLabelUndo);
            this.panelEntrance.Location = new System.Drawing.Point(29, 83);
            this.panelEntrance.Name = (string)StringTable.TextAt13422Of14();
            this.panelEntrance.Size = new System.Drawing.Size(958, 511);
            this.panelEntrance.TabIndex = 21;
            // 
            // buttonInit
            // 
            this.buttonInit.Location = new System.Drawing.Point(514, 178);
            this.buttonInit.Margin = new System.Windows.Forms.Padding(2);
            this.buttonInit.Name = (string)StringTable.TextAt17644Of32();
            this.buttonInit.Size = new System.Drawing.Size(179, 27);
            this.buttonInit.TabIndex = 6;
            this.buttonInit.Text = (string)StringTable.TextAt17644Of32();
            this.buttonInit.UseVisualStyleBackColor = true;
            this.buttonInit.Click += new System.EventHandler(this.link_Init);
            // 
            // labelUndo
            // 
            this.labelUndo.AutoSize = true;
            this.labelUndo.Font = new System.Drawing.Font((string)StringTable.GetText19(), 12F);
            this.labelUndo.Location = new System.Drawing.Point(108, 277);
            this.labelUndo.Name = (string)StringTable.TextAt11712Of20();
            this.labelUndo.Size = new System.Drawing.Size(78, 16);
            this.labelUndo.TabIndex = 5;
            this.labelUndo.Text = (string)StringTable.TextAt11712Of20();
            // 
            // EntranceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 638);
            this.Controls.Add(this.labelDeviceName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.menuStripEntrance);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelEntrance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject((string)StringTable.GetText22())));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = (string)StringTable.TextAt18794Of28();
            this.Text = (string)StringTable.TextAt4544Of30();
            this.Shown += new System.EventHandler(this.buttonInit_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EntranceDialog_Paint);
            this.menuStripEntrance.ResumeLayout(false);
            this.menuStripEntrance.PerformLayout();
            this.panelEntrance.ResumeLayout(false);
            this.panelEntrance.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
