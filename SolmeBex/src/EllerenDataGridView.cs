/*
 * Data grid for the wizards' selection pages: text columns named at setup, an on/off (check box)
 * column put in front and a link column put at the end by the page, rows of text filled into the
 * text columns. A click on a row's link is reported to the page by the row's index.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolmeBex.DataGridView
{
    /// <summary>
    /// 選択ページ用データグリッド
    /// </summary>
    public class EllerenDataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>リンククリックの通知先</summary>
        private IfEllerenDataGridViewEvents m_events;

        public EllerenDataGridView(int width, int height)
        {
            this.Size = new Size(width, height);
            // a page that gives no place gets the one below its message line, as the profile select page places it
            this.Location = new Point(12, 48);
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.RowHeadersVisible = false;
            this.CellContentClick += new DataGridViewCellEventHandler(this.cellContentClick);
        }

        /// <summary>
        /// 表示位置
        /// </summary>
        public Point PointLocation
        {
            get { return this.Location; }
            set { this.Location = value; }
        }

        /// <summary>
        /// 通知先と表示列(文字列)の設定
        /// </summary>
        public void SetupDataGridView(IfEllerenDataGridViewEvents events, int columnCount, string[] columnNames)
        {
            this.m_events = events;
            for (int i = 0; i < columnCount; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.HeaderText = columnNames[i];
                column.ReadOnly = true;
                this.Columns.Add(column);
            }
        }

        /// <summary>
        /// 行の追加(値は後ろの文字列列へ入る)
        /// </summary>
        public void AddData(string[] data)
        {
            int row = this.Rows.Add();
            int first = this.ColumnCount - data.Length;
            for (int i = 0; i < data.Length; i++)
            {
                this.Rows[row].Cells[first + i].Value = data[i];
            }
        }

        /// <summary>
        /// 先頭にオン/オフ列を追加
        /// </summary>
        public void SetupOnOfColumn(string header)
        {
            DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
            column.HeaderText = header;
            this.Columns.Insert(0, column);
        }

        /// <summary>
        /// 末尾にリンク列を追加
        /// </summary>
        public void SetupLinkColumn(string header, string text, Color linkColor)
        {
            DataGridViewLinkColumn column = new DataGridViewLinkColumn();
            column.HeaderText = header;
            // Mono sets a link column's text through its grid, so the column is added first
            this.Columns.Add(column);
            column.Text = text;
            column.UseColumnTextForLinkValue = true;
            column.LinkColor = linkColor;
        }

        /// <summary>
        /// The grid joins its page or dialog after their designer controls were scaled by font from their
        /// AutoScaleDimensions (6x12): it is scaled as they were
        /// </summary>
        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            ContainerControl form = this.Parent == null ? null : this.Parent.GetContainerControl() as ContainerControl;
            if (form != null && form.AutoScaleMode == AutoScaleMode.Font)
            {
                this.Scale(new SizeF(form.CurrentAutoScaleDimensions.Width / 6F, form.CurrentAutoScaleDimensions.Height / 12F));
            }
        }

        private void cellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && this.Columns[e.ColumnIndex] is DataGridViewLinkColumn)
            {
                this.m_events.doLinkClickEvent(e.RowIndex);
            }
        }
    }
}
