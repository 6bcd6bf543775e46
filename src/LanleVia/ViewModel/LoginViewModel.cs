/*
 * Drives a Stylet login screen whose bound fields hold the phone number, the captcha token, text
 * and image, the login type and status flags, each raising change notification through
 * SetAndNotify. LoadImageCodeImage gets a captcha token on a worker thread, then downloads its
 * image and builds a frozen BitmapImage on the dispatcher captured when the call began. Login
 * checks the inputs the current LoginType needs and sends either the SMS or the password request.
 * On code 0 it reports the login through LoginPusehBehavior, greets the user, closes the window
 * and runs the caller's continuation. LoginLaterOperation and GetUserModel build, store and open
 * the user record once a login is known, and Password and MobileCode return null unless a subclass
 * overrides them.
 */
using ClientCommon;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common.Data;
using Microsoft.Win32;
using LanleVia.View;
using Newtonsoft.Json.Linq;
using Stylet;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace LanleVia.ViewModel
{
    partial class LoginViewModel : Screen
    {
        #region 数据层
        /// <summary>
        /// 本机机器码，由构造函数传入
        /// </summary>
        public object machineCode;
        // 保存登录信息
        public List<global::Common.Model.UserDataModel> list;
        /// <summary>
        /// 登录后的用户（LoginLaterOperation）;
        /// 保存的用户见 UserDataSQL
        /// </summary>
        protected object loginUserData;
        /// <summary>
        /// 手机号码
        /// </summary>
        private object _mobile;
        /// <summary>
        /// Captcha token from the token request; it names the image to download and is sent with
        /// the password login so the server can match it against ImageCodeText.
        /// </summary>
        private string _imageCodeToken;

        /// <summary>
        /// 验证码文本
        /// </summary>
        private object _imageCodeText;
        /// <summary>
        /// Typed object and cast to BitmapImage by ImageCodeImage; it holds a frozen image, so the
        /// UI can read it whichever thread set it.
        /// </summary>
        private object _imageCodeImage;
        /// <summary>
        /// Holds a LoginTypeNum value; the default 0 matches no member, so Login skips both input
        /// checks and sends the password request.
        /// </summary>
        private byte _loginType;
        private object _errorText;
        private bool _isLogin;
        private bool _isShow;
        private bool _isInternet;
        private bool _isEnterLoginClick;
        private bool _isAgreementCheck;
        private bool _isTrigerAnimation;
        private string _registUrl;
        private string _agreeUrl;
        private string _registerProtocolUrl;
        private string _changePassWordUrl;
        private string _loginId;

        #endregion
        #region 绑定属性

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile
        {
            // Only the setter below writes _mobile, so the cast always sees a string or null.
            get { return (string)_mobile; }
            // Stylet's SetAndNotify stores the value and raises PropertyChanged only when the new
            // value differs from the old.
            set =>SetAndNotify(ref _mobile, value);
        }

        /// <summary>
        /// 密码（手机号密码登录）
        /// </summary>
        protected virtual string Password => null;

        /// <summary>
        /// 短信验证码
        /// </summary>
        protected virtual string MobileCode => null;

        /// <summary>
        /// Protected, so only this class and subclasses set it; LoadImageCodeImage writes it on
        /// each successful token request.
        /// </summary>
        protected string ImageCodeToken
        {
            get
            {
                return _imageCodeToken;
            }
            set
            {
                SetAndNotify(ref _imageCodeToken, value);
            }
        }
        /// <summary>
        /// 验证码的文本
        /// </summary>
        public string ImageCodeText
        {
            get
            {
                return (string)_imageCodeText;
            }
            set
            {
                SetAndNotify(ref _imageCodeText, value);
            }
        }

        /// <summary>
        /// 验证码的图片
        /// </summary>
        public BitmapImage ImageCodeImage
        {
            get {      
                return (BitmapImage)_imageCodeImage;  
            }
            set {

                SetAndNotify(ref _imageCodeImage, value);
            }
        }

        /// <summary>
        /// 登录方式
        /// 1：手机号密码登录   2：短信验证码登录 3 微信登录
        /// </summary>
        public byte LoginType
        {
            get
            {
                return _loginType;
            }
            set
            {
                SetAndNotify(ref _loginType, value);
            }
        }

        /// <summary>
        /// 错误文本
        /// </summary>
        public string ErrorText
        {
            get
            {
                return (string)_errorText;
            }
            set
            {
                SetAndNotify(ref _errorText, value);
            }
        }

        /// <summary>
        /// 是否登录成功
        /// </summary>
        public bool IsLogin
        {
            get
            {
                return _isLogin;
            }
            set
            {
                SetAndNotify(ref _isLogin, value);
            }
        }

        /// <summary>
        /// 是否UI登录窗口显示
        /// </summary>
        public bool IsShow
        {
            get
            {
                return _isShow;
            }
            set
            {
                SetAndNotify(ref _isShow, value);
            }
        }

        /// <summary>
        /// 是否联网
        /// </summary>
        public bool IsInternet
        {
            get
            {
                return _isInternet;
            }
            set
            {
                SetAndNotify(ref _isInternet, value);
            }
        }

        /// <summary>
        /// 是否进入登录界面
        /// </summary>
        public bool IsEnterLoginClick
        {
            get
            {
                return _isEnterLoginClick;
            }
            set
            {
                SetAndNotify(ref _isEnterLoginClick, value);
            }
        }

        /// <summary>
        /// 是否同意用户协议
        /// </summary>
        public bool IsAgreementCheck
        {
            get
            {
                return _isAgreementCheck;
            }
            set
            {
                SetAndNotify(ref _isAgreementCheck, value);
            }
        }

        /// <summary>
        /// 切换手机号登录切换图片动画打断
        /// </summary>
        public bool IsTrigerAnimation
        {
            get
            {
                return _isTrigerAnimation;
            }
            set
            {
                SetAndNotify(ref _isTrigerAnimation, value);
            }
        }
        /// <summary>
        /// 注册url
        /// </summary>
        public string RegistUrl
        {
            get
            {
                return _registUrl;
            }
            set
            {
                SetAndNotify(ref _registUrl, value);
            }
        }
        /// <summary>
        /// 协议url
        /// </summary>
        public string AgreeUrl
        {
            get
            {
                return _agreeUrl;
            }
            set
            {
                SetAndNotify(ref _agreeUrl, value);
            }
        }

        /// <summary>
        /// 注册协议地址
        /// </summary>
        public string RegisterProtocolUrl
        {
            get
            {
                return _registerProtocolUrl;
            }
            set
            {
                SetAndNotify(ref _registerProtocolUrl, value);
            }
        }

        /// <summary>
        /// 修改密码地址
        /// </summary>
        public string ChangePassWordUrl
        {
            get
            {
                return _changePassWordUrl;
            }
            set
            {

                SetAndNotify(ref _changePassWordUrl, value);
            }
        }

        /// <summary>
        /// APPId
        /// </summary>
        public string LoginId
        {
            get
            {
                return _loginId;
            }
            set
            {
                SetAndNotify(ref _loginId, value);
            }
        }
        #endregion

        /// <summary>
        /// Empty virtual hook that derived classes can fill.
        /// </summary>
        protected virtual void Init()
        {

        }

        /// <summary>
        /// 登录方式
        /// </summary>
        public enum LoginTypeNum
        {
            /// <summary>
            /// These numbers are what LoginType stores, and Login compares them after a byte cast,
            /// so renumbering changes which checks and requests run.
            /// </summary>
            手机密码登录 = 1,
            短信验证码 = 2,
            微信登录 = 3,
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        public async Task LoadImageCodeImage()
        {
            // 界面线程，图片在此生成
            var dispatcher = Dispatcher.CurrentDispatcher;
            // The token request runs on a pool thread so the UI stays responsive; the dispatcher
            // is captured before this await because Dispatcher.CurrentDispatcher on another thread
            // would return a different one.
            var resToken = await Task.Run(() => ApiHelper.GetCaptChaToken());

            // Only code 0 counts as success. Any other code leaves ImageCodeToken and the image
            // unchanged and just logs the result.
            if (resToken.Code==0)
            {
                // Stored before the download starts because the download reads ImageCodeToken
                // rather than the response.
                ImageCodeToken = resToken.Data.captchaToken;

                var _action = new Action(delegate
                {
                    // The image is fetched on a pool thread; a null stream leaves the previous
                    // captcha image on screen.
                    var bitmapstream = ApiHelper.LoadImageSream(ImageCodeToken);

                    if (bitmapstream!=null)
                    {
                        // Invoke runs the delegate on the captured dispatcher's thread and blocks
                        // the worker until the image is built and assigned.
                        dispatcher.Invoke(new Action(delegate
                        {
                            // 重新获取接受图片流
                            dispatcher.Invoke(delegate
                            {
                                var bithapImage = new System.Windows.Media.Imaging.BitmapImage();
                                bithapImage.BeginInit();
                                bithapImage.StreamSource = bitmapstream;
                                // OnLoad reads the whole stream during EndInit, which is what
                                // allows the stream to be closed just after; Freeze then makes the
                                // image usable from other threads.
                                bithapImage.CacheOption = BitmapCacheOption.OnLoad;
                                bithapImage.EndInit();
                                bithapImage.Freeze();
                                // Safe to release here only because EndInit has already copied the
                                // data under OnLoad.
                                bitmapstream.Close();
                                bitmapstream.Dispose();
                                ImageCodeImage = bithapImage;
                            });
                        }));
                    }
                });
                // Awaiting the action keeps the caller waiting until the image is assigned or the
                // stream came back null.
                await Task.Run(_action);

            }
            else
            {
                // Failure details are read from the lowercase code and msg fields and only logged.
                LogHelper.Info($"捕获错误：LoginViewModel-10-1。{resToken.code},{resToken.msg}");
            }
        }

        /// <summary>
        /// 接下来的操作，登录
        /// </summary>
        /// <param name="window">登录窗体</param>
        /// <param name="next">登录成功接下来执行的操作</param>
        protected async Task Login(Window window, Action next)
        {
            // Only the phone and SMS types are checked here. A WeChat login (3) goes straight to
            // the login request.
            if (LoginType == (byte)LoginTypeNum.手机密码登录)
            {
                // Password login needs all three values; a string of only spaces counts as empty,
                // e.g. Mobile "  " stops here with the notification.
                if (string.IsNullOrWhiteSpace(Mobile) || string.IsNullOrWhiteSpace(Password) || string.IsNullOrWhiteSpace(ImageCodeText))
                {
                    WindowManager.Show_theNotification(window, "账户信息、验证码不能为空!");
                    return;
                }
            }
            if (LoginType == (byte)LoginTypeNum.短信验证码)
            {
                // The phone number is checked before the SMS code, so the user sees at most one
                // message per attempt.
                if (string.IsNullOrWhiteSpace(Mobile))
                {
                    WindowManager.Show_theNotification(window, "手机号不能为空!");
                    return;
                }
                if (string.IsNullOrWhiteSpace(MobileCode))
                {
                    WindowManager.Show_theNotification(window, "验证码不能为空!");
                    return;
                }
            }
            // 短信验证码登录或手机号密码登录（微信登录的令牌由扫码取得，见 WeChatViewModel）
            var response = await Task.Run(() => LoginType == (byte)LoginTypeNum.短信验证码 ? ApiHelper.PhoneLogin(Mobile, MobileCode) : ApiHelper.Login(Mobile, Password, ImageCodeToken, ImageCodeText));
            // Codes other than 0 are only logged, and the window stays open with no message to
            // the user.
            switch (response.Code)
            {
                // Success path: clear the error, report the login, flag success, then close the
                // window.
                case 0:
                    {
                        ErrorText = "";
                        // IsLogin is reset to false first and set to true only after the push
                        // below.
                        IsLogin = false;

                        if (LoginType == (byte)LoginTypeNum.微信登录)//微信登录
                        {
                            // Both calls pass a null model, so the second log block in
                            // LoginPusehBehavior writes an empty mobile; the WeChat call leaves
                            // the openid, unionid, nickname and avatar empty and puts LoginId
                            // last.
                            await LoginPusehBehavior(null, "", "", "", "", "", "", LoginId);
                        }
                        else
                        {
                            await LoginPusehBehavior(null, "", "");
                        }

                        IsLogin = true;        //是否登录成功        
                        // The alert task is discarded, so closing the window and running next do
                        // not wait for it.
                        _= WindowManager.ShowAlertWindow($"来，悟空都已经准备好了，你开始吧！", "登录正确");

                        //关闭登陆窗口
                        _ = window.Dispatcher.BeginInvoke(new Action(delegate
                          {
                              // BeginInvoke only queues the close, so next can run before the
                              // window has actually closed.
                              window.Close();
                          }));

                        //操作完成
                        next?.Invoke();

                        // next runs once, only after a code 0 response and after the close has
                        // been queued.
                        break;
                    }
                default:
                    {
                        // Only msg is logged; ErrorText and IsLogin stay as they were.
                        LogHelper.Info($"捕获错误：LoginViewModel-6。{response.msg}");
                        break;
                    }
            }
        }

        /// <summary>
        /// 接下来的操作，登录
        /// </summary>
        /// <param name="window">登录窗体</param>
        /// <param name="model">用户扫码信息</param>
        protected internal async Task LoginLaterOperation(LoginView window, global::Common.Model.UserDataModel model)
        {
            // 登录后续,其他程序不用管
            loginUserData = model;
            // 更新代码块
            {
                // The scanned model is saved as the user (replacing the saved one with the same
                // UserId), and everything below reads from it.
                var userData = new UserDataSQL();
                // Add is called only when Update returns false, so one call never both updates and
                // adds.
                if (!userData.Update(model))
                {
                    userData.Add(model);
                }
                
                // 登陆相关配置保存
                LogHelper.Info($"{model.mobile}登录操作触发：{DateTime.Now}");

                // 关闭当前页面
                window.Close();

                // 下个页面载入：主界面显示登录用户
                WindowManager.ShowIndexView(model.LoginUser);
            }
        }

        /// <summary>
        /// 登录所得的用户：用户信息接口的资料，加上令牌、登录时输入的账号、记住的密码和登录方式
        /// </summary>
        protected internal global::Common.Model.UserDataModel GetUserModel(ClientCommon.ApiDto.userinfoResponse info, string token, string loginName, string passWord, LoginTypeNum loginType)
        {
            // Builds the record from the user info response; Id is int.Parse of userId, e.g.
            // "1024" gives 1024, while a non-numeric or out-of-range id throws and no model is
            // returned.
            return new global::Common.Model.UserDataModel
            {
                // UserId keeps the string form of the id, while LoginUser.Id holds the parsed
                // number.
                UserId = info.userId,
                UserName = info.userLoginname,
                UserTel = info.userMobile,
                Avatar = info.userAvatar,
                UserYoulunum = info.userYoulunum,
                UserPwd = passWord,
                Token = token,
                login_username = loginName,
                last_login = DateTime.Now,
                last_login_type = (int)loginType,
                LoginUser = new LoginUser { Id = int.Parse(info.userId), UserName = info.userLoginname, Name = info.userNickname, Phone = info.userMobile, Token = token }
            };
        }

        /// <summary>
        /// 接下来的操作，登录
        /// </summary>
        protected async Task LoginPusehBehavior(global::Common.Model.UserDataModel model, string clueEndnameorigin, string clueEndname, string clueOpenid = "", string clueUnionid = "", string clueNickname = "", string clueHeadimgurl = "", string xcx_AppID = "")
        {
            // Exceptions from the upload are caught and logged, so a failed upload never stops
            // Login from marking the user as logged in.
            try
            {
                LogHelper.Info($"--------------Win登录时，loginview-登录上传数据开始-----------");
                // CurrentUser may be null; the null-conditional reads then pass null id and name
                // to the upload.
                var user = GlobalVariable.CurrentUser;
                // ApiHelper sends the unionid and the openid as they are; xcx_AppID is empty for
                // phone logins and carries LoginId for WeChat logins.
                ApiHelper.LoginPusehBehavior(user?.UserId, user?.UserName, Mobile, LoginId, clueEndnameorigin, clueEndname, clueOpenid, clueUnionid, clueNickname, clueHeadimgurl, xcx_AppID);
                LogHelper.Info($"--------------Win登录时上传login数据结束-----------");
            }
            catch (Exception e)
            {
                // Only the exception message is logged; the stack trace is not kept.
                LogHelper.Info($"Win登录时-本窗口主数据填入异常{e.Message}");
            }
            // This block runs even when the first one threw.
            try
            {
                // 登陆相关配置保存
                LogHelper.Info($"{model?.mobile}登录操作触发：{DateTime.Now}");
            }
            catch (Exception ex)
            {
                // Logged under the tag WINInteractiveData with code 01, which tells this failure
                // apart from the upload failure above.
                LogHelper.Info("WINInteractiveData", "WIN交互登陆操作出现异常" +
                    "code" + "01" +
                    " response:" + ex.Message);
            }
        }
    }
}
