using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Configuration;

using Stylet;

using LanleVia.View;
using LanleVia.Common;
using static LanleVia.Common.Keyboard.KeyboardHookLib;
using ClientCommon.ApiDto;
using ClientCommon.Helper;

using ClientCommon.Model;
using Common.Model;
using LanleVia.Common.Keyboard;
using System.Windows.Controls;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// 密码修改回调
    /// </summary>
    public delegate void UpdatePassWordDelegate(string passWord);

    /// <summary>
    /// 手机号密码登录页面逻辑代码
    /// </summary>
    internal partial class MobilePassWordLoginViewModel : LoginViewModel
    {
        #region 事件
        /// <summary>
        /// 密码修改回调事件
        /// </summary>
        public event UpdatePassWordDelegate UpdatePassWordEvent;

        #endregion

        #region 私有变量

        /// <summary>
        /// 监听键盘事件
        /// </summary>
        private KeyboardHookLib _keyboardHook;

        private object lockobject;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MobilePassWordLoginViewModel() : this(string.Empty, new List<global::Common.Model.UserDataModel>())
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_machineCode"></param>
        /// <param name="_list"></param>
        public MobilePassWordLoginViewModel(string _machineCode, List<global::Common.Model.UserDataModel> _list)
        {
            machineCode = _machineCode;
            list = _list;
            IsRememberPassWord=true;
            if (_list.Any())
            {
                // The "mobile" app setting wins only when that number is also in the saved user
                // list.
                var mobile = ConfigurationManager.AppSettings["mobile"];
                if (!string.IsNullOrWhiteSpace(mobile) && _list.Any(x => x.login_username == mobile))
                {
                    Mobile = mobile;
                }
                else
                {
                    // Otherwise the most recently used account is chosen, skipping accounts whose
                    // last sign-in type was WX, since they have no phone number to pre-fill.
                    var user = _list.OrderByDescending(c => c.last_login).FirstOrDefault(x => (x.last_login_type != (int) LoginTypeNum.微信登录));
                    if (user != null)
                    {
                        Mobile = user.login_username;
                    }
                }
            }

            lockobject = new object();
            Init();
        }

        #endregion

        #region 属性 

        private object _passWord;

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return (string)_passWord; }
            set { SetAndNotify(ref _passWord, value); }
        }

        protected override string Password => PassWord;


        private bool _isRememberPassWord;

        /// <summary>
        /// 是否需要记住密码
        /// </summary>
        public bool IsRememberPassWord
        {
            // Always returns true whatever is set, so remembering the password cannot be turned
            // off from the view.
            get { return true; }
            set { SetAndNotify(ref _isRememberPassWord, value); }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void Init()
        {
            ShowRemindPassWord(Mobile);
        }

        /// <summary>
        /// 更新密码
        /// </summary>
        /// <param name="passWord"></param>
        public void UpdatePassWord(string passWord)
        {
            PassWord = passWord;
            UpdatePassWordEvent?.Invoke(passWord);
        }

        /// <summary>
        /// 是否显示密码提示
        /// </summary>
        /// <param name="mobile"></param>
        private void ShowRemindPassWord(string mobile)
        {
            var user = list.FirstOrDefault(x => x.login_username == mobile);
            // With no saved data the password box is cleared; otherwise the stored password is
            // filled in and listeners are told.
            if (user == null)
            {
                PassWord = "";
            }
            else
            {
                UpdatePassWord(user.UserPwd);
            }
        }

        /// <summary>
        /// 密码控件得到了焦点的事件
        /// </summary>
        public void PassWordControlFousedEvent()
        {
            // 安装键盘勾子
            _keyboardHook = new KeyboardHookLib(IntPtr.Zero);
            // A new hook is created on every focus, and only the latest one is kept for
            // UninstallHook.
            _keyboardHook.OnKeyTest += this.OnKeyPress;
            _keyboardHook.Install();
        }

        /// <summary>
        /// 密码控件失去了焦点
        /// </summary>
        public void PassWordControlLostFousedEvent()
        {
            // 卸载键盘勾子
            this.UninstallHook();
        }
        #endregion

        #region 登录
        /// <summary>
        /// 登录
        /// </summary>
        public async Task Login(LoginView window)
        {
            var _isDialogOk = false;
            var LoginDialogShow = new Action(() =>
            {
                window.MainWindow.ContentPanelShow.Visibility = Visibility.Collapsed;
                window.MainWindow.LoginPanelShowMask.Visibility = Visibility.Visible;
                DialogShowService.Show(IoC.Get<DialogContentViewModel>(o =>
                {
                    o.SetDialog(Consts.DialogContentLogining);
                    o.Sure = () =>
                    {
                        _isDialogOk = true;
                        return true;
                    };
                }), window.MainWindow, true);
            });

            var loginfailDialog = new Action<Exception>(exception =>
            {
                // The flag is only set true by the dialog's Sure callback, which closes the
                // logging-in dialog itself; until then it is closed here. Only a failure
                // (BusinessException) shows a message.
                if (_isDialogOk == false)
                {
                    DialogShowService.Close(window.MainWindow.LoginPanelShowDialog);
                }
                if (!(exception is BusinessException))
                {
                    return;
                }

                // The failure's message: the server's msg for the request that failed.
                var errinfo = exception.Message;
                if (errinfo.StartsWith("api.mobile"))
                {
                    // The suffix after "api.mobile" picks the message: ".required" means empty,
                    // ".mobile" means bad format, and any other suffix is reported as an unknown
                    // account.
                    if (errinfo.Substring("api.mobile".Length)  == ".required")
                    {
                        CommonHelp.SmartTips("Login_MessageBox_MobileIsRequired");
                        return;
                    }
                    if (errinfo.Substring("api.mobile".Length) == ".mobile")
                    {
                        CommonHelp.SmartTips("Login_MessageBox_MobileFormatError");
                        return;
                    }

                    CommonHelp.SmartTips("Login_MessageBox_MobileIsNotExist");
                    return;
                }
                if (errinfo.StartsWith("api.password"))
                {
                    if (errinfo.Substring("api.password".Length) == ".required")
                    {
                        CommonHelp.SmartTips("Login_MessageBox_PasswordIsRequired");
                        return;
                    }
                    // Any "api.password" code other than ".required" is shown as a wrong password.
                    CommonHelp.SmartTips("Login_MessageBox_PasswordIsError");
                    return;
                }
                // Codes with neither prefix go to SmartTips as they are.
                CommonHelp.SmartTips(errinfo);
            });
            window.Dispatcher.Invoke(LoginDialogShow);

            // The blocking login call runs on the thread pool so the dispatcher stays free to draw
            // the progress dialog.
            var loginresult = await Task.Factory.StartNew(() =>
                ApiHelper.Login(Mobile, PassWord, ImageCodeToken, ImageCodeText),
                CancellationToken.None,
                TaskCreationOptions.None,
                TaskScheduler.Default);


            if (loginresult.Code != 0)
            {
                window.Dispatcher.Invoke(loginfailDialog, new BusinessException(loginresult.msg));
                return;
            }

            var dto = loginresult.Data;

            // The user info is fetched only after a successful login, because it needs the token
            // from the login result.
            var userInfo = await Task.Factory.StartNew(() =>
                ApiHelper.UserInfo(dto.token),
                CancellationToken.None,
                TaskCreationOptions.None,
                TaskScheduler.Default);

            if (userInfo.Code != 0)
            {
                window.Dispatcher.Invoke(loginfailDialog, new BusinessException(userInfo.msg));
                return;
            }
           
            var result = GetUserModel(userInfo.Data, dto.token, Mobile, IsRememberPassWord ? PassWord : null, LoginTypeNum.手机密码登录);

            // An empty exception is passed only to close the progress dialog; the handler shows no
            // message for it.
            window.Dispatcher.Invoke(loginfailDialog, new Exception());

            // The after-login step (save the user, close the window, show the main window) runs on
            // the dispatcher because it touches windows, and the main content panel is shown again
            // before the login window closes.
            window.Dispatcher.Invoke(new Action(delegate
                {
                    window.MainWindow.ContentPanelShow.Visibility = Visibility.Visible;
                    _ = LoginLaterOperation(window, result);
                }));
        }

        #endregion

        #region 键盘相关
        /// <summary>
        /// 监听键盘
        /// </summary>
        /// <param name="hookStruct"></param>
        /// <param name="handle"></param>
        public void OnKeyPress(HookStruct hookStruct, out bool handle)
        {
            // Keys are never marked handled, so typing still reaches the password box.
            handle = false;
        }

        /// <summary>
        /// 关闭键盘
        /// </summary>
        private void UninstallHook()
        {
            // Losing focus before the box ever gained it leaves no hook to remove.
            if (_keyboardHook == null)
            {
                return;
            }
            _keyboardHook.UnInstall();
        }
        #endregion
    }
}
