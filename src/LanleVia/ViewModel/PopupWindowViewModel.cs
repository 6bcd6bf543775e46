/*
 * Provides a Stylet view model for a popup window. Text set on Title, Content and CancelButtonText
 * is translated with LanguageHelper.getMsg before it is stored and change-notified. Which
 * constructor is used decides what OK does. The first two set IsCancelButtonShow, so OK only hides
 * the window. The third leaves it false, so OK runs the OK action, closes the window and, when a
 * countdown was given, starts a one-second timer. Each tick of that timer rewrites OkButtonText
 * until the count reaches zero.
 */
using LanleVia.View;
using System;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Controls;
using Stylet;
using System.Timers;

namespace LanleVia.ViewModel
{
    class PopupWindowViewModel : Screen
    {
        /// <summary>
        /// The actions and the window are stored as object and cast at each use. CloseAction is run
        /// by Cancel, and OKAction is run by OK only on the no-cancel path.
        /// </summary>
        private object CloseAction;
        private object OKAction;
        private bool _isTitleShow;
        private object _title;
        private bool _isCancelButtonShow;
        private bool _isCloseIconShow;
        private object _content;
        private object _okButtonText;
        private string _okButtonCustomText;
        private byte _countDown;
        private object _cancelButtonText;
        private bool _isContentBold;
        /// <summary>
        /// Holds the System.Timers.Timer while a countdown runs and is null otherwise.
        /// </summary>
        private object CountDownTimer;
        private object window;

        public PopupWindowViewModel()
        {
        }

        public PopupWindowViewModel(Action _closeAction, Window _window)
        {
            this.CloseAction = _closeAction;
            this.window = _window;
            IsCancelButtonShow = true;
            OkButtonText = LanguageHelper.getMsg("tools.button.ok");
        }
        public PopupWindowViewModel(Action _closeAction,Action _okAction,Window _window)
        {
            this.CloseAction = _closeAction;
            this.OKAction = _okAction;
            this.window = _window;
            IsCancelButtonShow = true;
            OkButtonText = LanguageHelper.getMsg("tools.button.ok");
        }
        /// <summary>
        /// IsCancelButtonShow stays false here, so OK takes the close-and-countdown path using
        /// _countDown as the number of seconds.
        /// </summary>
        public PopupWindowViewModel(Action _okAction,byte _countDown,Window _window)
        {
            this.OKAction = _okAction;
            this._countDown = _countDown;
            this.window = _window;
            OkButtonText = LanguageHelper.getMsg("tools.button.ok");
        }


        public bool IsTitleShow
        {
            get { return _isTitleShow; }
            set { SetAndNotify(ref _isTitleShow, value); }
        }
        public string Title
        {
            get { return (string)_title; }
            set
            {
                value = LanguageHelper.getMsg(value);
                SetAndNotify(ref _title, value);
            }
        }
        public bool IsCancelButtonShow
        {
            get { return _isCancelButtonShow; }
            set { SetAndNotify(ref _isCancelButtonShow, value); }
        }

        public bool IsCloseIconShow
        {
            get { return _isCloseIconShow; }
            set { SetAndNotify(ref _isCloseIconShow, value); }
        }

        public string Content
        {
            get { return (string)_content; }
            set
            {
                value = LanguageHelper.getMsg(value);
                // For "key:detail" only the part before the first colon is translated again;
                // the detail is kept whole, further colons included.
                string[] splits = value.Split(new[] { ':' }, 2);
                // Without a colon, Split returns one element and the once-translated value is
                // kept.
                if (splits.Length > 1)
                {
                    value = LanguageHelper.getMsg(splits[0]) + ":" + splits[1];
                }
                SetAndNotify(ref _content, value);
            }
        }

