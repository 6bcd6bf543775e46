/*
 * Runs a two-mode sign-in form: account and password, or phone number with an SMS code, each also
 * needing a picture code from the server. Load creates a machine code and a 32-character captcha
 * token, and the token goes with every picture request and every post, so they all share one
 * session value. The password and phone sign-ins post on background threads. They turn the
 * returned status into a message or, on status 0, into a LoginUser that is handed to the owning
 * Main form on the UI thread. The phone path also writes the user to a local user file, which
 * UserLogin can later read for an offline check. A one-second timer drives the 60-second wait
 * before another SMS can be sent, and a keyboard hook turns Enter into a submit and swallows Space
 * in the input boxes.
 */
using CCWin;
using CCWin.SkinControl;
using Common.Model;
using Neatly.Common;
using Newtonsoft.Json.Linq;
using LanleVia;
using LanleVia.Common;
using LanleVia.Common.Keyboard;
using LanleVia.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Util;
using Path = System.IO.Path;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using FormTable = LanleVia.Main;
using System.Management;
using System.Linq;

namespace LanleVia
{
    public partial class LoginNormal : Common.BaseDpiHandler
    {
        /// <summary>
        /// When true, Load changes the title and ChangePwd sends this value as is_change, so the
        /// same form also serves the password-update flow.
        /// </summary>
        public bool Reset = false;
        private Main main;
        public LoginNormal(bool _reset = false, Main _main = null)
        {
            InitializeComponent();

            ReadSkinIni();
            this.main = _main;
            this.Reset = _reset;
            try
            {
                // The picture-code boxes take their maximum length from the captLength app
                // setting, with 4 as the default. If reading it throws, the designer value of 400
                // stays. The submit checks still require exactly four characters.
                this.imageverificationcode.MaxLength = (int)ConfigurationManager.AppSettings["captLength"].AsInt32(4);
                this.phonecodeimagecode.MaxLength = (int)ConfigurationManager.AppSettings["captLength"].AsInt32(4);
            }
            catch
            {
            }

            // A System.Timers.Timer raises Elapsed on a pool thread every 1000 ms. It stays
            // stopped until SendPhoneCode enables it, so the countdown handler must marshal its UI
            // changes.
            this.sendPhoneCodeTimer = new System.Timers.Timer(1000);
            this.sendPhoneCodeTimer.Elapsed += SendPhoneCodeTimer_Elapsed;

            // The hook is built from this form's handle and calls OnKeyPress for each key.
            // UninstallHook removes it again.
            Common.Keyboard.Keyboard keyboard = Common.Keyboard.Keyboard.GetKeyboardForIntPtr(Handle);
            _keyboardHook = new Common.Keyboard.KeyboardHookLib((IntPtr)keyboard);
            _keyboardHook.OnKeyTest += OnKeyPress;
            _keyboardHook.Install();
        }

        /// <summary>
        /// Set to -1 each time an error tip is shown.
        /// </summary>
        private int FocusBox = 0;
        private Common.Keyboard.KeyboardHookLib _keyboardHook;
        /// <summary>
        /// Moves the send-code panel back into the picture-code row when the SMS box loses focus,
        /// then repaints the SMS panel.
        /// </summary>
        private void PhonecodeText_LostFocus(object sender, EventArgs e)
        {
            this.phonecodesendbutton.Parent = this.phonecodeimagecodePanel;
            this.phonecodePanel.Invalidate();
        }

        /// <summary>
        /// While the SMS box has focus, the send-code panel is moved into the SMS row's border and
        /// brought to the front, so it draws above the text box.
        /// </summary>
        private void PhonecodeText_GotFocus(object sender, EventArgs e)
        {
            this.phonecodesendbutton.Parent = this.phonecodecodeBorder;
            this.phonecodesendbutton.BringToFront();
            this.phonecodecodeBorder.Invalidate();
        }

        /// <summary>
        /// Each focus handler below only invalidates the border panel around its box, so that
        /// panel's Paint handler redraws it for the new focus state.
        /// </summary>
        private void Phonecodeimagecode_LostFocus(object sender, EventArgs e)
        {
            this.phonecodecodeBorder.Invalidate();
        }

        private void Phonecodeimagecode_GotFocus(object sender, EventArgs e)
        {
            this.phonecodecodeBorder.Invalidate();
        }

        private void Phonecodephone_LostFocus(object sender, EventArgs e)
        {
            this.phonecodephoneBorder.Invalidate();
        }

        private void Phonecodephone_GotFocus(object sender, EventArgs e)
        {
            this.phonecodephoneBorder.Invalidate();
        }

        private void Imageverificationcode_LostFocus(object sender, EventArgs e)
        {
            this.imageverificationcodeBorder.Invalidate();
        }

        private void Imageverificationcode_GotFocus(object sender, EventArgs e)
        {
            this.imageverificationcodeBorder.Invalidate();
        }

        /// <summary>
        /// Left empty, so focus changes on the password box cause no repaint.
        /// </summary>
        private void Password_LostFocus(object sender, EventArgs e)
        {
        }

        private void Password_GotFocus(object sender, EventArgs e)
        {
        }

        private void Passwordphonetextbox_LostFocus(object sender, EventArgs e)
        {
            this.passwordphoneBorder.Invalidate();
        }

        private void Passwordphonetextbox_GotFocus(object sender, EventArgs e)
        {
            this.passwordphoneBorder.Invalidate();
        }
        private System.Drawing.Point passwordPanelLoaction;
        private System.Drawing.Point phonecodeImageCodeLocation;
        private System.Drawing.Point panel7Location;
        /// <summary>
        /// Drives the SMS resend countdown. Its ticks are counted down in sendPhoneCountDown, which
        /// SendPhoneCode sets to 60.
        /// </summary>
        private System.Timers.Timer sendPhoneCodeTimer;
        /// <summary>
        /// Seconds left before another SMS can be requested.
        /// </summary>
        private int sendPhoneCountDown;
        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendPhoneCodeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The decrement runs on the timer's pool thread. Only the control updates are
            // marshalled through Invoke.
            this.sendPhoneCountDown--;
            if (this.sendPhoneCountDown == 0)
            {
                // At zero, the label is re-enabled with its original text, the send panel returns
                // to the picture-code row, and the timer stops, so the next SendPhoneCode starts a
                // fresh 60-second run.
                this.phonecodesendbuttonLabel.Invoke((Action)(() =>
                {
                    this.phonecodesendbutton.Parent = this.phonecodeimagecodePanel;
                    this.phonecodesendbuttonLabel.Text = "发送验证码";
                    this.phonecodesendbuttonLabel.Width = 108;
                    this.phonecodesendbuttonLabel.Enabled = true;
                    this.sendPhoneCodeTimer.Enabled = false;

                    this.phonecodePanel.Invalidate();
                    return;
                }));
            }
            else
            {
                // Any other tick only rewrites the label. For example, the first tick after a send
                // shows 59 followed by the retry suffix, and the label stays disabled.
                this.phonecodesendbuttonLabel.Invoke((Action)(() =>
                {
                    this.phonecodesendbuttonLabel.Text = this.sendPhoneCountDown.ToString() + "秒后可重试";
                    this.phonecodesendbuttonLabel.Width = 108;

                    this.phonecodePanel.Invalidate();
                }));
            }
        }

