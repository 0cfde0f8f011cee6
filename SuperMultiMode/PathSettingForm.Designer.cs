namespace SuperMultiMode
{
    partial class PathSettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathSettingForm));
            this.lblPattern = new System.Windows.Forms.Label();
            this.textPattern = new System.Windows.Forms.TextBox();
            this.btnPatternBrowse = new System.Windows.Forms.Button();
            this.lblLog = new System.Windows.Forms.Label();
            this.textLog = new System.Windows.Forms.TextBox();
            this.btnLogBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lblPattern
            // 
            resources.ApplyResources(this.lblPattern, "lblPattern");
            this.lblPattern.Name = "lblPattern";
            // 
            // textPattern
            // 
            resources.ApplyResources(this.textPattern, "textPattern");
            this.textPattern.Name = "textPattern";
            // 
            // btnPatternBrowse
            // 
            resources.ApplyResources(this.btnPatternBrowse, "btnPatternBrowse");
            this.btnPatternBrowse.Name = "btnPatternBrowse";
            this.btnPatternBrowse.UseVisualStyleBackColor = true;
            this.btnPatternBrowse.Click += new System.EventHandler(this.btnPatternBrowse_Click);
            // 
            // lblLog
            // 
            resources.ApplyResources(this.lblLog, "lblLog");
            this.lblLog.Name = "lblLog";
            // 
            // textLog
            // 
            resources.ApplyResources(this.textLog, "textLog");
            this.textLog.Name = "textLog";
            // 
            // btnLogBrowse
            // 
            resources.ApplyResources(this.btnLogBrowse, "btnLogBrowse");
            this.btnLogBrowse.Name = "btnLogBrowse";
            this.btnLogBrowse.UseVisualStyleBackColor = true;
            this.btnLogBrowse.Click += new System.EventHandler(this.btnLogBrowse_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PathSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnLogBrowse);
            this.Controls.Add(this.textLog);
            this.Controls.Add(this.lblLog);
            this.Controls.Add(this.btnPatternBrowse);
            this.Controls.Add(this.textPattern);
            this.Controls.Add(this.lblPattern);
            this.Name = "PathSettingForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPattern;
        private System.Windows.Forms.TextBox textPattern;
        private System.Windows.Forms.Button btnPatternBrowse;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.TextBox textLog;
        private System.Windows.Forms.Button btnLogBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
