/*
 * Shows the entries of one REGIST_LIST given through SetData and lets the user delete them one at
 * a time. SetData must come before the form loads, because Load uses m_nKind for the title and
 * fills the list box from the list. List box positions are the same as list indexes, which is why
 * the selected index goes straight to RemoveAt. Each deletion is saved at once and the list box is
 * rebuilt.
 */
using System;
using System.Windows.Forms;

namespace SuperMultiMode
{
    /// <summary>
    /// 登録一覧画面クラス（作業者・試薬リザーバ・チップスタンドの一覧と削除）
    /// </summary>
    public partial class RegistListForm : Form
    {
        #region メンバー変数
        REGIST_LIST m_RegistList;       // 呼び出し元と同じArrayListを参照する
        int m_nKind;                    // 0:作業者 1:試薬 2:チップ
        #endregion

        public RegistListForm()
        {
            InitializeComponent();
        }

        public void SetData(ref REGIST_LIST RegistList, int nKind)
        {
            m_RegistList = RegistList;
            m_nKind = nKind;
        }

        private void RegistListForm_Load(object sender, EventArgs e)
        {
            // Kinds 0, 1 and 2 each get their own title; any other value gets the generic title,
            // and the list still loads.
            switch (m_nKind)
            {
                case 0: this.Text = SuperMultiMode.Properties.Resources.ids_TitleRegistForm_Operator; break;
                case 1: this.Text = SuperMultiMode.Properties.Resources.ids_TitleRegistForm_Reagent; break;
                case 2: this.Text = SuperMultiMode.Properties.Resources.ids_TitleRegistForm_Tip; break;
                default: this.Text = SuperMultiMode.Properties.Resources.ids_TitleRegistForm; break;
            }
            MakeRegistList();
        }

        private void MakeRegistList()
        {
            listBoxRegist.Items.Clear();
            for (int i = 0; i < m_RegistList.GetRegistNum(); i++)
            {
                listBoxRegist.Items.Add(m_RegistList.GetData(i));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which brings up the error message and
            // deletes nothing.
            int nSel = listBoxRegist.SelectedIndex;
            if (nSel < 0)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_Invalidate, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 呼び出し元は保存しないので、ここで削除して保存する
            m_RegistList.RemoveAt(nSel);
            m_RegistList.SaveData();
            // The list box is rebuilt from the list so its positions match the list indexes again
            // after the removal; the selection is lost.
            MakeRegistList();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
