using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using ClientCommon.Data;
using ClientCommon.Model;
using Common.Dealer;
using Common.Model;
using LanleVia.View;
using Application = System.Windows.Application;

namespace LanleVia.ViewModel
{
    class NoNetWorkLoginViewModel : MobilePassWordLoginViewModel
    {
        public NoNetWorkLoginViewModel(string _machineCode, List<UserDataModel> _list): base(_machineCode, _list)
        {
        }
        /// <summary>
        /// Offline variant of the login: it never sends credentials and only shows a one-button
        /// notice that the network should be checked. An attempt with a saved account is kept in
        /// the offline login log, which the next online login reports (LoginLaterOperation).
        /// </summary>
        public new async Task Login(LoginView window)
        {
            var user = list.FirstOrDefault(x => x.login_username == Mobile);
            if (user != null)
            {
                new UserOffLineLoginLogSQL().InsertUserOffLineLoginLog(new UserOffLineLoginLogModel
                {
                    LogId = Guid.NewGuid(),
                    UserId = user.UserId,
                    UserName = user.UserName,
                    UserYoulunum = user.UserYoulunum,
                    LoginTime = DateTime.Now,
                    OSName = Environment.OSVersion.ToString(),
                    Version = typeof(NoNetWorkLoginViewModel).Assembly.GetName().Version.ToString()
                });
            }

            // The dialog is owned by the login window, so the notice appears over it.
            var dealer = new DialogDealer
            {
                DialogTitle = "登录",
                DialogContent = "请检查网络稍后再试",
                DialogButtonCount = 1,
                Dialog = window
            };
            dealer.ShowDialog();
           
        }
    }
}
