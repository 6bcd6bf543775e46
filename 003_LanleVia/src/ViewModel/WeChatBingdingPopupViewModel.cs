using ClientCommon.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using Stylet;
using QRCoder;
using QRCoder.Xaml;
using ClientCommon.ApiDto;
using ClientCommon;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// 绑定微信
    /// </summary>
    internal class WeChatBingdingPopupViewModel : Screen
    {
        /// <summary>
        /// Stored as object, so the callback has to be cast back to Action before it is invoked.
        /// </summary>
        object weChatSucessNext = null;
        #region 基本设置
        /// <summary>
        /// The action is meant to run after the messaging account is bound successfully.
        /// </summary>
        public WeChatBingdingPopupViewModel(Action _weChatSucessNext)
        {
            this.weChatSucessNext = _weChatSucessNext;
        }

        WeChatViewModel bindvm;
        public WeChatViewModel WeChatModel { get => bindvm; set => SetAndNotify(ref bindvm, value); }
        #endregion 
    }
}
