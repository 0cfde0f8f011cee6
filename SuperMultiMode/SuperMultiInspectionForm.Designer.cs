namespace SuperMultiMode
{
    partial class SuperMultiInspectionForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuperMultiInspectionForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dGV96PatInspect = new System.Windows.Forms.DataGridView();
            this.ColTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX5 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX6 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX7 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX8 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX9 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX10 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX11 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX12 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX13 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX14 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX15 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX16 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX17 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX18 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX19 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX20 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX21 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX22 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX23 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColX24 = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupTestInput1 = new System.Windows.Forms.GroupBox();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.cmbPipettyProSel = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textPipettyNo = new System.Windows.Forms.TextBox();
            this.cmbChip = new System.Windows.Forms.ComboBox();
            this.cmbReagent = new System.Windows.Forms.ComboBox();
            this.cmbWorker = new System.Windows.Forms.ComboBox();
            this.cmbPipetty = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textDate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbExecuteMode = new System.Windows.Forms.ComboBox();
            this.prgrsBat1 = new System.Windows.Forms.ProgressBar();
            this.lblBat = new System.Windows.Forms.Label();
            this.prgrsBat3 = new System.Windows.Forms.ProgressBar();
            this.prgrsBat2 = new System.Windows.Forms.ProgressBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnPatternSelect = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dataGridViewRegist = new System.Windows.Forms.DataGridView();
            this.ColNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAddressY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAddressX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMixing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.coToolStripMenuItem_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.coToolStripMenuItem_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.lblRange = new System.Windows.Forms.Label();
            this.cmbExeStart = new System.Windows.Forms.ComboBox();
            this.lblRange2 = new System.Windows.Forms.Label();
            this.cmbExeEnd = new System.Windows.Forms.ComboBox();
            this.btnPatternRegist = new System.Windows.Forms.Button();
            this.lblAbsorbNum = new System.Windows.Forms.Label();
            this.lblAbsorbNum2 = new System.Windows.Forms.Label();
            this.textAbsorbNum = new System.Windows.Forms.TextBox();
            this.backgroundSMWorker = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.backgroundSMExeWorker = new System.ComponentModel.BackgroundWorker();
            this.timerChecker = new System.Windows.Forms.Timer(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.cmbInspectionMode = new System.Windows.Forms.ComboBox();
            this.btnSaveLog = new System.Windows.Forms.Button();
            this.timerAnimation = new System.Windows.Forms.Timer(this.components);
            this.backgroundAnimationWorker = new System.ComponentModel.BackgroundWorker();
            this.groupTestInput2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textHumidity = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textTemperature = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBikou = new System.Windows.Forms.TextBox();
            this.lblBikou = new System.Windows.Forms.Label();
            this.groupBoxInspect = new System.Windows.Forms.GroupBox();
            this.btnReConnection = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn5 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn6 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn7 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn8 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn9 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn10 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn11 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn12 = new System.Windows.Forms.DataGridViewImageColumn();
            this.labelStatus = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dGV96PatInspect)).BeginInit();
            this.groupTestInput1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRegist)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.groupTestInput2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxInspect.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dGV96PatInspect
            // 
            resources.ApplyResources(this.dGV96PatInspect, "dGV96PatInspect");
            this.dGV96PatInspect.AllowUserToAddRows = false;
            this.dGV96PatInspect.AllowUserToDeleteRows = false;
            this.dGV96PatInspect.AllowUserToResizeColumns = false;
            this.dGV96PatInspect.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dGV96PatInspect.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV96PatInspect.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dGV96PatInspect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGV96PatInspect.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTitle,
            this.ColX1,
            this.ColX2,
            this.ColX3,
            this.ColX4,
            this.ColX5,
            this.ColX6,
            this.ColX7,
            this.ColX8,
            this.ColX9,
            this.ColX10,
            this.ColX11,
            this.ColX12,
            this.ColX13,
            this.ColX14,
            this.ColX15,
            this.ColX16,
            this.ColX17,
            this.ColX18,
            this.ColX19,
            this.ColX20,
            this.ColX21,
            this.ColX22,
            this.ColX23,
            this.ColX24});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV96PatInspect.DefaultCellStyle = dataGridViewCellStyle3;
            this.dGV96PatInspect.MultiSelect = false;
            this.dGV96PatInspect.Name = "dGV96PatInspect";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV96PatInspect.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dGV96PatInspect.RowHeadersVisible = false;
            this.dGV96PatInspect.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV96PatInspect.RowTemplate.Height = 40;
            this.dGV96PatInspect.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dGV96PatInspect.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV96PatInspect_CellContentClick);
            this.dGV96PatInspect.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV96PatInspect_CellFormatting);
            // 
            // ColTitle
            // 
            resources.ApplyResources(this.ColTitle, "ColTitle");
            this.ColTitle.Name = "ColTitle";
            this.ColTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColX1
            // 
            resources.ApplyResources(this.ColX1, "ColX1");
            this.ColX1.Image = ((System.Drawing.Image)(resources.GetObject("ColX1.Image")));
            this.ColX1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX1.Name = "ColX1";
            this.ColX1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX2
            // 
            resources.ApplyResources(this.ColX2, "ColX2");
            this.ColX2.Image = ((System.Drawing.Image)(resources.GetObject("ColX2.Image")));
            this.ColX2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX2.Name = "ColX2";
            this.ColX2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX3
            // 
            resources.ApplyResources(this.ColX3, "ColX3");
            this.ColX3.Image = ((System.Drawing.Image)(resources.GetObject("ColX3.Image")));
            this.ColX3.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX3.Name = "ColX3";
            this.ColX3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX4
            // 
            resources.ApplyResources(this.ColX4, "ColX4");
            this.ColX4.Image = ((System.Drawing.Image)(resources.GetObject("ColX4.Image")));
            this.ColX4.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX4.Name = "ColX4";
            this.ColX4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX5
            // 
            resources.ApplyResources(this.ColX5, "ColX5");
            this.ColX5.Image = ((System.Drawing.Image)(resources.GetObject("ColX5.Image")));
            this.ColX5.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX5.Name = "ColX5";
            this.ColX5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX6
            // 
            resources.ApplyResources(this.ColX6, "ColX6");
            this.ColX6.Image = ((System.Drawing.Image)(resources.GetObject("ColX6.Image")));
            this.ColX6.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX6.Name = "ColX6";
            this.ColX6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX7
            // 
            resources.ApplyResources(this.ColX7, "ColX7");
            this.ColX7.Image = ((System.Drawing.Image)(resources.GetObject("ColX7.Image")));
            this.ColX7.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX7.Name = "ColX7";
            this.ColX7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX8
            // 
            resources.ApplyResources(this.ColX8, "ColX8");
            this.ColX8.Image = ((System.Drawing.Image)(resources.GetObject("ColX8.Image")));
            this.ColX8.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX8.Name = "ColX8";
            this.ColX8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX9
            // 
            resources.ApplyResources(this.ColX9, "ColX9");
            this.ColX9.Image = ((System.Drawing.Image)(resources.GetObject("ColX9.Image")));
            this.ColX9.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX9.Name = "ColX9";
            this.ColX9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX10
            // 
            resources.ApplyResources(this.ColX10, "ColX10");
            this.ColX10.Image = ((System.Drawing.Image)(resources.GetObject("ColX10.Image")));
            this.ColX10.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX10.Name = "ColX10";
            this.ColX10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX11
            // 
            resources.ApplyResources(this.ColX11, "ColX11");
            this.ColX11.Image = ((System.Drawing.Image)(resources.GetObject("ColX11.Image")));
            this.ColX11.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX11.Name = "ColX11";
            this.ColX11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX12
            // 
            resources.ApplyResources(this.ColX12, "ColX12");
            this.ColX12.Image = ((System.Drawing.Image)(resources.GetObject("ColX12.Image")));
            this.ColX12.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX12.Name = "ColX12";
            this.ColX12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX13
            // 
            resources.ApplyResources(this.ColX13, "ColX13");
            this.ColX13.Image = ((System.Drawing.Image)(resources.GetObject("ColX13.Image")));
            this.ColX13.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX13.Name = "ColX13";
            this.ColX13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX14
            // 
            resources.ApplyResources(this.ColX14, "ColX14");
            this.ColX14.Image = ((System.Drawing.Image)(resources.GetObject("ColX14.Image")));
            this.ColX14.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX14.Name = "ColX14";
            this.ColX14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX15
            // 
            resources.ApplyResources(this.ColX15, "ColX15");
            this.ColX15.Image = ((System.Drawing.Image)(resources.GetObject("ColX15.Image")));
            this.ColX15.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX15.Name = "ColX15";
            this.ColX15.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX16
            // 
            resources.ApplyResources(this.ColX16, "ColX16");
            this.ColX16.Image = ((System.Drawing.Image)(resources.GetObject("ColX16.Image")));
            this.ColX16.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX16.Name = "ColX16";
            this.ColX16.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX17
            // 
            resources.ApplyResources(this.ColX17, "ColX17");
            this.ColX17.Image = ((System.Drawing.Image)(resources.GetObject("ColX17.Image")));
            this.ColX17.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX17.Name = "ColX17";
            this.ColX17.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX18
            // 
            resources.ApplyResources(this.ColX18, "ColX18");
            this.ColX18.Image = ((System.Drawing.Image)(resources.GetObject("ColX18.Image")));
            this.ColX18.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX18.Name = "ColX18";
            this.ColX18.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX19
            // 
            resources.ApplyResources(this.ColX19, "ColX19");
            this.ColX19.Image = ((System.Drawing.Image)(resources.GetObject("ColX19.Image")));
            this.ColX19.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX19.Name = "ColX19";
            this.ColX19.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX20
            // 
            resources.ApplyResources(this.ColX20, "ColX20");
            this.ColX20.Image = ((System.Drawing.Image)(resources.GetObject("ColX20.Image")));
            this.ColX20.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX20.Name = "ColX20";
            this.ColX20.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX21
            // 
            resources.ApplyResources(this.ColX21, "ColX21");
            this.ColX21.Image = ((System.Drawing.Image)(resources.GetObject("ColX21.Image")));
            this.ColX21.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX21.Name = "ColX21";
            this.ColX21.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX22
            // 
            resources.ApplyResources(this.ColX22, "ColX22");
            this.ColX22.Image = ((System.Drawing.Image)(resources.GetObject("ColX22.Image")));
            this.ColX22.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX22.Name = "ColX22";
            this.ColX22.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX23
            // 
            resources.ApplyResources(this.ColX23, "ColX23");
            this.ColX23.Image = ((System.Drawing.Image)(resources.GetObject("ColX23.Image")));
            this.ColX23.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX23.Name = "ColX23";
            this.ColX23.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColX24
            // 
            resources.ApplyResources(this.ColX24, "ColX24");
            this.ColX24.Image = ((System.Drawing.Image)(resources.GetObject("ColX24.Image")));
            this.ColX24.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.ColX24.Name = "ColX24";
            this.ColX24.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColX24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // groupTestInput1
            // 
            resources.ApplyResources(this.groupTestInput1, "groupTestInput1");
            this.groupTestInput1.Controls.Add(this.btnDisconnect);
            this.groupTestInput1.Controls.Add(this.btnConnect);
            this.groupTestInput1.Controls.Add(this.cmbPipettyProSel);
            this.groupTestInput1.Controls.Add(this.label13);
            this.groupTestInput1.Controls.Add(this.textPipettyNo);
            this.groupTestInput1.Controls.Add(this.cmbChip);
            this.groupTestInput1.Controls.Add(this.cmbReagent);
            this.groupTestInput1.Controls.Add(this.cmbWorker);
            this.groupTestInput1.Controls.Add(this.cmbPipetty);
            this.groupTestInput1.Controls.Add(this.label12);
            this.groupTestInput1.Controls.Add(this.label9);
            this.groupTestInput1.Controls.Add(this.textDate);
            this.groupTestInput1.Controls.Add(this.label1);
            this.groupTestInput1.Controls.Add(this.label7);
            this.groupTestInput1.Controls.Add(this.label2);
            this.groupTestInput1.Controls.Add(this.label8);
            this.groupTestInput1.Name = "groupTestInput1";
            this.groupTestInput1.TabStop = false;
            this.groupTestInput1.Enter += new System.EventHandler(this.groupTestInput_Enter);
            // 
            // btnDisconnect
            // 
            resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // cmbPipettyProSel
            // 
            resources.ApplyResources(this.cmbPipettyProSel, "cmbPipettyProSel");
            this.cmbPipettyProSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPipettyProSel.FormattingEnabled = true;
            this.cmbPipettyProSel.Items.AddRange(new object[] {
            resources.GetString("cmbPipettyProSel.Items"),
            resources.GetString("cmbPipettyProSel.Items1"),
            resources.GetString("cmbPipettyProSel.Items2")});
            this.cmbPipettyProSel.Name = "cmbPipettyProSel";
            this.cmbPipettyProSel.SelectedIndexChanged += new System.EventHandler(this.cmbPipettyProSel_SelectedIndexChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // textPipettyNo
            // 
            resources.ApplyResources(this.textPipettyNo, "textPipettyNo");
            this.textPipettyNo.BackColor = System.Drawing.SystemColors.Window;
            this.textPipettyNo.Name = "textPipettyNo";
            this.textPipettyNo.ReadOnly = true;
            this.textPipettyNo.TabStop = false;
            // 
            // cmbChip
            // 
            resources.ApplyResources(this.cmbChip, "cmbChip");
            this.cmbChip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChip.FormattingEnabled = true;
            this.cmbChip.Name = "cmbChip";
            // 
            // cmbReagent
            // 
            resources.ApplyResources(this.cmbReagent, "cmbReagent");
            this.cmbReagent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReagent.FormattingEnabled = true;
            this.cmbReagent.Name = "cmbReagent";
            // 
            // cmbWorker
            // 
            resources.ApplyResources(this.cmbWorker, "cmbWorker");
            this.cmbWorker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWorker.FormattingEnabled = true;
            this.cmbWorker.Name = "cmbWorker";
            // 
            // cmbPipetty
            // 
            resources.ApplyResources(this.cmbPipetty, "cmbPipetty");
            this.cmbPipetty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPipetty.FormattingEnabled = true;
            this.cmbPipetty.Items.AddRange(new object[] {
            resources.GetString("cmbPipetty.Items"),
            resources.GetString("cmbPipetty.Items1"),
            resources.GetString("cmbPipetty.Items2")});
            this.cmbPipetty.Name = "cmbPipetty";
            this.cmbPipetty.SelectedIndexChanged += new System.EventHandler(this.cmbPipetty_SelectedIndexChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textDate
            // 
            resources.ApplyResources(this.textDate, "textDate");
            this.textDate.BackColor = System.Drawing.SystemColors.Window;
            this.textDate.Name = "textDate";
            this.textDate.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cmbExecuteMode
            // 
            resources.ApplyResources(this.cmbExecuteMode, "cmbExecuteMode");
            this.cmbExecuteMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExecuteMode.FormattingEnabled = true;
            this.cmbExecuteMode.Items.AddRange(new object[] {
            resources.GetString("cmbExecuteMode.Items"),
            resources.GetString("cmbExecuteMode.Items1")});
            this.cmbExecuteMode.Name = "cmbExecuteMode";
            this.cmbExecuteMode.SelectedIndexChanged += new System.EventHandler(this.cmbExecuteMode_SelectedIndexChanged);
            // 
            // prgrsBat1
            // 
            resources.ApplyResources(this.prgrsBat1, "prgrsBat1");
            this.prgrsBat1.Name = "prgrsBat1";
            this.prgrsBat1.Step = 50;
            this.prgrsBat1.Value = 100;
            // 
            // lblBat
            // 
            resources.ApplyResources(this.lblBat, "lblBat");
            this.lblBat.Name = "lblBat";
            // 
            // prgrsBat3
            // 
            resources.ApplyResources(this.prgrsBat3, "prgrsBat3");
            this.prgrsBat3.Name = "prgrsBat3";
            this.prgrsBat3.Step = 50;
            this.prgrsBat3.Value = 100;
            // 
            // prgrsBat2
            // 
            resources.ApplyResources(this.prgrsBat2, "prgrsBat2");
            this.prgrsBat2.Name = "prgrsBat2";
            this.prgrsBat2.Step = 50;
            this.prgrsBat2.Value = 100;
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnEnd
            // 
            resources.ApplyResources(this.btnEnd, "btnEnd");
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnPatternSelect
            // 
            resources.ApplyResources(this.btnPatternSelect, "btnPatternSelect");
            this.btnPatternSelect.Name = "btnPatternSelect";
            this.btnPatternSelect.UseVisualStyleBackColor = true;
            this.btnPatternSelect.Click += new System.EventHandler(this.btnPatternSelect_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // dataGridViewRegist
            // 
            resources.ApplyResources(this.dataGridViewRegist, "dataGridViewRegist");
            this.dataGridViewRegist.AllowUserToAddRows = false;
            this.dataGridViewRegist.AllowUserToDeleteRows = false;
            this.dataGridViewRegist.AllowUserToResizeColumns = false;
            this.dataGridViewRegist.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewRegist.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewRegist.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRegist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewRegist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRegist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNumber,
            this.ColAddressY,
            this.ColAddressX,
            this.ColValue,
            this.ColMixing});
            this.dataGridViewRegist.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewRegist.Name = "dataGridViewRegist";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRegist.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewRegist.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewRegist.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewRegist.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewRegist.RowTemplate.Height = 21;
            this.dataGridViewRegist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewRegist.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRegist_CellClick);
            this.dataGridViewRegist.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRegist_CellEnter);
            this.dataGridViewRegist.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRegist_CellValidated);
            this.dataGridViewRegist.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewRegist_CellValidating);
            // 
            // ColNumber
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColNumber.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.ColNumber, "ColNumber");
            this.ColNumber.Name = "ColNumber";
            this.ColNumber.ReadOnly = true;
            this.ColNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColAddressY
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColAddressY.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.ColAddressY, "ColAddressY");
            this.ColAddressY.MaxInputLength = 1;
            this.ColAddressY.Name = "ColAddressY";
            this.ColAddressY.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColAddressY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColAddressX
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColAddressX.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.ColAddressX, "ColAddressX");
            this.ColAddressX.MaxInputLength = 2;
            this.ColAddressX.Name = "ColAddressX";
            this.ColAddressX.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColAddressX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColValue
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColValue.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.ColValue, "ColValue");
            this.ColValue.Name = "ColValue";
            this.ColValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColMixing
            // 
            resources.ApplyResources(this.ColMixing, "ColMixing");
            this.ColMixing.Name = "ColMixing";
            this.ColMixing.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.coToolStripMenuItem_Copy,
            this.coToolStripMenuItem_Paste});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // coToolStripMenuItem_Copy
            // 
            resources.ApplyResources(this.coToolStripMenuItem_Copy, "coToolStripMenuItem_Copy");
            this.coToolStripMenuItem_Copy.Name = "coToolStripMenuItem_Copy";
            this.coToolStripMenuItem_Copy.Click += new System.EventHandler(this.coToolStripMenuItem_Copy_Click);
            // 
            // coToolStripMenuItem_Paste
            // 
            resources.ApplyResources(this.coToolStripMenuItem_Paste, "coToolStripMenuItem_Paste");
            this.coToolStripMenuItem_Paste.Name = "coToolStripMenuItem_Paste";
            this.coToolStripMenuItem_Paste.Click += new System.EventHandler(this.coToolStripMenuItem_Paste_Click);
            // 
            // lblRange
            // 
            resources.ApplyResources(this.lblRange, "lblRange");
            this.lblRange.Name = "lblRange";
            // 
            // cmbExeStart
            // 
            resources.ApplyResources(this.cmbExeStart, "cmbExeStart");
            this.cmbExeStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExeStart.FormattingEnabled = true;
            this.cmbExeStart.Items.AddRange(new object[] {
            resources.GetString("cmbExeStart.Items"),
            resources.GetString("cmbExeStart.Items1"),
            resources.GetString("cmbExeStart.Items2"),
            resources.GetString("cmbExeStart.Items3"),
            resources.GetString("cmbExeStart.Items4"),
            resources.GetString("cmbExeStart.Items5"),
            resources.GetString("cmbExeStart.Items6"),
            resources.GetString("cmbExeStart.Items7"),
            resources.GetString("cmbExeStart.Items8"),
            resources.GetString("cmbExeStart.Items9"),
            resources.GetString("cmbExeStart.Items10"),
            resources.GetString("cmbExeStart.Items11"),
            resources.GetString("cmbExeStart.Items12"),
            resources.GetString("cmbExeStart.Items13"),
            resources.GetString("cmbExeStart.Items14"),
            resources.GetString("cmbExeStart.Items15"),
            resources.GetString("cmbExeStart.Items16"),
            resources.GetString("cmbExeStart.Items17"),
            resources.GetString("cmbExeStart.Items18"),
            resources.GetString("cmbExeStart.Items19"),
            resources.GetString("cmbExeStart.Items20"),
            resources.GetString("cmbExeStart.Items21"),
            resources.GetString("cmbExeStart.Items22"),
            resources.GetString("cmbExeStart.Items23"),
            resources.GetString("cmbExeStart.Items24"),
            resources.GetString("cmbExeStart.Items25"),
            resources.GetString("cmbExeStart.Items26"),
            resources.GetString("cmbExeStart.Items27"),
            resources.GetString("cmbExeStart.Items28"),
            resources.GetString("cmbExeStart.Items29"),
            resources.GetString("cmbExeStart.Items30"),
            resources.GetString("cmbExeStart.Items31"),
            resources.GetString("cmbExeStart.Items32"),
            resources.GetString("cmbExeStart.Items33"),
            resources.GetString("cmbExeStart.Items34"),
            resources.GetString("cmbExeStart.Items35"),
            resources.GetString("cmbExeStart.Items36"),
            resources.GetString("cmbExeStart.Items37"),
            resources.GetString("cmbExeStart.Items38"),
            resources.GetString("cmbExeStart.Items39"),
            resources.GetString("cmbExeStart.Items40"),
            resources.GetString("cmbExeStart.Items41"),
            resources.GetString("cmbExeStart.Items42"),
            resources.GetString("cmbExeStart.Items43"),
            resources.GetString("cmbExeStart.Items44"),
            resources.GetString("cmbExeStart.Items45"),
            resources.GetString("cmbExeStart.Items46"),
            resources.GetString("cmbExeStart.Items47"),
            resources.GetString("cmbExeStart.Items48"),
            resources.GetString("cmbExeStart.Items49"),
            resources.GetString("cmbExeStart.Items50"),
            resources.GetString("cmbExeStart.Items51"),
            resources.GetString("cmbExeStart.Items52"),
            resources.GetString("cmbExeStart.Items53"),
            resources.GetString("cmbExeStart.Items54"),
            resources.GetString("cmbExeStart.Items55"),
            resources.GetString("cmbExeStart.Items56"),
            resources.GetString("cmbExeStart.Items57"),
            resources.GetString("cmbExeStart.Items58"),
            resources.GetString("cmbExeStart.Items59"),
            resources.GetString("cmbExeStart.Items60"),
            resources.GetString("cmbExeStart.Items61"),
            resources.GetString("cmbExeStart.Items62"),
            resources.GetString("cmbExeStart.Items63"),
            resources.GetString("cmbExeStart.Items64"),
            resources.GetString("cmbExeStart.Items65"),
            resources.GetString("cmbExeStart.Items66"),
            resources.GetString("cmbExeStart.Items67"),
            resources.GetString("cmbExeStart.Items68"),
            resources.GetString("cmbExeStart.Items69"),
            resources.GetString("cmbExeStart.Items70"),
            resources.GetString("cmbExeStart.Items71"),
            resources.GetString("cmbExeStart.Items72"),
            resources.GetString("cmbExeStart.Items73"),
            resources.GetString("cmbExeStart.Items74"),
            resources.GetString("cmbExeStart.Items75"),
            resources.GetString("cmbExeStart.Items76"),
            resources.GetString("cmbExeStart.Items77"),
            resources.GetString("cmbExeStart.Items78"),
            resources.GetString("cmbExeStart.Items79"),
            resources.GetString("cmbExeStart.Items80"),
            resources.GetString("cmbExeStart.Items81"),
            resources.GetString("cmbExeStart.Items82"),
            resources.GetString("cmbExeStart.Items83"),
            resources.GetString("cmbExeStart.Items84"),
            resources.GetString("cmbExeStart.Items85"),
            resources.GetString("cmbExeStart.Items86"),
            resources.GetString("cmbExeStart.Items87"),
            resources.GetString("cmbExeStart.Items88"),
            resources.GetString("cmbExeStart.Items89"),
            resources.GetString("cmbExeStart.Items90"),
            resources.GetString("cmbExeStart.Items91"),
            resources.GetString("cmbExeStart.Items92"),
            resources.GetString("cmbExeStart.Items93"),
            resources.GetString("cmbExeStart.Items94"),
            resources.GetString("cmbExeStart.Items95"),
            resources.GetString("cmbExeStart.Items96")});
            this.cmbExeStart.Name = "cmbExeStart";
            this.cmbExeStart.SelectedIndexChanged += new System.EventHandler(this.cmbExeStart_SelectedIndexChanged);
            // 
            // lblRange2
            // 
            resources.ApplyResources(this.lblRange2, "lblRange2");
            this.lblRange2.Name = "lblRange2";
            // 
            // cmbExeEnd
            // 
            resources.ApplyResources(this.cmbExeEnd, "cmbExeEnd");
            this.cmbExeEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExeEnd.FormattingEnabled = true;
            this.cmbExeEnd.Items.AddRange(new object[] {
            resources.GetString("cmbExeEnd.Items"),
            resources.GetString("cmbExeEnd.Items1"),
            resources.GetString("cmbExeEnd.Items2"),
            resources.GetString("cmbExeEnd.Items3"),
            resources.GetString("cmbExeEnd.Items4"),
            resources.GetString("cmbExeEnd.Items5"),
            resources.GetString("cmbExeEnd.Items6"),
            resources.GetString("cmbExeEnd.Items7"),
            resources.GetString("cmbExeEnd.Items8"),
            resources.GetString("cmbExeEnd.Items9"),
            resources.GetString("cmbExeEnd.Items10"),
            resources.GetString("cmbExeEnd.Items11"),
            resources.GetString("cmbExeEnd.Items12"),
            resources.GetString("cmbExeEnd.Items13"),
            resources.GetString("cmbExeEnd.Items14"),
            resources.GetString("cmbExeEnd.Items15"),
            resources.GetString("cmbExeEnd.Items16"),
            resources.GetString("cmbExeEnd.Items17"),
            resources.GetString("cmbExeEnd.Items18"),
            resources.GetString("cmbExeEnd.Items19"),
            resources.GetString("cmbExeEnd.Items20"),
            resources.GetString("cmbExeEnd.Items21"),
            resources.GetString("cmbExeEnd.Items22"),
            resources.GetString("cmbExeEnd.Items23"),
            resources.GetString("cmbExeEnd.Items24"),
            resources.GetString("cmbExeEnd.Items25"),
            resources.GetString("cmbExeEnd.Items26"),
            resources.GetString("cmbExeEnd.Items27"),
            resources.GetString("cmbExeEnd.Items28"),
            resources.GetString("cmbExeEnd.Items29"),
            resources.GetString("cmbExeEnd.Items30"),
            resources.GetString("cmbExeEnd.Items31"),
            resources.GetString("cmbExeEnd.Items32"),
            resources.GetString("cmbExeEnd.Items33"),
            resources.GetString("cmbExeEnd.Items34"),
            resources.GetString("cmbExeEnd.Items35"),
            resources.GetString("cmbExeEnd.Items36"),
            resources.GetString("cmbExeEnd.Items37"),
            resources.GetString("cmbExeEnd.Items38"),
            resources.GetString("cmbExeEnd.Items39"),
            resources.GetString("cmbExeEnd.Items40"),
            resources.GetString("cmbExeEnd.Items41"),
            resources.GetString("cmbExeEnd.Items42"),
            resources.GetString("cmbExeEnd.Items43"),
            resources.GetString("cmbExeEnd.Items44"),
            resources.GetString("cmbExeEnd.Items45"),
            resources.GetString("cmbExeEnd.Items46"),
            resources.GetString("cmbExeEnd.Items47"),
            resources.GetString("cmbExeEnd.Items48"),
            resources.GetString("cmbExeEnd.Items49"),
            resources.GetString("cmbExeEnd.Items50"),
            resources.GetString("cmbExeEnd.Items51"),
            resources.GetString("cmbExeEnd.Items52"),
            resources.GetString("cmbExeEnd.Items53"),
            resources.GetString("cmbExeEnd.Items54"),
            resources.GetString("cmbExeEnd.Items55"),
            resources.GetString("cmbExeEnd.Items56"),
            resources.GetString("cmbExeEnd.Items57"),
            resources.GetString("cmbExeEnd.Items58"),
            resources.GetString("cmbExeEnd.Items59"),
            resources.GetString("cmbExeEnd.Items60"),
            resources.GetString("cmbExeEnd.Items61"),
            resources.GetString("cmbExeEnd.Items62"),
            resources.GetString("cmbExeEnd.Items63"),
            resources.GetString("cmbExeEnd.Items64"),
            resources.GetString("cmbExeEnd.Items65"),
            resources.GetString("cmbExeEnd.Items66"),
            resources.GetString("cmbExeEnd.Items67"),
            resources.GetString("cmbExeEnd.Items68"),
            resources.GetString("cmbExeEnd.Items69"),
            resources.GetString("cmbExeEnd.Items70"),
            resources.GetString("cmbExeEnd.Items71"),
            resources.GetString("cmbExeEnd.Items72"),
            resources.GetString("cmbExeEnd.Items73"),
            resources.GetString("cmbExeEnd.Items74"),
            resources.GetString("cmbExeEnd.Items75"),
            resources.GetString("cmbExeEnd.Items76"),
            resources.GetString("cmbExeEnd.Items77"),
            resources.GetString("cmbExeEnd.Items78"),
            resources.GetString("cmbExeEnd.Items79"),
            resources.GetString("cmbExeEnd.Items80"),
            resources.GetString("cmbExeEnd.Items81"),
            resources.GetString("cmbExeEnd.Items82"),
            resources.GetString("cmbExeEnd.Items83"),
            resources.GetString("cmbExeEnd.Items84"),
            resources.GetString("cmbExeEnd.Items85"),
            resources.GetString("cmbExeEnd.Items86"),
            resources.GetString("cmbExeEnd.Items87"),
            resources.GetString("cmbExeEnd.Items88"),
            resources.GetString("cmbExeEnd.Items89"),
            resources.GetString("cmbExeEnd.Items90"),
            resources.GetString("cmbExeEnd.Items91"),
            resources.GetString("cmbExeEnd.Items92"),
            resources.GetString("cmbExeEnd.Items93"),
            resources.GetString("cmbExeEnd.Items94"),
            resources.GetString("cmbExeEnd.Items95"),
            resources.GetString("cmbExeEnd.Items96")});
            this.cmbExeEnd.Name = "cmbExeEnd";
            this.cmbExeEnd.SelectedIndexChanged += new System.EventHandler(this.cmbExeEnd_SelectedIndexChanged);
            // 
            // btnPatternRegist
            // 
            resources.ApplyResources(this.btnPatternRegist, "btnPatternRegist");
            this.btnPatternRegist.Name = "btnPatternRegist";
            this.btnPatternRegist.UseVisualStyleBackColor = true;
            this.btnPatternRegist.Click += new System.EventHandler(this.btnPatternRegist_Click);
            // 
            // lblAbsorbNum
            // 
            resources.ApplyResources(this.lblAbsorbNum, "lblAbsorbNum");
            this.lblAbsorbNum.Name = "lblAbsorbNum";
            // 
            // lblAbsorbNum2
            // 
            resources.ApplyResources(this.lblAbsorbNum2, "lblAbsorbNum2");
            this.lblAbsorbNum2.Name = "lblAbsorbNum2";
            // 
            // textAbsorbNum
            // 
            resources.ApplyResources(this.textAbsorbNum, "textAbsorbNum");
            this.textAbsorbNum.BackColor = System.Drawing.SystemColors.Window;
            this.textAbsorbNum.Name = "textAbsorbNum";
            this.textAbsorbNum.ReadOnly = true;
            // 
            // backgroundSMWorker
            // 
            this.backgroundSMWorker.WorkerReportsProgress = true;
            this.backgroundSMWorker.WorkerSupportsCancellation = true;
            this.backgroundSMWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundSMWorker_DoWork);
            this.backgroundSMWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundSMWorker_ProgressChanged);
            this.backgroundSMWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundSMWorker_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // backgroundSMExeWorker
            // 
            this.backgroundSMExeWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundSMExeWorker_DoWork);
            // 
            // timerChecker
            // 
            this.timerChecker.Interval = 500;
            this.timerChecker.Tick += new System.EventHandler(this.timerChecker_Tick);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cmbInspectionMode
            // 
            resources.ApplyResources(this.cmbInspectionMode, "cmbInspectionMode");
            this.cmbInspectionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInspectionMode.FormattingEnabled = true;
            this.cmbInspectionMode.Items.AddRange(new object[] {
            resources.GetString("cmbInspectionMode.Items"),
            resources.GetString("cmbInspectionMode.Items1")});
            this.cmbInspectionMode.Name = "cmbInspectionMode";
            // 
            // btnSaveLog
            // 
            resources.ApplyResources(this.btnSaveLog, "btnSaveLog");
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.UseVisualStyleBackColor = true;
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // timerAnimation
            // 
            this.timerAnimation.Interval = ANIMATION_THREAD_INTERVAL;
            this.timerAnimation.Tick += new System.EventHandler(this.timerAnimation_Tick);
            // 
            // backgroundAnimationWorker
            // 
            this.backgroundAnimationWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundAnimationWorker_DoWork);
            this.backgroundAnimationWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundAnimationWorker_ProgressChanged);
            this.backgroundAnimationWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundAnimationWorker_RunWorkerCompleted);
            // 
            // groupTestInput2
            // 
            resources.ApplyResources(this.groupTestInput2, "groupTestInput2");
            this.groupTestInput2.Controls.Add(this.pictureBox1);
            this.groupTestInput2.Controls.Add(this.label5);
            this.groupTestInput2.Controls.Add(this.textHumidity);
            this.groupTestInput2.Controls.Add(this.label6);
            this.groupTestInput2.Controls.Add(this.label4);
            this.groupTestInput2.Controls.Add(this.textTemperature);
            this.groupTestInput2.Controls.Add(this.label3);
            this.groupTestInput2.Controls.Add(this.textBikou);
            this.groupTestInput2.Controls.Add(this.lblBikou);
            this.groupTestInput2.Name = "groupTestInput2";
            this.groupTestInput2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.InitialImage = global::SuperMultiMode.Properties.Resources.pipetteA_1;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textHumidity
            // 
            resources.ApplyResources(this.textHumidity, "textHumidity");
            this.textHumidity.Name = "textHumidity";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textTemperature
            // 
            resources.ApplyResources(this.textTemperature, "textTemperature");
            this.textTemperature.Name = "textTemperature";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBikou
            // 
            this.textBikou.AcceptsReturn = true;
            resources.ApplyResources(this.textBikou, "textBikou");
            this.textBikou.AllowDrop = true;
            this.textBikou.Name = "textBikou";
            // 
            // lblBikou
            // 
            resources.ApplyResources(this.lblBikou, "lblBikou");
            this.lblBikou.Name = "lblBikou";
            // 
            // groupBoxInspect
            // 
            resources.ApplyResources(this.groupBoxInspect, "groupBoxInspect");
            this.groupBoxInspect.Controls.Add(this.lblAbsorbNum2);
            this.groupBoxInspect.Controls.Add(this.textAbsorbNum);
            this.groupBoxInspect.Controls.Add(this.lblAbsorbNum);
            this.groupBoxInspect.Controls.Add(this.cmbExeEnd);
            this.groupBoxInspect.Controls.Add(this.lblRange2);
            this.groupBoxInspect.Controls.Add(this.cmbExeStart);
            this.groupBoxInspect.Controls.Add(this.lblRange);
            this.groupBoxInspect.Controls.Add(this.dataGridViewRegist);
            this.groupBoxInspect.Controls.Add(this.dGV96PatInspect);
            this.groupBoxInspect.Controls.Add(this.btnSaveLog);
            this.groupBoxInspect.Controls.Add(this.cmbInspectionMode);
            this.groupBoxInspect.Controls.Add(this.label10);
            this.groupBoxInspect.Name = "groupBoxInspect";
            this.groupBoxInspect.TabStop = false;
            // 
            // btnReConnection
            // 
            resources.ApplyResources(this.btnReConnection, "btnReConnection");
            this.btnReConnection.Name = "btnReConnection";
            this.btnReConnection.UseVisualStyleBackColor = true;
            this.btnReConnection.Click += new System.EventHandler(this.btnReConnection_Click);
            // 
            // dataGridViewImageColumn1
            // 
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn2
            // 
            resources.ApplyResources(this.dataGridViewImageColumn2, "dataGridViewImageColumn2");
            this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn2.Image")));
            this.dataGridViewImageColumn2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn3
            // 
            resources.ApplyResources(this.dataGridViewImageColumn3, "dataGridViewImageColumn3");
            this.dataGridViewImageColumn3.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn3.Image")));
            this.dataGridViewImageColumn3.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn4
            // 
            resources.ApplyResources(this.dataGridViewImageColumn4, "dataGridViewImageColumn4");
            this.dataGridViewImageColumn4.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn4.Image")));
            this.dataGridViewImageColumn4.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn5
            // 
            resources.ApplyResources(this.dataGridViewImageColumn5, "dataGridViewImageColumn5");
            this.dataGridViewImageColumn5.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn5.Image")));
            this.dataGridViewImageColumn5.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn5.Name = "dataGridViewImageColumn5";
            this.dataGridViewImageColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn6
            // 
            resources.ApplyResources(this.dataGridViewImageColumn6, "dataGridViewImageColumn6");
            this.dataGridViewImageColumn6.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn6.Image")));
            this.dataGridViewImageColumn6.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn6.Name = "dataGridViewImageColumn6";
            this.dataGridViewImageColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn7
            // 
            resources.ApplyResources(this.dataGridViewImageColumn7, "dataGridViewImageColumn7");
            this.dataGridViewImageColumn7.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn7.Image")));
            this.dataGridViewImageColumn7.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn7.Name = "dataGridViewImageColumn7";
            this.dataGridViewImageColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn8
            // 
            resources.ApplyResources(this.dataGridViewImageColumn8, "dataGridViewImageColumn8");
            this.dataGridViewImageColumn8.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn8.Image")));
            this.dataGridViewImageColumn8.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn8.Name = "dataGridViewImageColumn8";
            this.dataGridViewImageColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn9
            // 
            resources.ApplyResources(this.dataGridViewImageColumn9, "dataGridViewImageColumn9");
            this.dataGridViewImageColumn9.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn9.Image")));
            this.dataGridViewImageColumn9.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn9.Name = "dataGridViewImageColumn9";
            this.dataGridViewImageColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn10
            // 
            resources.ApplyResources(this.dataGridViewImageColumn10, "dataGridViewImageColumn10");
            this.dataGridViewImageColumn10.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn10.Image")));
            this.dataGridViewImageColumn10.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn10.Name = "dataGridViewImageColumn10";
            this.dataGridViewImageColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn11
            // 
            resources.ApplyResources(this.dataGridViewImageColumn11, "dataGridViewImageColumn11");
            this.dataGridViewImageColumn11.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn11.Image")));
            this.dataGridViewImageColumn11.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn11.Name = "dataGridViewImageColumn11";
            this.dataGridViewImageColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn12
            // 
            resources.ApplyResources(this.dataGridViewImageColumn12, "dataGridViewImageColumn12");
            this.dataGridViewImageColumn12.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn12.Image")));
            this.dataGridViewImageColumn12.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.dataGridViewImageColumn12.Name = "dataGridViewImageColumn12";
            this.dataGridViewImageColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatus.Name = "labelStatus";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cmbExecuteMode);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // SuperMultiInspectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.btnReConnection);
            this.Controls.Add(this.prgrsBat1);
            this.Controls.Add(this.lblBat);
            this.Controls.Add(this.prgrsBat3);
            this.Controls.Add(this.prgrsBat2);
            this.Controls.Add(this.groupBoxInspect);
            this.Controls.Add(this.groupTestInput2);
            this.Controls.Add(this.btnPatternRegist);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnPatternSelect);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.groupTestInput1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SuperMultiInspectionForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SuperMultiInspectionForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SuperMultiInspectionForm_FormClosed);
            this.Load += new System.EventHandler(this.SuperMultiInspectionForm_Load);
            this.Shown += new System.EventHandler(this.SuperMultiInspectionForm_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SuperMultiInspectionForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dGV96PatInspect)).EndInit();
            this.groupTestInput1.ResumeLayout(false);
            this.groupTestInput1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRegist)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupTestInput2.ResumeLayout(false);
            this.groupTestInput2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxInspect.ResumeLayout(false);
            this.groupBoxInspect.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコントロール

        private System.Windows.Forms.DataGridView dGV96PatInspect;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTitle;
        private System.Windows.Forms.DataGridViewImageColumn ColX1;
        private System.Windows.Forms.DataGridViewImageColumn ColX2;
        private System.Windows.Forms.DataGridViewImageColumn ColX3;
        private System.Windows.Forms.DataGridViewImageColumn ColX4;
        private System.Windows.Forms.DataGridViewImageColumn ColX5;
        private System.Windows.Forms.DataGridViewImageColumn ColX6;
        private System.Windows.Forms.DataGridViewImageColumn ColX7;
        private System.Windows.Forms.DataGridViewImageColumn ColX8;
        private System.Windows.Forms.DataGridViewImageColumn ColX9;
        private System.Windows.Forms.DataGridViewImageColumn ColX10;
        private System.Windows.Forms.DataGridViewImageColumn ColX11;
        private System.Windows.Forms.DataGridViewImageColumn ColX12;
        private System.Windows.Forms.DataGridViewImageColumn ColX13;
        private System.Windows.Forms.DataGridViewImageColumn ColX14;
        private System.Windows.Forms.DataGridViewImageColumn ColX15;
        private System.Windows.Forms.DataGridViewImageColumn ColX16;
        private System.Windows.Forms.DataGridViewImageColumn ColX17;
        private System.Windows.Forms.DataGridViewImageColumn ColX18;
        private System.Windows.Forms.DataGridViewImageColumn ColX19;
        private System.Windows.Forms.DataGridViewImageColumn ColX20;
        private System.Windows.Forms.DataGridViewImageColumn ColX21;
        private System.Windows.Forms.DataGridViewImageColumn ColX22;
        private System.Windows.Forms.DataGridViewImageColumn ColX23;
        private System.Windows.Forms.DataGridViewImageColumn ColX24;
        private System.Windows.Forms.GroupBox groupTestInput1;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.ComboBox cmbPipettyProSel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textPipettyNo;
        private System.Windows.Forms.ComboBox cmbChip;
        private System.Windows.Forms.ComboBox cmbReagent;
        private System.Windows.Forms.ComboBox cmbWorker;
        private System.Windows.Forms.ComboBox cmbPipetty;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbExecuteMode;
        private System.Windows.Forms.ProgressBar prgrsBat1;
        private System.Windows.Forms.Label lblBat;
        private System.Windows.Forms.ProgressBar prgrsBat3;
        private System.Windows.Forms.ProgressBar prgrsBat2;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Button btnPatternSelect;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.DataGridView dataGridViewRegist;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAddressY;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAddressX;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMixing;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem coToolStripMenuItem_Copy;
        private System.Windows.Forms.ToolStripMenuItem coToolStripMenuItem_Paste;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.ComboBox cmbExeStart;
        private System.Windows.Forms.Label lblRange2;
        private System.Windows.Forms.ComboBox cmbExeEnd;
        private System.Windows.Forms.Button btnPatternRegist;
        private System.Windows.Forms.Label lblAbsorbNum;
        private System.Windows.Forms.Label lblAbsorbNum2;
        private System.Windows.Forms.TextBox textAbsorbNum;
        private System.ComponentModel.BackgroundWorker backgroundSMWorker;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.ComponentModel.BackgroundWorker backgroundSMExeWorker;
        private System.Windows.Forms.Timer timerChecker;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbInspectionMode;
        private System.Windows.Forms.Button btnSaveLog;
        private System.Windows.Forms.Timer timerAnimation;
        private System.ComponentModel.BackgroundWorker backgroundAnimationWorker;
        private System.Windows.Forms.GroupBox groupTestInput2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textHumidity;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textTemperature;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBikou;
        private System.Windows.Forms.Label lblBikou;
        private System.Windows.Forms.GroupBox groupBoxInspect;
        private System.Windows.Forms.Button btnReConnection;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn5;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn6;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn7;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn8;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn9;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn10;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn11;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn12;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.GroupBox groupBox1;

        #endregion
    }
}
