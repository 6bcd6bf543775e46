/*
 * Holds the player's view control and hands out the player object. The constructor stores the
 * watermark text and the init-complete callback, then creates the loading control. ShowLoading and
 * HidLoading forward to that stored control.
 */
using ClientCommon.Dto;
using LanleVia.Common;
using LanleVia.PlayerSDK.Tormezo;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanleVia.PlayerSDK
{
    /// <summary>
    /// 视频sdk帮助类
    /// </summary>
    public class VideoXaml
    {
        private Type xmalType;
        private object xmalobject;
        private string videoScrollingText;
        private UserControl userControl1;
        private System.Action initSDKCompleateAction = null;

        public VideoXaml(string scrollingText, Action initSDKCompleate)
        {
            initSDKCompleateAction = initSDKCompleate;
            videoScrollingText = scrollingText;
            userControl1 = GetLoadUserControl();
        }

        /// <summary>
        /// 获取视频SDK
        /// </summary>
        /// <returns></returns>
        public PlayerSDKBase GetSDKBase()
        {
            // The as cast yields null instead of throwing when xmalobject is null or is not a
            // PlayerSDKBase.
            return xmalobject as PlayerSDKBase;
        }


        /// <summary>
        /// Requires userControl1 to be a ucSdk, because the explicit cast throws
        /// InvalidCastException otherwise.
        /// </summary>
        public void HidLoading()
        {
            ((ucSdk)userControl1).HidLoading();
        }


        public void ShowLoading()
        {
            ((ucSdk)userControl1).ShowLoading();
        }

        /// <summary>
        /// 获取视图播放控件
        /// </summary>
        UserControl GetViews(PlayerSdkConfigDto playerSdkConfigDto)
        {
            return new ucSdk(playerSdkConfigDto, videoScrollingText, initSDKCompleateAction);

        }

        /// <summary>
        /// 获取视频播SDK视图播放控件
        /// </summary>
        public UserControl GetLoadUserControl()
        {
            return new ucSdk_Loading();

        }
    }
}
