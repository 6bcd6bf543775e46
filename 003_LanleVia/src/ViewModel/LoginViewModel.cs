using Client.ViewModel;
using ClientCommon;
using ClientCommon.ApiProvider;
using ClientCommon.Common;
using ClientCommon.Model;
using CSkin;
using Microsoft.Win32;
using LanleVia.View;
using Newtonsoft.Json.Linq;
using QRCoder.Xaml;
using Stylet;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.UI.WebControls;
using System.Windows;
using System.Windows.Media.Imaging;

namespace LanleVia.ViewModel
{
    partial class LoginViewModel : Screen
    {
        #region 数据层
        /// <summary>
        /// This must be non-null before Login or LoginPusehBehavior runs, because both call
        /// ToString on it.
        /// </summary>
        public object machineCode;
        // 保存登录信息
        public List<Common.Model.UserDataModel> list;
        /// <summary>
        /// 登录不直接用这个;
        /// 用ld和ud.sdd
        /// </summary>
        protected object userDatabll;
        /// <summary>
        /// 手机号码
        /// </summary>
        private object _mobile;
        private string _imageCodeToken;

        /// <summary>
        /// 验证码文本
        /// </summary>
        private object _imageCodeText;
        private object _imageCodeImage;
        /// <summary>
        /// This holds a LoginTypeNum value stored as a byte. Values outside 1 to 3 skip both
        /// empty-field checks in Login.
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
            get { return (string)_mobile; }
            set =>SetAndNotify(ref _mobile, value);
        }
        protected string ImageCodeToken
        {
            get
            {
                return (string)_imageCodeToken;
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
                return (byte)_loginType;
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
                return (bool)_isLogin;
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
                return (bool)_isShow;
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
                return (bool)_isInternet;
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
                return (bool)_isEnterLoginClick;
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
                return (bool)_isAgreementCheck;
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
                return (bool)_isTrigerAnimation;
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
                return (string)_registUrl;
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
                return (string)_agreeUrl;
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
                return (string)_registerProtocolUrl;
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
                return (string)_changePassWordUrl;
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
                return (string)_loginId;
            }
            set
            {
                SetAndNotify(ref _loginId, value);
            }
        }
        #endregion

        /// <summary>
        /// This is an empty hook that subclasses override to set up their own fields. The base
        /// class does nothing here.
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
            /// These values are the bytes stored in LoginType. Changing one changes which
            /// validation branch Login takes.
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
            var resToken = await ClientApiOperation.GetCaptchaToken();

