namespace SuperMultiMode
{
    partial class pipettyRegistForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pipettyRegistForm));
            this.lblPipettyPro = new System.Windows.Forms.Label();
            this.cmbPipettyProSel = new System.Windows.Forms.ComboBox();
            this.lblMacAddress = new System.Windows.Forms.Label();
            this.cmbMacAddress = new System.Windows.Forms.ComboBox();
            this.lblPipettyId = new System.Windows.Forms.Label();
            this.textPipettyId = new System.Windows.Forms.TextBox();
            this.btnRegist = new System.Windows.Forms.Button();
            this.listBoxRegist = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPipettyPro
            // 
            resources.ApplyResources(this.lblPipettyPro, "lblPipettyPro");
            this.lblPipettyPro.Name = "lblPipettyPro";
            // 
            // cmbPipettyProSel
            // 
            this.cmbPipettyProSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPipettyProSel.FormattingEnabled = true;
            this.cmbPipettyProSel.Items.AddRange(new object[] {
            resources.GetString("cmbPipettyProSel.Items"),
            resources.GetString("cmbPipettyProSel.Items1"),
            resources.GetString("cmbPipettyProSel.Items2")});
            resources.ApplyResources(this.cmbPipettyProSel, "cmbPipettyProSel");
            this.cmbPipettyProSel.Name = "cmbPipettyProSel";
            this.cmbPipettyProSel.SelectedIndexChanged += new System.EventHandler(this.cmbPipettyProSel_SelectedIndexChanged);
            // 
            // lblMacAddress
            // 
            resources.ApplyResources(this.lblMacAddress, "lblMacAddress");
            this.lblMacAddress.Name = "lblMacAddress";
            // 
            // cmbMacAddress
            // 
            this.cmbMacAddress.FormattingEnabled = true;
            resources.ApplyResources(this.cmbMacAddress, "cmbMacAddress");
            this.cmbMacAddress.Name = "cmbMacAddress";
            this.cmbMacAddress.TextChanged += new System.EventHandler(this.cmbMacAddress_TextChanged);
            // 
            // lblPipettyId
            // 
            resources.ApplyResources(this.lblPipettyId, "lblPipettyId");
            this.lblPipettyId.Name = "lblPipettyId";
            // 
            // textPipettyId
            // 
            resources.ApplyResources(this.textPipettyId, "textPipettyId");
            this.textPipettyId.Name = "textPipettyId";
            this.textPipettyId.ReadOnly = true;
            // 
            // btnRegist
            // 
            resources.ApplyResources(this.btnRegist, "btnRegist");
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // listBoxRegist
            // 
            resources.ApplyResources(this.listBoxRegist, "listBoxRegist");
            this.listBoxRegist.FormattingEnabled = true;
            this.listBoxRegist.Name = "listBoxRegist";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pipettyRegistForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.listBoxRegist);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.textPipettyId);
            this.Controls.Add(this.lblPipettyId);
            this.Controls.Add(this.cmbMacAddress);
            this.Controls.Add(this.lblMacAddress);
            this.Controls.Add(this.cmbPipettyProSel);
            this.Controls.Add(this.lblPipettyPro);
            this.Name = "pipettyRegistForm";
            this.Load += new System.EventHandler(this.pipettyRegistForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPipettyPro;
        private System.Windows.Forms.ComboBox cmbPipettyProSel;
        private System.Windows.Forms.Label lblMacAddress;
        private System.Windows.Forms.ComboBox cmbMacAddress;
        private System.Windows.Forms.Label lblPipettyId;
        private System.Windows.Forms.TextBox textPipettyId;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.ListBox listBoxRegist;
        private System.Windows.Forms.Button btnClose;
    }
}
