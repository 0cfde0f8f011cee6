namespace SuperMultiMode
{
    partial class SuperMultiStartForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuperMultiStartForm));
            this.btnInspection = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.m_serialPort = new System.IO.Ports.SerialPort(this.components);
            this.m_TimerCtrl = new System.Windows.Forms.Timer(this.components);
            this.btnSFInspection = new System.Windows.Forms.Button();
            this.btnBaseSetting = new System.Windows.Forms.Button();
            this.btnPathSetting = new System.Windows.Forms.Button();
            this.groupRegistration = new System.Windows.Forms.GroupBox();
            this.btnPatRegiSMMode = new System.Windows.Forms.Button();
            this.btnPatRegiSFMode = new System.Windows.Forms.Button();
            this.groupInspection = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkPipettyPro0 = new System.Windows.Forms.CheckBox();
            this.chkPipettyPro1 = new System.Windows.Forms.CheckBox();
            this.chkPipettyPro3 = new System.Windows.Forms.CheckBox();
            this.chkPipettyPro2 = new System.Windows.Forms.CheckBox();
            this.btnLoggingSFMode = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnPipettyRegist = new System.Windows.Forms.Button();
            this.groupLogMode = new System.Windows.Forms.GroupBox();
            this.btnLoggingSMMode = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbPalYNum = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPalXNum = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPalette = new System.Windows.Forms.ComboBox();
            this.btnWebGARMETRO = new System.Windows.Forms.Button();
            this.groupRegistration.SuspendLayout();
            this.groupInspection.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupLogMode.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInspection
            // 
            resources.ApplyResources(this.btnInspection, "btnInspection");
            this.btnInspection.Name = "btnInspection";
            this.btnInspection.UseVisualStyleBackColor = true;
            this.btnInspection.Click += new System.EventHandler(this.btnInspection_Click);
            // 
            // btnEnd
            // 
            resources.ApplyResources(this.btnEnd, "btnEnd");
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // m_serialPort
            // 
            this.m_serialPort.ReadTimeout = 1000;
            this.m_serialPort.WriteTimeout = 100;
            // 
            // m_TimerCtrl
            // 
            this.m_TimerCtrl.Interval = 500;
            // 
            // btnSFInspection
            // 
            resources.ApplyResources(this.btnSFInspection, "btnSFInspection");
            this.btnSFInspection.Name = "btnSFInspection";
            this.btnSFInspection.UseVisualStyleBackColor = true;
            this.btnSFInspection.Click += new System.EventHandler(this.btnSFInspection_Click);
            // 
            // btnBaseSetting
            // 
            resources.ApplyResources(this.btnBaseSetting, "btnBaseSetting");
            this.btnBaseSetting.Name = "btnBaseSetting";
            this.btnBaseSetting.UseVisualStyleBackColor = true;
            this.btnBaseSetting.Click += new System.EventHandler(this.btnBaseSetting_Click);
            // 
            // btnPathSetting
            // 
            resources.ApplyResources(this.btnPathSetting, "btnPathSetting");
            this.btnPathSetting.Name = "btnPathSetting";
            this.btnPathSetting.UseVisualStyleBackColor = true;
            this.btnPathSetting.Click += new System.EventHandler(this.btnPathSetting_Click);
            // 
            // groupRegistration
            // 
            this.groupRegistration.Controls.Add(this.btnPatRegiSMMode);
            this.groupRegistration.Controls.Add(this.btnPatRegiSFMode);
            resources.ApplyResources(this.groupRegistration, "groupRegistration");
            this.groupRegistration.Name = "groupRegistration";
            this.groupRegistration.TabStop = false;
            // 
            // btnPatRegiSMMode
            // 
            resources.ApplyResources(this.btnPatRegiSMMode, "btnPatRegiSMMode");
            this.btnPatRegiSMMode.Name = "btnPatRegiSMMode";
            this.btnPatRegiSMMode.UseVisualStyleBackColor = true;
            this.btnPatRegiSMMode.Click += new System.EventHandler(this.btnPatRegiSMMode_Click);
            // 
            // btnPatRegiSFMode
            // 
            resources.ApplyResources(this.btnPatRegiSFMode, "btnPatRegiSFMode");
            this.btnPatRegiSFMode.Name = "btnPatRegiSFMode";
            this.btnPatRegiSFMode.UseVisualStyleBackColor = true;
            this.btnPatRegiSFMode.Click += new System.EventHandler(this.btnPatRegiSFMode_Click);
            // 
            // groupInspection
            // 
            this.groupInspection.Controls.Add(this.groupBox1);
            this.groupInspection.Controls.Add(this.btnSFInspection);
            resources.ApplyResources(this.groupInspection, "groupInspection");
            this.groupInspection.Name = "groupInspection";
            this.groupInspection.TabStop = false;
            this.groupInspection.Enter += new System.EventHandler(this.groupInspection_Enter);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkPipettyPro0);
            this.groupBox1.Controls.Add(this.chkPipettyPro1);
            this.groupBox1.Controls.Add(this.chkPipettyPro3);
            this.groupBox1.Controls.Add(this.chkPipettyPro2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkPipettyPro0
            // 
            resources.ApplyResources(this.chkPipettyPro0, "chkPipettyPro0");
            this.chkPipettyPro0.Name = "chkPipettyPro0";
            this.chkPipettyPro0.UseVisualStyleBackColor = true;
            this.chkPipettyPro0.CheckedChanged += new System.EventHandler(this.chkPipettyPro0_CheckedChanged);
            // 
            // chkPipettyPro1
            // 
            resources.ApplyResources(this.chkPipettyPro1, "chkPipettyPro1");
            this.chkPipettyPro1.Name = "chkPipettyPro1";
            this.chkPipettyPro1.UseVisualStyleBackColor = true;
            this.chkPipettyPro1.CheckedChanged += new System.EventHandler(this.chkPipettyPro1_CheckedChanged);
            // 
            // chkPipettyPro3
            // 
            resources.ApplyResources(this.chkPipettyPro3, "chkPipettyPro3");
            this.chkPipettyPro3.Name = "chkPipettyPro3";
            this.chkPipettyPro3.UseVisualStyleBackColor = true;
            this.chkPipettyPro3.CheckedChanged += new System.EventHandler(this.chkPipettyPro3_CheckedChanged);
            // 
            // chkPipettyPro2
            // 
            resources.ApplyResources(this.chkPipettyPro2, "chkPipettyPro2");
            this.chkPipettyPro2.Name = "chkPipettyPro2";
            this.chkPipettyPro2.UseVisualStyleBackColor = true;
            this.chkPipettyPro2.CheckedChanged += new System.EventHandler(this.chkPipettyPro2_CheckedChanged);
            // 
            // btnLoggingSFMode
            // 
            resources.ApplyResources(this.btnLoggingSFMode, "btnLoggingSFMode");
            this.btnLoggingSFMode.Name = "btnLoggingSFMode";
            this.btnLoggingSFMode.UseVisualStyleBackColor = true;
            this.btnLoggingSFMode.Click += new System.EventHandler(this.btnLoggingSFMode_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnPipettyRegist);
            this.groupBox4.Controls.Add(this.btnPathSetting);
            this.groupBox4.Controls.Add(this.btnBaseSetting);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnPipettyRegist
            // 
            resources.ApplyResources(this.btnPipettyRegist, "btnPipettyRegist");
            this.btnPipettyRegist.Name = "btnPipettyRegist";
            this.btnPipettyRegist.UseVisualStyleBackColor = true;
            this.btnPipettyRegist.Click += new System.EventHandler(this.btnPipettyRegist_Click);
            // 
            // groupLogMode
            // 
            this.groupLogMode.Controls.Add(this.btnLoggingSMMode);
            this.groupLogMode.Controls.Add(this.btnLoggingSFMode);
            this.groupLogMode.Controls.Add(this.label2);
            resources.ApplyResources(this.groupLogMode, "groupLogMode");
            this.groupLogMode.Name = "groupLogMode";
            this.groupLogMode.TabStop = false;
            // 
            // btnLoggingSMMode
            // 
            resources.ApplyResources(this.btnLoggingSMMode, "btnLoggingSMMode");
            this.btnLoggingSMMode.Name = "btnLoggingSMMode";
            this.btnLoggingSMMode.UseVisualStyleBackColor = true;
            this.btnLoggingSMMode.Click += new System.EventHandler(this.btnLoggingSMMode_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbPalYNum);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cmbPalXNum);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cmbPalette);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cmbPalYNum
            // 
            this.cmbPalYNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbPalYNum, "cmbPalYNum");
            this.cmbPalYNum.FormattingEnabled = true;
            this.cmbPalYNum.Items.AddRange(new object[] {
            resources.GetString("cmbPalYNum.Items"),
            resources.GetString("cmbPalYNum.Items1"),
            resources.GetString("cmbPalYNum.Items2"),
            resources.GetString("cmbPalYNum.Items3"),
            resources.GetString("cmbPalYNum.Items4"),
            resources.GetString("cmbPalYNum.Items5"),
            resources.GetString("cmbPalYNum.Items6"),
            resources.GetString("cmbPalYNum.Items7"),
            resources.GetString("cmbPalYNum.Items8"),
            resources.GetString("cmbPalYNum.Items9"),
            resources.GetString("cmbPalYNum.Items10"),
            resources.GetString("cmbPalYNum.Items11"),
            resources.GetString("cmbPalYNum.Items12"),
            resources.GetString("cmbPalYNum.Items13"),
            resources.GetString("cmbPalYNum.Items14"),
            resources.GetString("cmbPalYNum.Items15")});
            this.cmbPalYNum.Name = "cmbPalYNum";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmbPalXNum
            // 
            this.cmbPalXNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbPalXNum, "cmbPalXNum");
            this.cmbPalXNum.FormattingEnabled = true;
            this.cmbPalXNum.Items.AddRange(new object[] {
            resources.GetString("cmbPalXNum.Items"),
            resources.GetString("cmbPalXNum.Items1"),
            resources.GetString("cmbPalXNum.Items2"),
            resources.GetString("cmbPalXNum.Items3"),
            resources.GetString("cmbPalXNum.Items4"),
            resources.GetString("cmbPalXNum.Items5"),
            resources.GetString("cmbPalXNum.Items6"),
            resources.GetString("cmbPalXNum.Items7"),
            resources.GetString("cmbPalXNum.Items8"),
            resources.GetString("cmbPalXNum.Items9"),
            resources.GetString("cmbPalXNum.Items10"),
            resources.GetString("cmbPalXNum.Items11"),
            resources.GetString("cmbPalXNum.Items12"),
            resources.GetString("cmbPalXNum.Items13"),
            resources.GetString("cmbPalXNum.Items14"),
            resources.GetString("cmbPalXNum.Items15"),
            resources.GetString("cmbPalXNum.Items16"),
            resources.GetString("cmbPalXNum.Items17"),
            resources.GetString("cmbPalXNum.Items18"),
            resources.GetString("cmbPalXNum.Items19"),
            resources.GetString("cmbPalXNum.Items20"),
            resources.GetString("cmbPalXNum.Items21"),
            resources.GetString("cmbPalXNum.Items22"),
            resources.GetString("cmbPalXNum.Items23")});
            this.cmbPalXNum.Name = "cmbPalXNum";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbPalette
            // 
            this.cmbPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPalette.FormattingEnabled = true;
            this.cmbPalette.Items.AddRange(new object[] {
            resources.GetString("cmbPalette.Items"),
            resources.GetString("cmbPalette.Items1"),
            resources.GetString("cmbPalette.Items2"),
            resources.GetString("cmbPalette.Items3"),
            resources.GetString("cmbPalette.Items4"),
            resources.GetString("cmbPalette.Items5"),
            resources.GetString("cmbPalette.Items6"),
            resources.GetString("cmbPalette.Items7")});
            resources.ApplyResources(this.cmbPalette, "cmbPalette");
            this.cmbPalette.Name = "cmbPalette";
            this.cmbPalette.SelectedIndexChanged += new System.EventHandler(this.cmbPalette_SelectedIndexChanged);
            // 
            // btnWebGARMETRO
            // 
            this.btnWebGARMETRO.BackgroundImage = SuperMultiMode.Properties.Resources.GARMETRO_Logo;
            resources.ApplyResources(this.btnWebGARMETRO, "btnWebGARMETRO");
            this.btnWebGARMETRO.Name = "btnWebGARMETRO";
            this.btnWebGARMETRO.UseVisualStyleBackColor = true;
            this.btnWebGARMETRO.Click += new System.EventHandler(this.btnWebGARMETRO_Click);
            // 
            // SuperMultiStartForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnWebGARMETRO);
            this.Controls.Add(this.btnInspection);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupLogMode);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupInspection);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.groupRegistration);
            this.Name = "SuperMultiStartForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SuperMultiStartForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SuperMultiStartForm_FormClosed);
            this.Load += new System.EventHandler(this.SuperMultiStartForm_Load);
            this.groupRegistration.ResumeLayout(false);
            this.groupInspection.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupLogMode.ResumeLayout(false);
            this.groupLogMode.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnInspection;
        private System.Windows.Forms.Button btnEnd;
        private System.IO.Ports.SerialPort m_serialPort;
        private System.Windows.Forms.Timer m_TimerCtrl;
        private System.Windows.Forms.Button btnSFInspection;
        private System.Windows.Forms.Button btnBaseSetting;
        private System.Windows.Forms.Button btnPathSetting;
        private System.Windows.Forms.GroupBox groupRegistration;
        private System.Windows.Forms.Button btnPatRegiSMMode;
        private System.Windows.Forms.Button btnPatRegiSFMode;
        private System.Windows.Forms.GroupBox groupInspection;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnLoggingSFMode;
        private System.Windows.Forms.GroupBox groupLogMode;
        private System.Windows.Forms.Button btnLoggingSMMode;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbPalette;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnWebGARMETRO;
        private System.Windows.Forms.ComboBox cmbPalYNum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbPalXNum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnPipettyRegist;
        private System.Windows.Forms.CheckBox chkPipettyPro3;
        private System.Windows.Forms.CheckBox chkPipettyPro2;
        private System.Windows.Forms.CheckBox chkPipettyPro1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkPipettyPro0;
    }
}
