using ClientCommon;
using ClientCommon.Mapper;
using ClientCommon.Model;
using Common;
using CSkin;
using Newtonsoft.Json;
using Stylet;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using ClientCommon.ApiDto;
using Common.Model;
using LanleVia.Common;
using LanleVia.Mapper;
using LanleVia.Model;
using LanleVia.View;
using CSkin.Model;
using CefSharp;


namespace LanleVia.ViewModel
{
    /// <summary>
    /// Phone-number login: requests an SMS code with a resend countdown, then logs in against the
    /// new or legacy API.
    /// </summary>
    class MobileCodeLoginViewModel: LoginViewModel
    {
        public MobileCodeLoginViewModel(string _machineCode, List<UserDataModel> _list)
        {

        }

        #region 页面属性
        private object _phoneSmsCode;
        public string PhoneSmsCode
        {
            get
            {
                return (string)this._phoneSmsCode;
            }
            set
            {
                this.SetAndNotify(ref this._phoneSmsCode, value);
            }
        }

        private Visibility _isShowImageCode;
        public Visibility IsShowImageCode
        {
            get
            {
                return (Visibility)this._isShowImageCode;
            }
            set
            {
                this.SetAndNotify(ref this._isShowImageCode, value);
            }
        }

        private bool _isSendCodeInterval;
        public bool IsSendCodeInterval
        {
            get
            {
                return (bool)this._isSendCodeInterval;
            }
            set
            {
                this.SetAndNotify(ref this._isSendCodeInterval, value);
            }
        }

        private int _sendCodeIntervalSecond;
        public int SendCodeIntervalSecond
        {
            get
            {
                return (int)this._sendCodeIntervalSecond;
            }
            set
            {
                this.SetAndNotify(ref this._sendCodeIntervalSecond, value);
            }
        }
        #endregion


        #region 验证码发送倒计时
        private object sendPhoneCodeTimer;
        /// <summary>
        /// 发送验证码
        /// </summary>
        public async Task SendPhoneCode()
        {
            var param = new
            {
                phone = this.tel_input.Text,
                scene = "login"
            };
            var res = await ApiService.postAsync("User/SendPhoneIdentifyCode", param);
            if (res.code == 1)
            {
                // A new timer is started only when the send request returns code 1. On any other
                // code no countdown begins and sending stays available.
                Timer sendPhoneCodeTimer = new Timer(1000);
                this.sendPhoneCodeTimer = sendPhoneCodeTimer;
                sendPhoneCodeTimer.Elapsed += SendPhoneCodeTimer_Elapsed;
                sendPhoneCodeTimer.AutoReset = true;
                sendPhoneCodeTimer.Enabled = true;

                this.IsSendCodeInterval = true;
                // The countdown starts at 60 seconds and is paired with IsSendCodeInterval, so the
                // view can block a resend until it reaches 0.
                this.SendCodeIntervalSecond = 60;
            }
        }

        /// <summary>
        /// 发送手机验证码 倒计时
        /// </summary>
        private void SendPhoneCodeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The countdown drops by one on each 1000 ms tick. Starting from 60, it reaches 0
            // after 60 ticks, which stops the timer and re-enables sending.
            int currSecond = this.SendCodeIntervalSecond - 1;
            if (currSecond == 0)
            {
                ((Timer)this.sendPhoneCodeTimer).Enabled = false;
                this.IsSendCodeInterval = false;
            }
            this.SendCodeIntervalSecond = currSecond;
        }
        #endregion

