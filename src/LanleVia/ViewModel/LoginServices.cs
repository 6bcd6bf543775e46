using LanleVia.View;
using Stylet;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// 登录界面的窗口操作：提示框、登录成功后的主界面
    /// </summary>
    internal static class WindowManager
    {
        /// <summary>
        /// 在窗口上提示（模态）
        /// </summary>
        public static void Show_theNotification(Window window, string message)
        {
            // Blocks until the popup is dismissed.
            new PopupWindowView(message, null) { Owner = window }.ShowDialog();
        }

        /// <summary>
        /// 提示框（非模态）
        /// </summary>
        public static Task ShowAlertWindow(string message, string title)
        {
            // Shows without waiting. The returned task is already complete, so awaiting it does
            // not wait for the user.
            new PopupWindowView(message, null, "确定", title).Show();
            return Task.CompletedTask;
        }

        /// <summary>
        /// 下个页面：主界面（Main）显示登录用户并打开首页
        /// </summary>
        public static void ShowIndexView(LoginUser user)
        {
            Program.mainForm.UpdateLoginStateAndDisplayUser(user);
        }
    }

    /// <summary>
    /// 登录窗口内的对话层：对话框的视图模型显示在 LoginPanelShowDialog 中，遮罩盖住登录内容
    /// </summary>
    internal static class DialogShowService
    {
        public static void Show(Screen dialog, LoginView window, bool isMask)
        {
            // Parent is the host control, which SureClick later casts back to ContentControl to
            // close the dialog.
            dialog.Parent = window.LoginPanelShowDialog;
            window.LoginPanelShowDialog.Content = dialog;
            window.LoginPanelShowDialog.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 关闭对话框，去掉遮罩，登录内容重新显示
        /// </summary>
        public static void Close(ContentControl dialog)
        {
            // The dialog must still sit inside a LoginView here. Otherwise GetWindow gives null,
            // or the cast throws.
            dialog.Content = null;
            dialog.Visibility = Visibility.Collapsed;
            var window = (LoginView)Window.GetWindow(dialog);
            window.LoginPanelShowMask.Visibility = Visibility.Collapsed;
            window.ContentPanelShow.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// 对话框：一段文字和一个按钮；按钮执行 Sure，返回 true 时关闭
    /// </summary>
    internal class DialogContentViewModel : Screen
    {
        private string _dialogContent;

        public string DialogContent
        {
            get { return _dialogContent; }
            set { SetAndNotify(ref _dialogContent, value); }
        }

        public Func<bool> Sure { get; set; }

        public void SetDialog(string content)
        {
            DialogContent = content;
        }

        public void SureClick()
        {
            // A null Sure closes at once. A Sure that returns false keeps the dialog open.
            if (Sure == null || Sure())
            {
                DialogShowService.Close((ContentControl)Parent);
            }
        }
    }

    internal static class Consts
    {
        /// <summary>
        /// 登录中对话框的文字
        /// </summary>
        public const string DialogContentLogining = "正在登录...";
    }

    internal static class CommonHelp
    {
        /// <summary>
        /// 提示：key 为语言项时显示其文字
        /// </summary>
        public static void SmartTips(string key)
        {
            // Modal and without an owner, so it is not tied to any window.
            new PopupWindowView(LanguageHelper.getMsg(key), null).ShowDialog();
        }
    }

    /// <summary>
    /// 界面文字：语言项取其中文，其他文字原样返回
    /// </summary>
    internal static class LanguageHelper
    {
        private static readonly Dictionary<string, string> messages = new Dictionary<string, string>
        {
            { "tools.button.ok", "确定" },
        };

        public static string getMsg(string key)
        {
            string message;
            // A null key gives null, and an unknown key comes back unchanged. For example,
            // "tools.button.ok" gives "确定" and plain text gives itself.
            return key != null && messages.TryGetValue(key, out message) ? message : key;
        }
    }
}
