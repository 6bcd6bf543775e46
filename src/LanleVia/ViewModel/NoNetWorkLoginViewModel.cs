/*
 * Defines a login view model for when there is no network. Its Login replaces the inherited login
 * with a fixed one-button dialog shown over the given window. Because it hides the base method
 * with `new`, calls made through a base-typed reference still run the base Login.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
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
        /// Ignores the credentials and machine code passed to the base constructor and only shows
        /// the message dialog owned by the passed LoginView.
        /// </summary>
        public new async Task Login(LoginView window)
        {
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
