namespace SuperMultiMode
{
    partial class BTLoggingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTLoggingForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupTestInput = new System.Windows.Forms.GroupBox();
            this.cmbPipettyProSel = new System.Windows.Forms.ComboBox();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblPipettyPro = new System.Windows.Forms.Label();
            this.textPipettyNo = new System.Windows.Forms.TextBox();
            this.cmbChip = new System.Windows.Forms.ComboBox();
            this.cmbReagent = new System.Windows.Forms.ComboBox();
            this.cmbWorker = new System.Windows.Forms.ComboBox();
            this.cmbPipetty = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textDate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblBikou = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textHumidity = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textTemperature = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBikou = new System.Windows.Forms.TextBox();
            this.dataGridViewLogging = new System.Windows.Forms.DataGridView();
            this.ColFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.bkgWorkerLogger = new System.ComponentModel.BackgroundWorker();
            this.btnMultiStart = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnReconnection = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.prgrsBat1 = new System.Windows.Forms.ProgressBar();
            this.lblBat = new System.Windows.Forms.Label();
            this.prgrsBat3 = new System.Windows.Forms.ProgressBar();
            this.prgrsBat2 = new System.Windows.Forms.ProgressBar();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupTestInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLogging)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupTestInput
            // 
            resources.ApplyResources(this.groupTestInput, "groupTestInput");
            this.groupTestInput.Controls.Add(this.cmbPipettyProSel);
            this.groupTestInput.Controls.Add(this.btnDisconnect);
            this.groupTestInput.Controls.Add(this.btnConnect);
            this.groupTestInput.Controls.Add(this.lblPipettyPro);
            this.groupTestInput.Controls.Add(this.textPipettyNo);
            this.groupTestInput.Controls.Add(this.cmbChip);
            this.groupTestInput.Controls.Add(this.cmbReagent);
            this.groupTestInput.Controls.Add(this.cmbWorker);
            this.groupTestInput.Controls.Add(this.cmbPipetty);
            this.groupTestInput.Controls.Add(this.label12);
            this.groupTestInput.Controls.Add(this.label9);
            this.groupTestInput.Controls.Add(this.label8);
            this.groupTestInput.Controls.Add(this.label2);
            this.groupTestInput.Controls.Add(this.textDate);
            this.groupTestInput.Controls.Add(this.label1);
            this.groupTestInput.Controls.Add(this.label7);
            this.groupTestInput.Name = "groupTestInput";
            this.groupTestInput.TabStop = false;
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
            // lblPipettyPro
            // 
            resources.ApplyResources(this.lblPipettyPro, "lblPipettyPro");
            this.lblPipettyPro.Name = "lblPipettyPro";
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
            this.cmbPipetty.TabStop = false;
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // lblBikou
            // 
            resources.ApplyResources(this.lblBikou, "lblBikou");
            this.lblBikou.Name = "lblBikou";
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
            // dataGridViewLogging
            // 
            resources.ApplyResources(this.dataGridViewLogging, "dataGridViewLogging");
            this.dataGridViewLogging.AllowUserToAddRows = false;
            this.dataGridViewLogging.AllowUserToDeleteRows = false;
            this.dataGridViewLogging.AllowUserToResizeColumns = false;
            this.dataGridViewLogging.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewLogging.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewLogging.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLogging.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewLogging.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLogging.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFunction,
            this.ColValue,
            this.ColSpeed,
            this.ColTime});
            this.dataGridViewLogging.Name = "dataGridViewLogging";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Meiryo UI", 11.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLogging.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewLogging.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewLogging.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewLogging.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewLogging.RowTemplate.Height = 21;
            this.dataGridViewLogging.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // ColFunction
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColFunction.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.ColFunction, "ColFunction");
            this.ColFunction.Name = "ColFunction";
            this.ColFunction.ReadOnly = true;
            this.ColFunction.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFunction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColValue
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColValue.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.ColValue, "ColValue");
            this.ColValue.Name = "ColValue";
            // 
            // ColSpeed
            // 
            resources.ApplyResources(this.ColSpeed, "ColSpeed");
            this.ColSpeed.Name = "ColSpeed";
            // 
            // ColTime
            // 
            resources.ApplyResources(this.ColTime, "ColTime");
            this.ColTime.Name = "ColTime";
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnEnd
            // 
            resources.ApplyResources(this.btnEnd, "btnEnd");
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            // 
            // bkgWorkerLogger
            // 
            this.bkgWorkerLogger.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgWorkerLogger_DoWork);
            this.bkgWorkerLogger.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkgWorkerLogger_ProgressChanged);
            this.bkgWorkerLogger.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkgWorkerLogger_RunWorkerCompleted);
            // 
            // btnMultiStart
            // 
            resources.ApplyResources(this.btnMultiStart, "btnMultiStart");
            this.btnMultiStart.Name = "btnMultiStart";
            this.btnMultiStart.UseVisualStyleBackColor = true;
            this.btnMultiStart.Click += new System.EventHandler(this.btnMultiStart_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnReconnection);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.dataGridViewLogging);
            this.groupBox1.Controls.Add(this.btnStart);
            this.groupBox1.Controls.Add(this.btnMultiStart);
            this.groupBox1.Controls.Add(this.btnEnd);
            this.groupBox1.Controls.Add(this.btnStop);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnReconnection
            // 
            resources.ApplyResources(this.btnReconnection, "btnReconnection");
            this.btnReconnection.Name = "btnReconnection";
            this.btnReconnection.UseVisualStyleBackColor = true;
            this.btnReconnection.Click += new System.EventHandler(this.btnReconnection_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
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
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.textTemperature);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.lblBikou);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textHumidity);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.textBikou);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // BTLoggingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.prgrsBat1);
            this.Controls.Add(this.lblBat);
            this.Controls.Add(this.prgrsBat3);
            this.Controls.Add(this.prgrsBat2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupTestInput);
            this.Controls.Add(this.groupBox1);
            this.Name = "BTLoggingForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BTLoggingForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BTLoggingForm_FormClosed);
            this.Load += new System.EventHandler(this.BTLoggingForm_Load);
            this.Shown += new System.EventHandler(this.BTLoggingForm_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BTLoggingForm_Paint);
            this.groupTestInput.ResumeLayout(false);
            this.groupTestInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLogging)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupTestInput;
        private System.Windows.Forms.ComboBox cmbChip;
        private System.Windows.Forms.ComboBox cmbReagent;
        private System.Windows.Forms.ComboBox cmbWorker;
        private System.Windows.Forms.Label lblBikou;
        private System.Windows.Forms.ComboBox cmbPipetty;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textPipettyNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textHumidity;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textTemperature;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBikou;
        private System.Windows.Forms.DataGridView dataGridViewLogging;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.ComponentModel.BackgroundWorker bkgWorkerLogger;
        private System.Windows.Forms.Button btnMultiStart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ProgressBar prgrsBat1;
        private System.Windows.Forms.Label lblBat;
        private System.Windows.Forms.ProgressBar prgrsBat3;
        private System.Windows.Forms.ProgressBar prgrsBat2;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFunction;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSpeed;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTime;
        private System.Windows.Forms.Button btnReconnection;
        private System.Windows.Forms.ComboBox cmbPipettyProSel;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblPipettyPro;
    }
}