        /// <summary>
        /// Opens the forgot-password address from SkinConfig in the in-app web view.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Base.OpenURLWithWebView(SkinConfig.ForgetPasswordUrl);
        }

        /// <summary>
        /// Opens the registration page through the shell rather than the web view.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://verify.example/register.html");
        }

        /// <summary>
        /// The machine code and captcha token must be set before RefreshCode, because the picture
        /// URL embeds the token and the later posts send both values.
        /// </summary>
        private void Login_Load(object sender, EventArgs e)
        {
            this.errprTip.Visible = false;
            this.machineCode = Utils.GetMachineCode();
            this.captoken = Utils.RandomCode(32);
            this.RefreshCode();
            // In reset mode only the window title changes here. The different request is made in
            // ChangePwd.
            if (Reset)
            {
                this.Text = "密码更新";         
            }
            // Prefills the SMS phone box from the skin config, trimmed, when one is stored.
            SkinConfig sk = SkinConfig.GetSkinConfig();
            if (sk != null && !string.IsNullOrEmpty(sk.Phone))
            {
                this.phonecodephone.Text = sk.Phone.Trim();
            }
        }

        private void passwordphonetextbox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 账号密码登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            SetCursor(this.passwordloginpasswordpanel);
            // Checks run in order: picture code present, picture code exactly four characters
            // after trimming, then a non-empty password. Only the first failure is shown, so "ab1"
            // stops at the length check before the password is looked at.
            if (string.IsNullOrWhiteSpace(this.imageverificationcode.Text.Trim()))
            {
                this.LoginFail("请输入图形验证码", true);
                return;
            }
            if (this.imageverificationcode.Text.Trim().Length!=4)
            {
                this.LoginFail("验证码错误！请查看后重新输入", true);
                return;
            }
            if (password.Text.Trim().Length==0)
            {
                this.LoginFail("请输入密码");
                return;
            }
            // The account is checked on the server with the form's current captcha token, the same
            // one used to fetch the picture.
            this.ChangePwd(this.captoken);
        }
        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isLoginError"></param>
        private void LoginFail(string msg, bool isLoginError = false)
        {
            // Invoke marshals to the UI thread, so the worker threads in ChangePwd can report
            // errors. Called on the UI thread, it runs at once.
            this.Invoke((MethodInvoker)delegate ()
            {
                this.errprTip.Visible = true;
                this.errprTip.Text = msg;
                this.errprTip.ForeColor = Color.HotPink;
                this.FocusBox = -1;
            });
        }
        /// <summary>
        /// 显示手机登录提示信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isLoginError"></param>
        private void PhoneLoginFail(string msg, bool isLoginError = false)
        {
            // Same as LoginFail, but writes to the tip placed over the phone panel.
            this.Invoke((MethodInvoker)delegate ()
            {
                this.PhoneLoginErrorTip.Visible = true;
                this.PhoneLoginErrorTip.Text = msg;
                this.PhoneLoginErrorTip.ForeColor = Color.HotPink;
                this.FocusBox = -1;
            });
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="token"></param>
        private void ChangePwd(string token)
        {
            // The whole request and its status handling run on one background thread, so the form
            // stays responsive while PostSync blocks.
            Thread thread = new Thread(new ThreadStart(() =>
            {
                Common.ClientBaseHandler.HandlerId handlerId = Common.ClientBaseHandler.HandlerId.None;
                // The password sent is the result of the Rc4 call on the box text. The picture
                // code goes as check_code and the machine code from Load as machine_code, so a
                // post made before Load would send nulls.
                dynamic obj = Common.ClientBaseHandler.PostSync(LanleVia.Common.ClientBaseHandler.HandlerId.CheckTicket2
                    , new
                    {
                        ticket = "",
                        username = this.passwordphonetextbox.Text.Trim(),
                        password = Natasha.Rc4.Decrypt(this.password.Text),
                        is_change = Reset,
                        is_xhl = 1,
                        new_password = "",
                        check_code = this.imageverificationcode.Text.Trim(),
                        machine_code = machineCode
                    }, token, 0, true);

                // Status is read dynamically. It is compared with null first, because a missing
                // status means no usable reply and maps to the timeout text.
                dynamic status = obj.status;

                bool isLoginError = false;
                string msg;
                if (status == null)
                {
                    msg = "网络超时，请稍后再试";
                }
                else if (status == 1)
                {
                    isLoginError = true;
                    msg = "账户或密码错误";
                }
                else if (status == 2)
                {
                    msg = "未知错误，请稍后重试";
                }
                else if (status == 3)
                {
                    msg = "由于连续8次尝试错误，您的账户已被锁定24小时.请您稍后登录";
                    isLoginError = true;
                }
                else if (status == 4)
                {
                    // Status 4 builds a lock message from forbidden_date. A value shorter than 11
                    // characters is shown whole. A longer one is split into characters 0–9 and
                    // everything from index 11 on, skipping the separator at index 10: a
                    // 21-character value gives two 10-character parts.
                    msg = obj.forbidden_date;
                    if (msg.Length < 11)
                    {
                        msg = string.Format("您的账户被{0}锁定", obj.forbidden_date);
                    }
                    else
                    {
                        msg = string.Format("您的账户被{0}至{1}锁定", obj.forbidden_date.Substring(0, 10), obj.forbidden_date.Substring(11));
                    }
                    isLoginError = true;
                }
                else if (status == 5)
                {
                    msg = "尚未校验手机，请退出后重新登录";
                }
                else if (status == 6)
                {
                    msg = "用户密码过期，请用户修改密码";
                    isLoginError = true;
                }
                else if (status == 7)
                {
                    msg = "验证码错误！请查看后重新输入";
                    // After a wrong picture code a new picture is fetched, so the next try is made
                    // against a new image.
                    this.RefreshCode();
                }
                else if (status == 8)
                {
                    msg = "登录方式加密失败";
                }
                else if (status == 9)
                {
                    msg = "需二次验证";
                    // Status 9 opens the second-step form as a child of this one and returns, so
                    // no error tip is shown.
                    this.Invoke(new EventHandler(delegate
                    {
                        LoginNormalTwo loginNormalTowForm = new LoginNormalTwo();
                        loginNormalTowForm.Show(this);
                    }));
                    return;
                }
                else if (status == 10)
                {
                    msg = "网络验证失败，请检查网络设置后重试";
                }
                else
                {
                    // Unlisted statuses, 0 included, fall through here. The server message is
                    // used, or the status number if the message is empty. For status 0 the text is
                    // later ignored.
                    msg = obj.message;
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = status.ToString();
                    }
                }

                // Status 0 is the only success. Any other value, including a null status, ends at
                // LoginFail with the message chosen above.
                if (status == 0)
                {
                    LoginUser result = new LoginUser();
                    dynamic users = obj.users;

                    // A users payload that TryParseLoginUser rejects is reported as a
                    // user-information error rather than a sign-in.
                    if (!Utils.TryParseLoginUser(users, handlerId.ToString(), out result))
                    {

                        msg = "用户信息错误";
                        this.LoginFail(msg, isLoginError);
                        return;
                    }
                    // The session token stored on the user is the captcha token that was sent with
                    // this request.
                    result.Token = token;
                    result.Using2020 = success || base.ArcSoftSuc;
                    // Only the user whose Id is 1 gets UsingStudyCenter set.
                    result.UsingStudyCenter = result.Id == 1;
                    result.UsingWatermark = false;
                    // CloseModel and the owner update run on the UI thread. Owner must be a Main,
                    // or the cast throws.
                    this.Invoke(new EventHandler(delegate 
                    {
                        this.CloseModel();
                        ((Main)base.Owner).UpdateLoginStateAndDisplayUser(result);
                    }));
                   
                }
                else
                {
                    this.LoginFail(msg, isLoginError);
                }
            }));
            // As a background thread it doesn't keep the process alive if the app exits
            // mid-request.
            thread.IsBackground = true;
            thread.Start();
        }


        private string machineCode;
        /// <summary>
        /// 32 random characters made in Load. They are sent with the picture-code URL and with
        /// every post, which ties each typed code to the picture fetched with the same token.
        /// </summary>
        public string captoken;
        /// <summary>
        /// Holds the records read from the local user file by the latest UserLogin call.
        /// </summary>
        private List<UserDataModel> list;
        /// <summary>
        /// Signs in without a server call by checking the typed account and password against the
        /// local user file. Empty account or password boxes make it return without any message.
        /// </summary>
        public void UserLogin(object obj)
        {
            
            if ("".Equals(this.passwordphonetextbox.Text.Trim()) || "".Equals(this.password.Text.Trim()))
            {
                return;
            }

            // A missing file is treated like an empty one, and both give the generic wrong-account
            // message.
            var userStr = File.Exists(Constant.userpath) ? File.ReadAllText(Constant.userpath) : "";
           

            if(string.IsNullOrWhiteSpace(userStr))
            {
                LoginFail("账号或者密码错误");
                return;
            }

            // If parsing yields null, an empty list is used. The lookup then finds nothing and
            // reports the same error.
            this.list = Common.ClientBaseHandler.GetListObject<UserDataModel>(userStr);

            if (this.list == null)
            {
                this.list = new List<UserDataModel>();
            }
            
            // The match uses the untrimmed account text, so surrounding spaces typed in the box
            // prevent a match.
            var thisuser = this.list.Where(c => c.username == this.passwordphonetextbox.Text).FirstOrDefault();
            // Records saved by UserPhoneLogin have savepassword set to null, so this path rejects
            // them.
            if(thisuser==null || string.IsNullOrEmpty(thisuser.savepassword))
            {
                this.LoginFail("账号或者密码错误");
                return;
            }

            string savepassword = "";
            // The stored token and savepassword are both Base64. They are decoded and passed to
            // DESDecrypt to recover the saved text.
            string decryptMessage =  Base64.DESDecrypt(Convert.FromBase64String(thisuser.token), Convert.FromBase64String(thisuser.savepassword), "");
            // The last 32 characters of the decrypted text are dropped. A 40-character result
            // leaves its first 8 characters as the password. Anything of 32 characters or fewer
            // leaves an empty string, which never equals the non-empty trimmed input.
            if(decryptMessage.Length >= 32)
            {
                savepassword = decryptMessage.Substring(0, decryptMessage.Length - 32);
            }
            
            if (savepassword != password.Text.Trim())
            {
                this.LoginFail("账号或者密码错误");
                return;
            }

            
            // On a match, the cached LoginUser is reused with its feature flags recomputed, then
            // passed to the owning Main on the UI thread, the same way as after a server sign-in.
            new Thread(() => {
                LoginUser result = thisuser.LoginUser;
                result.Using2020 = success || base.ArcSoftSuc;
                result.UsingStudyCenter = result.Id == 1;
                result.UsingWatermark = false;

                this.Invoke(new EventHandler(delegate
                {
                    this.CloseModel();
                    ((Main)base.Owner).UpdateLoginStateAndDisplayUser(result);
                }));
            })
            { IsBackground = true }.Start();
        }
        
        /// <summary>
        /// 手机登录
        /// </summary>
        /// <param name="objects"></param>
        public void UserPhoneLogin(object objects)
        {
            // The argument must be a Tuple of three strings holding the phone number, the
            // image-code text and the SMS code, as skinButton2_Click builds it. Any other object
            // gives a null tuple, which fails inside the thread.
            var tuple = objects as Tuple<string, string, string>;

            Thread thread = new Thread(new ThreadStart(new Action(delegate {

                Common.ClientBaseHandler.HandlerId handlerId = Common.ClientBaseHandler.HandlerId.None;
                // Posts the phone, the second item passed through the Rc4 call as password, and
                // the SMS code. The picture code is read again from its box on this worker thread.
                dynamic obj = Common.ClientBaseHandler.PostSync(LanleVia.Common.ClientBaseHandler.HandlerId.PhoneCodeLoginV2
                    , new
                    {
                        username = tuple.Item1,
                        password = Natasha.Rc4.Decrypt(tuple.Item2), code = tuple.Item3,
                        is_xhl = 1,
                        check_code = this.phonecodeimagecode.Text.Trim(),
                        machine_code = machineCode
                    }, this.captoken, 0, true);
                dynamic status = obj.status;

                bool isLoginError = false;
                string msg;
                // Unlike ChangePwd, a null status reports the timeout and returns here at once.
                if (status == null)
                {
                    msg = "网络超时，请稍后再试";
                    this.PhoneLoginFail(msg);
                    return;
                }
                else if (status == 1)
                {
                    isLoginError = true;
                    msg = "账户或校验码错误";
                }
                else if (status == 2)
                {
                    msg = "未知错误，请稍后重试";
                }
                else if (status == 3)
                {
                    msg = "由于连续8次尝试错误，您的账户已被锁定24小时.请您稍后登录";
                    isLoginError = true;
                }
                else if (status == 4)
                {
                    msg = obj.forbidden_date;
                    if (msg.Length < 11)
                    {
                        msg = string.Format("您的账户被{0}锁定", obj.forbidden_date);
                    }
                    else
                    {
                        msg = string.Format("您的账户被{0}至{1}锁定", obj.forbidden_date.Substring(0, 10), obj.forbidden_date.Substring(11));
                    }
                    isLoginError = true;
                }
                else if (status == 5)
                {
                    msg = "尚未校验手机，请退出后重新登录";
                }
                else if (status == 6)
                {
                    msg = "用户密码过期，请用户修改密码";
                    isLoginError = true;
                }
                else if (status == 7)
                {
                    msg = "验证码不正确";
                }
                else if (status == 8)
                {
                    msg = "登录方式加密失败";
                }
                else if (status == 9)
                {
                    msg = "需二次验证";
                    this.Invoke(new EventHandler(delegate
                    {
                        LoginNormalTwo loginNormalTowForm = new LoginNormalTwo();
                        loginNormalTowForm.Show(this);
                    }));
                    return;
                }
                else if (status == 10)
                {
                    msg = "网络验证失败，请检查网络设置后重试";
                }
                else
                {
                    msg = obj.message;
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = status.ToString();
                    }
                }

                // On success the user is parsed as in ChangePwd, with the captcha token as session
                // token.
                if (status == 0)
                {
                    LoginUser result = new LoginUser();
                    dynamic users = obj.users;

                    if (!Utils.TryParseLoginUser(users, handlerId.ToString(), out result))
                    {

                        msg = "用户信息错误";
                        this.PhoneLoginFail(msg, isLoginError);
                        return;
                    }
                    result.Token = this.captoken;
                    result.Using2020 = success || base.ArcSoftSuc;
                    result.UsingStudyCenter = result.Id == 1;
                    result.UsingWatermark = false;


                    // The local user file is read, updated and written back. The record for this
                    // phone is found or added, its saved password is cleared and its LoginUser
                    // replaced. Other records are written back as they were read. For example, a
                    // first sign-in with a new number adds one record holding only the username
                    // and the LoginUser.
                    List<UserDataModel> userlist = new List<UserDataModel>();

                    if (File.Exists(Constant.userpath))
                    {
                        var userStr = File.ReadAllText(Constant.userpath);
                        userlist= Common.ClientBaseHandler.GetListObject<UserDataModel>(userStr);
                    }
                    if(userlist==null)
                    {
                        userlist = new List<UserDataModel>();
                    }
                    var thisuser = userlist.Where(c => c.username == tuple.Item1).FirstOrDefault();
                    if(thisuser==null)
                    {
                        thisuser=new UserDataModel();
                        thisuser.username = tuple.Item1;
                        userlist.Add(thisuser);
                    }
                    thisuser.savepassword= null;
                    thisuser.LoginUser = result;
                    var userstr= Common.ClientBaseHandler.GetStringObject(userlist);
                    // The file is rewritten before the UI is told about the sign-in.
                    File.WriteAllText(Constant.userpath, userstr);

                  

                    //更新显示
                    this.Invoke(new EventHandler(delegate
                    {
                        this.CloseModel();
                        ((Main)base.Owner).UpdateLoginStateAndDisplayUser(result);
                    }));

                }
                else
                {
                    this.PhoneLoginFail(msg, isLoginError);
                }

            })));
            thread.IsBackground = true;
            thread.Start();
        }

        
        
        /// <summary>
        /// Shows the limit-tip form over the main form, with a black background image from the
        /// local cache folder stretched to the primary screen's size.
        /// </summary>
        public void LimitLogin()
        {
            LimitUserTipForm limitUserTipForm = new LimitUserTipForm();
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            limitUserTipForm.partLimit.Visible = false;
            limitUserTipForm.paintPanelAll((Image)new Bitmap(Image.FromFile(Constant.LocalCookpath + "purelyblackbackground.jpg"), screen.Width, screen.Height));
            limitUserTipForm.StartPosition = FormStartPosition.Manual;
            limitUserTipForm.ShowInTaskbar = false;
            FormTable mainForm = this.GetMainForm();
            limitUserTipForm.ShowOnAnother(mainForm);
        }

        /// <summary>
        /// 关闭进程
        /// </summary>
        /// <param name="processName"></param>
        private static void KillProcess(object processName)
        {
            // Each process running under the given name is looked at. Any named taskkill is
            // skipped. The others are closed and then killed when the process name is the first
            // listed name, or the requested name matches one of the other three tests. Failures in
            // closing or killing are ignored, so the loop goes on.
            Process[] processesByName = Process.GetProcessesByName(processName.ToStringObject());
            for (int index = 0; index < processesByName.Length; ++index)
            {
                Process process = processesByName[index];
                if (!process.ProcessName.Equals("taskkill"))
                {
                    if (process.ProcessName.Equals("PI.MessageBus"))
                    {
                        try
                        {
                            process.CloseMainWindow();
                            process.Kill();
                        }
                        catch
                        {
                        }
                    }
                    if (processName.ToStringObject().Equals("studycentre"))
                    {
                        try
                        {
                            process.CloseMainWindow();
                            process.Kill();
                        }
                        catch
                        {
                        }
                    }
                    if (processName.ToStringObject().Equals("SK.MessageBus"))
                    {
                        try
                        {
                            process.CloseMainWindow();
                            process.Kill();
                        }
                        catch
                        {
                        }
                    }
                    if (processName.ToStringObject().Contains("PI.ClientUpgradeProtect."))
                    {
                        try
                        {
                            process.CloseMainWindow();
                            process.Kill();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        private void pictureBox7_Click(object sender, EventArgs e)
        {
            this.RefreshCode();
        }

        private void RefreshCode()
        {
            // The picture URL carries the captcha token plus the current Unix time, so each
            // refresh is a new request.
            var str = $"{ConfigurationManager.AppSettings["requestUrl"]}common/check_code.php?token={this.captoken}&_={Common.ClientBaseHandler.GetUnixTime(DateTime.Now)}";
            // The image is requested separately for each mode's picture box, scaled to 224 by 43.
            this.verificationcodeiamge.Image = (Image)WebImageHandler.GetBitmapImage(str, 224, 43);
            this.phonecodeimage.Image = (Image)WebImageHandler.GetBitmapImage(str, 224, 43);
        }

        private void Login_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows a modal message box owned by this form and returns the button the user chose. The
        /// box is disposed once it closes.
        /// </summary>
        public DialogResult ShowAlert(string msg, MessageBoxButtons buttons, string tips = "温馨提示")
        {
            return this.Show(msg, buttons, tips);
        }

        private DialogResult Show(string msg, MessageBoxButtons buttons, string tips)
        {
            using (var box = new MessageBoxEx3(msg, buttons) { Text = tips })
            {
                return box.ShowDialog(this);
            }
        }

        /// <summary>
        /// Enter always goes to EnterDown, whether or not the key is marked handled. Space is
        /// marked handled, which swallows it, only while one of the visible panel's input boxes has
        /// focus. Every other key passes through.
        /// </summary>
        public void OnKeyPress(KeyboardHookLib.HookStruct hookStruct, out bool handle)
        {
            handle = false;
            if ((int)hookStruct.vkCode == (int)Keys.Return)
            {
                this.EnterDown();
            }
            else
            {
                if ((int)hookStruct.vkCode != (int)Keys.Space)
                    return;
                // In password mode, Space is swallowed in the account or password box. It still
                // reaches the picture-code box.
                if (this.PasswordLoginPanel.Visible == true)
                {
                    if (this.passwordphonetextbox.Focused)
                        handle = true;
                    if (!this.password.Focused)
                        return;
                    handle = true;
                }
                else
                {
                    // In phone mode, Space is swallowed in the phone, picture-code and SMS boxes.
                    // If neither panel is visible, nothing happens.
                    if (this.PhonecodeLoginPanel.Visible != true)
                        return;
                    if (this.phonecodephone.Focused)
                        handle = true;
                    if (this.phonecodeimagecode.Focused)
                        handle = true;
                    if (!this.phonecodeText.Focused)
                        return;
                    handle = true;
                }
            }
        }

        private static void SetCursor(object pBox, int position = -1)
        {
            if (pBox.GetType() == typeof(SkinTextBox))
            {
                SkinTextBox p = pBox as SkinTextBox;
            }
            else
            {
                if (!(pBox.GetType() == typeof(TextBox)) && !(pBox.GetType() == typeof(Password)))
                    return;
                TextBox p = pBox as TextBox;
            }
        }

        /// <summary>
        /// Any close except one started by Application.Exit ends the whole process at once with
        /// exit code 0.
        /// </summary>
        private void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.ApplicationExitCall)
                return;
            e.Cancel = false;
            Environment.Exit(0);
        }
        private void Login_Focus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes the keyboard hook. Any exception from the removal is ignored.
        /// </summary>
        private void UninstallHook()
        {
            try
            {
                this._keyboardHook.UnInstall();
            }
            catch (Exception ex)
            {
            }
        }

        private void Login_Deactivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the user-agreement page in the in-app web view.
        /// </summary>
        private void linkAgree_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "https://static.example/other/web-res/download/licence/user-licence.html";
            Base.OpenURLWithWebView(url);
        }

        /// <summary>
        /// 账号密码登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PasswordloginTab_MouseClick(object sender, MouseEventArgs e)
        {
            this.errprTip.Visible = false;
            this.PhoneLoginErrorTip.Visible = false;
            this.passwordloginpasswordpanel.Invalidate();
            this.imageverificationcodePanel.Invalidate();
            this.pictureBox7.BackgroundImage = global::LanleVia.Properties.Resources.phoneiconiamge1;
            this.PhonecodeLoginPanel.Visible = false;
            this.PasswordLoginPanel.Visible = true;
            this.PasswordLoginPanel.Location = this.passwordPanelLoaction;

            this.PasswordLoginPanel.Parent = this;
            this.PasswordLoginPanel.Invalidate();


            this.PhonecodeLoginPanel.Parent = null;
            this.PhonecodeLoginPanel.Invalidate();

        }

        /// <summary>
        /// 手机登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhonecodeLoginTab_MouseClick(object sender, MouseEventArgs e)
        {
            this.errprTip.Visible = false;
            this.PhoneLoginErrorTip.Visible = false;

            this.phonecodephoneBorder.Invalidate();
            this.phonecodeimagecodeBorder.Invalidate();
            this.phonecodecodeBorder.Invalidate();


            this.phonecodesendbutton.Parent = this.phonecodeimagecodePanel;
            this.phonecodesendbutton.Invalidate();
            this.PasswordLoginPanel.Visible = false;
            PhonecodeLoginPanel.Visible = true;
            if (this.passwordPanelLoaction != null)
            {
                panel7Location = this.passwordPanelLoaction;
                this.PhonecodeLoginPanel.Location = panel7Location;
            }


            this.PasswordLoginPanel.Parent = null;
            this.PasswordLoginPanel.Invalidate();
            this.PhonecodeLoginPanel.Parent = this;
            this.PhonecodeLoginPanel.Invalidate();
        }

        /// <summary>
        /// 手机登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinButton2_Click(object sender, EventArgs e)
        {
            // Checks the phone number, a picture code of exactly four characters, and the SMS
            // code, in that order. The first failure is shown in the phone tip.
            if (string.IsNullOrWhiteSpace(this.phonecodephone.Text.Trim()))
            {
                this.PhoneLoginFail("请输入手机号码", true);
                return;
            }
            if (string.IsNullOrWhiteSpace(this.phonecodeimagecode.Text.Trim()))
            {
                this.PhoneLoginFail("请输入图形验证码", true);
                return;
            }
            if (this.phonecodeimagecode.Text.Trim().Length != 4)
            {
                this.PhoneLoginFail("验证码不正确,请刷新后重新输入", true);
                return;
            }
            if (string.IsNullOrWhiteSpace(this.phonecodeText.Text.Trim()))
            {
                this.PhoneLoginFail("请输入短信验证码");
                return;
            }
            // The trimmed phone, picture code and SMS code become the three tuple items that
            // UserPhoneLogin reads.
            this.UserPhoneLogin(new Tuple<string, string, string>(this.phonecodephone.Text.Trim(), this.phonecodeimagecode.Text.Trim(), phonecodeText.Text.Trim()));
        }

        /// <summary>
        /// 验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help page about SMS codes from SkinConfig in the web view.
            Base.OpenURLWithWebView(SkinConfig.SendPhoneCodePicUrl);
        }

        private void phonecodeimage_Click(object sender, EventArgs e)
        {
            this.RefreshCode();
        }

        /// <summary>
        /// 更新手机验证图片
        /// </summary>
        private void PhonecodeimageUpdate()
        {
            this.RefreshCode();
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void phonecodesendbuttonLabel_MouseClick(object sender, MouseEventArgs e)
        {
            // The label is disabled during the 60-second countdown, so clicks in that time send
            // nothing.
            if (this.phonecodesendbuttonLabel.Enabled)
                SendPhoneCode();
        }

        /// <summary>
        /// 请求接口，发送验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void phonecodesendbutton_MouseClick(object sender, MouseEventArgs e)
        {
            // The outer panel uses the same Enabled check as the label, so clicking either one
            // behaves the same.
            if (this.phonecodesendbuttonLabel.Enabled)
                SendPhoneCode();
        }
        /// <summary>
        /// Requests an SMS for the typed phone number. It repeats the phone and picture-code checks
        /// from skinButton2_Click, posts with the captcha token, and on status 0 starts the resend
        /// countdown.
        /// </summary>
        private void SendPhoneCode()
        {
            Common.ClientBaseHandler.HandlerId pHandlerId = Common.ClientBaseHandler.HandlerId.SendPhoneMessage;
            if (string.IsNullOrWhiteSpace(this.phonecodephone.Text.Trim()))
            {
                this.PhoneLoginFail("请输入手机号码", true);
                return;
            }
            if(string.IsNullOrWhiteSpace(this.phonecodeimagecode.Text.Trim()))
            {
                this.PhoneLoginFail("请输入图形验证码", true);
                return;
            }
            if (this.phonecodeimagecode.Text.Trim().Length != 4)
            {
                this.PhoneLoginFail("验证码不正确,请刷新后重新输入", true);
                return;
            }

            // This post runs on the calling UI thread, so the form waits until it returns.
            object obj = Common.ClientBaseHandler.PostSync(pHandlerId, new
            {
                phone = this.phonecodephone.Text.Trim(),
                check_code=this.phonecodeimagecode.Text.Trim()
            }, this.captoken, 0, true);
           // The null-conditional read turns a missing status into null, which is reported as a
           // timeout.
           var status = (int?)((dynamic)obj).status?.Value;
            string message;
            if (status == null)
            {
                message = "网络超时，请稍后再试";
                this.PhoneLoginFail(message);
                return;
            }
            else if(status ==0)
            {
                message = "发送验证码成功";
            }
            else if(status==1)
            {
                message = "当前手机号不存在,请更换手机号码";
            }
            else if(status==2)
            {
                message = "请求过于频繁，请稍后重试";
            }
            else if(status==3)
            {
                message = "当前手机号已被禁用,请更换手机号码";
            }
            else if(status==4)
            {
                message = "验证码错误！请查看后重新输入";
                // Status 4 means a wrong picture code, so a new picture is fetched before the
                // error is shown.
                PhonecodeimageUpdate();
            }
            else
            {
                // Unlisted statuses show the server's message text.
                message=((dynamic)obj).message.Value;
            }

            if (status==0)
            {
                // Starting at 60 with the label disabled, the timer shows the remaining seconds
                // and re-enables sending when it reaches zero.
                this.sendPhoneCountDown = 60;
                this.sendPhoneCodeTimer.Enabled = true;
                this.phonecodesendbuttonLabel.Enabled = false;

                // The send panel moves into the SMS row while the countdown runs.
                this.phonecodesendbutton.Parent = this.phonecodePanel;
                this.phonecodePanel.Invalidate();
                this.phonecodesendbuttonLabel.Text = "60秒后可重试";
                this.phonecodesendbuttonLabel.Width = 108;
                return;
            }
            else
            {
                PhoneLoginFail(message, true);
                return;
            }
        }

        private void LoginNormal_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Enter resubmits only while the visible panel's error tip is showing. In password mode
        /// that calls button1_Click, in phone mode skinButton2_Click. Otherwise Enter from the hook
        /// does nothing here.
        /// </summary>
        private void EnterDown()
        {
            if (this.errprTip.Visible == true && this.PasswordLoginPanel.Visible == true)
            {
                this.button1_Click(new object(), new EventArgs());
                return;
            }
            if (this.PhoneLoginErrorTip.Visible != true || this.PhonecodeLoginPanel.Visible != true)
                return;
            this.skinButton2_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// Enter in the account box moves focus to the password box. The chain continues to the
        /// picture code and then submits.
        /// </summary>
        private void passwordphonetextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() != "\r")
                return;
            this.password.Focus();
        }

        private void password_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() != "\r")
                return;
            this.imageverificationcode.Focus();
        }

        private void imageverificationcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() != "\r")
                return;
            // Both arguments are null, which button1_Click accepts because it reads neither one.
            this.button1_Click((object)null, (EventArgs)null);
        }

        /// <summary>
        /// Phone-mode Enter chain: phone box, then picture-code box, then SMS box, then submit.
        /// </summary>
        private void phonecodephone_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() != "\r")
                return;
            this.phonecodeimagecode.Focus();
        }

        private void phonecodeimagecode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() != "\r")
                return;
            this.phonecodeText.Focus();
        }

        private void phonecodeText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() != "\r")
                return;
            this.skinButton2_Click((object)null, (EventArgs)null);
        }

        /// <summary>
        /// Disposes the designer's component container, when one exists, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox logoPicture;
        private System.Windows.Forms.Panel PasswordLoginPanel;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Panel PasswordLoginBottomPanel;
        private CCWin.SkinControl.SkinCheckBox checkBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label errprTip;
        private CCWin.SkinControl.SkinButton button1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkAgree;
        private System.Windows.Forms.Panel PhonecodeLoginPanel;
        private System.Windows.Forms.Panel panel7;
        private CCWin.SkinControl.SkinButton skinButton2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private LanleVia.Controls.LoginTab PasswordloginTab;
        private LanleVia.Controls.LoginTab PhonecodeLoginTab;
        private System.Windows.Forms.Label PhoneLoginErrorTip;
        private System.Windows.Forms.Panel passwordphoneBorder;
        private System.Windows.Forms.Panel passwordtextboxpanel;
        private System.Windows.Forms.PictureBox phoneiconiamge;
        private System.Windows.Forms.TextBox passwordphonetextbox;
        private System.Windows.Forms.Panel passwordloginpasswordBorder;
        private System.Windows.Forms.Panel passwordloginpasswordpanel;
        private LanleVia.Common.SafeTextBox password;
        private System.Windows.Forms.PictureBox passwordiconiamge;
        private System.Windows.Forms.Panel imageverificationcodeBorder;
        private System.Windows.Forms.Panel imageverificationcodePanel;
        private System.Windows.Forms.PictureBox verificationcodeiamge;
        private System.Windows.Forms.TextBox imageverificationcode;
        private System.Windows.Forms.Panel phonecodephoneBorder;
        private System.Windows.Forms.Panel phonecodetextboxpanel;
        private System.Windows.Forms.TextBox phonecodephone;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel phonecodeimagecodeBorderPanel;
        private System.Windows.Forms.PictureBox phonecodeimage;
        private System.Windows.Forms.Panel phonecodeimagecodeBorder;
        private System.Windows.Forms.Panel phonecodeimagecodePanel;
        private System.Windows.Forms.TextBox phonecodeimagecode;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel phonecodecodeBorder;
        private System.Windows.Forms.Panel phonecodePanel;
        private System.Windows.Forms.TextBox phonecodeText;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel phonecodesendbuttonBorder;
        private System.Windows.Forms.Panel phonecodesendbutton;
        private System.Windows.Forms.Label phonecodesendbuttonLabel;

        /// <summary>
        /// Builds the form's control tree. There are two panels of the same size with three
        /// 89-pixel input rows each, at offsets 0, 100 and 200, plus a bottom panel docked at the
        /// bottom of each. The tabs, the logo, the registration image and the phone error tip sit
        /// directly on the form. It wires the click, key, focus and paint handlers used above. The
        /// send-code panel starts inside its own border in the phone bottom panel, and the focus
        /// and countdown handlers later move it between rows. The password tab reads its image from
        /// a file under the startup folder while the form is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.logoPicture = new System.Windows.Forms.PictureBox();
            this.PasswordLoginPanel = new System.Windows.Forms.Panel();
            this.passwordtextboxpanel = new System.Windows.Forms.Panel();
            this.passwordphoneBorder = new System.Windows.Forms.Panel();
            this.phoneiconiamge = new System.Windows.Forms.PictureBox();
            this.passwordphonetextbox = new System.Windows.Forms.TextBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.passwordloginpasswordBorder = new System.Windows.Forms.Panel();
            this.passwordloginpasswordpanel = new System.Windows.Forms.Panel();
            this.password = new Common.SafeTextBox();
            this.passwordiconiamge = new System.Windows.Forms.PictureBox();
            this.imageverificationcodeBorder = new System.Windows.Forms.Panel();
            this.imageverificationcodePanel = new System.Windows.Forms.Panel();
            this.verificationcodeiamge = new System.Windows.Forms.PictureBox();
            this.imageverificationcode = new System.Windows.Forms.TextBox();
            this.checkBox1 = new CCWin.SkinControl.SkinCheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.errprTip = new System.Windows.Forms.Label();
            this.PasswordLoginBottomPanel = new System.Windows.Forms.Panel();
            this.button1 = new CCWin.SkinControl.SkinButton();
            this.label3 = new System.Windows.Forms.Label();
            this.linkAgree = new System.Windows.Forms.LinkLabel();
            this.PhonecodeLoginPanel = new System.Windows.Forms.Panel();
            this.phonecodephoneBorder = new System.Windows.Forms.Panel();
            this.phonecodetextboxpanel = new System.Windows.Forms.Panel();
            this.phonecodephone = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.phonecodeimagecodeBorderPanel = new System.Windows.Forms.Panel();
            this.phonecodeimage = new System.Windows.Forms.PictureBox();
            this.phonecodeimagecodeBorder = new System.Windows.Forms.Panel();
            this.phonecodeimagecodePanel = new System.Windows.Forms.Panel();
            this.phonecodeimagecode = new System.Windows.Forms.TextBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.phonecodecodeBorder = new System.Windows.Forms.Panel();
            this.phonecodePanel = new System.Windows.Forms.Panel();
            this.phonecodeText = new System.Windows.Forms.TextBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.PhonecodeLoginBottomPanel = new System.Windows.Forms.Panel();
            this.phonecodesendbuttonBorder = new System.Windows.Forms.Panel();
            this.phonecodesendbutton = new System.Windows.Forms.Panel();
            this.phonecodesendbuttonLabel = new System.Windows.Forms.Label();
            this.skinButton2 = new CCWin.SkinControl.SkinButton();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.PasswordloginTab = new LanleVia.Controls.LoginTab();
            this.PhonecodeLoginTab = new LanleVia.Controls.LoginTab();
            this.PhoneLoginErrorTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            this.PasswordLoginPanel.SuspendLayout();
            this.passwordtextboxpanel.SuspendLayout();
            this.passwordphoneBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneiconiamge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.passwordloginpasswordBorder.SuspendLayout();
            this.passwordloginpasswordpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordiconiamge)).BeginInit();
            this.imageverificationcodeBorder.SuspendLayout();
            this.imageverificationcodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verificationcodeiamge)).BeginInit();
            this.PasswordLoginBottomPanel.SuspendLayout();
            this.PhonecodeLoginPanel.SuspendLayout();
            this.phonecodephoneBorder.SuspendLayout();
            this.phonecodetextboxpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.phonecodeimagecodeBorderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phonecodeimage)).BeginInit();
            this.phonecodeimagecodeBorder.SuspendLayout();
            this.phonecodeimagecodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.phonecodecodeBorder.SuspendLayout();
            this.phonecodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.PhonecodeLoginBottomPanel.SuspendLayout();
            this.phonecodesendbuttonBorder.SuspendLayout();
            this.phonecodesendbutton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::LanleVia.Properties.Resources.registeraccount;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(1313, 969);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(185, 62);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "GeneralSkinElement/registeraccount";
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // logoPicture
            // 
            this.logoPicture.BackColor = System.Drawing.Color.Transparent;
            this.logoPicture.BackgroundImage = global::LanleVia.Properties.Resources.ololin;
            this.logoPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.logoPicture.Location = new System.Drawing.Point(769, 516);
            this.logoPicture.Name = "logoPicture";
            this.logoPicture.Size = new System.Drawing.Size(300, 293);
            this.logoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.logoPicture.TabIndex = 9;
            this.logoPicture.TabStop = false;
            this.logoPicture.Tag = "GeneralSkinElement/ololin";
            // 
            // PasswordLoginPanel
            // 
            this.PasswordLoginPanel.Controls.Add(this.passwordtextboxpanel);
            this.PasswordLoginPanel.Controls.Add(this.pictureBox5);
            this.PasswordLoginPanel.Controls.Add(this.passwordloginpasswordBorder);
            this.PasswordLoginPanel.Controls.Add(this.imageverificationcodeBorder);
            this.PasswordLoginPanel.Controls.Add(this.checkBox1);
            this.PasswordLoginPanel.Controls.Add(this.linkLabel1);
            this.PasswordLoginPanel.Controls.Add(this.errprTip);
            this.PasswordLoginPanel.Controls.Add(this.PasswordLoginBottomPanel);
            this.PasswordLoginPanel.Location = new System.Drawing.Point(255, 342);
            this.PasswordLoginPanel.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.PasswordLoginPanel.Name = "PasswordLoginPanel";
            this.PasswordLoginPanel.Size = new System.Drawing.Size(511, 1205);
            this.PasswordLoginPanel.TabIndex = 15;
            this.PasswordLoginPanel.Tag = "Control/panel_Bangpanded";
            // 
            // passwordtextboxpanel
            // 
            this.passwordtextboxpanel.Controls.Add(this.passwordphoneBorder);
            this.passwordtextboxpanel.Location = new System.Drawing.Point(0, 0);
            this.passwordtextboxpanel.Margin = new System.Windows.Forms.Padding(0);
            this.passwordtextboxpanel.Name = "passwordtextboxpanel";
            this.passwordtextboxpanel.Size = new System.Drawing.Size(511, 89);
            this.passwordtextboxpanel.TabIndex = 35;
            this.passwordtextboxpanel.Tag = "Control/textpanel_Bangpanded";
            // 
            // passwordphoneBorder
            // 
            this.passwordphoneBorder.Controls.Add(this.phoneiconiamge);
            this.passwordphoneBorder.Controls.Add(this.passwordphonetextbox);
            this.passwordphoneBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.passwordphoneBorder.Location = new System.Drawing.Point(0, 0);
            this.passwordphoneBorder.Name = "passwordphoneBorder";
            this.passwordphoneBorder.Size = new System.Drawing.Size(511, 89);
            this.passwordphoneBorder.TabIndex = 15;
            this.passwordphoneBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.passwordphoneBorder_Paint);
            // 
            // phoneiconiamge
            // 
            this.phoneiconiamge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.phoneiconiamge.Image = global::LanleVia.Properties.Resources.phoneiconiamge;
            this.phoneiconiamge.Location = new System.Drawing.Point(12, 15);
            this.phoneiconiamge.Name = "phoneiconiamge";
            this.phoneiconiamge.Size = new System.Drawing.Size(59, 59);
            this.phoneiconiamge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.phoneiconiamge.TabIndex = 21;
            this.phoneiconiamge.TabStop = false;
            this.phoneiconiamge.Tag = "Control/PictureBoxSkin_Bangphoneticon";
            // 
            // passwordphonetextbox
            // 
            this.passwordphonetextbox.BackColor = System.Drawing.Color.White;
            this.passwordphonetextbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.passwordphonetextbox.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.passwordphonetextbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.passwordphonetextbox.Location = new System.Drawing.Point(94, 31);
            this.passwordphonetextbox.MaxLength = 400;
            this.passwordphonetextbox.Name = "passwordphonetextbox";
            this.passwordphonetextbox.PasswordChar = '\0';
            this.passwordphonetextbox.Size = new System.Drawing.Size(387, 27);
            this.passwordphonetextbox.TabIndex = 2;
            this.passwordphonetextbox.Tag = "Control/textpannel_Bangpandwenan";
            this.passwordphonetextbox.Text = "请输入手机号码";
            this.passwordphonetextbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.passwordphonetextbox_KeyPress);
            this.passwordphonetextbox.TextChanged += new System.EventHandler(this.passwordphonetextbox_TextChanged);
            this.passwordphonetextbox.GotFocus += new System.EventHandler(this.Passwordphonetextbox_GotFocus);
            this.passwordphonetextbox.LostFocus += new System.EventHandler(this.Passwordphonetextbox_LostFocus);
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.pictureBox5.Location = new System.Drawing.Point(0, 200);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(511, 1);
            this.pictureBox5.TabIndex = 34;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Tag = "Control/HorizoLine_Bangline";
            // 
            // passwordloginpasswordBorder
            // 
            this.passwordloginpasswordBorder.Controls.Add(this.passwordloginpasswordpanel);
            this.passwordloginpasswordBorder.Location = new System.Drawing.Point(0, 100);
            this.passwordloginpasswordBorder.Name = "passwordloginpasswordBorder";
            this.passwordloginpasswordBorder.Size = new System.Drawing.Size(511, 89);
            this.passwordloginpasswordBorder.TabIndex = 15;
            this.passwordloginpasswordBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.passwordloginpasswordBorder_Paint);
            // 
            // passwordloginpasswordpanel
            // 
            this.passwordloginpasswordpanel.Controls.Add(this.password);
            this.passwordloginpasswordpanel.Controls.Add(this.passwordiconiamge);
            this.passwordloginpasswordpanel.Location = new System.Drawing.Point(0, 0);
            this.passwordloginpasswordpanel.Margin = new System.Windows.Forms.Padding(0);
            this.passwordloginpasswordpanel.Name = "passwordloginpasswordpanel";
            this.passwordloginpasswordpanel.Size = new System.Drawing.Size(511, 91);
            this.passwordloginpasswordpanel.TabIndex = 36;
            this.passwordloginpasswordpanel.Tag = "textpanel_Bangpanded";
            // 
            // password
            // 
            this.password.BackColor = System.Drawing.Color.White;
            this.password.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.password.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.password.Location = new System.Drawing.Point(93, 32);
            this.password.MaxLength = 400;
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(388, 27);
            this.password.TabIndex = 3;
            this.password.Tag = "Control/textpannel_Bangpandwenan";
            this.password.Text = "请输入登录密码";
            this.password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.password_KeyPress);
            this.password.GotFocus += new System.EventHandler(this.Password_GotFocus);
            this.password.LostFocus += new System.EventHandler(this.Password_LostFocus);
            // 
            // passwordiconiamge
            // 
            this.passwordiconiamge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.passwordiconiamge.Image = global::LanleVia.Properties.Resources.passwordicon;
            this.passwordiconiamge.Location = new System.Drawing.Point(7, 15);
            this.passwordiconiamge.Name = "passwordiconiamge";
            this.passwordiconiamge.Size = new System.Drawing.Size(72, 60);
            this.passwordiconiamge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.passwordiconiamge.TabIndex = 22;
            this.passwordiconiamge.TabStop = false;
            this.passwordiconiamge.Tag = "Control/PictureBoxSkin_Bangpasswordicon";
            // 
            // imageverificationcodeBorder
            // 
            this.imageverificationcodeBorder.Controls.Add(this.imageverificationcodePanel);
            this.imageverificationcodeBorder.Location = new System.Drawing.Point(0, 200);
            this.imageverificationcodeBorder.Name = "imageverificationcodeBorder";
            this.imageverificationcodeBorder.Size = new System.Drawing.Size(511, 89);
            this.imageverificationcodeBorder.TabIndex = 15;
            this.imageverificationcodeBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.imageverificationcodeBorder_Paint);
            // 
            // imageverificationcodePanel
            // 
            this.imageverificationcodePanel.BackColor = System.Drawing.SystemColors.Window;
            this.imageverificationcodePanel.Controls.Add(this.verificationcodeiamge);
            this.imageverificationcodePanel.Controls.Add(this.imageverificationcode);
            this.imageverificationcodePanel.Location = new System.Drawing.Point(0, 0);
            this.imageverificationcodePanel.Margin = new System.Windows.Forms.Padding(0);
            this.imageverificationcodePanel.Name = "imageverificationcodePanel";
            this.imageverificationcodePanel.Size = new System.Drawing.Size(511, 91);
            this.imageverificationcodePanel.TabIndex = 41;
            this.imageverificationcodePanel.Tag = "Control/textpanel_Bangpanded";
            // 
            // verificationcodeiamge
            // 
            this.verificationcodeiamge.Image = global::LanleVia.Properties.Resources.shuaxinmum;
            this.verificationcodeiamge.Location = new System.Drawing.Point(388, 15);
            this.verificationcodeiamge.Name = "verificationcodeiamge";
            this.verificationcodeiamge.Size = new System.Drawing.Size(97, 57);
            this.verificationcodeiamge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.verificationcodeiamge.TabIndex = 23;
            this.verificationcodeiamge.TabStop = false;
            this.verificationcodeiamge.Tag = "Control/RenewPictureBox_Bangshuaxinmum";
            this.verificationcodeiamge.Click += new System.EventHandler(this.pictureBox7_Click);
            // 
            // imageverificationcode
            // 
            this.imageverificationcode.BackColor = System.Drawing.Color.White;
            this.imageverificationcode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.imageverificationcode.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.imageverificationcode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.imageverificationcode.Location = new System.Drawing.Point(93, 32);
            this.imageverificationcode.MaxLength = 400;
            this.imageverificationcode.Name = "imageverificationcode";
            this.imageverificationcode.PasswordChar = '*';
            this.imageverificationcode.Size = new System.Drawing.Size(282, 27);
            this.imageverificationcode.TabIndex = 4;
            this.imageverificationcode.Tag = "Control/textpannel_Bangpandwenan";
            this.imageverificationcode.Text = "请输入图形验证码";
            this.imageverificationcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.imageverificationcode_KeyPress);
            this.imageverificationcode.GotFocus += new System.EventHandler(this.Imageverificationcode_GotFocus);
            this.imageverificationcode.LostFocus += new System.EventHandler(this.Imageverificationcode_LostFocus);
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.DefaultCheckBoxColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.checkBox1.Font = new System.Drawing.Font("宋体", 12F);
            this.checkBox1.Location = new System.Drawing.Point(8, 324);
            this.checkBox1.MarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(212)))), ((int)(((byte)(13)))));
            this.checkBox1.MarkIconLocation = new System.Drawing.Size(0, 1);
            this.checkBox1.MarkIconSize = new System.Drawing.Size(20, 20);
            this.checkBox1.MarkStyle = CCWin.SkinControl.SkinCheckBox.MarkStyleEnum.CheckIcon;
            this.checkBox1.MaximumSize = new System.Drawing.Size(22, 22);
            this.checkBox1.MinimumSize = new System.Drawing.Size(16, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(22, 22);
            this.checkBox1.SkinCheckBoxAlignment = CCWin.SkinControl.SkinCheckBox.SkinCheckBoxAlignmentStyle.LeftAlignment;
            this.checkBox1.TabIndex = 34;
            this.checkBox1.Tag = "Control/CheckBoxskin_Bangpancheckedan";
            this.checkBox1.Text = null;
            this.checkBox1.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.linkLabel1.Location = new System.Drawing.Point(416, 142);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(88, 30);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Tag = "PurpleFont/zhucepKMI";
            this.linkLabel1.Text = "忘记密码";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // errprTip
            // 
            this.errprTip.BackColor = System.Drawing.Color.Transparent;
            this.errprTip.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.errprTip.Location = new System.Drawing.Point(0, 293);
            this.errprTip.Name = "errprTip";
            this.errprTip.Size = new System.Drawing.Size(505, 31);
            this.errprTip.TabIndex = 22;
            this.errprTip.Tag = "Label/Bangzhenmwnaan";
            this.errprTip.Text = "请输入手机号码";
            this.errprTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errprTip.Visible = false;
            // 
            // PasswordLoginBottomPanel
            // 
            this.PasswordLoginBottomPanel.Controls.Add(this.button1);
            this.PasswordLoginBottomPanel.Controls.Add(this.label3);
            this.PasswordLoginBottomPanel.Controls.Add(this.linkAgree);
            this.PasswordLoginBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PasswordLoginBottomPanel.Location = new System.Drawing.Point(0, 855);
            this.PasswordLoginBottomPanel.Name = "PasswordLoginBottomPanel";
            this.PasswordLoginBottomPanel.Size = new System.Drawing.Size(511, 350);
            this.PasswordLoginBottomPanel.TabIndex = 37;
            this.PasswordLoginBottomPanel.Tag = "Control/BottomPanel_Bangpmian";
            // 
            // button1
            // 
            this.button1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(195)))), ((int)(((byte)(28)))));
            this.button1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(142)))), ((int)(((byte)(25)))));
            this.button1.ConerRadius = 5;
            this.button1.CustomizableEdges = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.DownBack = global::LanleVia.Properties.Resources.btn_down;
            this.button1.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.IsDrawFocusRectangle = false;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.button1.MouseBack = global::LanleVia.Properties.Resources.btn_hover;
            this.button1.Name = "button1";
            this.button1.NormlBack = global::LanleVia.Properties.Resources.btn_normal;
            this.button1.Size = new System.Drawing.Size(511, 60);
            this.button1.TabIndex = 5;
            this.button1.Tag = "Control/Button_Bangsignbutton";
            this.button1.Text = "登 录";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label3.Location = new System.Drawing.Point(286, 308);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(158, 30);
            this.label3.TabIndex = 32;
            this.label3.Tag = "Label/Bangziweiannaan";
            this.label3.Text = "登录即代表阅读并同意";
            // 
            // linkAgree
            // 
            this.linkAgree.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.linkAgree.AutoSize = true;
            this.linkAgree.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.linkAgree.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(97)))), ((int)(((byte)(194)))));
            this.linkAgree.Location = new System.Drawing.Point(447, 308);
            this.linkAgree.Name = "linkAgree";
            this.linkAgree.Size = new System.Drawing.Size(62, 30);
            this.linkAgree.TabIndex = 31;
            this.linkAgree.TabStop = true;
            this.linkAgree.Text = "用户协议";
            this.linkAgree.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAgree_LinkClicked);
            // 
            // PhonecodeLoginPanel
            // 
            this.PhonecodeLoginPanel.Controls.Add(this.phonecodephoneBorder);
            this.PhonecodeLoginPanel.Controls.Add(this.phonecodeimagecodeBorderPanel);
            this.PhonecodeLoginPanel.Controls.Add(this.phonecodecodeBorder);
            this.PhonecodeLoginPanel.Controls.Add(this.PhonecodeLoginBottomPanel);
            this.PhonecodeLoginPanel.Controls.Add(this.label5);
            this.PhonecodeLoginPanel.Controls.Add(this.linkLabel5);
            this.PhonecodeLoginPanel.Location = new System.Drawing.Point(764, 333);
            this.PhonecodeLoginPanel.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.PhonecodeLoginPanel.Name = "PhonecodeLoginPanel";
            this.PhonecodeLoginPanel.Size = new System.Drawing.Size(511, 1209);
            this.PhonecodeLoginPanel.TabIndex = 52;
            this.PhonecodeLoginPanel.Tag = "Control/panel_Bangpanded";
            // 
            // phonecodephoneBorder
            // 
            this.phonecodephoneBorder.Controls.Add(this.phonecodetextboxpanel);
            this.phonecodephoneBorder.Location = new System.Drawing.Point(0, 0);
            this.phonecodephoneBorder.Name = "phonecodephoneBorder";
            this.phonecodephoneBorder.Size = new System.Drawing.Size(511, 89);
            this.phonecodephoneBorder.TabIndex = 16;
            this.phonecodephoneBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.phonecodephoneBorder_Paint);
            // 
            // phonecodetextboxpanel
            // 
            this.phonecodetextboxpanel.AutoSize = true;
            this.phonecodetextboxpanel.Controls.Add(this.phonecodephone);
            this.phonecodetextboxpanel.Controls.Add(this.pictureBox2);
            this.phonecodetextboxpanel.Location = new System.Drawing.Point(0, 0);
            this.phonecodetextboxpanel.Margin = new System.Windows.Forms.Padding(0);
            this.phonecodetextboxpanel.Name = "phonecodetextboxpanel";
            this.phonecodetextboxpanel.Size = new System.Drawing.Size(511, 89);
            this.phonecodetextboxpanel.TabIndex = 59;
            this.phonecodetextboxpanel.Tag = "Control/textpanel_Bangpanded";
            // 
            // phonecodephone
            // 
            this.phonecodephone.BackColor = System.Drawing.Color.White;
            this.phonecodephone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.phonecodephone.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.phonecodephone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.phonecodephone.Location = new System.Drawing.Point(92, 31);
            this.phonecodephone.MaxLength = 400;
            this.phonecodephone.Name = "phonecodephone";
            this.phonecodephone.PasswordChar = '\0';
            this.phonecodephone.Size = new System.Drawing.Size(389, 27);
            this.phonecodephone.TabIndex = 13;
            this.phonecodephone.Tag = "Control/textpannel_Bangpandwenan";
            this.phonecodephone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.phonecodephone_KeyPress);
            this.phonecodephone.GotFocus += new System.EventHandler(this.Phonecodephone_GotFocus);
            this.phonecodephone.LostFocus += new System.EventHandler(this.Phonecodephone_LostFocus);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.pictureBox2.Image = global::LanleVia.Properties.Resources.phoneiconiamge;
            this.pictureBox2.Location = new System.Drawing.Point(11, 16);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(59, 59);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 24;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Tag = "Control/PictureBoxSkin_Bangphoneticon";
            // 
            // phonecodeimagecodeBorderPanel
            // 
            this.phonecodeimagecodeBorderPanel.Controls.Add(this.phonecodeimage);
            this.phonecodeimagecodeBorderPanel.Controls.Add(this.phonecodeimagecodeBorder);
            this.phonecodeimagecodeBorderPanel.Location = new System.Drawing.Point(0, 100);
            this.phonecodeimagecodeBorderPanel.Name = "phonecodeimagecodeBorderPanel";
            this.phonecodeimagecodeBorderPanel.Size = new System.Drawing.Size(511, 89);
            this.phonecodeimagecodeBorderPanel.TabIndex = 16;
            this.phonecodeimagecodeBorderPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.phonecodeimagecodeBorderPanel_Paint);
            // 
            // phonecodeimage
            // 
            this.phonecodeimage.Image = global::LanleVia.Properties.Resources.shuaxinmum;
            this.phonecodeimage.Location = new System.Drawing.Point(384, 15);
            this.phonecodeimage.Name = "phonecodeimage";
            this.phonecodeimage.Size = new System.Drawing.Size(101, 57);
            this.phonecodeimage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.phonecodeimage.TabIndex = 23;
            this.phonecodeimage.TabStop = false;
            this.phonecodeimage.Tag = "Control/RenewPictureBox_Bangshuaxinmum";
            this.phonecodeimage.Click += new System.EventHandler(this.phonecodeimage_Click);
            // 
            // phonecodeimagecodeBorder
            // 
            this.phonecodeimagecodeBorder.Controls.Add(this.phonecodeimagecodePanel);
            this.phonecodeimagecodeBorder.Location = new System.Drawing.Point(0, 3);
            this.phonecodeimagecodeBorder.Margin = new System.Windows.Forms.Padding(0);
            this.phonecodeimagecodeBorder.Name = "phonecodeimagecodeBorder";
            this.phonecodeimagecodeBorder.Size = new System.Drawing.Size(511, 91);
            this.phonecodeimagecodeBorder.TabIndex = 118;
            this.phonecodeimagecodeBorder.Tag = "Control/textpanel_Bangpanded";
            // 
            // phonecodeimagecodePanel
            // 
            this.phonecodeimagecodePanel.Controls.Add(this.phonecodeimagecode);
            this.phonecodeimagecodePanel.Controls.Add(this.pictureBox3);
            this.phonecodeimagecodePanel.Location = new System.Drawing.Point(0, 0);
            this.phonecodeimagecodePanel.Margin = new System.Windows.Forms.Padding(0);
            this.phonecodeimagecodePanel.Name = "phonecodeimagecodePanel";
            this.phonecodeimagecodePanel.Size = new System.Drawing.Size(511, 89);
            this.phonecodeimagecodePanel.TabIndex = 64;
            this.phonecodeimagecodePanel.Tag = "Control/textpanel_Bangpanded";
            // 
            // phonecodeimagecode
            // 
            this.phonecodeimagecode.BackColor = System.Drawing.Color.White;
            this.phonecodeimagecode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.phonecodeimagecode.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.phonecodeimagecode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.phonecodeimagecode.Location = new System.Drawing.Point(92, 32);
            this.phonecodeimagecode.MaxLength = 400;
            this.phonecodeimagecode.Name = "phonecodeimagecode";
            this.phonecodeimagecode.PasswordChar = '*';
            this.phonecodeimagecode.Size = new System.Drawing.Size(298, 27);
            this.phonecodeimagecode.TabIndex = 14;
            this.phonecodeimagecode.Tag = "Control/textpannel_Bangpandwenan";
            this.phonecodeimagecode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.phonecodeimagecode_KeyPress);
            this.phonecodeimagecode.GotFocus += new System.EventHandler(this.Phonecodeimagecode_GotFocus);
            this.phonecodeimagecode.LostFocus += new System.EventHandler(this.Phonecodeimagecode_LostFocus);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.pictureBox3.Image = global::LanleVia.Properties.Resources.passwordicon;
            this.pictureBox3.Location = new System.Drawing.Point(7, 16);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(72, 60);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 25;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Tag = "Control/PictureBoxSkin_Bangpasswordicon";
            // 
            // phonecodecodeBorder
            // 
            this.phonecodecodeBorder.Controls.Add(this.phonecodePanel);
            this.phonecodecodeBorder.Location = new System.Drawing.Point(0, 200);
            this.phonecodecodeBorder.Name = "phonecodecodeBorder";
            this.phonecodecodeBorder.Size = new System.Drawing.Size(511, 89);
            this.phonecodecodeBorder.TabIndex = 16;
            this.phonecodecodeBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.phonecodecodeBorder_Paint);
            // 
            // phonecodePanel
            // 
            this.phonecodePanel.Controls.Add(this.phonecodeText);
            this.phonecodePanel.Controls.Add(this.pictureBox4);
            this.phonecodePanel.Location = new System.Drawing.Point(0, 0);
            this.phonecodePanel.Margin = new System.Windows.Forms.Padding(0);
            this.phonecodePanel.Name = "phonecodePanel";
            this.phonecodePanel.Size = new System.Drawing.Size(511, 89);
            this.phonecodePanel.TabIndex = 70;
            this.phonecodePanel.Tag = "Control/textpanel_Bangpanded";
            // 
            // phonecodeText
            // 
            this.phonecodeText.BackColor = System.Drawing.Color.White;
            this.phonecodeText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.phonecodeText.Font = new System.Drawing.Font("微软雅黑", 16.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.phonecodeText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.phonecodeText.Location = new System.Drawing.Point(92, 32);
            this.phonecodeText.MaxLength = 400;
            this.phonecodeText.Name = "phonecodeText";
            this.phonecodeText.PasswordChar = '*';
            this.phonecodeText.Size = new System.Drawing.Size(272, 30);
            this.phonecodeText.TabIndex = 20;
            this.phonecodeText.Tag = "Control/textpannel_Bangpandwenan";
            this.phonecodeText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.phonecodeText_KeyPress);
            this.phonecodeText.GotFocus += new System.EventHandler(this.PhonecodeText_GotFocus);
            this.phonecodeText.LostFocus += new System.EventHandler(this.PhonecodeText_LostFocus);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.pictureBox4.Image = global::LanleVia.Properties.Resources.sendphonecode;
            this.pictureBox4.Location = new System.Drawing.Point(7, 16);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(72, 60);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 26;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Tag = "Control/PictureBoxSkin_Bangsendphonecode";
            // 
            // PhonecodeLoginBottomPanel
            // 
            this.PhonecodeLoginBottomPanel.Controls.Add(this.phonecodesendbuttonBorder);
            this.PhonecodeLoginBottomPanel.Controls.Add(this.skinButton2);
            this.PhonecodeLoginBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PhonecodeLoginBottomPanel.Location = new System.Drawing.Point(0, 859);
            this.PhonecodeLoginBottomPanel.Name = "PhonecodeLoginBottomPanel";
            this.PhonecodeLoginBottomPanel.Size = new System.Drawing.Size(511, 350);
            this.PhonecodeLoginBottomPanel.TabIndex = 64;
            this.PhonecodeLoginBottomPanel.Tag = "Control/BottomPanel_Bangpmian";
            // 
            // phonecodesendbuttonBorder
            // 
            this.phonecodesendbuttonBorder.BackColor = System.Drawing.SystemColors.Window;
            this.phonecodesendbuttonBorder.Controls.Add(this.phonecodesendbutton);
            this.phonecodesendbuttonBorder.Location = new System.Drawing.Point(0, 1);
            this.phonecodesendbuttonBorder.Name = "phonecodesendbuttonBorder";
            this.phonecodesendbuttonBorder.Size = new System.Drawing.Size(512, 89);
            this.phonecodesendbuttonBorder.TabIndex = 109;
            this.phonecodesendbuttonBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.phonecodesendbuttonBorder_Paint);
            // 
            // phonecodesendbutton
            // 
            this.phonecodesendbutton.Controls.Add(this.phonecodesendbuttonLabel);
            this.phonecodesendbutton.Location = new System.Drawing.Point(384, 17);
            this.phonecodesendbutton.Name = "phonecodesendbutton";
            this.phonecodesendbutton.Size = new System.Drawing.Size(108, 55);
            this.phonecodesendbutton.TabIndex = 110;
            this.phonecodesendbutton.Tag = "Control/textpanel_Bangpanded";
            // 
            // phonecodesendbuttonLabel
            // 
            this.phonecodesendbuttonLabel.BackColor = System.Drawing.Color.Transparent;
            this.phonecodesendbuttonLabel.BackgroundImage = global::LanleVia.Properties.Resources.sendphonecodecircle;
            this.phonecodesendbuttonLabel.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.phonecodesendbuttonLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(83)))), ((int)(((byte)(196)))));
            this.phonecodesendbuttonLabel.Location = new System.Drawing.Point(26, 10);
            this.phonecodesendbuttonLabel.Name = "phonecodesendbuttonLabel";
            this.phonecodesendbuttonLabel.Size = new System.Drawing.Size(55, 33);
            this.phonecodesendbuttonLabel.TabIndex = 12;
            this.phonecodesendbuttonLabel.Tag = "Label/sendtixinphonecodeanniu_maibianhong";
            this.phonecodesendbuttonLabel.Text = "发送验证码";
            this.phonecodesendbuttonLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.phonecodesendbuttonLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.phonecodesendbuttonLabel_MouseClick);
            // 
            // skinButton2
            // 
            this.skinButton2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(195)))), ((int)(((byte)(28)))));
            this.skinButton2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(142)))), ((int)(((byte)(25)))));
            this.skinButton2.ConerRadius = 5;
            this.skinButton2.CustomizableEdges = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.skinButton2.DownBack = global::LanleVia.Properties.Resources.btn_down;
            this.skinButton2.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.skinButton2.ForeColor = System.Drawing.Color.White;
            this.skinButton2.IsDrawFocusRectangle = false;
            this.skinButton2.Location = new System.Drawing.Point(0, 0);
            this.skinButton2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.skinButton2.MouseBack = global::LanleVia.Properties.Resources.btn_hover;
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.NormlBack = global::LanleVia.Properties.Resources.btn_normal;
            this.skinButton2.Size = new System.Drawing.Size(511, 60);
            this.skinButton2.TabIndex = 13;
            this.skinButton2.Tag = "Control/Button_Bangsignbutton";
            this.skinButton2.Text = "登 录";
            this.skinButton2.UseVisualStyleBackColor = false;
            this.skinButton2.Click += new System.EventHandler(this.skinButton2_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.Location = new System.Drawing.Point(0, 310);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(158, 30);
            this.label5.TabIndex = 27;
            this.label5.Tag = "Label/Bangziweiannaan";
            this.label5.Text = "登录即代表阅读并同意";
            // 
            // linkLabel5
            // 
            this.linkLabel5.AutoSize = true;
            this.linkLabel5.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.linkLabel5.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(97)))), ((int)(((byte)(194)))));
            this.linkLabel5.Location = new System.Drawing.Point(416, 313);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size(88, 30);
            this.linkLabel5.TabIndex = 41;
            this.linkLabel5.TabStop = true;
            this.linkLabel5.Tag = "PurpleFont/zhucepKMI";
            this.linkLabel5.Text = "验证码？";
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // PasswordloginTab
            // 
            this.PasswordloginTab.ImageToCenter = System.Drawing.Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "ClientSkins", "Default", "Images", "Control", "Bujsah" +
        "utuu_Bangmima.png"));
            this.PasswordloginTab.IsDrawBorderIfSelect = true;
            this.PasswordloginTab.Location = new System.Drawing.Point(255, 219);
            this.PasswordloginTab.Margin = new System.Windows.Forms.Padding(0);
            this.PasswordloginTab.Name = "PasswordloginTab";
            this.PasswordloginTab.Size = new System.Drawing.Size(511, 118);
            this.PasswordloginTab.TabIndex = 7;
            this.PasswordloginTab.Tag = "Control/loginTabControl_Bangtuuubuyishutuu";
            this.PasswordloginTab.TabSelectBottomHeight = 2;
            this.PasswordloginTab.TabSelectBottomWidth = 140;
            this.PasswordloginTab.Text = "账号密码登录";
            this.PasswordloginTab.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PasswordloginTab_MouseClick);
            // 
            // PhonecodeLoginTab
            // 
            this.PhonecodeLoginTab.ImageToCenter = null;
            this.PhonecodeLoginTab.IsDrawBorderIfSelect = false;
            this.PhonecodeLoginTab.Location = new System.Drawing.Point(764, 216);
            this.PhonecodeLoginTab.Margin = new System.Windows.Forms.Padding(0);
            this.PhonecodeLoginTab.Name = "PhonecodeLoginTab";
            this.PhonecodeLoginTab.Size = new System.Drawing.Size(511, 118);
            this.PhonecodeLoginTab.TabIndex = 7;
            this.PhonecodeLoginTab.Tag = "Control/loginTabControl_Bangtuuubuyishutuu";
            this.PhonecodeLoginTab.TabSelectBottomHeight = 2;
            this.PhonecodeLoginTab.TabSelectBottomWidth = 140;
            this.PhonecodeLoginTab.Text = "手机验证码登录";
            this.PhonecodeLoginTab.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PhonecodeLoginTab_MouseClick);
            // 
            // PhoneLoginErrorTip
            // 
            this.PhoneLoginErrorTip.BackColor = System.Drawing.Color.Transparent;
            this.PhoneLoginErrorTip.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.PhoneLoginErrorTip.Location = new System.Drawing.Point(765, 623);
            this.PhoneLoginErrorTip.Name = "PhoneLoginErrorTip";
            this.PhoneLoginErrorTip.Size = new System.Drawing.Size(505, 31);
            this.PhoneLoginErrorTip.TabIndex = 53;
            this.PhoneLoginErrorTip.Tag = "Label/Bangzhenmwnanann";
            this.PhoneLoginErrorTip.Text = "请输入手机号码";
            this.PhoneLoginErrorTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PhoneLoginErrorTip.Visible = false;
            // 
            // LoginNormal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 27F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1919, 1009);
            this.Controls.Add(this.PhonecodeLoginTab);
            this.Controls.Add(this.PasswordloginTab);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.PhoneLoginErrorTip);
            this.Controls.Add(this.PasswordLoginPanel);
            this.Controls.Add(this.PhonecodeLoginPanel);
            this.Controls.Add(this.logoPicture);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "LoginNormal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "ClientSkins/Default/Xml/Opend.ini/OpendForm";
            this.Text = "示例客户端";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Activated += new System.EventHandler(this.Login_Activated);
            this.Load += new System.EventHandler(this.Login_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LoginNormal_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            this.PasswordLoginPanel.ResumeLayout(false);
            this.PasswordLoginPanel.PerformLayout();
            this.passwordtextboxpanel.ResumeLayout(false);
            this.passwordphoneBorder.ResumeLayout(false);
            this.passwordphoneBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneiconiamge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.passwordloginpasswordBorder.ResumeLayout(false);
            this.passwordloginpasswordpanel.ResumeLayout(false);
            this.passwordloginpasswordpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordiconiamge)).EndInit();
            this.imageverificationcodeBorder.ResumeLayout(false);
            this.imageverificationcodePanel.ResumeLayout(false);
            this.imageverificationcodePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verificationcodeiamge)).EndInit();
            this.PasswordLoginBottomPanel.ResumeLayout(false);
            this.PasswordLoginBottomPanel.PerformLayout();
            this.PhonecodeLoginPanel.ResumeLayout(false);
            this.PhonecodeLoginPanel.PerformLayout();
            this.phonecodephoneBorder.ResumeLayout(false);
            this.phonecodephoneBorder.PerformLayout();
            this.phonecodetextboxpanel.ResumeLayout(false);
            this.phonecodetextboxpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.phonecodeimagecodeBorderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.phonecodeimage)).EndInit();
            this.phonecodeimagecodeBorder.ResumeLayout(false);
            this.phonecodeimagecodePanel.ResumeLayout(false);
            this.phonecodeimagecodePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.phonecodecodeBorder.ResumeLayout(false);
            this.phonecodePanel.ResumeLayout(false);
            this.phonecodePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.PhonecodeLoginBottomPanel.ResumeLayout(false);
            this.phonecodesendbuttonBorder.ResumeLayout(false);
            this.phonecodesendbutton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
