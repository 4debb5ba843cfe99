using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENLEREX.Client.Gy;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

//说明：各测试都通过同一个Server端对象（StaticVariable）启动窗体，不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//作用：按程序入口启动窗体，装载后执行操作再关闭；弹出的对话框由计时器记下内容后关闭
static class Ui
{
    public static List<string> Dialogs = new List<string>();

    public static string NewDataFile()
    {
        string tFileName = Path.GetTempFileName();
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENLEREX.xml"), tFileName, true);
        return tFileName;
    }

    public static void Run(string DataFileName, Action<Gy_CodeScheme, GridInput> Act)
    {
        // Dialogs from an earlier run are cleared, so each test sees only its own.
        Dialogs.Clear();
        Timer tStart = new Timer(), tDialogs = new Timer();
        tStart.Interval = 500;
        tDialogs.Interval = 50;
        tStart.Tick += delegate
        {
            Gy_CodeScheme tForm = null;
            // Acting waits while any modal dialog is showing, so a message shown during loading is
            // first recorded and closed by the other timer.
            foreach (Form tOpenForm in Application.OpenForms)
                if (tOpenForm.Modal && tOpenForm.Visible)
                    return;
                else if (tOpenForm is Gy_CodeScheme)
                    tForm = (Gy_CodeScheme)tOpenForm;
            tStart.Stop();
            // The form is closed afterwards unless Act already closed it, and closing it ends
            // Application.Run.
            try { Act(tForm, (GridInput)CommonFunction.FindControl(tForm, "gridInputFixedRow")); }
            finally { if (!tForm.IsDisposed) tForm.Close(); }
        };
        tDialogs.Tick += delegate
        {
            // Open forms are copied first, because closing one changes Application.OpenForms
            // during the loop.
            List<Form> tForms = new List<Form>();
            foreach (Form tForm in Application.OpenForms)
                tForms.Add(tForm);
            foreach (Form tForm in tForms)
                if (tForm.Modal && tForm.Visible)
                {
                    // If the dialog has a private msgbox_text field, its text is recorded;
                    // otherwise its type name is.
                    FieldInfo tText = tForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Dialogs.Add(tText != null ? (string)tText.GetValue(tForm) : tForm.GetType().Name);
                    // Choosing Landscape before OK makes page setup return landscape, which the
                    // print test then checks.
                    Press(tForm, "L&andscape");
                    Press(tForm, "OK");
                    tForm.Close();
                }
        };
        tStart.Start();
        tDialogs.Start();
        // Started through the real entry point, so the data file arrives as args[0]. The call
        // returns when the form closes.
        typeof(Gy_CodeScheme).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { DataFileName } });
        tDialogs.Stop();
    }

    //作用：应答对话框：选中或按下该文字的单选按钮、按钮
    static void Press(Control Parent, string Text)
    {
        // Searches recursively: a matching radio button is checked and a matching button is
        // clicked.
        foreach (Control tControl in Parent.Controls)
            if (tControl.Text == Text && tControl is RadioButton)
                ((RadioButton)tControl).Checked = true;
            else if (tControl.Text == Text && tControl is Button)
                ((Button)tControl).PerformClick();
            else
                Press(tControl, Text);
    }

    //作用：在某行的编码方案单元格中键入（与键盘一样经过编辑框的WM_CHAR）
    public static void Type(GridInput Grid, int Row, string Text)
    {
        Grid.Select(Row, Grid.Cols["CodeScheme"].Index);
        // BeginEdit(true) selects all the cell text, so the typed characters replace the old
        // value.
        Assert.True(Grid.BeginEdit(true));
        foreach (char tChar in Text)
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid.EditingControl,
                new object[] { Message.Create(Grid.EditingControl.Handle, 0x0102, (IntPtr)tChar, IntPtr.Zero) });
    }

    public static string Output(string FileName, string Arguments)
    {
        System.Diagnostics.ProcessStartInfo tStartInfo = new System.Diagnostics.ProcessStartInfo(FileName, Arguments);
        // Must be false for standard output to be redirected.
        tStartInfo.UseShellExecute = false;
        tStartInfo.RedirectStandardOutput = true;
        using (System.Diagnostics.Process tProcess = System.Diagnostics.Process.Start(tStartInfo))
            return tProcess.StandardOutput.ReadToEnd();
    }

    public static void Click(Gy_CodeScheme Form, string Tag)
    {
        foreach (ToolBarButton tButton in Form.toolBarBase.Buttons)
            if (Tag.Equals(tButton.Tag))
                typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form.toolBarBase,
                    new object[] { new ToolBarButtonClickEventArgs(tButton) });
    }
}

