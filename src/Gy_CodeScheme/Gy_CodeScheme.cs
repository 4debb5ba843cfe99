/*
 * Shows code schemes in an editable grid and saves each edited row back to the server one row at a
 * time. On load the form sets its query, update and style codes, initializes the input layout,
 * fetches the data, and then locks the grid if the user lacks edit permission. When the user
 * leaves an edited row, the row-change handler checks it in turn: it must not be empty, it must
 * differ from the cached table, and its digits must sum to no more than MaxLength. Only then is
 * SaveRow called, and a failed save reloads the data. The toolbar handler dispatches help, exit
 * and print commands by each button's Tag string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Frm;
using C1.Win.C1FlexGrid;

namespace ZENLEREX.Client.Gy
{
    public partial class Gy_CodeScheme : FrmBaseInput
    {
        #region "变量定义"
        //作用：保存“外观选择”的代码
        private string _InputControlsStylesCode = string.Empty;
        //作用：保存“查询操作Server端对象”的代码
        private string _ServerQueryOperationObjectCode = string.Empty;
        //作用：保存“更新操作Server端对象”的代码
        private string _ServerUpdateOperationObjectCode = string.Empty;
        //作用：记录根据条件得到记录的关键列标题名称
        private string _OperationColumnID = string.Empty;
        //作用：保存网格对应的数据表
        private System.Data.DataTable _gridDataSource;
        #endregion
        #region "属性设置"
        //说明：设置或获取控件组外观编码
        [Category("新增"), Description("控件组外观编码")]
        public string InputControlsStylesCode
        {
            get { return this._InputControlsStylesCode; }
            set { this._InputControlsStylesCode = value; }
        }
        //说明：设置或获取Server端进行查询操作的对象代码
        [Category("新增"), Description("Server端进行查询操作的对象代码")]
        public string ServerQueryOperationObjectCode
        {
            get { return this._ServerQueryOperationObjectCode; }
            set { this._ServerQueryOperationObjectCode = value; }
        }
        //说明：设置或获取Server端进行修改操作的对象代码
        [Category("新增"), Description("Server端进行修改操作的对象代码")]
        public string ServerUpdateOperationObjectCode
        {
            get { return this._ServerUpdateOperationObjectCode; }
            set { this._ServerUpdateOperationObjectCode = value; }
        }
        /// <summary>
        /// 作用：设置或获取网格对应数据表
        /// </summary>
        [Category("新增"), Description("网格对应数据表")]
        public System.Data.DataTable gridDataSource
        {
            // This table is what the row-change handler compares grid cells against to detect an
            // edit, so it must be refreshed whenever the grid is reloaded, as QueryOperation does.
            get { return this._gridDataSource; }
            set { this._gridDataSource = value; }
        }
        #endregion 
        #region "Windows 窗体设计器生成的代码"
        public Gy_CodeScheme()
        {
            InitializeComponent();
        }
        #endregion
        #region "装载"
        /// <summary>
        /// The three codes must be set before CommonlyInputInitialize and QueryOperation, because
        /// both read them.
        /// </summary>
        private void Gy_CodeScheme_Load(object sender, System.EventArgs e)
        {
            //1、设置Server端业务处理查询部分对象的代码数据
            this.ServerQueryOperationObjectCode="Gy_CodeScheme_QueryAll";
            //2、设置Server端业务处理更新部分对象的代码数据
            this.ServerUpdateOperationObjectCode = "Gy_CodeScheme_Update";
            //3、设置该窗体的默认外观选择代码
            this.InputControlsStylesCode = "Gy_CodeScheme";
            //4、初始化该界面
            base.CommonlyInputInitialize(this.InputControlsStylesCode, 0);
            //5、查询数据
            this.QueryOperation();

            // The permission check runs after the query, so a user without the edit right still
            // sees the data, just read-only.
            if (!this.SecurityOperation())
                this.gridInputFixedRow.AllowEditing = false;
        }
        #endregion
        #region "[用户自定义函数]QueryOperation"
        //作用：用以完成查询操作时的程序段
        public void QueryOperation()
        {
            //（1）仅支持从Server端查询数据

            //一、准备数据
            AccessDataSet tAccessDataSet = new AccessDataSet();
            //1、创立一个传输数据对象
            System.Data.DataSet tSendDataSet = tAccessDataSet.CreatInDataSet(this.ServerQueryOperationObjectCode);
            //2、创建一表（用于存放查询条件）
            System.Data.DataTable tParaDataTable = new DataTable("QueryCondition");
            tParaDataTable.Columns.Add("Name");
            tParaDataTable.Columns.Add("Value");
            //3、创建用于返回数据的数据集
            System.Data.DataSet tRetDataSet = new System.Data.DataSet();

            //二、传输数据
            if (StaticVariable.sZENLEREXWebService.Execute(tSendDataSet, ref tRetDataSet))
            {
                //取出查询到的数据集tRetDataSet放在tRetDataSet中，可以直接进行数据绑定
                //（1）根据查询结果进行相应的初始化操作
                //a)取得查询到的数据
                this.gridInputFixedRow.GridDataSource = tRetDataSet.Tables["BaseSetDataTable"];
                //b)进行数据绑定赋值
                this.gridDataSource = this.gridInputFixedRow.GridDataSource;
            }
            else
            {
                // On failure, the error text is read from the first row of the "Exception" table
                // in the returned set.
                MessageWindow.Show(tRetDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region 按钮事件
        private void toolBarBase_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Buttons without a Tag, such as the separator, are ignored.
            if (e.Button.Tag == null)
                return;
            // Each case matches a Tag string assigned in the designer, so a new button needs both
            // a Tag and a matching case here.
            switch (e.Button.Tag.ToString())
            {
                case "SysHelpButton":
                    this.OnHelpRequested(new HelpEventArgs(Control.MousePosition));
                    break;
                case "ExitButton":
                    // The row is moved to 0 before closing. In the row-change handler, a current
                    // row equal to Rows.Fixed - 1 (0 when there is one fixed row) makes it return
                    // before validating.
                    this.gridInputFixedRow.Row = 0;
                    this.Close();
                    break;
                case "PrintSetButton":
                    this.PrintSetButtonOperation();
                    break;
                case "PrintButton":
                    this.PrintButtonOperation();
                    break;
                case "PrintViewButton":
                    this.PrintViewButtonOperation();
                    break;

            }
        }

        #region "[用户自定义函数]PrintSetButtonOperation、PrintViewButtonOperation、PrintButtonOperation"
        //作用：ToolBar上设置按钮的事件代码
        private void PrintSetButtonOperation()
        {
            base.PrintSetupOperation(this.InputControlsStylesCode);
        }
        //作用：ToolBar上预览按钮的事件代码
        private void PrintViewButtonOperation()
        {
            //一、打印信息描述
            Control tControl = CommonFunction.FindControl(this, "gridInputFixedRow");
            //二、进行打印
            base.PrintViewOperation(this.InputControlsStylesCode, tControl);
        }
        //作用：ToolBar上打印按钮的事件代码
        private void PrintButtonOperation()
        {
            //一、打印信息描述
            Control tControl = CommonFunction.FindControl(this, "gridInputFixedRow");
            //二、进行打印
            base.PrintOperation(this.InputControlsStylesCode, tControl);
        }
        #endregion
        #endregion
        #region 网格事件
        /// <summary>
        /// Runs when the user leaves a row and returns early when the grid has no data rows or the
        /// cursor is on the last fixed row.
        /// </summary>
        private void gridInputFixedRow_RowEditChange(object sender, ZENLEREX.Win.UserControl.GridInput.RowChangeEventArgs e)
        {
            //判断主键非空
            if (gridInputFixedRow.Rows.Count == gridInputFixedRow.Rows.Fixed || 
                gridInputFixedRow.Row == gridInputFixedRow.Rows.Fixed - 1)
                return;
            // An empty scheme is rejected, and the re-query reloads server data, dropping the
            // edit. The cell is then reselected and a space keystroke is sent so that input
            // resumes on the CodeScheme cell.
            if (gridInputFixedRow[e.Row, "CodeScheme"] == null)
            {
                MessageWindow.Show("编码方案不允许为空！", StaticVariable.MessageBoxTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.QueryOperation();
                this.gridInputFixedRow.Select(e.Row, this.gridInputFixedRow.Cols["CodeScheme"].Index);
                System.Windows.Forms.SendKeys.Send(' '.ToString());
                return;
            }
            //判断该记录是否已经改变
            if (this.gridDataSource.Rows[e.Row - gridInputFixedRow.Rows.Fixed]["CodeScheme"].ToString().Trim().CompareTo(
                this.gridInputFixedRow[e.Row,"CodeScheme"].ToString().Trim())==0)
            {
                return;
            }
            else//编码方案有改变
            {
                //判断修改后的结果是否超出界限
                if (this.JudgeConditions(e.Row))
                {
                    this.gridInputFixedRow.Select(e.Row, this.gridInputFixedRow.Cols["CodeScheme"].Index);
                    System.Windows.Forms.SendKeys.Send(' '.ToString());
                    return;
                }
                else//在界限内
                {
                    // A failed save cancels the row change, keeps the cursor on the row, and
                    // reloads server data so the grid and the cached table agree again.
                    if (!this.SaveRow(e.Row))
                    {
                        e.Cancel = true;
                        this.gridInputFixedRow.Row = e.Row;
                        this.QueryOperation();
                        this.gridInputFixedRow.Select(e.Row, this.gridInputFixedRow.Cols["CodeScheme"].Index);
                        System.Windows.Forms.SendKeys.Send(' '.ToString());
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Sends the update object code together with the row's data from GetGridRowData. It
        /// returns whatever the web service call reports, and on failure it first shows the
        /// server's Exception message.
        /// </summary>
        private bool SaveRow(int CurrentRow)
        {
            //一、准备数据
            AccessDataSet tAccessDataSet = new AccessDataSet();
            //1、创立一个传输数据对象
            System.Data.DataSet tSendDataSet = tAccessDataSet.CreatInDataSet(this.ServerUpdateOperationObjectCode);
            //2、将当前行的数据放入传输数据对象
            tSendDataSet.Tables.Add(this.gridInputFixedRow.GetGridRowData(CurrentRow));
            //3、创建用于返回数据的数据集
            System.Data.DataSet tRetDataSet = new System.Data.DataSet();

            //二、传输数据
            if (StaticVariable.sZENLEREXWebService.Execute(tSendDataSet, ref tRetDataSet))
            {
                return true;
            }
            else
            {
                MessageWindow.Show(tRetDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// 作用：验证是否具有该界面编辑权限
        /// </summary>
        /// <returns>有则返回TRUE；否则返回FALSE</returns>
        private bool SecurityOperation()
        {
            // This permission name is checked by CommonFunction.Security. When the check fails,
            // Load turns off grid editing.
            const string SecurityName = @"Gy_CodeScheme_Edit";
            return CommonFunction.Security(SecurityName, false);
        }
        /// <summary>
        /// 作用：判断修改后的编码方案是否超出界限
        /// </summary>
        /// <param name="CurrentRow">当前行</param>
        /// <returns>超出界限返回TRUE；否则返回FALSE</returns>
        private bool JudgeConditions(int CurrentRow)
        {
            // Each character of CodeScheme is one level's code length, and the sum of the levels
            // must not exceed the row's MaxLength. For example, "4222" sums to 4+2+2+2=10, which
            // passes with MaxLength 10 and fails with 9. A character that is not a digit, or a
            // MaxLength that is not an integer, makes int.Parse throw.
            string StrTemp = string.Empty;
            //作用记录编码方案(级次)之和
            int TempVal = 0;
            StrTemp = gridInputFixedRow[CurrentRow, "CodeScheme"].ToString().Trim();
            for(int Count=0;Count<StrTemp.Length;Count++)
            {
               TempVal = TempVal + int.Parse(StrTemp.Substring(Count,1).Trim());
            }
            if(TempVal>int.Parse(gridInputFixedRow[CurrentRow, "MaxLength"].ToString().Trim()))
            {
                MessageWindow.Show("编码方案各级编码长度之和应小于等于最大长度！", StaticVariable.MessageBoxTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }
        private void gridInputFixedRow_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            // The '0' key is swallowed in every cell while editing, so no level can be typed with
            // length zero. For example, "4202" cannot be entered.
            if (e.KeyChar.CompareTo('0') == 0)
                e.Handled = true;
        }
        #endregion
        
    }
}
