using ClientCommon.Api;
using ClientCommon.Model;
using EvvaVik.Controls;
using EvvaVik.Properties;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EvvaVik.Common
{
    /// <summary>
    /// 直播的全局数据与服务
    /// </summary>
    public static class LiveGlobal
    {
        /// <summary>
        /// 客户端配置
        /// </summary>
        public static ConfigerModel model => AppVariable.configerModel;

        /// <summary>
        /// 当前班级Id
        /// </summary>
        public static string GlobalClassId;

        /// <summary>
        /// 当前课件Id
        /// </summary>
        public static string GlobalCoursewareId;

        /// <summary>
        /// 向授课端发送数据
        /// </summary>
        public static DataHandlerService DataHandlerService = new DataHandlerService();

        /// <summary>
        /// 按姓名查询用户Id（type 1 按姓名，3 按账号），未找到时为空串
        /// </summary>
        public static string RecevieIDByName(string name, string token, int type = 1)
        {
            var request = new LiveUserApi.userIdByName { Requestparams = { name = name, type = type, token = token } };
            return ApiClient.Instance.RequestPostAsync(request).Result.Data ?? "";
        }

        /// <summary>
        /// 按窗体大小重新排列：按钮面板放在右上角，显示在页面之上
        /// </summary>
        public static void Layout(Form form)
        {
            foreach (Control control in form.Controls)
            {
                if (control is Panel panel)
                {
                    panel.Location = new Point(form.ClientSize.Width - panel.Width - 6, 6);
                    panel.BringToFront();
                }
            }
        }

        /// <summary>
        /// 能否进入自由模式：有登录的学生时可以，openid 为该学生的Id
        /// </summary>
        public static bool IsOpenExire(ref int openid)
        {
            return int.TryParse(GetStudentLatelyId(), out openid);
        }

        /// <summary>
        /// 当前学生的Id
        /// </summary>
        public static string GetStudentLatelyId()
        {
            return GlobalVariable.CurrentUser?.UserId;
        }

        /// <summary>
        /// 测量到接口服务器的连接时间，显示在网络标签上（毫秒），并按快慢换网络图标
        /// </summary>
        public static async void NetWorkSpeedUpdate(PictureBox picture, Label label)
        {
            Uri api = new Uri(ConfigurationManager.AppSettings["apiUrl"]);
            Stopwatch watch = Stopwatch.StartNew();
            bool connected;
            using (TcpClient client = new TcpClient())
            {
                Task connect = client.ConnectAsync(api.Host, api.Port);
                connected = await Task.WhenAny(connect, Task.Delay(1000)) == connect && connect.Status == TaskStatus.RanToCompletion;
            }
            long milliseconds = watch.ElapsedMilliseconds;
            label.Text = connected ? milliseconds + "ms" : "--";
            picture.Image = !connected ? Resources.NoNetWork : milliseconds < 100 ? Resources.network_good : milliseconds < 300 ? Resources.network_medium : Resources.network_bad;
        }
    }

    /// <summary>
    /// 向授课端（消息服务器）发送数据：摄像头图像的定时上传
    /// </summary>
    public class DataHandlerService
    {
        /// <summary>
        /// 停止上传；isPause 为 true 时只暂停，否则释放上传定时器
        /// </summary>
        public void StopSendMessage(bool isPause = false)
        {
            System.Timers.Timer timer = CameraImageViewModel.Current.timer;
            timer?.Stop();
            if (!isPause)
            {
                timer?.Dispose();
            }
        }
    }

    /// <summary>
    /// 直播用户接口
    /// </summary>
    public static class LiveUserApi
    {
        public class userIdByName : ApiRequest<userIdByNameParams, string> { }
    }

    public class userIdByNameParams
    {
        public string name { get; set; }

        public int type { get; set; }

        public string token { get; set; }
    }

    public static class SystemService
    {
        /// <summary>
        /// 回到登录页：关闭直播窗口（登录在客户端中）
        /// </summary>
        public static void ToTheLoginPage(Form form)
        {
            form.Close();
        }
    }
}