public class OpenTests
{
    [Fact]
    public void OpenShowsTheListInItsSavedAppearance()
    {
        //说明：外观表中另有同窗体其他网格的列
        string tDataFile = Ui.NewDataFile();
        // Adds a style row for a column this grid does not have; opening must ignore it without
        // showing a dialog.
        File.WriteAllText(tDataFile, File.ReadAllText(tDataFile).Replace("<Security>", "<InputControlsStyles><StylesCode>Gy_CodeScheme</StylesCode>" +
            "<ColumnName>OtherGridColumn</ColumnName><Caption>其他</Caption><Width>60</Width><AllowEditing>true</AllowEditing></InputControlsStyles><Security>"));
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            // One header row plus four data rows.
            Assert.Equal(5, Grid.Rows.Count);
            Assert.Equal("存货分类", Grid[1, "CodeObjectName"]);
            Assert.Equal("2222", Grid[1, "CodeScheme"]);
            Assert.Equal("地区", Grid[4, "CodeObjectName"]);
            Assert.Equal("编码方案", Grid.Cols["CodeScheme"].HeaderText);
            Assert.Equal(120, Grid.Cols["CodeScheme"].Width);
            Assert.False(Grid.Cols["CodeScheme"].ReadOnly);
            Assert.True(Grid.Cols["MaxLength"].ReadOnly);
            Assert.True(Grid.AllowEditing);
        });
        Assert.Empty(Ui.Dialogs);
    }

    [Fact]
    public void WithoutTheEditRightNoCellCanBeEdited()
    {
        string tDataFile = Ui.NewDataFile();
        // Renaming the right removes Gy_CodeScheme_Edit from the file, so the grid must open
        // read-only.
        File.WriteAllText(tDataFile, File.ReadAllText(tDataFile).Replace(">Gy_CodeScheme_Edit<", ">Other_Edit<"));
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            Assert.Equal(5, Grid.Rows.Count);
            Grid.Select(1, Grid.Cols["CodeScheme"].Index);
            Assert.False(Grid.BeginEdit(true));
        });
    }

    [Fact]
    public void AServerFailureShowsItsMessage()
    {
        // With a missing data file every Server call fails, and the message shown must name the
        // path.
        Ui.Run("/nonexistent/ZENLEREX.xml", delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            Assert.Null(Grid.GridDataSource);
        });
        Assert.Contains(Ui.Dialogs, delegate(string Text) { return Text.Contains("/nonexistent/ZENLEREX.xml"); });
    }
}

public class EditTests
{
    [Fact]
    public void AChangedSchemeIsSavedWhenTheRowIsLeft()
    {
        string tDataFile = Ui.NewDataFile();
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            // The saved value is checked as 2235, so the typed 0 is expected to be dropped.
            Ui.Type(Grid, 1, "20235");
            Grid.Row = 2;
            Assert.Equal(2, Grid.Row);
        });
        Assert.Empty(Ui.Dialogs);
        // Reopening from the same file proves the value was written back.
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid) { Assert.Equal("2235", Grid[1, "CodeScheme"]); });
    }

    [Fact]
    public void AChangeThenExitIsSavedAndTheWindowCloses()
    {
        string tDataFile = Ui.NewDataFile();
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            Ui.Type(Grid, 2, "224");
            Ui.Click(Form, "ExitButton");
            Assert.True(Form.IsDisposed);
        });
        Assert.Contains("<CodeScheme>224</CodeScheme>", File.ReadAllText(tDataFile));
    }

    [Fact]
    public void ASchemeLongerThanMaxLengthIsRefusedAndTheCursorStays()
    {
        string tDataFile = Ui.NewDataFile();
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            // Levels 2+2+9+9 sum to 22, more than this row's maximum length, so leaving the row
            // must be refused.
            Ui.Type(Grid, 1, "2299");
            Grid.Row = 2;
            Assert.Equal(1, Grid.Row);
        });
        Assert.Equal(new string[] { "编码方案各级编码长度之和应小于等于最大长度！" }, Ui.Dialogs);
        Assert.DoesNotContain("2299", File.ReadAllText(tDataFile));
    }

    [Fact]
    public void AnEmptiedSchemeIsRefusedAndTheListReloaded()
    {
        string tDataFile = Ui.NewDataFile();
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            // A backspace over the selected text leaves the cell empty.
            Ui.Type(Grid, 1, "\b");
            Grid.Row = 2;
            Assert.Equal(1, Grid.Row);
            Assert.Equal("2222", Grid[1, "CodeScheme"]);
        });
        Assert.Equal(new string[] { "编码方案不允许为空！" }, Ui.Dialogs);
    }

    [Fact]
    public void AnUnchangedRowSendsNothing()
    {
        string tDataFile = Ui.NewDataFile();
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            // The same value is retyped and the data file deleted, so any Server call would fail
            // and show a dialog.
            Ui.Type(Grid, 1, "2222");
            File.Delete(tDataFile);
            Grid.Row = 2;
            Assert.Equal(2, Grid.Row);
        });
        Assert.Empty(Ui.Dialogs);
    }

    [Fact]
    public void AnUpdateTheServerRefusesKeepsTheRowAndReloadsTheList()
    {
        string tDataFile = Ui.NewDataFile();
        Ui.Run(tDataFile, delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            Ui.Type(Grid, 1, "2235");
            // Changing key 01 in the file after loading makes the update's record lookup fail.
            File.WriteAllText(tDataFile, File.ReadAllText(tDataFile).Replace(">01<", ">09<"));
            Grid.Row = 2;
            Assert.Equal(1, Grid.Row);
            // The changed key in the grid proves the list was queried again.
            Assert.Equal("09", Grid[1, "CodeObjectID"]);
        });
        Assert.Contains("01", Assert.Single(Ui.Dialogs));
    }
}

