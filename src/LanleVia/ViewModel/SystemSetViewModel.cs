/*
 * Backs a settings dialog. The constructor reads every setting from a per-user AppSetingModel into
 * notifying properties, and the bound view edits those copies. Save writes all of them back onto
 * the same model instance, calls SetAllValue and closes the window. Cancel only closes the window,
 * so any edits stay in the view model and never reach the model.
 */
using LanleVia.Model;
using LanleVia.View;
using Stylet;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace LanleVia.ViewModel
{
    class SystemSetViewModel : Screen
    {
        private Action CloseAction;
        /// <summary>
        /// The one model instance is read in the constructor and written in Save, so SetAllValue
        /// runs on the object that received the edited values.
        /// </summary>
        private AppSetingModel model;
        private string _videoDownLoadPath;
        private string _handoutsDownLoadPath;
        private bool _isStartUpAutostarts;
        private bool _isCpuDecode;
        private bool _isDownLoadComleteHint;
        private VideoDownLoadBitRateEnum _videoDownLoadBitRate;
        /// <summary>
        /// A byte, so the count can only be 0 to 255.
        /// </summary>
        private byte _videoDownLoadNumbers;
        private List<byte> _videoDownLoadNumberList;
        private bool _isStartGpuAndOpengl;
        private bool _isStartDriect3d;
        private bool _isStartFFmepg;
        private bool _isFirstforSetting;

        public SystemSetViewModel(string _userId,Action _closeAction)
        {
            CloseAction = _closeAction;
            model = new AppSetingModel();
            // The user id is given to the model before any setting is read from it.
            model.UserId = _userId;

            // Each setting is read through its property setter, so change notification fires while
            // the view model is being built.
            VideoDownLoadPath = model.VideoDownLoadPath;
            HandoutsDownLoadPath = model.HandoutsDownLoadPath;
            IsStartUpAutostarts = model.IsStartUpAutostarts;
            IsCpuDecode = model.IsCpuDecode;
            IsDownLoadComleteHint = model.IsDownLoadComleteHint;
            VideoDownLoadBitRate = model.VideoDownLoadBitRate;
            VideoDownLoadNumbers = model.VideoDownLoadNumbers;
            VideoDownLoadNumberList = model.VideoDownLoadNumberList;
            IsStartGpuAndOpengl = model.IsStartGpuAndOpengl;
            IsStartDriect3d = model.IsStartDriect3d;
            IsStartFFmepg = model.IsStartFFmepg;
            IsFirstforSetting = model.IsFirstforSetting;
        }
        /// <summary>
        /// 视屏下载保存目录
        /// </summary>
        public string VideoDownLoadPath
        {
            get { return _videoDownLoadPath; }
            // SetAndNotify stores the value and raises PropertyChanged only when it differs from
            // the current one, which keeps the bound controls in step. Every property below
            // follows the same pattern.
            set { SetAndNotify(ref _videoDownLoadPath, value); }
        }
       /// <summary>
       /// 讲义下载保存目录
       /// </summary>
        public string HandoutsDownLoadPath
        {
            get { return _handoutsDownLoadPath; }
            set { SetAndNotify(ref _handoutsDownLoadPath, value); }
        }
        public bool IsStartUpAutostarts
        {
            get { return _isStartUpAutostarts; }
            set { SetAndNotify(ref _isStartUpAutostarts, value); }
        }
        /// <summary>
        /// 使用CPU硬解
        /// </summary>
        public bool IsCpuDecode
        {
            get { return _isCpuDecode; }
            set { SetAndNotify(ref _isCpuDecode, value); }
        }
        /// <summary>
        /// 下载完成后提示
        /// </summary>
        public bool IsDownLoadComleteHint
        {
            get { return _isDownLoadComleteHint; }
            set { SetAndNotify(ref _isDownLoadComleteHint, value); }
        }
        public VideoDownLoadBitRateEnum VideoDownLoadBitRate
        {
            get { return _videoDownLoadBitRate; }
            set { SetAndNotify(ref _videoDownLoadBitRate, value); }
        }
        public byte VideoDownLoadNumbers
        {
            get { return _videoDownLoadNumbers; }
            set { SetAndNotify(ref _videoDownLoadNumbers, value); }
        }
        public List<byte> VideoDownLoadNumberList
        {
            get { return _videoDownLoadNumberList; }
            set { SetAndNotify(ref _videoDownLoadNumberList, value); }
        }
        public bool IsStartGpuAndOpengl
        {
            get { return _isStartGpuAndOpengl; }
            set { SetAndNotify(ref _isStartGpuAndOpengl, value); }
        }
        public bool IsStartDriect3d
        {
            get { return _isStartDriect3d; }
            set { SetAndNotify(ref _isStartDriect3d, value); }
        }
        public bool IsStartFFmepg
        {
            get { return _isStartFFmepg; }
            set { SetAndNotify(ref _isStartFFmepg, value); }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public bool IsFirstforSetting
        {
            get { return _isFirstforSetting; }
            set { SetAndNotify(ref _isFirstforSetting, value); }
        }
        /// <summary>
        /// Copies the same twelve properties the constructor read back onto the model. A new
        /// setting has to be added to both lists, or it will either never load or never save.
        /// </summary>
        public void Save(Window window)
        {
            model.VideoDownLoadPath = VideoDownLoadPath;
            model.HandoutsDownLoadPath = HandoutsDownLoadPath;
            model.IsStartUpAutostarts = IsStartUpAutostarts;
            model.IsCpuDecode = IsCpuDecode;
            model.IsDownLoadComleteHint = IsDownLoadComleteHint;
            model.VideoDownLoadBitRate = VideoDownLoadBitRate;
            model.VideoDownLoadNumbers = VideoDownLoadNumbers;
            model.VideoDownLoadNumberList = VideoDownLoadNumberList;
            model.IsStartGpuAndOpengl = IsStartGpuAndOpengl;
            model.IsStartDriect3d = IsStartDriect3d;
            model.IsStartFFmepg = IsStartFFmepg;
            model.IsFirstforSetting = IsFirstforSetting;
      


            // Runs only after every assignment above, so it sees the complete set of edited values
            // before the window closes.
            model.SetAllValue();
            window.Close();
        }
        /// <summary>
        /// Closes the window without copying anything back, so the model keeps the values it had
        /// when the dialog opened.
        /// </summary>
        public void Cancel(Window window)
        {
            window.Close();
        }
    }
}
