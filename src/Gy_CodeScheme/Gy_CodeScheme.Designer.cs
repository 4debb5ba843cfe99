namespace ZENLEREX.Client.Gy
{
    partial class Gy_CodeScheme
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ToolBar toolBarBase;
        private System.Windows.Forms.ToolBarButton PrintSetButton;
        private System.Windows.Forms.ToolBarButton PrintButton;
        private System.Windows.Forms.ToolBarButton PrintViewButton;
        private System.Windows.Forms.ToolBarButton toolBarButton;
        public System.Windows.Forms.ImageList imageListBase;
        private System.Windows.Forms.ToolBarButton SysHelpButton;
        private System.Windows.Forms.ToolBarButton ExitButton;
        private ZENLEREX.Win.UserControl.GridInput gridInputFixedRow;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Gy_CodeScheme));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBarBase = new System.Windows.Forms.ToolBar();
            this.PrintSetButton = new System.Windows.Forms.ToolBarButton();
            this.PrintButton = new System.Windows.Forms.ToolBarButton();
            this.PrintViewButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton = new System.Windows.Forms.ToolBarButton();
            this.SysHelpButton = new System.Windows.Forms.ToolBarButton();
            this.ExitButton = new System.Windows.Forms.ToolBarButton();
            this.imageListBase = new System.Windows.Forms.ImageList(this.components);
            this.gridInputFixedRow = new ZENLEREX.Win.UserControl.GridInput();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInputFixedRow)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.toolBarBase);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(656, 42);
            this.panel1.TabIndex = 13;
            // 
            // toolBarBase
            // 
            this.toolBarBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolBarBase.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarBase.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.PrintSetButton,
            this.PrintButton,
            this.PrintViewButton,
            this.toolBarButton,
            this.SysHelpButton,
            this.ExitButton});
            this.toolBarBase.ButtonSize = new System.Drawing.Size(37, 39);
            this.toolBarBase.Divider = false;
            this.toolBarBase.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarBase.DropDownArrows = true;
            this.toolBarBase.ImageList = this.imageListBase;
            this.toolBarBase.Location = new System.Drawing.Point(10, 1);
            this.toolBarBase.Name = "toolBarBase";
            this.toolBarBase.ShowToolTips = true;
            this.toolBarBase.Size = new System.Drawing.Size(657, 43);
            this.toolBarBase.TabIndex = 13;
            this.toolBarBase.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBase_ButtonClick);
            // 
            // PrintSetButton
            // 
            this.PrintSetButton.ImageIndex = 1;
            this.PrintSetButton.Tag = "PrintSetButton";
            this.PrintSetButton.Text = "设置";
            this.PrintSetButton.ToolTipText = "打印设置";
            // 
            // PrintButton
            // 
            this.PrintButton.ImageIndex = 0;
            this.PrintButton.Tag = "PrintButton";
            this.PrintButton.Text = "打印";
            this.PrintButton.ToolTipText = "打印当前表格内容(Ctrl+P)";
            // 
            // PrintViewButton
            // 
            this.PrintViewButton.ImageIndex = 2;
            this.PrintViewButton.Tag = "PrintViewButton";
            this.PrintViewButton.Text = "预览";
            this.PrintViewButton.ToolTipText = "打印预览";
            // 
            // toolBarButton
            // 
            this.toolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SysHelpButton
            // 
            this.SysHelpButton.ImageIndex = 9;
            this.SysHelpButton.Tag = "SysHelpButton";
            this.SysHelpButton.Text = "帮助";
            this.SysHelpButton.ToolTipText = "系统帮助信息(F1)";
            // 
            // ExitButton
            // 
            this.ExitButton.ImageIndex = 10;
            this.ExitButton.Tag = "ExitButton";
            this.ExitButton.Text = "退出";
            // 
            // imageListBase
            // 
            this.imageListBase.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListBase.ImageSize = new System.Drawing.Size(20, 20);
            this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
            this.imageListBase.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(221)))), ((int)(((byte)(231)))));
            // 
            // gridInputFixedRow
            // 
            this.gridInputFixedRow.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.gridInputFixedRow.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gridInputFixedRow.BackColor = System.Drawing.SystemColors.Window;
            this.gridInputFixedRow.CellButtonImage = ((System.Drawing.Image)(resources.GetObject("gridInputFixedRow.CellButtonImage")));
            this.gridInputFixedRow.Colmns = null;
            this.gridInputFixedRow.ColumnInfo = "5,1,0,0,0,75,Columns:";
            this.gridInputFixedRow.CopyOperation = false;
            this.gridInputFixedRow.DataRows = 8;
            this.gridInputFixedRow.DataTableName = "";
            this.gridInputFixedRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInputFixedRow.FixedRowHeigth = 21;
            this.gridInputFixedRow.GridDataSource = null;
            this.gridInputFixedRow.GridStylesCode = "";
            this.gridInputFixedRow.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.gridInputFixedRow.Location = new System.Drawing.Point(0, 0);
            this.gridInputFixedRow.Name = "gridInputFixedRow";
            this.gridInputFixedRow.OperationState = 0;
            this.gridInputFixedRow.Print = false;
            this.gridInputFixedRow.ReferenceDataOperation = false;
            this.gridInputFixedRow.Resume = true;
            this.gridInputFixedRow.ReturnData = true;
            this.gridInputFixedRow.RowHeigth = 21;
            this.gridInputFixedRow.Rows.Count = 9;
            this.gridInputFixedRow.SelectColumnName = "";
            this.gridInputFixedRow.ShowDelete = false;
            this.gridInputFixedRow.ShowErrMessage = false;
            this.gridInputFixedRow.ShowFixedRowInput = false;
            this.gridInputFixedRow.ShowInsert = false;
            this.gridInputFixedRow.ShowSelectColumn = false;
            this.gridInputFixedRow.ShowSumGrid = false;
            this.gridInputFixedRow.Size = new System.Drawing.Size(656, 392);
            this.gridInputFixedRow.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("Fixed{BackColor:Control;ForeColor:ControlText;Border:Flat,1,ControlDark,Both;}\tHighlight{BackColor:Highlight;ForeColor:HighlightText;}\tSearch{BackColor:Highlight;ForeColor:HighlightText;}\tFrozen{BackColor:Beige;}\tEmptyArea{BackColor:AppWorkspace;Border:Flat,1,ControlDarkDark,Both;}\tGrandTotal{BackColor:Black;ForeColor:White;}\tSubtotal0{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal1{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal2{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal3{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal4{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal5{BackColor:ControlDarkDark;ForeColor:White;}\t");
            this.gridInputFixedRow.StylesData = null;
            this.gridInputFixedRow.StylesDataColmns = null;
            this.gridInputFixedRow.StylesDatas = null;
            this.gridInputFixedRow.SumGridBackColor = System.Drawing.Color.Empty;
            this.gridInputFixedRow.SumLabel = "";
            this.gridInputFixedRow.TabIndex = 16;
            this.gridInputFixedRow.RowEditChange += new ZENLEREX.Win.UserControl.GridInput.RowChangeEventHandler(this.gridInputFixedRow_RowEditChange);
            this.gridInputFixedRow.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.gridInputFixedRow_KeyPressEdit);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.gridInputFixedRow);
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(656, 392);
            this.panel2.TabIndex = 17;
            // 
            // Gy_CodeScheme
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(656, 429);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Gy_CodeScheme";
            this.StateExplain = false;
            this.Load += new System.EventHandler(this.Gy_CodeScheme_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInputFixedRow)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel2;
    }
}
