/*
 * C#: UTF-32
 * ファイル名	: WzdPanelPageSelect.cs
 * 機能説明	: ウィザ`ド第2ペ`ジ(プログラム名称(フィアルパ指定))パネルの表示クラス
 * 
 * 更新履M	: 2017.05.31	初O作成
 *		:
 */

using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

using SolmeBex;
using SolmeBex.DataGridView;
using RenteLio.EllerenExcept;
using RenteLio.Localize;

namespace TelriVik.Program
{
  /// <summary>
  /// Shows a wizard page with a message label and a grid of download entries that the user can tick
  /// and open links from. The constructor builds the grid with localized base column names and
  /// registers the control as the grid's event receiver. SetupGridViewData fills rows from the
  /// shared ActionInfoProgram instance, and AddLinkField and AddOnOffField add the extra columns.
  /// SetSelectData reports ticked rows back to that instance, and CleanupGridViewData empties the
  /// grid and returns it to its base columns.
  /// </summary>
  public class WzdPanelPageSelect : UserControl, IfEllerenDataGridViewEvents
  {
	private System.Windows.Forms.Label labelPageMsg1;
	private SolmeBex.DataGridView.EllerenDataGridView gridViewSelectPage;

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
		this.labelPageMsg1 = new System.Windows.Forms.Label();
      this.SuspendLayout();

	  // 
	  // labelPageMsg1
	  // 
	  this.labelPageMsg1.AutoSize = true;
	  this.labelPageMsg1.Font = new System.Drawing.Font(AbStrProgram.strMSGothic_10, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
	  this.labelPageMsg1.Location = new System.Drawing.Point(32, 21);
	  this.labelPageMsg1.Name = AbStrProgram.strLabelPageMsg1;
	  this.labelPageMsg1.Size = new System.Drawing.Size(243, 16);
	  this.labelPageMsg1.TabIndex = 3;
	  this.labelPageMsg1.Text = AbStrProgram.strPageMsg1;
	  // 
	  // WzdPanelPageSelect
	  // 
	  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
	  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	  this.BackColor = System.Drawing.SystemColors.Control;
	  this.Controls.Add(this.labelPageMsg1);
      this.Name = AbStrProgram.strWzdPanelPageSelect;
	  this.Size = new System.Drawing.Size(926, 424);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public WzdPanelPageSelect()
    {
      this.InitializeComponent();
      // The array is sized by the shared column count, but only the first three slots are filled
      // here; SetupDataGridView is given the array length as the column count.
      string[] initColName = new string[ActionInfoProgram.DATA_CLOUMN_COUN];
      initColName[0] = PropLocalize.propLiteral.getString(AbStrProgram.strColName_No);
      initColName[1] = PropLocalize.propLiteral.getString(AbStrProgram.strColName_LinkName);
      initColName[2] = PropLocalize.propLiteral.getString(AbStrProgram.strColName_IconFilePath);
      this.gridViewSelectPage = new SolmeBex.DataGridView.EllerenDataGridView( 900, 350);
      ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectPage)).BeginInit();
      this.SuspendLayout();
      // Hands the grid this control as its IfEllerenDataGridViewEvents receiver, which is the only
      // way the explicitly implemented doLinkClickEvent below can be reached.
      IfEllerenDataGridViewEvents evIf = this;
      this.gridViewSelectPage.SetupDataGridView(evIf, initColName.Length, initColName);
      this.Controls.Add(this.gridViewSelectPage);
      ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectPage)).EndInit();
      this.ResumeLayout(false);
    }

    //**
    //** ファンクション名称：データグリッド表示初期化
    //**
    public void SetupGridViewData()
    {
      foreach (DataGridViewColumn col in gridViewSelectPage.Columns)
      {
        col.SortMode = DataGridViewColumnSortMode.Automatic;
      }
      // Each row keeps the index of its download entry, which SetSelectData and the link
      // handler read, so a sorted grid still names the right entries.
      for (int i = 0; i < ActionInfoProgram.Instance.DownloadInfoRowCout; i++)
      {
        string[] dataString = ActionInfoProgram.Instance.GetDownloadInfo(i);
        gridViewSelectPage.AddData(dataString);
        // Rows[i] is the row just added only while the grid starts empty and rows append in order,
        // so CleanupGridViewData should run before this.
        gridViewSelectPage.Rows[i].Tag = i;
      }
    }

    //**
    //** ファンクション名称：リンク列の作成
    //**
    public void AddLinkField()
    {
      string strHeader = PropLocalize.propLiteral.getString(AbStrProgram.strLinkHeader);
      string strOutText = PropLocalize.propLiteral.getString(AbStrProgram.strLinkOutText);
      gridViewSelectPage.SetupLinkColumn(strHeader, strOutText, Color.Blue);
    }

    //**
    //** ファンクション名称：ON/OFF列の作成
    //**
    public void AddOnOffField()
    {
      string strHeader = PropLocalize.propLiteral.getString(AbStrProgram.stronoffHeader);
      this.gridViewSelectPage.SetupOnOfColumn(strHeader);
    }

    //**
    //** ファンクション名称：データグリッド表示クリーンナップ
    //**
    public void CleanupGridViewData()
    {
      gridViewSelectPage.Rows.Clear();

      // init以外で呼ばれた場合にdefault状態に戻す
      if (gridViewSelectPage.Columns.Count != ActionInfoProgram.DATA_CLOUMN_COUN)
      {
        // 拡張列を削除
        gridViewSelectPage.Columns.RemoveAt(0);
        // After the first removal the indexes shift down by one, so this removes what was the last
        // column when exactly two extra columns are present; with three base columns, five columns
        // become four, and then index 3 goes.
        gridViewSelectPage.Columns.RemoveAt(ActionInfoProgram.DATA_CLOUMN_COUN);
      }
      foreach (DataGridViewColumn col in gridViewSelectPage.Columns)
      {
        col.SortMode = DataGridViewColumnSortMode.NotSortable;
      }
    }

    public int SetSelectData()
    {
      int rownum = gridViewSelectPage.RowCount;
      int selectcount = 0;
      for (int i = 0; i < rownum; i++)
      {
        DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)gridViewSelectPage.Rows[i].Cells[0];
        // EditedFormattedValue also reflects a tick still being edited in the current cell, which
        // Value would not hold yet.
        if ((bool)cell.EditedFormattedValue)
        {
          ActionInfoProgram.Instance.SetSelectDownloadInfo( (int)gridViewSelectPage.Rows[i].Tag);
          selectcount++;
        }
      }
      return selectcount;
    }

    void IfEllerenDataGridViewEvents.doLinkClickEvent(int index)
    {
      string strUrl = ActionInfoProgram.Instance.GetLinkUrlInfo((int)gridViewSelectPage.Rows[index].Tag);
      // Process.Start hands the URL to the shell, so it opens in the default handler for that
      // address.
      Process.Start(strUrl);
    }

    //**
    //** ファンクション名称：ペ`ジメッセ`ジ表示
    //**
    public void localizeLbPageMsg1(string textStr)
    {
      labelPageMsg1.Text = textStr;
    }
  }
}