        #region 登录
        public async Task Login(LoginView window)
        {
            // Both the phone and the SMS code must be non-blank. Otherwise a message is shown and
            // no request is sent.
            string phone = this.tel_input.Text;
            if (String.IsNullOrWhiteSpace(phone))
            {
                ComponentUtils.Instance.ShowMsgStatic("手机号码为空");
                return;
            }

            string phoneSmsCode = this.PhoneSmsCode;
            if (String.IsNullOrWhiteSpace(phoneSmsCode))
            {
                ComponentUtils.Instance.ShowMsgStatic("手机验证码为空");
                return;
            }

            var loginParam = new {
                phone = phone,
                code = phoneSmsCode,
                loginType = "SMS",
                macAddress = "",               
            };

            // The time around the login request is measured only to log how long the call took.
            DateTime dt1 = DateTime.Now;
            //看看登录时间是否正常             
            var _tmpres = await ApiService.postAsync("User/Login", loginParam);
            var app_duration = DateTime.Now - dt1;
     
            await LocalLogService.Instance.Debug($"get User/Login return, timeuse={app_duration.TotalMilliseconds}ms");

            // A "direct" port switches the shared URL prefix to the new client API before any
            // later request, so the user/info call below goes to that API.
            if (_tmpres.status.port == "direct") APIClient.sURLPrefix = APIClient.sURLPrefix_New_Client;

            ApiResult<loginResponse> _result;
            object res = null;
            if (_tmpres.status.port == "direct")
            {
                if (_tmpres.code == 1)
                {
                    ApiResultStatus status = new ApiResultStatus()
                    {
                        message = "success",
                        code = 0,
                        reason = "",
                        cost = 0,
                    };
                    // The new API returns only a token, so the device counts are filled with fixed
                    // values (5 used, 10 maximum) to build the same shape as the legacy response.
                    loginResponse dto = new loginResponse
                    {
                        logged = true,
                        token = _tmpres.data.token,
                        use_device_amount = Convert.ToString(5),
                        max_device_amount = Convert.ToString(10),
                    };
                    _result = new ApiResult<loginResponse>()
                    {
                        data = dto,
                        status = status,
                    };
                    // The login status is saved before the device check. If checkLoginDevice
                    // fails, the method returns early, so the phone number and user profile are
                    // never stored.
                    this.userSvc.saveLoginStatus(_result);
                    if (!this.checkLoginDevice(_result, out res))
                    {
                        return;
                    }
                    // The phone number is stored only after the device check passes. The user
                    // profile request follows, so the profile is saved last.
                    this.userSvc.savePhoneToDb(phone);
                    var userInfo = await ApiService.ApiPost<userinfoResponse>("user/info");
                    _result.data.userInfo = userInfo.data;
                    userSvc.saveUserInfoServelce(userInfo.data);
                }
                else
                {
                    ApiResultStatus status = new ApiResultStatus()
                    {
                        message = _tmpres.msg,
                        code = 0,
                        reason = "",
                        cost = 0,
                    };
                    _result = new ApiResult<loginResponse>()
                    {
                        data = null,
                        status = status,
                    };
                }
            }
            else
            {
                // Legacy path: the raw response is re-read as ApiResult<loginResponse>, and
                // success there means status.code equals 1.
                _result = JsonConvert.DeserializeObject<ApiResult<loginResponse>>(_tmpres.ToString());
                if (_result.status != null && _result.status.code == 1)
                {
                    res = null;
                    this.userSvc.saveLoginStatus(_result);
                    if (!this.checkLoginDevice(_result, out res))
                    {
                        return;
                    }
                    this.userSvc.savePhoneToDb(phone);
                    var userInfo = await ApiService.ApiPost<userinfoResponse>("user/info");
                    _result.data.userInfo = userInfo.data;
                    userSvc.saveUserInfoServelce(userInfo.data);
                }
            }

            // A null result is reported as a network error and logged.
            if (_result == null)
            {
                window.ShowMsg("网络错误");
                await LocalLogService.Instance.Debug($"get User/Login return _result==null");

                return;
            }

            if (_result.status.code != 1)
            {
                // The server message is preferred. The reason is shown only when the message is
                // blank.
                if (String.IsNullOrWhiteSpace(_result.status.message))
                {
                    window.ShowMsg(_result.status.reason);
                }
                else
                {
                    window.ShowMsg(_result.status.message);
                }

                return;

            }

            return;
        }
        #endregion

    }
}
