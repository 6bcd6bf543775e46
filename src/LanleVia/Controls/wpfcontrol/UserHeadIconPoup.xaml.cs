/*
 * A popup user control that logs the current user out when its border is clicked. It clears the
 * saved login record, closes its host window, then asks the main form to log in again.
 */
using System.Windows.Media.Animation;
using Common.Data;
using ClientCommon.Model;
using System.Windows;
using System.Windows.Controls;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// UserHeadIconPoup.xaml 的交互逻辑
    /// </summary>
    public partial class UserHeadIconPoup : UserControl
    {
        private UserDataSQL userbll;
        public UserHeadIconPoup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 边框鼠标左键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // 退出登录：清除保存的登录信息，关闭窗口，主界面重新登录
            userbll = new UserDataSQL();
            // The null-conditional passes a null id, rather than throwing, when no user is
            // current.
            userbll.ClearUserLoginMessage(GlobalVariable.CurrentUser?.UserId);
            Window.GetWindow(this).Close();
            // This runs only after the saved login is cleared.
            Program.mainForm.ReLogin();
        }
    }
}
