/*
 * Shows the profile download entries in a grid, lets the user tick some, and records the ticked
 * ones back into ActionInfoProfile.Instance. After construction, AddOnOffField adds the tick
 * column, SetupGridViewData adds one row per entry and shows their count, and SetSelectData reads
 * the ticks by row index. CleanupGridViewData empties the rows and takes the grid back to its base
 * columns, so the same sequence can run again.
 */
using System.Windows.Forms;

using SolmeBex.DataGridView;
using RenteLio.Localize;

namespace TelriVik.Profile
{
  /// <summary>
  /// Page that lists the profiles found in a grid, with a tick column in front, and shows how many
  /// were found. The grid is built in code rather than in InitializeComponent.
  /// </summary>
  public class WzdPanelPageSelectProfile : UserControl
  {
    private System.Windows.Forms.Label labelPageMsg1;
    private System.Windows.Forms.CheckBox cbxInstalled;
    private System.Windows.Forms.Label labelProfileResult;
    private System.Windows.Forms.Label labelProfileCount;
    private System.Windows.Forms.Label labelProfileUnit;
    private SolmeBex.DataGridView.EllerenDataGridView gridViewSelectPage;

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      // base.Dispose still runs when components is null, so the child controls are released either
      // way.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// No control gets text here, so each label and the checkbox stay blank until the matching
    /// localize method is called.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelPageMsg1 = new System.Windows.Forms.Label();
      this.cbxInstalled = new System.Windows.Forms.CheckBox();
      this.labelProfileResult = new System.Windows.Forms.Label();
      this.labelProfileCount = new System.Windows.Forms.Label();
      this.labelProfileUnit = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labelPageMsg1
      // 
      this.labelPageMsg1.AutoSize = true;
      this.labelPageMsg1.Location = new System.Drawing.Point(12, 8);
      this.labelPageMsg1.TabIndex = 0;
      // 
      // cbxInstalled
      // 
      this.cbxInstalled.AutoSize = true;
      this.cbxInstalled.Location = new System.Drawing.Point(12, 396);
      this.cbxInstalled.TabIndex = 2;
      // 
      // labelProfileResult
      // 
      this.labelProfileResult.AutoSize = true;
      this.labelProfileResult.Location = new System.Drawing.Point(640, 400);
      this.labelProfileResult.TabIndex = 3;
      // 
      // labelProfileCount
      // 
      this.labelProfileCount.AutoSize = true;
      this.labelProfileCount.Location = new System.Drawing.Point(780, 400);
      this.labelProfileCount.TabIndex = 4;
      // 
      // labelProfileUnit
      // 
      this.labelProfileUnit.AutoSize = true;
      this.labelProfileUnit.Location = new System.Drawing.Point(830, 400);
      this.labelProfileUnit.TabIndex = 5;
      // 
      // WzdPanelPageSelectProfile
      // 
      this.Controls.Add(this.labelPageMsg1);
      this.Controls.Add(this.cbxInstalled);
      this.Controls.Add(this.labelProfileResult);
      this.Controls.Add(this.labelProfileCount);
      this.Controls.Add(this.labelProfileUnit);
      this.Size = new System.Drawing.Size(926, 424);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public WzdPanelPageSelectProfile()
    {
      this.InitializeComponent();
      // The header array's length sets the grid's base column count, which CleanupGridViewData
      // returns the grid to.
      string[] initColName = new string[ActionInfoProfile.DATA_CLOUMN_COUN];
      // Indexes 0 to 3 are filled, so DATA_CLOUMN_COUN must be at least 4; any header past index 3
      // stays null.
      initColName[0] = PropLocalize.propLiteral.getString("ColName_MediaName");
      initColName[1] = PropLocalize.propLiteral.getString("ColName_MediaMaker");
      initColName[2] = PropLocalize.propLiteral.getString("ColName_ProfileVersion");
      initColName[3] = PropLocalize.propLiteral.getString("ColName_FileSize");
      this.gridViewSelectPage = new SolmeBex.DataGridView.EllerenDataGridView(900, 350);
      this.gridViewSelectPage.Location = new System.Drawing.Point(12, 36);
      // Layout is suspended while the grid is set up and added, so the page lays out once at
      // ResumeLayout.
      this.SuspendLayout();
      this.gridViewSelectPage.SetupDataGridView(null, initColName.Length, initColName);
      this.Controls.Add(this.gridViewSelectPage);
      this.ResumeLayout(false);
    }

    //**
    //** ファンクション名称：データグリッド表示初期化
    //**
    public void SetupGridViewData()
    {
      // Row i of the grid is profile i, which SetSelectData relies on.
      for (int i = 0; i < ActionInfoProfile.Instance.DownloadInfoRowCout; i++)
      {
        gridViewSelectPage.AddData(ActionInfoProfile.Instance.GetDownloadInfo(i));
      }
      // The label shows the total number of entries, not how many are ticked.
      labelProfileCount.Text = ActionInfoProfile.Instance.DownloadInfoRowCout.ToString();
    }

    //**
    //** ファンクション名称：ON/OFF列の作成
    //**
    public void AddOnOffField()
    {
      this.gridViewSelectPage.SetupOnOfColumn(PropLocalize.propLiteral.getString("onoffHeader"));
    }

    //**
    //** ファンクション名称：データグリッド表示クリーンナップ
    //**
    public void CleanupGridViewData()
    {
      gridViewSelectPage.Rows.Clear();

      // init以外で呼ばれた場合にON/OFF列を削除してdefault状態に戻す
      if (gridViewSelectPage.Columns.Count != ActionInfoProfile.DATA_CLOUMN_COUN)
      {
        gridViewSelectPage.Columns.RemoveAt(0);
      }
    }

    /// <summary>
    /// Records every ticked row and returns how many were ticked, zero when the grid is empty.
    /// </summary>
    public int SetSelectData()
    {
      int selectcount = 0;
      for (int i = 0; i < gridViewSelectPage.RowCount; i++)
      {
        // The on/off column sits at index 0.
        DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)gridViewSelectPage.Rows[i].Cells[0];
        // EditedFormattedValue is read instead of Value, so a tick the user has made but not yet
        // committed still counts.
        if ((bool)cell.EditedFormattedValue)
        {
          // The row index is passed as the entry index, so the rows must be in entry order.
          ActionInfoProfile.Instance.SetSelectDownloadInfo(i);
          selectcount++;
        }
      }
      return selectcount;
    }

    //**
    //** ファンクション名称：ページメッセージ表示
    //**
    public void localizeLbPageMsg1(string textStr)
    {
      labelPageMsg1.Text = textStr;
    }

    public void localizeCbxInstalled(string textStr)
    {
      cbxInstalled.Text = textStr;
    }

    public void localizeProfileResult(string textStr)
    {
      labelProfileResult.Text = textStr;
    }

    public void localizeProfileUnit(string textStr)
    {
      labelProfileUnit.Text = textStr;
    }
  }
}
