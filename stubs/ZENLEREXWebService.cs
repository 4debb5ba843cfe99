//说明：ZENLEREX应用服务器（Web服务）的替身。真正的服务器在此不可得，
//      Execute在本机完成客户端所点名的各Server端对象的工作，
//      数据放在一个XML数据文件中（见ZENLEREX.xml），修改后写回该文件。
using System;
using System.Data;

namespace ZENLEREX.Win.Common
{
    public class ZENLEREXWebService
    {
        #region "变量定义"
        //作用：保存数据文件的路径
        private string _DataFileName;
        #endregion
        public ZENLEREXWebService(string DataFileName)
        {
            this._DataFileName = DataFileName;
        }
        #region "[公用函数]Execute"
        //作用：执行传输数据集名称所指的Server端对象
        //说明：成功返回TRUE；失败返回FALSE，RetDataSet中的Exception表存放出错信息
        public bool Execute(DataSet SendDataSet, ref DataSet RetDataSet)
        {
            try
            {
                DataSet tData = new DataSet();
                tData.ReadXml(this._DataFileName);
                switch (SendDataSet.DataSetName)
                {
                    case "Gy_CodeScheme_QueryAll":
                        RetDataSet.Tables.Add(tData.Tables["BaseSetDataTable"].Copy());
                        return true;
                    case "Gy_CodeScheme_Update":
                        this.UpdateRows(tData.Tables["BaseSetDataTable"], SendDataSet.Tables[0]);
                        tData.WriteXml(this._DataFileName);
                        return true;
                    case "Sys_Security":
                        string tSecurityName = SendDataSet.Tables["Security"].Rows[0]["SecurityName"].ToString();
                        if (tData.Tables["Security"].Select("SecurityName='" + tSecurityName + "'").Length == 0)
                            throw new Exception("没有权限：" + tSecurityName);
                        return true;
                    case "Sys_InputControlsStyles_Query":
                        DataTable tStyles = tData.Tables["InputControlsStyles"];
                        DataTable tRetStyles = tStyles.Clone();
                        RetDataSet.Tables.Add(tRetStyles);
                        foreach (DataRow tDataRow in tStyles.Select("StylesCode='" + SendDataSet.Tables["QueryCondition"].Rows[0]["Value"] + "'"))
                            tRetStyles.ImportRow(tDataRow);
                        return true;
                }
                throw new Exception("Server端没有对象：" + SendDataSet.DataSetName);
            }
            catch (Exception ex)
            {
                RetDataSet.Tables.Add("Exception").Columns.Add("Message");
                RetDataSet.Tables["Exception"].Rows.Add(ex.Message);
                return false;
            }
        }
        #endregion
        #region "[私有函数]UpdateRows"
        //作用：按关键列（第一列）找到记录并写入修改后的各列，找不到的记录拒绝修改
        private void UpdateRows(DataTable Table, DataTable NewRows)
        {
            foreach (DataRow tNewRow in NewRows.Rows)
            {
                DataRow[] tRows = Table.Select(Table.Columns[0].ColumnName + "='" + tNewRow[0] + "'");
                if (tRows.Length == 0)
                    throw new Exception("记录不存在：" + tNewRow[0]);
                foreach (DataColumn tDataColumn in NewRows.Columns)
                    tRows[0][tDataColumn.ColumnName] = tNewRow[tDataColumn];
            }
        }
        #endregion
    }
}