        public string OkButtonCustomText
        {
            get { return _okButtonCustomText; }
            set
            {
                // Setting a custom text also resets the button to the default text; the custom
                // text only appears in the countdown ticks.
                OkButtonText = LanguageHelper.getMsg("tools.button.ok");
                SetAndNotify(ref _okButtonCustomText, value);
            }
        }
        public string OkButtonText
        {
            get { return (string)_okButtonText; }
            set { SetAndNotify(ref _okButtonText, value); }
        }

        public byte CountDown
        {
            get { return _countDown; }
            set { SetAndNotify(ref _countDown, value); }
        }
        public string CancelButtonText
        {
            get { return (string)_cancelButtonText; }
            set
            {
                value = LanguageHelper.getMsg(value);
                SetAndNotify(ref _cancelButtonText, value);
            }
        }
        public bool IsContentBold
        {
            get { return _isContentBold; }
            set { SetAndNotify(ref _isContentBold, value); }
        }

        public async Task Cancel()
        {
            // With the third constructor no close action exists, so Cancel does nothing.
            if (CloseAction != null)
            {
                (CloseAction as Action)();
            }
        }

        public async Task OK()
        {
            if (IsCancelButtonShow)
            {
                // Detaching the handler and dropping the reference means later ticks no longer
                // change the button text.
                if (CountDownTimer != null)
                {
                    ((System.Timers.Timer)CountDownTimer).Elapsed -= CountDownTimer_Elapsed;
                    CountDownTimer = null;
                }
                (window as PopupWindowView).ShowInTaskbar = false;
                ((Window)window).Hide();
               
            }
            else
            {
                if (OKAction != null)
                {
                    (OKAction as Action)();
                }
                if (window != null)
                {
                    // CheckAccess is false when OK runs off the window's UI thread; Invoke then
                    // performs the close synchronously on that thread. The window reference is
                    // cleared only on this path.
                    if (!((Window)window).Dispatcher.CheckAccess())
                    {
                        ((Window)window).Dispatcher.Invoke(new Action(() =>
                        {
                            if (window as PopupWindowView != null)
                            {
                                (window as PopupWindowView).ShowInTaskbar = false;
                            }
                            ((Window)window).Close();
                        }));
                        window = null;
                    }
                    else
                    {
                        if (window as PopupWindowView != null)
                        {
                            (window as PopupWindowView).ShowInTaskbar = false;
                        }
                        ((Window)window).Close();
                    }
                }
                // The countdown starts after the window has been closed and ticks every 1000 ms.
                if (CountDown > 0)
                {
                    CountDownTimer = new System.Timers.Timer();
                    ((System.Timers.Timer)CountDownTimer).Interval = 1000;
                    ((System.Timers.Timer)CountDownTimer).Elapsed += new ElapsedEventHandler(CountDownTimer_Elapsed);
                    ((System.Timers.Timer)CountDownTimer).Start();
                }
            }
        }
        private void CountDownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer raises Elapsed on a thread-pool thread, so CountDown and OkButtonText
            // change off the UI thread. CountDown is a byte and only reaches this handler when it
            // is above zero.
            CountDown--;
            if (CountDown == 0)
            {
                ((System.Timers.Timer)CountDownTimer).Elapsed -= CountDownTimer_Elapsed;
                CountDownTimer = null;
                // At zero, the custom text is restored if one was set; otherwise the default OK
                // text is used.
                if (OkButtonCustomText != null)
                {
                    OkButtonText = OkButtonCustomText;
                }
                else
                {
                    OkButtonText = LanguageHelper.getMsg("tools.button.ok");
                }
            }
            else
            {
                // For example, 12 becomes 11, and with custom text "Retry" the button reads
                // "Retry(11)". Without custom text the button text is left unchanged while the
                // count is 10 or more.
                if (CountDown >= 10)
                {
                    if (OkButtonCustomText != null)
                    {
                       OkButtonText = OkButtonCustomText +"("+ CountDown +")";
                    }

                }
                else
                {
                    // Below ten the button shows just the zero-padded count, for example 5 becomes
                    // "05", with no custom text.
                    OkButtonText = "0" + CountDown;              
                }

            }
        }
    }
}
