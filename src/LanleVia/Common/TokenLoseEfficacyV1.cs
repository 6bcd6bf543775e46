using System;
using System.Windows.Forms;

namespace LanleVia.Common
{
    /// <summary>
    /// 登录令牌失效时要执行的动作
    /// </summary>
    public static class TokenLoseEfficacyV1
    {
        public static Action LoseEfficacyAction { get; set; }
    }

    public static class VersionOperation
    {
        public static class E
        {
            public const string TokenExpiredValue = "登录已失效，请重新登录";
        }
    }

    public static class ClientMessageBox
    {
        public static DialogResult MessageBoxShow(string msg)
        {
            return MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
