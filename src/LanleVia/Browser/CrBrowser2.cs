/*
 * Hosts a CefSharp ChromiumWebBrowser on a BaseForm, and runs JavaScript in it and starts
 * downloads through it. The constructor adds the browser to the form and subscribes to two events.
 * When the browser finishes initializing, the form reloads its side window. The first main-frame
 * load hooks a polling loop into the form's OnSideWindowLoop. RunJS starts a script and only logs
 * how it ended, while EvaluateScript waits for the script and returns its value.
 */
using CefSharp;
using CefSharp.WinForms;
using ClientCommon.Log;
using LanleVia.Common;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LanleVia.Browser
{
    public partial class CrBrowser2 : Control
    {
        private BaseForm form;
        private ChromiumWebBrowser browser;
        private bool loopSetUp;

        public CrBrowser2(BaseForm form, string address)
        {
            this.browser = new ChromiumWebBrowser(address);
            this.form = form;

            form.Controls.Add(browser);

            this.browser.FrameLoadEnd += Browser_onFrameLoadEnd;
            this.browser.IsBrowserInitializedChanged += Browser_onIsBrowserInitializedChanged;
        }

        /// <summary>
        /// 加载完成
        /// </summary>
        void Browser_onFrameLoadEnd(object _sender, FrameLoadEndEventArgs e)
        {
            if (e.Frame.IsMain)
            {
                SetupLoop();
            }
        }

        void Browser_onIsBrowserInitializedChanged(object sender, IsBrowserInitializedChangedEventArgs args)
        {
            if (args.IsBrowserInitialized)
            {
                // Invoke runs OnSideWindowReload synchronously on the thread that owns the form's
                // handle, whichever thread raised this event.
                form.Invoke((Action)(() => form.OnSideWindowReload()));
            }
        }

        public void SetupLoop()
        {
            // Each main-frame load calls SetupLoop again, but only the first adds the handler to
            // OnSideWindowLoop.
            if (loopSetUp)
            {
                return;
            }
            loopSetUp = true;
            form.OnSideWindowLoop += delegate (Action<Message> loopEvent)
            {
                // The loop ends when the form is disposed, so the handler then returns to whatever
                // raised OnSideWindowLoop.
                while (!form.IsDisposed)
                {
                    Message message = new Message();

                    // With PM_REMOVE and all filters zero, this takes every pending message of the
                    // calling thread off its queue without blocking, handing each to OnLoop before
                    // the interval step runs.
                    while (Win32._PeekMessage(out message, 0, 0, 0, Win32.PM_REMOVE))
                    {
                        OnLoop(message);
                    }

                    OnInterval();
                    // The 5 ms pause keeps the loop from spinning a core while the queue is empty.
                    System.Threading.Thread.Sleep(5);
                }

            };
        }

        public ChromiumWebBrowser GetBrowser()
        {
            return this.browser;
        }

        /// <summary>
        /// 调用js函数
        /// </summary>
        /// <param name="jsCodeStr"></param>
        public void RunJS(string jsCodeStr)
        {
            // Each guard below returns silently, so a call made before initialization or after
            // disposal is dropped without a log entry.
            try
            {
                if (browser == null)
                {
                    return;
                }

                if (browser.IsDisposed)
                {
                    return;
                }

                if (!browser.IsBrowserInitialized)
                {
                    return;
                }

                var task = browser.EvaluateScriptAsync(jsCodeStr);

                // The continuation runs on the thread pool, so RunJS returns before the script
                // finishes. A successful null result is logged as "null", and a failed evaluation
                // logs its error message.
                task.ContinueWith(t =>
                {
                    if (!t.IsFaulted)
                    {
                        var response = t.Result;
                        object result = response.Success ? (response.Result ?? "null") : response.Message;

                        Logger.Info("调用JS function {}:{}", jsCodeStr, result);
                    }
                    else
                    {
                        Logger.Error("调用JS error {}, {}", jsCodeStr, t.Exception);
                    }

                }, TaskScheduler.Default);
            }
            catch (Exception ex)
            {
                Logger.Error("调用JS " + jsCodeStr + " 异常 ", ex);
            }


        }

        /// <summary>
        /// Returns defaultValue when the browser can't run scripts, the script is null or empty, or
        /// the task faults. A script that runs but fails returns response.Message instead, so
        /// callers may get a string where they expected a value.
        /// </summary>
        public async Task<object> EvaluateScript(string script, object defaultValue, TimeSpan timeout)
        {
            object result = defaultValue;
            if (browser != null && !browser.IsDisposed && browser.IsBrowserInitialized && !string.IsNullOrEmpty(script))
            {
                var task = browser.EvaluateScriptAsync(script, timeout);

                // Because of ConfigureAwait(false), the return after this await may run off the UI
                // thread.
                await task.ContinueWith(t =>
                 {
                     if (!t.IsFaulted)
                     {
                         var response = t.Result;
                         result = response.Success ? (response.Result ?? defaultValue) : response.Message;
                     }

                 }, TaskScheduler.Default).ConfigureAwait(false);
            }
            return result;
        }

        public void DownloadUrl(string url)
        {
            try
            {
                var handler = new DownloadHandler
                {
                    OnBeforeDownloadFired = (s, e) =>
                    {
                        Logger.Debug("OnBeforeDownloadFired: {}", e.ToString());
                    },
                    OnDownloadUpdatedFired = (s, e) =>
                    {
                        Logger.Debug("OnDownloadUpdatedFired: {}", e.ToString());
                    },
                };

                // Each call replaces the browser's download handler with a new one that only logs
                // events. An exception from setting up or starting the download is logged, not
                // rethrown.
                browser.DownloadHandler = handler;
                browser.GetBrowserHost().StartDownload(url);
            }
            catch (Exception ex)
            {
                Logger.Error("下载 " + url + " 异常 ", ex);
            }
        }

        private void OnLoop(Message message)
        {
        }

        private void OnInterval()
        {
        }
    }
}
