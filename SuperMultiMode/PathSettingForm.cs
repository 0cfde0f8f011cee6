/*
 * Lets the user edit two folders kept in a caller-supplied REGIST_LIST: the pattern folder at
 * index 0 and the log folder at FOLDER_LIST.FL_LOG. SetPathList must be called before each
 * showing, since it loads both text boxes and resets m_bChanged. The two browse buttons share
 * BrowseFolder. OK writes both paths back and saves only when either one differs, then sets
 * m_bChanged so the caller can tell; Cancel and the Esc key just close the form.
 */
using System;
using System.Windows.Forms;

namespace SuperMultiMode
{
    /// <summary>
    /// データ保存先設定画面クラス（0:実行指示データ 1:ログファイル）
    /// </summary>
    public partial class PathSettingForm : Form
    {
        #region メンバー変数
        REGIST_LIST m_DataPathList;     // 呼び出し元と同じArrayListを参照する
        public bool m_bChanged;         // OKで保存先を変更した
        #endregion

        public PathSettingForm()
        {
            InitializeComponent();

            lblPattern.Text = SuperMultiMode.Properties.Resources.ids_TitlePathForm_Pattern;
            lblLog.Text = SuperMultiMode.Properties.Resources.ids_TitlePathForm_Log;
        }

        public void SetPathList(ref REGIST_LIST DataPathList)
        {
            // 画面は使い回されるので、開くたびに初期化する
            m_DataPathList = DataPathList;
            m_bChanged = false;
            textPattern.Text = m_DataPathList.GetData(0);
            textLog.Text = m_DataPathList.GetData((int)FOLDER_LIST.FL_LOG);
        }

        private void btnPatternBrowse_Click(object sender, EventArgs e)
        {
            BrowseFolder(textPattern, SuperMultiMode.Properties.Resources.ids_TitlePathForm_Pattern);
        }

        private void btnLogBrowse_Click(object sender, EventArgs e)
        {
            BrowseFolder(textLog, SuperMultiMode.Properties.Resources.ids_TitlePathForm_Log);
        }

        // フォルダを選んでテキストボックスに入れる
        private void BrowseFolder(TextBox textPath, string strDescription)
        {
            folderBrowserDialog.Description = strDescription;
            // The dialog opens at the folder already in the text box; on cancel the text box keeps
            // its old value.
            folderBrowserDialog.SelectedPath = textPath.Text;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                textPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Compares against the stored values; if neither path changed, SaveData is not called
            // and m_bChanged stays false. When either changed, both are written and saved with one
            // SaveData call.
            if ((textPattern.Text != m_DataPathList.GetData(0)) || (textLog.Text != m_DataPathList.GetData((int)FOLDER_LIST.FL_LOG)))
            {
                m_DataPathList.SetData(textPattern.Text, 0);
                m_DataPathList.SetData(textLog.Text, (int)FOLDER_LIST.FL_LOG);
                m_DataPathList.SaveData();
                m_bChanged = true;
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
