namespace SuperMultiMode
{
    partial class SuperMultiInspectionForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
