/*
 * Base form for input windows. It asks the server for the saved column styles of a style code and
 * hands them to every GridInput it contains. It also prints or previews a grid with page settings
 * kept per form, and opens an HTML help page on F1. A grid applies styles to its columns only when
 * its GridDataSource is next assigned, so CommonlyInputInitialize has to run before the grids are
 * filled. Setup, preview and print share one PageSettings object, so choices made in the setup
 * dialog carry over to later previews and prints of the same form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;
using C1.Win.C1FlexGrid;

namespace ZENLEREX.Win.Frm
{
    //作用：录入窗体的基类：外观初始化、打印、帮助
    public class FrmBaseInput : Form
    {
        #region "变量定义"
        //作用：保存打印设置所选的页面设置，用于该窗体以后的预览和打印
        private PageSettings _PageSettings;
        #endregion
        #region "属性设置"
        [Category("新增"), Description("是否显示状态说明")]
        public bool StateExplain { get; set; }
        #endregion
        #region "[公用函数]CommonlyInputInitialize"
        //作用：从Server端取得该外观选择代码下保存的外观，用于窗体中的各网格
        protected void CommonlyInputInitialize(string InputControlsStylesCode, int OperationState)
        {
            System.Data.DataSet tSendDataSet = new AccessDataSet().CreatInDataSet("Sys_InputControlsStyles_Query");
            System.Data.DataTable tParaDataTable = tSendDataSet.Tables.Add("QueryCondition");
            tParaDataTable.Columns.Add("Name");
            tParaDataTable.Columns.Add("Value");
            // The query is a name/value table; for example the code A01 becomes the single row
            // StylesCode = A01, and the first table of the reply holds the matching style rows.
            tParaDataTable.Rows.Add("StylesCode", InputControlsStylesCode);
            System.Data.DataSet tRetDataSet = new System.Data.DataSet();
            if (!StaticVariable.sZENLEREXWebService.Execute(tSendDataSet, ref tRetDataSet))
            {
                MessageWindow.Show(tRetDataSet.Tables["Exception"].Rows[0]["Message"].ToString(), StaticVariable.MessageBoxTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure no grid is touched, and each keeps the styles it had.
                return;
            }
            this.SetGridStyles(this, InputControlsStylesCode, tRetDataSet.Tables[0], OperationState);
        }
        //作用：把外观交给容器及其子控件中的各网格
        private void SetGridStyles(Control Parent, string InputControlsStylesCode, DataTable StylesData, int OperationState)
        {
            foreach (Control tControl in Parent.Controls)
            {
                GridInput tGridInput = tControl as GridInput;
                if (tGridInput != null)
                {
                    tGridInput.GridStylesCode = InputControlsStylesCode;
                    tGridInput.StylesData = StylesData;
                    tGridInput.OperationState = OperationState;
                }
                // Recursion goes into every child control, so grids placed inside panels or tab
                // pages are reached too.
                this.SetGridStyles(tControl, InputControlsStylesCode, StylesData, OperationState);
            }
        }
        #endregion
        #region "[公用函数]PrintSetupOperation、PrintViewOperation、PrintOperation"
        //作用：打印设置
        protected void PrintSetupOperation(string InputControlsStylesCode)
        {
            PageSetupDialog tPageSetupDialog = new PageSetupDialog();
            // The dialog edits the shared PageSettings object itself, so nothing has to be copied
            // back after it closes.
            tPageSetupDialog.PageSettings = this.PageSettings;
            tPageSetupDialog.ShowDialog(this);
        }
        //作用：打印预览控件的内容
        protected void PrintViewOperation(string InputControlsStylesCode, Control PrintControl)
        {
            PrintPreviewDialog tPrintPreviewDialog = new PrintPreviewDialog();
            tPrintPreviewDialog.Document = this.CreatPrintDocument(InputControlsStylesCode, PrintControl);
            tPrintPreviewDialog.ShowDialog(this);
        }
        //作用：打印控件的内容
        protected void PrintOperation(string InputControlsStylesCode, Control PrintControl)
        {
            PrintDialog tPrintDialog = new PrintDialog();
            tPrintDialog.Document = this.CreatPrintDocument(InputControlsStylesCode, PrintControl);
            if (tPrintDialog.ShowDialog(this) == DialogResult.OK)
                tPrintDialog.Document.Print();
        }
        //说明：打印作业以外观选择代码命名；每次都用标准的打印控制器（Mono的预览换掉文档的打印控制器后不还原）
        private PrintDocument CreatPrintDocument(string InputControlsStylesCode, Control PrintControl)
        {
            // PrintControl must be a C1FlexGrid such as GridInput, or the cast throws; the grid's
            // own PrintDocument is reused on every call and its settings are overwritten each
            // time.
            PrintDocument tPrintDocument = ((C1FlexGrid)PrintControl).PrintParameters.PrintDocument;
            tPrintDocument.PrintController = new StandardPrintController();
            tPrintDocument.DocumentName = InputControlsStylesCode;
            tPrintDocument.DefaultPageSettings = this.PageSettings;
            return tPrintDocument;
        }
        private PageSettings PageSettings
        {
            get
            {
                // Created on first use, so a form that never opens page setup prints with default
                // page settings.
                if (this._PageSettings == null)
                    this._PageSettings = new PageSettings();
                return this._PageSettings;
            }
        }
        #endregion
        #region "帮助"
        //作用：F1请求帮助（Mono不把F1变为HelpRequested）
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only F1 without modifier keys is taken over; Shift+F1 and every other key go to the
            // normal processing.
            if (keyData != Keys.F1)
                return base.ProcessCmdKey(ref msg, keyData);
            this.OnHelpRequested(new HelpEventArgs(Control.MousePosition));
            return true;
        }
        //作用：打开该窗体的帮助（程序目录下与窗体同名的网页）
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // For a form named Gy_CodeScheme this opens Gy_CodeScheme.htm in the program
            // directory; setting Handled keeps the request from being passed on to parent
            // controls.
            Help.ShowHelp(this, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.Name + ".htm"));
            hevent.Handled = true;
        }
        #endregion
    }
}
