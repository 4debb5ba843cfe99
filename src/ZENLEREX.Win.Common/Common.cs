/*
 * Holds the client's global server object and message caption, and builds request data sets whose
 * name selects the server object to run. It also offers helpers to find a control by name and to
 * ask the server about a permission. Every server call here goes through
 * StaticVariable.sZENLEREXWebService, so Program.Main must assign it before these helpers run.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
    //作用：保存客户端全局使用的变量
    public class StaticVariable
    {
        //说明：Server端（Web服务）对象
        public static ZENLEREXWebService sZENLEREXWebService;
        //说明：消息框标题
        public static string MessageBoxTitle = "ZENLEREX";
    }

    //作用：创建与Server端之间传输数据的数据集
    public class AccessDataSet
    {
        //说明：数据集名称即Server端对象的代码
        public System.Data.DataSet CreatInDataSet(string ObjectCode)
        {
            return new System.Data.DataSet(ObjectCode);
        }
    }

    //作用：显示消息窗口
    public class MessageWindow
    {
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return MessageBox.Show(Text, Caption, Buttons, Icon);
        }
    }

    //作用：客户端公用函数
    public class CommonFunction
    {
        #region "[公用函数]FindControl"
        //作用：在容器及其所有子控件中按名称查找控件，找不到返回null
        public static Control FindControl(Control Parent, string ControlName)
        {
            // Passing true searches nested containers at every depth; when several controls share
            // the name, the first one in the returned array wins.
            Control[] tControls = Parent.Controls.Find(ControlName, true);
            return tControls.Length > 0 ? tControls[0] : null;
        }
        #endregion
        #region "[公用函数]Security"
        //作用：向Server端询问当前用户是否具有该权限
        //说明：ShowMessage为false时不显示Server端的提示信息
        public static bool Security(string SecurityName, bool ShowMessage)
        {
            // The name Sys_Security picks the server object; the request is a one-row table
            // Security that holds only the permission name.
            System.Data.DataSet tSendDataSet = new AccessDataSet().CreatInDataSet("Sys_Security");
            System.Data.DataTable tSecurityTable = tSendDataSet.Tables.Add("Security");
            tSecurityTable.Columns.Add("SecurityName");
            tSecurityTable.Rows.Add(SecurityName);
            System.Data.DataSet tRetDataSet = new System.Data.DataSet();
            if (StaticVariable.sZENLEREXWebService.Execute(tSendDataSet, ref tRetDataSet))
                return true;
            // On a false result the text comes from the first row of the Exception table that
            // Execute adds to tRetDataSet.
            if (ShowMessage)
                MessageWindow.Show(tRetDataSet.Tables["Exception"].Rows[0]["Message"].ToString(), StaticVariable.MessageBoxTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        #endregion
    }
}
