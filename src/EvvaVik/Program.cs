using ClientCommon.Model;
using Common.Model;
using EvvaVik.Common;
using System;
using System.Windows.Forms;

namespace EvvaVik
{
    static class Program
    {
        /// <summary>
        /// EvvaVik.exe 页面地址 班级Id 课件Id 是否开启摄像头(1/0) 授课端地址 Token 用户Id
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            GlobalVariable.CurrentUser = new UserDataModel { Token = args[5], UserId = args[6] };
            LivePlay livePlay = new LivePlay();
            livePlay.UpdateLivePlaySource(args[0], args[1], args[2], args[3] == "1", args[4], AppVariable.configerModel);
            Application.Run(livePlay);
        }
    }
}
