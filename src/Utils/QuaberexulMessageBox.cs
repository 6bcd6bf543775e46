using System.Windows.Forms;

namespace Utils
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class QuaberexulMessageBox
    {
        /// <summary>
        /// Unlike MessageBox.Show, the message comes first, then the caption, with owner last.
        /// </summary>
        public static DialogResult Show(string msg, string tip, Form owner)
        {
            return MessageBox.Show(owner, msg, tip, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(string msg, MessageBoxButtons buttons, string tips, Form owner)
        {
            return MessageBox.Show(owner, msg, tips, buttons, MessageBoxIcon.Information);
        }
    }
}
