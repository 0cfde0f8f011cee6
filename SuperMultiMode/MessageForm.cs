/*
 * Shows one message centred in a small topmost window without a control box; the caller sets
 * m_strMessage, and the Paint handler draws it word-wrapped across the whole client area.
 */
using System.Windows.Forms;

namespace SuperMultiMode
{
    /// <summary>
    /// メッセージ表示フォーム（モードレス、m_strMessageを表示）
    /// </summary>
    public partial class MessageForm : Form
    {
        public string m_strMessage = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面ペイントの処理
        /// </summary>
        private void MessageForm_Paint(object sender, PaintEventArgs e)
        {
            // The text is read only when the form paints, so after changing m_strMessage the
            // caller needs Invalidate or Refresh for the new text to appear.
            TextRenderer.DrawText(e.Graphics, m_strMessage, Font, ClientRectangle, ForeColor,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