public class PrintTests
{
    //说明：打印机为CUPS的cups-pdf，打印出的PDF在~/PDF中
    [Fact]
    public void TheListPrintsInThePaperOrientationChosenInSetup()
    {
        string tPdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        // One second earlier, so a PDF written in the same second still counts.
        DateTime tStart = DateTime.Now.AddSeconds(-1);
        Ui.Run(Ui.NewDataFile(), delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            Ui.Click(Form, "PrintSetButton");
            Ui.Click(Form, "PrintViewButton");
            Ui.Click(Form, "PrintButton");
        });
        // Page setup, preview and the print dialog each appear once; DialogForm is the recorded
        // type name of the non-message dialogs.
        Assert.Equal(new string[] { "DialogForm", "PrintPreviewDialog", "DialogForm" }, Ui.Dialogs);
        string tText = "";
        // Polls up to 60 times at 500 ms (30 s) until the PDF contains the last row.
        for (int tTry = 0; tTry < 60 && !tText.Contains("地区"); tTry++)
        {
            System.Threading.Thread.Sleep(500);
            if (Directory.Exists(tPdfFolder))
                foreach (string tPdf in Directory.GetFiles(tPdfFolder))
                    if (File.GetLastWriteTime(tPdf) >= tStart)
                        tText = Ui.Output("pdftotext", "-layout \"" + tPdf + "\" -") + Ui.Output("pdfinfo", "\"" + tPdf + "\"");
        }
        Assert.Matches(@"01 +存货分类 +2222 +12", tText);
        // The page size reported by pdfinfo must reflect the orientation chosen in setup.
        Assert.Contains("841 x 59", tText);
    }
}

public class HelpTests
{
    [Fact]
    public void F1AndTheHelpButtonStartTheHelpViewerWithThisWindowsPage()
    {
        string tViewer = Path.GetTempFileName(), tLog = tViewer + ".log";
        File.WriteAllText(tViewer, "#!/bin/sh\necho \"$@\" >> " + tLog + "\n");
        Ui.Output("chmod", "+x " + tViewer);
        // The help viewer is replaced by a script that logs its arguments, one line per call.
        Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", tViewer);
        Ui.Run(Ui.NewDataFile(), delegate(Gy_CodeScheme Form, GridInput Grid)
        {
            Message tMessage = Message.Create(Grid.Handle, 0x0100, (IntPtr)Keys.F1, IntPtr.Zero);
            // The F1 key-down must reach the form's ProcessCmdKey and be reported as handled.
            Assert.True(Grid.PreProcessMessage(ref tMessage));
            Ui.Click(Form, "SysHelpButton");
        });
        // Waits up to 4 s (20 × 200 ms) for both viewer calls to be logged.
        for (int tTry = 0; tTry < 20 && (!File.Exists(tLog) || File.ReadAllLines(tLog).Length < 2); tTry++)
            System.Threading.Thread.Sleep(200);
        string[] tPages = File.ReadAllLines(tLog);
        string tPage = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gy_CodeScheme.htm");
        Assert.Equal(new string[] { tPage, tPage }, tPages);
        // The help page is expected to mention the edit right.
        Assert.Contains("Gy_CodeScheme_Edit", File.ReadAllText(tPage));
    }
}
