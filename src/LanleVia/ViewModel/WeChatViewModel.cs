/*
 * Runs a WeChat QR-code scan. Construction requests a QR case, renders its link as a frozen
 * 200x200 image and starts a one-shot 2-second timer. Each tick polls the case status and then
 * does one of four things: re-arms the timer, regenerates a fresh case on status "2", shows a
 * message and stops on status "4", or calls the success callback on status "5". The timer field is
 * the shared state: a tick only leads to another tick when it sets Enabled again. Dispose stops
 * and releases whatever timer is current, once.
 */
using ClientCommon.Helper;
using ClientCommon.Log;
using QRCoder;
using Stylet;
using System;
using System.Configuration;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace LanleVia.ViewModel
{
    partial class WeChatViewModel : Screen, IDisposable
    {
        private Action weChatSucessNext;
        private string weChatUrl;
        private string _isRepeated;
        private string _schemeStatus;
        private ImageSource _wechatQrCode;
        private string requestData;
        private string errorMessage;
        /// <summary>
        /// AutoReset is false and Elapsed runs on a thread-pool thread. Each poll therefore ends
        /// before the next one can start, and the properties below are set off the UI thread.
        /// </summary>
        private System.Timers.Timer WeChatQrCodeStatusTimer;
        private string responseData;
        /// <summary>
        /// Makes Dispose do its work only on the first call.
        /// </summary>
        private bool disposed;

        public WeChatViewModel(Action _weChatSucessNext)
        {
            weChatSucessNext = _weChatSucessNext;
            GenerateQrCode();
        }
        /// <summary>
        /// Comes from the latest GenerateQrCode response and is sent with every poll. It is null
        /// when that response carried no data.
        /// </summary>
        string CaseId
        {
            get; set;
        }
        /// <summary>
        /// "0"为未绑定 未登录未绑定 ,"1"绑定未登录
        /// </summary>
        public string isRepeated
        {
            get { return _isRepeated; }
            set { SetAndNotify(ref _isRepeated, value); }
        }

        /// <summary>
        /// //1正常，2超时，3取消，
        /// </summary>
        public string SchemeStatus
        {
            get { return _schemeStatus; }
            set { SetAndNotify(ref _schemeStatus, value); }
        }
        public ImageSource WeChatQrCode
        {
            get { return _wechatQrCode; }
            set { SetAndNotify(ref _wechatQrCode, value); }
        }
        public string LoginId
        {
            get; set;
        }
        public string Token
        {
            get; set;
        }

        /// <summary>
        /// 声明链接类型
        /// </summary>
        private string LinkType
        {
            get; set;
        }
        /// <summary>
        /// Asks the server for a new QR case (with the machine code), rebuilds the QR image from
        /// its scan address and starts a fresh 2-second poll; linkType is kept in LinkType and
        /// sent with CaseId on every poll.
        /// </summary>
        public void GenerateQrCode(string linkType = "Login")
        {
            LinkType = linkType;
            var qrCase = ApiHelper.GetWeChatQrCode(linkType, "ENTERLINK|MOBILE," + Utils.GetMachineCode());
            CaseId = qrCase.Data?.caseId;
            weChatUrl = qrCase.Data?.urlLink;
            // A missing urlLink encodes an empty string instead of passing null to the generator.
            using (QRCodeGenerator qRCodeGenerator = new QRCodeGenerator())
            using (QRCodeData qRCodeData = qRCodeGenerator.CreateQrCode(weChatUrl ?? "", QRCodeGenerator.ECCLevel.M))
            {
                // Frozen, so the view can draw it when the timer's thread built it.
                WeChatQrCode = (ImageSource)new XamlQRCode(qRCodeData).GetGraphic(new Size(200, 200), false).GetAsFrozen();

                // Clears the previous status, so the view does not show an outcome from the old
                // case.
                SchemeStatus = "";
                if (WeChatQrCodeStatusTimer != null)
                {
                    // The old timer is stopped, so only the new case is polled.
                    WeChatQrCodeStatusTimer.Stop();
                    WeChatQrCodeStatusTimer = null;
                }
                WeChatQrCodeStatusTimer = new System.Timers.Timer(2000);//实例化Timer类，设置间隔时间为2000毫秒(2)；   
                WeChatQrCodeStatusTimer.Elapsed += new System.Timers.ElapsedEventHandler(WeChatQrCodeStatusTimer_Elapsed);//到达时间的时候执行事件(3)；   
                // The timer is re-armed at the end of Elapsed only in the branches that keep
                // polling, so a slow request never overlaps the next one.
                WeChatQrCodeStatusTimer.AutoReset = false;//不设置执行一次(false)，设置一直执行(true)(4)；  
                WeChatQrCodeStatusTimer.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件(5)；
            }
        }
        private void WeChatQrCodeStatusTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // This is a blocking call made on the timer's thread.
            var reqResult = ApiHelper.GetWechatQrCodeStatus(CaseId, LinkType);
            // Only code 0 carries a usable result (with the token and login id once a Login case
            // is done); any other code is treated as status "3", which falls to the last branch
            // and keeps polling.
            if (reqResult.Code == 0)
            {
                SchemeStatus = reqResult.Data.schemeStatus;
                LoginId = reqResult.Data.loginId;
                Token = reqResult.Data.token;
            }
            else
            {
                SchemeStatus = "3";
                Logger.Debug("任务状态WeChatQrCode30000检索的错误信息WeChatQrCode:" + reqResult.Code);
            }


            // On a timeout, GenerateQrCode replaces this timer and CaseId, and polling continues
            // on the new case. For example, three timeouts in a row produce three different QR
            // images.
            if (SchemeStatus == "2")
            {
                Logger.Debug($"远程失败传参：LoginId{LoginId}  ,CaseId {CaseId}");

                Logger.Debug("任务状态WeChatQrCode5000长连接超时:" + reqResult.Code);
                GenerateQrCode();
            }
            else if (SchemeStatus == "4")
            {
                // SchemeStatus can be "4" only when Code was 0, so reqResult.Data here comes from
                // a successful response.
                Logger.Debug("任务状态WeChatQrCode20s后超时:" + SchemeStatus + "loginVewSchemeStatus" + reqResult.Data.isRepeated);



                isRepeated = reqResult.Data.isRepeated;//未绑定未登录未绑定
                // When App.isHardwareTest is true, both message branches are skipped and the last
                // branch re-arms the timer.
                if (isRepeated == "0" && App.isHardwareTest == false)
                {
                    MessageBox.Show("请开始登录手机端进行绑定，以便获取您的信息！");
                    if (WeChatQrCodeStatusTimer != null)
                    {
                        // Clearing the field without re-enabling the one-shot timer ends polling.
                        // Dispose then finds null and leaves that timer alone.
                        WeChatQrCodeStatusTimer = null;
                    }
                }
                else if (isRepeated == "1" && App.isHardwareTest == false)
                {
                    MessageBox.Show("设备等待绑定已超时，请重启应用更新绑定状态，然后进行登录操作。");
                    if (WeChatQrCodeStatusTimer != null)
                    {
                        WeChatQrCodeStatusTimer = null;
                    }
                }
                else
                {
                    // Any other isRepeated value, or hardware-test mode, keeps polling.
                    if (WeChatQrCodeStatusTimer != null)
                    {
                        WeChatQrCodeStatusTimer.Enabled = true;
                    }
                }
            }
            else if (SchemeStatus == "5")
            {
                Logger.Debug("任务状态WeChatQrCode未登录未绑定。");
                isRepeated = reqResult.Data.isRepeated;
                // The image is cleared before the callback, which runs on the timer's thread, so
                // any window work it does has to reach the UI thread itself.
                WeChatQrCode = null;
                weChatSucessNext();//销毁窗口;
                if (WeChatQrCodeStatusTimer != null)
                {
                    WeChatQrCodeStatusTimer = null;
                }
            }



            else
            {
                // Statuses "1" and "3", an empty status and any unlisted value all lead here and
                // poll again in 2 seconds.
                if (WeChatQrCodeStatusTimer != null)
                {
                    WeChatQrCodeStatusTimer.Enabled = true;
                }
            }
        }
        /// <summary>
        /// 恢复默认参数
        /// </summary>
        public void WeChatRecoverDefault()
        {
            // Only the status is reset; the current timer and case are left running.
            SchemeStatus = "";
        }
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The disposing flag is not consulted. The guard makes a second call a no-op, and the
        /// timer is stopped before it is disposed, so no new poll is scheduled.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed == false)
            {
                Logger.Debug("扫码窗口销毁");
                disposed = true;
                if (WeChatQrCodeStatusTimer != null)
                {
                    WeChatQrCodeStatusTimer.Stop();
                    WeChatQrCodeStatusTimer.Dispose();
                    WeChatQrCodeStatusTimer = null;
                }
            }
        }
    }
}
