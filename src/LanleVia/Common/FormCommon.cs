/*
 * Shows modal message and confirm dialogs by wrapping WPF windows (CustomMessageBox, NCommonBase)
 * in borderless, top-most, screen-centred WinForms host forms, and opens web links. Most helpers
 * hand FormSizeBase a delegate that builds the WPF window, sets its buttons and optional centring,
 * and shows it modally. They then show the host form with ShowDialog. Results reach the caller
 * either through the host form's ShowDialog or through a local variable that the delegate writes.
 * The custom-button helpers differ: one runs on a separate STA thread after a delay, and one hides
 * itself with a timer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CCWin;
using System.Threading;
using System.Diagnostics;
using System.Web;

using System.Management;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Shell;
using MessageBox = System.Windows.Forms.MessageBox;


namespace LanleVia.Common
{
    public class FormCommon
    {

        /// <summary>
        /// The returned value is whatever the host form's ShowDialog yields, not the delegate's own
        /// OK. Only the Ok button is visible, and centerScreen affects only the WPF window's start
        /// location.
        /// </summary>
        public static DialogResult MessageBoxOk(string msg, bool centerScreen = false, bool topMost=false)
        {

            var baseForm = new FormSizeBase(() =>
            {
                var win = new CustomMessageBox(msg, CustomMessageBoxType.Info);
                win.btnOk.Visibility = Visibility.Visible;
                win.btnCancel.Visibility = Visibility.Hidden;
                if (centerScreen)
                {
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                }
                win.ShowDialog();
                return DialogResult.OK;
            });
            baseForm.FormBorderStyle = FormBorderStyle.None;
            baseForm.StartPosition = FormStartPosition.CenterScreen;
            baseForm.TopMost = true;
            return baseForm.ShowDialog();
        }

        public static bool MessageBoxWpfOk(string msg, Action okAction, System.Windows.Window window = null)
        {
            
            return true;
        }

        /// <summary>
        /// Same as the overload above, except that parentForm is passed to FormSizeBase alongside
        /// the delegate.
        /// </summary>
        public static DialogResult MessageBoxOk(string msg, Form parentForm, bool centerScreen = false, bool topMost=false)
        {

            var baseForm = new FormSizeBase(() =>
            {
                var win = new CustomMessageBox(msg, CustomMessageBoxType.Info);
                win.btnOk.Visibility = Visibility.Visible;
                win.btnCancel.Visibility = Visibility.Hidden;
                if (centerScreen)
                {
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                }
                win.ShowDialog();

                return DialogResult.OK;
            }, parentForm);
            baseForm.FormBorderStyle = FormBorderStyle.None;
            baseForm.StartPosition = FormStartPosition.CenterScreen;
            baseForm.TopMost = true;
            return baseForm.ShowDialog();

        }

        /// <summary>
        /// Returns at once without waiting for the dialog. The dialog is built and shown on a new
        /// thread about one second later, so callers get no result back and must react through
        /// buttonEvent.
        /// </summary>
        public static void MessageBoxCustomButton(string msg, string buttonContent, Action buttonEvent, Form from, bool closeButtonShowStatus, bool centerScreen = false)
        {

            try
            {
                var thread = new Thread(delegate ()
                {
                    // The one-second pause delays the dialog's appearance relative to the caller's
                    // own work.
                    System.Threading.Thread.Sleep(1000);
                    var baseForm = new FormSizeBase(() =>
                    {
                        var win = new CustomMessageBox(msg, CustomMessageBoxType.CustomButton, buttonContent);
                        // The caller's action is handed to the window; closeButtonShowStatus
                        // controls whether its cancel button shows.
                        win.ButtonEvent = buttonEvent;
                        if (centerScreen)
                        {
                            win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        }
                        win.ShowCancel = closeButtonShowStatus;
                        win.ShowDialog();
                        return DialogResult.OK;
                    }, from)
                    {
                        FormBorderStyle = FormBorderStyle.None,
                        StartPosition = FormStartPosition.CenterScreen,
                        TopMost = true
                    };
                    baseForm.ShowDialog();

                });
                // Both WPF windows and WinForms forms need a single-threaded apartment, so the
                // thread must be set to STA before Start is called.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();

            }
            catch (Exception exception)
            {
                // If setting up or starting the thread throws, the error is logged and a standard
                // WinForms box shows msg with a localized caption instead.
                LogHelper.Error($"CustomMessageBox showing error.", exception, logSymbols: ".Common");
                MessageBox.Show(msg, LanguageTool.GetIns().GetLangValue("MainWindow_Caption_Tip"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Variant that hides the dialog automatically after the given number of seconds,
        /// clearing ButtonEvent first so a late click does nothing.
        /// </summary>
        public static void MessageBoxCustomButton(string msg, string buttonContent, Action buttonEvent, Form from, bool closeButtonShowStatus, int second, bool centerScreen = false)
        {
            // Declared outside the try so the tick lambda can stop the timer and clear it.
            System.Windows.Threading.DispatcherTimer MyTimer = null;
            try
            {
                CustomMessageBox win = null;
                var baseForm = new FormSizeBase(() =>
                {
                    win = new CustomMessageBox(msg, CustomMessageBoxType.CustomButton, buttonContent);
                    win.ButtonEvent = buttonEvent;
                    if (centerScreen)
                    {
                        win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    }
                    win.ShowCancel = closeButtonShowStatus;
                    win.ShowDialog();

                    return DialogResult.OK;
                }, from);
                // win is assigned only when the host form is shown and the delegate runs, so the
                // timer is started here and its tick, seconds later, hides the window then shown.
                MyTimer = new System.Windows.Threading.DispatcherTimer();
                MyTimer.Interval = TimeSpan.FromSeconds(second);
                MyTimer.Tick += (o, e) =>
                {
                    try
                    {
                        // Clearing ButtonEvent before hiding keeps a click that arrives during or
                        // after the hide from running the caller's action. If win is still null at
                        // the tick, the exception is caught and logged here.
                        win.ButtonEvent = null;
                        win.Hide();
                    }
                    catch (Exception e1)
                    {
                        LogHelper.Error($"will be hide.", e1);
                    }
                    // Stopping and nulling the timer makes it fire only once. For example, second
                    // = 5 gives a single tick five seconds after Start.
                    if (MyTimer != null)
                    {
                        MyTimer.Stop();
                        MyTimer = null;
                    }
                };
                MyTimer.Start();

                baseForm.FormBorderStyle = FormBorderStyle.None;
                baseForm.StartPosition = FormStartPosition.CenterScreen;
                baseForm.TopMost = true;
                // This call blocks until the host form closes. The method therefore returns only
                // after the dialog is done.
                baseForm.ShowDialog();

            }
            catch (Exception exception)
            {
                LogHelper.Error($"CustomMessageBox showing error.", exception, logSymbols: ".Common");
                MessageBox.Show(msg, LanguageTool.GetIns().GetLangValue("MainWindow_Caption_Tip"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static DialogResult MessageBoxButtons(string msg, MessageBoxButtons buttons, bool centerScreen = false)
        {

            // Starts as OK, so OK is returned if the delegate never runs.
            var dialogResult = DialogResult.OK;
            var baseForm = new FormSizeBase(() =>
            {
                var win = new CustomMessageBox(msg, CustomMessageBoxType.Confirm);
                win.btnOk.Visibility = Visibility.Visible;
                if (centerScreen)
                {
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                }
                win.btnCancel.Visibility = Visibility.Visible;
                var rs = win.ShowDialog();
                // WPF ShowDialog returns a nullable bool. Only true maps to OK; false, or null
                // from closing the window any other way, maps to Cancel.
                dialogResult = (rs.HasValue && rs.Value) ? DialogResult.OK : DialogResult.Cancel;
                return dialogResult;
            });
            baseForm.FormBorderStyle = FormBorderStyle.None;
            baseForm.StartPosition = FormStartPosition.CenterScreen;
            baseForm.TopMost = true;
            baseForm.TopMost = true;
            baseForm.ShowDialog();
            // Returns the captured variable rather than the host form's own result.
            return dialogResult;
        }

        public static DialogResult MessageBoxButtons(string msg, MessageBoxButtons buttons, Form parentForm, bool centerScreen = false)
        {

            var dialogResult = DialogResult.OK;
            var baseForm = new FormSizeBase(() =>
            {
                var win = new CustomMessageBox(msg, CustomMessageBoxType.Confirm);
                win.btnOk.Visibility = Visibility.Visible;
                if (centerScreen)
                {
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                }
                win.btnCancel.Visibility = Visibility.Visible;
                var rs = win.ShowDialog();
                dialogResult = (rs.HasValue && rs.Value) ? DialogResult.OK : DialogResult.Cancel;
                return dialogResult;
            }, parentForm);
            baseForm.FormBorderStyle = FormBorderStyle.None;
            baseForm.StartPosition = FormStartPosition.CenterScreen;
            baseForm.TopMost = true;
            baseForm.ShowDialog();
            // Like the overload above, the answer comes from the WPF window's result captured in
            // dialogResult.
            return dialogResult;
        }

        public static DialogResult MessageBoxButtons2(string msg, MessageBoxButtons buttons, bool centerScreen = false)
        {
            var dialogResult = DialogResult.OK;
            // This older variant uses FormSizeOldBase and its Load event instead of a delegate.
            var baseForm = new FormSizeOldBase();
            baseForm.Load += (a, x) =>
            {
                var win = new NCommonBase(msg, NCommonBase.BaseType.Confirm);
                if (centerScreen)
                {
                    // Places the window at the middle of the host form. For example, a host at
                    // (100,100) that is 800×600 with a 400×200 window gives (100+200, 100+200) =
                    // (300,300).
                    win.Location = new System.Drawing.Point((int)(baseForm.Location.X + (baseForm.Width - win.Width) / 2), (int)(baseForm.Location.Y + (baseForm.Height - win.Height) / 2));
                }
                var rs = win.ShowDialog();
                dialogResult = (rs.HasValue && rs.Value) ? DialogResult.OK : DialogResult.Cancel;
                // The host form is closed from inside its own Load handler once the NCommonBase
                // dialog returns, which ends baseForm.ShowDialog.
                baseForm.Close();
            };
            baseForm.FormBorderStyle = FormBorderStyle.None;
            baseForm.StartPosition = FormStartPosition.CenterScreen;
            baseForm.ShowDialog();
            return dialogResult;
        }



        public static void LinkUrl(string url)
        {
            Uri uri;
            // Only absolute http or https URLs pass. A relative string, a string without a scheme,
            // null, or other schemes such as file are silently ignored.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // Process.Start with a URL hands it to the system's default handler.
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }


    }

}
