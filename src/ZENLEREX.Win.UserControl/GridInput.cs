/*
 * Input grid that shows a copy of a DataTable's rows and raises RowEditChange when the cursor
 * leaves a row whose cells were edited, before the cursor actually moves. Setting GridDataSource
 * rebuilds the columns, applies the StylesData rows handed over by the form, and loads the rows.
 * GetGridRowData turns one grid row back into a one-row table shaped like the source. Row numbers
 * in the event and in GetGridRowData count the fixed header row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace ZENLEREX.Win.UserControl
{
    //作用：录入用网格，显示数据表的一份副本，离开已编辑的行时触发RowEditChange
    public class GridInput : C1FlexGrid
    {
        #region "变量定义"
        //作用：保存网格对应的数据表（Server端返回的原表）
        private DataTable _GridDataSource;
        //作用：记录当前行的单元格是否被编辑过
        private bool _RowEdited;
        //作用：记录是否正在触发RowEditChange，以及其间光标是否被移动
        private bool _RowEditChanging;
        private bool _CellMoved;
        #endregion
        #region "事件定义"
        public delegate void RowChangeEventHandler(object sender, RowChangeEventArgs e);
        //说明：Row为正要离开的行；Cancel为true时光标留在该行
        public class RowChangeEventArgs : EventArgs
        {
            public RowChangeEventArgs(int Row) { this.Row = Row; }
            public int Row;
            public bool Cancel;
        }
        [Category("新增"), Description("离开已编辑的行时触发")]
        public event RowChangeEventHandler RowEditChange;
        #endregion
        #region "属性设置"
        public string[] Colmns { get; set; }
        public bool CopyOperation { get; set; }
        public int DataRows { get; set; }
        public string DataTableName { get; set; }
        public int FixedRowHeigth { get; set; }
        public string GridStylesCode { get; set; }
        public int OperationState { get; set; }
        public bool Print { get; set; }
        public bool ReferenceDataOperation { get; set; }
        public bool Resume { get; set; }
        public bool ReturnData { get; set; }
        public int RowHeigth { get; set; }
        public string SelectColumnName { get; set; }
        public bool ShowDelete { get; set; }
        public bool ShowErrMessage { get; set; }
        public bool ShowFixedRowInput { get; set; }
        public bool ShowInsert { get; set; }
        public bool ShowSelectColumn { get; set; }
        public bool ShowSumGrid { get; set; }
        //说明：外观（列名ColumnName、标题Caption、宽度Width、可否编辑AllowEditing），数据源改变时用于各列；本网格没有的列（同窗体其他网格的列）略过
        public DataTable StylesData { get; set; }
        public string[] StylesDataColmns { get; set; }
        public DataTable StylesDatas { get; set; }
        public Color SumGridBackColor { get; set; }
        public string SumLabel { get; set; }
        //说明：设置或获取网格对应的数据表；网格显示的是各行数据的副本
        [Category("新增"), Description("网格对应的数据表")]
        public DataTable GridDataSource
        {
            get { return this._GridDataSource; }
            set
            {
                this._GridDataSource = value;
                // Cleared so a newly loaded table never inherits a pending edit from the previous
                // one.
                this._RowEdited = false;
                this.Columns.Clear();
                if (value == null)
                    return;
                foreach (DataColumn tDataColumn in value.Columns)
                {
                    DataGridViewColumn tColumn = this.Columns[this.Columns.Add(tDataColumn.ColumnName, tDataColumn.ColumnName)];
                    tColumn.ValueType = tDataColumn.DataType;
                    // Every column starts read-only; only a style row with AllowEditing true makes
                    // it editable, so a column without a style keeps its field name as header and
                    // stays read-only.
                    tColumn.ReadOnly = true;
                    if (this.AllowSorting == AllowSortingEnum.None)
                        tColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                if (this.StylesData != null)
                    foreach (DataRow tStyle in this.StylesData.Rows)
                    {
                        DataGridViewColumn tColumn = this.Columns[tStyle["ColumnName"].ToString()];
                        if (tColumn == null)
                            continue;
                        tColumn.HeaderText = tStyle["Caption"].ToString();
                        // Width and AllowEditing must hold text that int.Parse and bool.Parse
                        // accept, such as 80 and True; anything else throws out of the setter
                        // after the columns are rebuilt and before any row is loaded.
                        tColumn.Width = int.Parse(tStyle["Width"].ToString());
                        tColumn.ReadOnly = !bool.Parse(tStyle["AllowEditing"].ToString());
                    }
                foreach (DataRow tDataRow in value.Rows)
                    ((DataGridView)this).Rows.Add(tDataRow.ItemArray);
            }
        }
        #endregion
        #region "[公用函数]GetGridRowData"
        //作用：取得网格中某行当前的数据，放在与数据源结构相同的表中
        public DataTable GetGridRowData(int Row)
        {
            // Clone copies the source table's columns without rows; GridDataSource must be set, or
            // this throws.
            DataTable tDataTable = this.GridDataSource.Clone();
            DataRow tDataRow = tDataTable.NewRow();
            foreach (DataColumn tDataColumn in tDataTable.Columns)
                tDataRow[tDataColumn] = this[Row, tDataColumn.ColumnName] ?? DBNull.Value;
            tDataTable.Rows.Add(tDataRow);
            return tDataTable;
        }
        #endregion
        #region "行编辑"
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            this._RowEdited = true;
        }
        //作用：离开已编辑的行时（光标移动之前）触发RowEditChange
        //说明：事件中设了Cancel，或在事件中移动了光标（如重新查询、选定单元格）时，光标不再移动，该行仍作已编辑
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            // Moves made by a handler while the event runs still go through to the base; they are
            // only recorded so that the original move can be dropped afterwards.
            if (this._RowEditChanging)
                this._CellMoved = true;
            else if (this._RowEdited && !this.Disposing && rowIndex != this.CurrentCellAddress.Y && this.RowEditChange != null)
            {
                this._RowEdited = false;
                this.EndEdit();
                // Leaving the first data row (CurrentCellAddress.Y of 0) with one fixed row
                // reports Row 1, the number GetGridRowData expects.
                RowChangeEventArgs tRowChangeEventArgs = new RowChangeEventArgs(this.CurrentCellAddress.Y + this.Rows.Fixed);
                this._RowEditChanging = true;
                this._CellMoved = false;
                try
                {
                    this.RowEditChange(this, tRowChangeEventArgs);
                }
                finally
                {
                    // Clearing the flag in finally means a handler that throws does not leave
                    // every later move counted as a handler move, which would stop the event from
                    // firing.
                    this._RowEditChanging = false;
                }
                if (tRowChangeEventArgs.Cancel || this._CellMoved)
                {
                    this._RowEdited = true;
                    // Returning false keeps the cursor in place, and restoring the flag makes the
                    // next attempt to leave raise the event again.
                    return false;
                }
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }
        #endregion
    }
}