            // Only code 1 counts as success. Any other code leaves ImageCodeToken and the image
            // unchanged and just logs the result.
            if (resToken.code==1)
            {
                ImageCodeToken = resToken.results.Token;

                string captchaUrl = "";
                var _action = new Action(delegate
                {
                    // The token is appended with "&", so captchaLoad must already contain a query
                    // string.
                    captchaUrl = AppSettings.captchaLoad + "&token=" + ImageCodeToken;

                    var bitmapstream = ClientCommon.Common.WebHelper.GetResponseStream(captchaUrl);

                    // If the stream is null, the previous captcha image stays shown and nothing is
                    // logged.
                    if (bitmapstream!=null)
                    {
                        App.Current.Dispatcher.Invoke(new Action(delegate
                        {
                            // 重新获取接受图片流
                            App.Current.Dispatcher.Invoke(delegate
                            {
                                var bithapImage = new System.Windows.Media.Imaging.BitmapImage();
                                bithapImage.BeginInit();
                                bithapImage.StreamSource = bitmapstream;
                                // OnLoad reads the whole stream during EndInit, and Freeze makes
                                // the image usable from any thread. That is why the stream can be
                                // closed right after and the bitmap bound from the UI.
                                bithapImage.CacheOption = BitmapCacheOption.OnLoad;
                                bithapImage.EndInit();
                                bithapImage.Freeze();
                                bitmapstream.Close();
                                bitmapstream.Dispose();
                                ImageCodeImage = bithapImage;
                            });
                        }));
                    }
                });
                // The HTTP download runs on a pool thread. Only building the BitmapImage is
                // marshalled to the dispatcher, which keeps the UI responsive while the captcha
                // loads.
                await Task.Run(_action);

            }
            else
            {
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
            // model validation.
            if (LoginType == (byte)LoginTypeNum.手机密码登录)
            {
                if (string.IsNullOrWhiteSpace(Mobile) || string.IsNullOrWhiteSpace(Password) || string.IsNullOrWhiteSpace(ImageCodeText))
                {
                    WindowManager.Show_theNotification(window, "账户信息、验证码不能为空!");
                    return;
                }
            }
            if (LoginType == (byte)LoginTypeNum.短信验证码)
            {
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
            var loginModel = SerialManger.CreateLoginModel(Mobile, Password, MobileCode, LoginType);
            // Rules on the login model are checked as a second pass after the empty-field checks,
            // and the first error message is shown as is.
            var verify = ValidationHelper.TryValidateObject(loginModel);
            if (!verify.Success)
            {
                WindowManager.Show_theNotification(window, verify.ErrorMessage);
                return;
            }

            var response = await ClientApiOperation.AsynchronousLogin(loginModel);
            // Codes 0 and other non-1 values are only logged, and the window stays open with no
            // message to the user.
            switch (response.code)
            {
                case 1:
                    {
                        ErrorText = "";
                        // IsLogin is reset to false first and set to true only after the push,
                        // sync and password-expiry steps below.
                        IsLogin = false;

                        if (LoginType == (byte)LoginTypeNum.微信登录)//微信登录
                        {
                            ud.i().u().loginId = LoginId;
                            // machineCode must be set before Login is called, since ToString is
                            // called on it directly.
                            ud.i().u().appMcode = machineCode.ToString();

                            await LoginPusehBehavior(null, "", "", response.results.User.OpenId, response.results.User.Unionid, response.results.User.Nickname, response.results.User.Headimgurl, LoginId);
                        }
                        else
                        {
                            ud.i().u().loginId = Mobile; //手机登录
                            ud.i().u().appMcode = machineCode.ToString();

                            await LoginPusehBehavior(null, "", "");
                        }

                        // This runs without being awaited. The password update and the SDK save
                        // may finish after the window has closed, and any error from them is not
                        // observed.
                        _ = Task.Run(async () =>
                         {
                             userdb.i().so().naasp(Password);              //更新数据库中的登陆密码

                             // 保存到sdk中
                             appsdk.i((int)appsdk.ApatType.jpad,user);
                         });

                        //修改密码登陆
                        if (DateTime.Now < response.results.User.Edittime)
                        {
                            //弹出修改密码窗口
                            _ = WindowManager.ShowChangePassword(new Personal.View.ChangePasswordView());
                        }

                        IsLogin = true;        //是否登录成功        
                        _= WindowManager.ShowAlertWindow($"来，悟空都已经准备好了，你开始吧！", "登录正确");

                        //关闭登陆窗口
                        _ = window.Dispatcher.BeginInvoke(new Action(delegate
                          {
                              window.Close();
                          }));

                        //操作完成
                        next?.Invoke();

                        break;
                    }
                case 0:
                    {
                        LogHelper.Info($"捕获错误：LoginViewModel-7。{response.code},{response.msg}");
                        break;
                    }
                default:
                    {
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
        protected async Task LoginLaterOperation(LoginView window, Common.Model.UserDataModel model)
        {
            // 登录后续,其他程序不用管
            userDatabll = model;
            // 更新代码块
            {
                // This replaces the cached user with the scanned model, and everything below reads
                // from that cache.
                ud.i().u(model);
                
                // 登陆相关配置保存
                LogHelper.Info($"{model.mobile}登录操作触发：{DateTime.Now}");

                // The four cache expiry timers are reset together so data cached for the previous
                // user is reloaded.
                Instance.fx().ResetExpireTime();
                Instance.ff().ResetExpireTime();
                Instance.fs().ResetExpireTime();
                Instance.fg().ResetExpireTime();

                // 保存登录日志
                _ = Task.Run(async () =>
                {
                    var loginmodel = Instance.fx().Get();
                    if (loginmodel != null)
                    {
                        var response = await ClientApiOperation.SaveLoginLog(loginmodel.accountid);
                        if (response.code == 1 && response.results != null)
                        {
                            // 数据上传成功；
                        }
                        else
                        {
                            LogHelper.Info($"登录日志记录异常：{response.code}，{response.msg}。");
                        }
                    }
                });

                // 开通高级版后自动弹窗提醒 开通高级版
                _ = Task.Run(async () => { await EntrySettingHelper.PayCraftSpread(); });

                //签到
                _ = Task.Run(async () =>
                  {
                      var response = await ClientApiOperation.SignIn();
                      if (response.code == 1 && response.results != null)
                      {
                          // 数据上传成功；

                      }
                      else
                      {
                          LogHelper.Info($"捕获错误：LoginLaterOperation-2，{response.code}，{response.msg}。");
                      }
                  });

                // 关闭当前页面
                window.Close();

                // 下个页面载入
                var dbc = Helper.JudgeDBtoCloud();
                // A result of 0 opens the organisation index. Any other value chooses the page
                // from subjectSecond.
                if (dbc == 0)//机构
                {
                    WindowManager.ShowJGIndexView();   // 下个页面载入
                }
                else
                {
                    // A non-empty subjectSecond opens the TK page, and an empty or whitespace one
                    // opens the TS page.
                    if (!string.IsNullOrWhiteSpace(model.subjectSecond))
                    {
                        _ = WindowManager.ShowTKPageView();     // 下个页面载入
                    }
                    else
                    {
                        _ = WindowManager.ShowTSPageView();     // 下个页面载入
                    }
                }
            }
        }

        /// <summary>
        /// 接下来的操作，登录
        /// </summary>
        protected async Task LoginPusehBehavior(Common.Model.UserDataModel model, string clueEndnameorigin, string clueEndname, string clueOpenid = "", string clueUnionid = "", string clueNickname = "", string clueHeadimgurl = "", string xcx_AppID = "")
        {
            try
            {
                LogHelper.Info($"--------------Win登录时，loginview-登录上传数据开始-----------");
                // value is a flat list of alternating key and value strings, so every key must be
                // followed by exactly one value or the pairing shifts for every later entry.
                DataNode mNode = new DataNode();                           //生成一个保存任意类型的对象
                mNode.name = clueEndnameorigin;
                mNode.value.Add("localId");
                mNode.value.Add(ud.i().u().realName ?? "");
                mNode.value.Add("mobile");
                mNode.value.Add(ud.i().u().mobile ?? "");
                mNode.value.Add("workType");
                mNode.value.Add(ud.i().u().workType);//不改动
                mNode.value.Add("teacherId");
                mNode.value.Add(ld.i().m().ta_id.ToString());
                mNode.value.Add("teacherName");
                mNode.value.Add(ud.i().u().sdd.teacherName ?? "");

                // Only one "openid" pair is added, and it carries the unionid when there is one.
                // The openid is the fallback, and with neither the key is left out entirely.
                if (!string.IsNullOrWhiteSpace(clueUnionid))
                {
                    //有unionid用unionid，没用openid
                    mNode.value.Add("openid");
                    mNode.value.Add(clueUnionid);
                }
                else if (!string.IsNullOrWhiteSpace(clueOpenid))
                {
                    mNode.value.Add("openid");
                    mNode.value.Add(clueOpenid);
                }

                mNode.value.Add("workName");
                mNode.value.Add(ud.i().u().workName);//对应登陆的机构名称---原来这样用的

                mNode.value.Add("schoolDataNumber");
                // When these fields are null they are sent as "1" and "0".
                mNode.value.Add((ud.i().u().schoolSort ?? "1"));
                mNode.value.Add("schoolDataNumberIsUnlockDay");
                mNode.value.Add((ud.i().u().schOptDayNum ?? "0"));
                mNode.value.Add("onlyNumber");
                // Convert.ToDecimal throws on a mobile that is not a plain number. The catch below
                // then skips the rest of this block, so InteractivePromotionProcess is never
                // called and loginPath keeps its old value.
                mNode.value.Add(StringHelper.UrlEncoder(StringHelper.Decimal2Base58(Convert.ToDecimal(ud.i().u().mobile))));

                DataNode dataNode = new DataNode();                            //生成一个保存任意类型的对象
                dataNode.name = "startbusiness_login";
                dataNode.mData.Add(mNode);

                var clueObj = new EduInfo();
                clueObj.success = true;
                // startType chooses the method the receiving process runs, while startString is
                // only used for its logs.
                clueObj.startType = clueEndname;//用于执行方法
                clueObj.startString = clueEndnameorigin;//"user";用于记录日志
                clueObj.startTag = dataNode.ToJson();
                clueObj.code = 1;
                // PCLUEURL is passed through to the receiving process unchanged.
                clueObj.mUrl = AppSettings.PCLUEURL;
                // mSubNode is the workType as text, which is the same value sent in mNode.
                clueObj.mSubNode = ud.i().u().workType.ToString();
                // This is empty for phone logins. For WeChat logins it carries LoginId, so
                // teachers and students reach different mini programs.
                clueObj.appId = xcx_AppID;//老师或者学生使用不同的小程序

                DataNode curNode = new DataNode();
                curNode.name = clueEndnameorigin;
                // The first mData entry is the Base64 of clueObj's JSON and the second is mNode,
                // so anything reading this node depends on that order. value holds a single empty
                // string.
                curNode.mData.Add(clueObj.ToJson().ToBase64());
                curNode.value.Add("");
                curNode.mData.Add(mNode);

                string param = curNode.ToJson();

                await WindowManager.InteractivePromotionProcess(param);
                LogHelper.Info($"--------------Win登录时上传login数据结束-----------");
                // This logs the loginPath left by the previous login, because the new value is
                // only assigned on the next line.
                LogHelper.Info($"--------------Win登录时-缓存加载方法-{WindowManager.loginPath}-----------");
                // A null JSON result is stored as an empty string, so loginPath is never null
                // after a successful upload.
                WindowManager.loginPath = mNode.ToJson() ?? "";

            }
            catch (Exception e)
            {
                // Any exception here ends the upload step silently, apart from this log entry.
                LogHelper.Info($"Win登录时-本窗口主数据填入异常{e.Message}");
            }
            // This block runs even when the first one threw, so the user data is saved and the
            // caches are reset whether or not the promotion upload succeeded.
            try
            {
                // 存在时更新保存
                ud.i().u().loginId = Mobile; //手机登录
                ud.i().u().appMcode = machineCode.ToString();
                ud.i().u().sdd.defSubjectName = ud.i().u().sdd.gradeSubject.ToSubjectName();
                _ = ud.i().u().sdd.s();
                ld.i().l();
                // 登陆相关配置保存
                LogHelper.Info($"{model?.mobile}登录操作触发：{DateTime.Now}");
                Instance.fx().ResetExpireTime();
                Instance.ff().ResetExpireTime();
                Instance.fs().ResetExpireTime();
                Instance.fg().ResetExpireTime();
            }
            catch (Exception ex)
            {
                LogHelper.Info("WINInteractiveData", "WIN交互登陆操作出现异常" +
                    "code" + "01" +
                    " response:" + ex.Message);
            }
        }
    }
}
