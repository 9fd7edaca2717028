/*
 * Dialog that shows the product version of a fixed list of binaries from the bin folder in a
 * two-column grid, above two localized labels. All of the work happens in the constructor:
 * designer setup, building the grid in code, localizing the text, then reading each file's version
 * into a row. writeVersionInfo later rewrites VersionInfo.log in the same bin folder from the grid
 * rows. The grid is the log's only source, so the file holds whatever rows the constructor loaded.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RenteLio.EllerenExcept;
using SolmeBex;
using SolmeBex.DataGridView;
using RenteLio.Localize;
using System.Diagnostics;
using System.IO;
using RenteLio.ComConst;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>バージョン画面クラス</summary>
    public partial class VersionDialog : System.Windows.Forms.Form, IfEllerenDataGridViewEvents
    {
        #region メンバー変数

        /// <summary>
        /// (private)ログクラス呼び出し元クラス名
        /// </summary>
		string classname = null; 
		
		/// <summary>
		/// Created in the constructor rather than in the designer file, so it is null until
		/// construction finishes.
		/// </summary>
		private SolmeBex.DataGridView.EllerenDataGridView ellerenDataGridView1;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VersionDialog()
        {
			// Set first because writeVersionInfo prefixes its exception context with this name.
			classname = ProductData.DLLNAME_VERSION;

            #region コンポーネント初期化
            // Runs first so that both labels exist before their text is set below.
            this.InitializeComponent();

            #endregion

            #region グリッドの作成
            // The number of headers sets the column count passed to SetupDataGridView, giving a
            // name column and a version column.
            string[] strHdr = new string[]
                                    {PropLocalize.propLiteral.getString(LocalStrings.VERSIONDLG_HEADER_FILENAME),
                            PropLocalize.propLiteral.getString(LocalStrings.VERSIONDLG_HEADER_VER),
                            };
            this.ellerenDataGridView1 = new EllerenDataGridView(320, 68);
            ((System.ComponentModel.ISupportInitialize)(this.ellerenDataGridView1)).BeginInit();
            // Paired with ResumeLayout(false) below, so layout runs once after the grid is
            // configured and added.
            this.SuspendLayout();

            // The form registers itself as the grid's event sink; its doLinkClickEvent is empty,
            // so link clicks do nothing.
            IfEllerenDataGridViewEvents parent = (IfEllerenDataGridViewEvents)this;

            // Placed at y 100, below the labels at y 39 and y 69.
            this.ellerenDataGridView1.PointLocation = new Point(20, 100);
            this.ellerenDataGridView1.SetupDataGridView(parent, strHdr.Length, strHdr);
            this.ellerenDataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ellerenDataGridView1.AllowUserToOrderColumns = false;
            this.ellerenDataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            this.Controls.Add(this.ellerenDataGridView1);
            ((System.ComponentModel.ISupportInitialize)(this.ellerenDataGridView1)).EndInit();
            this.ResumeLayout(false);


            #endregion

            #region 画面項目初期化
			this.Text = PropLocalize.propLiteral.getString(LocalStrings.VERSIONDLG_TITLE);

            this.lbl_cntrl_ver_name.Text = PropLocalize.propLiteral.getString(LocalStrings.VERSIONDLG_TITLE2) + ": "
                + PropLocalize.propLiteral.getString(LocalStrings.VERSIONDLG_CACHE_VERSION) + ": " + ActionInfoFirmware.Instance.fwupVersion;
            
            this.lbl_cache_ver.Text = PropLocalize.propLiteral.getString((string)StringTable.DecodeText106());

            #endregion

            #region リストボックスにデータ追加
			// The bin folder, also the folder writeVersionInfo writes to.
			string config = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdBin);
			string[] info = new string[]{
                @"bootcntrl.exe",
                @"cntrl.exe",
                @"CommServlet.dll",
                @"Control.exe",
                @"msvcp100.dll",
                @"msvcr100.dll",
                @"pap07f.dll",
                @"pap09f.dll",
                @"Printer.exe",
                @"StatusManager.exe",
                @"ExeCut.exe"
            };
			FileVersionInfo fi = null;
			// One array is filled again for every row before it is passed to AddData.
			string[] strContent = new string[2];
			for(int index=0; index<info.Length; index++)
			{
				// FileVersionInfo.GetVersionInfo throws FileNotFoundException for a missing file,
				// and nothing catches it here, so a single missing binary stops the dialog from
				// being constructed.
				fi = FileVersionInfo.GetVersionInfo(String.Concat(config, @"\", info[index]));
				strContent[0] = Path.GetFileName(info[index]);
				// ProductVersion can be null for a file that has no version resource.
				strContent[1] = fi.ProductVersion;
				this.ellerenDataGridView1.AddData(strContent);
			}

            #endregion
        }
        #endregion

        #region リンクの作成
        /// <summary>
        /// Required by IfEllerenDataGridViewEvents; the body is empty.
        /// </summary>
        void IfEllerenDataGridViewEvents.doLinkClickEvent(Int32 index)
        {
            
        }
        #endregion

        #region リストボックスの内容をファイルに出力
        /// <summary>
        /// リストボックスの内容をファイルに出力する
        /// </summary>
        public void writeVersionInfo()
        {
            EllerenException exp_Version = null;
            string writelogpath = null;
            string writeString = null;
            // Created before the try so that the catch blocks and the finally share one context
            // and END is always logged.
            exp_Version = new EllerenException(classname + (string)StringTable.DecodeText095());
            try
            {
				exp_Version.NtLogOut(1, "STA");
				writelogpath = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdBin) + @"\VersionInfo.log";
                // File.Delete does not throw when the file is absent; deleting before appending
                // makes each call rewrite the log from the header.
                File.Delete(writelogpath);

                // Code page 65001 is UTF-8.
                Encoding enc = Encoding.GetEncoding(65001);
                File.AppendAllText(writelogpath,
                                    "Compornent" + "          " +　"version" + "\r\n",
                                    enc);
                // Writes one line per grid row, with the cells joined by six spaces and ended by
                // CRLF; a row "cntrl.exe", "1.2" is written as "cntrl.exe      1.2".
                for (int index = 0; index < this.ellerenDataGridView1.RowCount; index++)
                {
                    writeString = string.Format("{0}      {1}\r\n"
                                                ,this.ellerenDataGridView1.Rows[index].Cells[0].Value   //コンポーネント名
                                                ,this.ellerenDataGridView1.Rows[index].Cells[1].Value);  //Version
                    File.AppendAllText(writelogpath, writeString, enc);
                }
            }
            catch (EllerenException exp_version)
            {
                // A framework EllerenException reports itself; the log may already be partly
                // written.
                exp_version.NtOutwithMode();
            }
            catch (Exception exp_system)
            {
				// Any other failure, such as an IO error, is shown in a dialog with the system
				// message.
				exp_Version.SetParameter(exp_system.Message);
                exp_Version.NtErrOutWithDialog();
            }
            finally
            {
                exp_Version.NtLogOut(1, "END");
            }
        }
        #endregion
	}
}
