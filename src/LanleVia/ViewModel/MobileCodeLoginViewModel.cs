/*
 * Drives the phone-and-SMS-code sign-in screen: it requests a code, runs a one-second countdown
 * that blocks re-sending, and signs in with the phone number and code. SendPhoneCode and the
 * timer's Elapsed handler share the countdown state through IsSendCodeInterval and
 * SendCodeIntervalSecond, whose changes are raised as property notifications. Login checks that
 * both inputs are present and calls the API off the UI thread. It then fetches the profile with
 * the returned token before passing a built user model to the inherited after-login step.
 */
using ClientCommon;
using ClientCommon.Helper;
using ClientCommon.Log;
using ClientCommon.Model;
using Common;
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
using LanleVia.View;


namespace LanleVia.ViewModel
{
    class MobileCodeLoginViewModel: LoginViewModel
    {
        /// <summary>
        /// Keeps the machine code and user list in fields inherited from LoginViewModel.
        /// </summary>
        public MobileCodeLoginViewModel(string _machineCode, List<UserDataModel> _list)
        {
            machineCode = _machineCode;
            list = _list;
        }

        #region 页面属性
        /// <summary>
        /// Held as object and cast back to string on read; a null value stays null, which Login
        /// treats as an empty code.
        /// </summary>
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

        /// <summary>
        /// Exposes the typed SMS code to the base class under the name MobileCode.
        /// </summary>
        protected override string MobileCode => PhoneSmsCode;

        private Visibility _isShowImageCode;
        public Visibility IsShowImageCode
        {
            get
            {
                return this._isShowImageCode;
            }
            set
            {
                this.SetAndNotify(ref this._isShowImageCode, value);
            }
        }

        /// <summary>
        /// True while the resend countdown runs; it is set on a successful send and cleared when
        /// the count reaches zero.
        /// </summary>
        private bool _isSendCodeInterval;
        public bool IsSendCodeInterval
        {
            get
            {
                return this._isSendCodeInterval;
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
                return this._sendCodeIntervalSecond;
            }
            set
            {
                this.SetAndNotify(ref this._sendCodeIntervalSecond, value);
            }
        }
        #endregion


        #region 验证码发送倒计时
        /// <summary>
        /// Holds the most recent countdown timer as object; the Elapsed handler casts it back to
        /// Timer to stop it.
        /// </summary>
        private object sendPhoneCodeTimer;
        /// <summary>
        /// 发送验证码
        /// </summary>
        public async Task SendPhoneCode()
        {
            ApiResult res;
            try
            {
                // The blocking API call runs on a pool thread so the UI stays responsive; a
                // BusinessException thrown inside is rethrown at the await and caught below.
                res = await Task.Run(() => ApiHelper.SendPhoneCode(this.Mobile));
            }
            catch (BusinessException ex)
            {
                // Sent too often: the message goes where the window's ShowMsg puts it (this mode's
                // error text).
                ErrorText = ex.Message;
                return;
            }
            if (res.Code == 0)
            {
                // A new timer is started only when the send request returns code 0. On any other
                // code no countdown begins and sending stays available.
                Timer sendPhoneCodeTimer = new Timer(1000);
                this.sendPhoneCodeTimer = sendPhoneCodeTimer;
                sendPhoneCodeTimer.Elapsed += SendPhoneCodeTimer_Elapsed;
                // AutoReset keeps the timer firing every second until the handler disables it.
                sendPhoneCodeTimer.AutoReset = true;
                sendPhoneCodeTimer.Enabled = true;

                this.IsSendCodeInterval = true;
                // Worked count: ticks take the value 60, 59 and so on down to 1, and the tick that
                // computes 0 stops the timer, so sending is blocked for about 60 seconds.
                this.SendCodeIntervalSecond = 60;
            }
        }

        /// <summary>
        /// 发送手机验证码 倒计时
        /// </summary>
        private void SendPhoneCodeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread, not the UI thread. When the value is 1 the decrement gives
            // 0, so the timer is disabled and the flag cleared before 0 is published.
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
            string phone = this.Mobile;
            // Each empty check shows a message and returns before any network call.
            if (String.IsNullOrWhiteSpace(phone))
            {
                window.ShowMsg("手机号码为空");
                return;
            }

            string phoneSmsCode = this.PhoneSmsCode;
            if (String.IsNullOrWhiteSpace(phoneSmsCode))
            {
                window.ShowMsg("手机验证码为空");
                return;
            }

            // Only the PhoneLogin call is timed; the duration is logged in milliseconds at debug
            // level.
            DateTime dt1 = DateTime.Now;
            //看看登录时间是否正常             
            var _result = await Task.Run(() => ApiHelper.PhoneLogin(phone, phoneSmsCode));
            var app_duration = DateTime.Now - dt1;
     
            Logger.Debug($"get User/Login return, timeuse={app_duration.TotalMilliseconds}ms");

            if (_result.Code == 0)
            {
                // The user profile is fetched with the new token, and the user (phone number and
                // profile) is saved by the after-login step, which also closes the window.
                var userInfo = await Task.Run(() => ApiHelper.UserInfo(_result.Data.token));
                if (userInfo.Code != 0)
                {
                    window.ShowMsg(String.IsNullOrWhiteSpace(userInfo.msg) ? "网络错误" : userInfo.msg);
                    return;
                }
                // The model is built from the profile, token and phone number, with null for the
                // fourth argument and the SMS-code login type.
                await LoginLaterOperation(window, GetUserModel(userInfo.Data, _result.Data.token, phone, null, LoginTypeNum.短信验证码));
                return;
            }

            // The server message is shown; a failure without one is reported as a network error.
            window.ShowMsg(String.IsNullOrWhiteSpace(_result.msg) ? "网络错误" : _result.msg);
        }
        #endregion

    }
}
