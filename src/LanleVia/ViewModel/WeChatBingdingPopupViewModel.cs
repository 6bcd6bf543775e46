/*
 * Shows a WeChat QR code for binding and runs the given action after a successful scan, by
 * wrapping that action in a WeChatViewModel created in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Stylet;
using QRCoder;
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
        /// Stored as object and cast back to Action when invoked; a null callback makes the success
        /// step do nothing.
        /// </summary>
        object weChatSucessNext = null;
        #region 基本设置
        public WeChatBingdingPopupViewModel(Action _weChatSucessNext)
        {
            this.weChatSucessNext = _weChatSucessNext;
            // 绑定用的二维码，扫码绑定成功后执行回调
            WeChatModel = new WeChatViewModel(() => (this.weChatSucessNext as Action)?.Invoke());
            // Generated in the constructor, so the code exists as soon as the view model does.
            WeChatModel.GenerateQrCode("Binding");
        }

        WeChatViewModel _weChatModel;
        public WeChatViewModel WeChatModel { get => _weChatModel; set => SetAndNotify(ref _weChatModel, value); }
        #endregion 
    }
}
