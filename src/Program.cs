/*
 * Creates the shared server object from the data file named by the first argument, or ZENLEREX.xml
 * in the program directory, before running the Gy_CodeScheme form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Client.Gy
{
    static class Program
    {
        //作用：程序入口，参数为Server端数据文件，缺省为程序目录下的ZENLEREX.xml
        [STAThread]
        static void Main(string[] args)
        {
            StaticVariable.sZENLEREXWebService = new ZENLEREXWebService(
                args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENLEREX.xml"));
            Application.Run(new Gy_CodeScheme());
        }
    }
}
