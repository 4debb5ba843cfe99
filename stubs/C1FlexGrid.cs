//说明：ComponentOne C1FlexGrid的替身（此处没有包源提供C1），建在DataGridView上，
//      只含本项目用到的成员，名称沿用C1。与C1相同，固定行计入Rows：第0行为标题行，数据从Rows.Fixed行开始。
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowMergingEnum { None, Spill }
    public enum AllowSortingEnum { None, SingleColumn }
    public enum KeyActionEnum { None, MoveDown }
    public delegate void KeyPressEditEventHandler(object sender, KeyPressEditEventArgs e);

    public class KeyPressEditEventArgs : KeyPressEventArgs
    {
        public KeyPressEditEventArgs(char KeyChar) : base(KeyChar) { }
    }

    public class CellStyleCollection
    {
        public CellStyleCollection(string StylesDefinition) { this.Definition = StylesDefinition; }
        public string Definition { get; private set; }
    }

    //作用：网格的行集合，Count含固定行
    public class RowCollection
    {
        private C1FlexGrid _Grid;
        public RowCollection(C1FlexGrid Grid) { this._Grid = Grid; this.Fixed = 1; }
        public int Fixed { get; set; }
        public int Count
        {
            get { return this._Grid.RowCount + this.Fixed; }
            set { this._Grid.RowCount = value - this.Fixed; }
        }
    }

    public class C1FlexGrid : DataGridView
    {
        private RowCollection _Rows;
        private GridPrinter _PrintParameters;
        public event KeyPressEditEventHandler KeyPressEdit;

        public C1FlexGrid()
        {
            this._Rows = new RowCollection(this);
            this._PrintParameters = new GridPrinter(this);
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.RowHeadersWidth = 24;
        }
        /// <summary>
        /// Only stored here; in C1FlexGrid, Spill lets long text flow into empty neighbouring
        /// cells, which this stub never does.
        /// </summary>
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        public Image CellButtonImage { get; set; }
        /// <summary>
        /// Only stored here, whereas C1FlexGrid builds its column layout from this string.
        /// </summary>
        public string ColumnInfo { get; set; }
        /// <summary>
        /// Only stored here; C1FlexGrid uses it to decide where Enter moves the cursor, whereas
        /// this stub leaves Enter to DataGridView's own handling.
        /// </summary>
        public KeyActionEnum KeyActionEnter { get; set; }
        /// <summary>
        /// Only the definition text is kept and no cell style is applied, unlike C1FlexGrid, where
        /// styles change how cells look.
        /// </summary>
        public CellStyleCollection Styles { get; set; }
        public new RowCollection Rows { get { return this._Rows; } }
        public DataGridViewColumnCollection Cols { get { return this.Columns; } }
        public GridPrinter PrintParameters { get { return this._PrintParameters; } }
        public bool AllowEditing
        {
            get { return !this.ReadOnly; }
            set { this.ReadOnly = !value; }
        }
        //说明：光标所在行，无数据行为当前行时为标题行
        public int Row
        {
            get { return this.CurrentCellAddress.Y + this.Rows.Fixed; }
            set
            {
                if (value < this.Rows.Fixed)
                    this.CurrentCell = null;
                else
                    this.Select(value, Math.Max(this.CurrentCellAddress.X, 0));
            }
        }
        //说明：取得单元格的值，空单元格为null
        public object this[int row, string col]
        {
            get
            {
                object tValue = base.Rows[row - this.Rows.Fixed].Cells[col].Value;
                return tValue is DBNull || "".Equals(tValue) ? null : tValue;
            }
        }
        public void Select(int row, int col)
        {
            this.CurrentCell = base.Rows[row - this.Rows.Fixed].Cells[col];
        }
        //作用：单元格编辑器中的按键先交给KeyPressEdit，Handled为true时丢弃该键
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            e.Control.KeyPress -= this.EditingControl_KeyPress;
            e.Control.KeyPress += this.EditingControl_KeyPress;
        }
        private void EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressEditEventArgs tKeyPressEditEventArgs = new KeyPressEditEventArgs(e.KeyChar);
            if (this.KeyPressEdit != null)
                this.KeyPressEdit(this, tKeyPressEditEventArgs);
            e.Handled = tKeyPressEditEventArgs.Handled;
        }
    }

    //作用：打印网格的标题行和所有数据行，一页放不下时分页
    public class GridPrinter
    {
        private C1FlexGrid _Grid;
        private int _NextRow;
        private PrintDocument _PrintDocument = new PrintDocument();

        public GridPrinter(C1FlexGrid Grid)
        {
            this._Grid = Grid;
            this._PrintDocument.BeginPrint += delegate { this._NextRow = 0; };
            this._PrintDocument.QueryPageSettings += this.QueryPageSettings;
            this._PrintDocument.PrintPage += this.PrintPage;
        }
        public PrintDocument PrintDocument { get { return this._PrintDocument; } }

        //说明：Mono的预览和页面边界不理会Landscape，横向时改用宽高互换的纸张
        private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            if (!e.PageSettings.Landscape)
                return;
            PaperSize tPaperSize = e.PageSettings.PaperSize;
            e.PageSettings.PaperSize = new PaperSize(tPaperSize.PaperName, tPaperSize.Height, tPaperSize.Width);
            e.PageSettings.Landscape = false;
        }
        //说明：以磅为单位绘制（Mono打印时文字总按磅定位），页边距以1/100英寸计，列宽以像素计
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Point;
            float tLeft = e.MarginBounds.Left * 0.72f, tHeight = this._Grid.Font.GetHeight(e.Graphics) + 4;
            float tTop = this.PrintRow(e.Graphics, tLeft, e.MarginBounds.Top * 0.72f, tHeight, -1);
            while (this._NextRow < this._Grid.RowCount && tTop + tHeight <= e.MarginBounds.Bottom * 0.72f)
                tTop = this.PrintRow(e.Graphics, tLeft, tTop, tHeight, this._NextRow++);
            e.HasMorePages = this._NextRow < this._Grid.RowCount;
        }
        //说明：row为-1时打印标题行
        private float PrintRow(Graphics g, float Left, float Top, float Height, int row)
        {
            foreach (DataGridViewColumn tColumn in this._Grid.Columns)
            {
                float tWidth = tColumn.Width * 0.75f;
                g.DrawRectangle(Pens.Black, Left, Top, tWidth, Height);
                string tText = row < 0 ? tColumn.HeaderText : Convert.ToString(((DataGridView)this._Grid)[tColumn.Index, row].Value);
                g.DrawString(tText, this._Grid.Font, Brushes.Black, new RectangleF(Left + 2, Top + 2, tWidth - 4, Height - 2));
                Left += tWidth;
            }
            return Top + Height;
        }
    }
}
