/*
 * Connects JavaScript calls from the CefSharp page to WinForms actions: window control, opening
 * papers and video players, key forwarding, and reading the saved user record. Work that touches a
 * form is marshalled onto that form's thread with BeginInvoke or Invoke. Results go back to the
 * page by running script through JsExcut or ExecuteScriptAsync. The Play form given to the
 * constructor receives paper, keyboard and image calls, while Program.mainForm receives app-wide
 * commands. The file at Constant.userpath is state shared between methods: bindata reads it, and
 * both ReLogin and a failed parse delete it.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp;
using ClientCommon;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using Common;
using Common.Model;
using LanleVia.Common;
using Utils;

namespace LanleVia.JsEvent
{
    /// <summary>
    /// 播放页面的js交互事件
    /// </summary>
    public class JsPlayEvent
    {
        /// <summary>
        /// The Play window this bridge is attached to. Space, Left, Right, Esc, OpenPaper and the
        /// image calls act on it rather than on the main form.
        /// </summary>
        private Play form;
        private UserDataModel userModel;

        public JsPlayEvent(Play form)
        {
            this.form = form;

        }

        /// <summary>
        /// js调用最小化应用;
        /// </summary>
        public void Minimize()
        {
            Program.mainForm.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 拖动窗口;
        /// </summary>
        public void Drag(int x, int y)
        {
            // Only Windows NT takes the message path; on any other platform the call does nothing,
            // and the x and y arguments are never read.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Program.mainForm.BeginInvoke(new Action(() =>
                {
                    // Releasing mouse capture first lets the sent message be treated as a fresh
                    // title-bar press, so Windows runs its own window-move loop.
                    MainBase.ReleaseCapture();
                    MainBase.SendMessage(Program.mainForm.Handle, 0x00A1, 2, 0);//WM_NCLBUTTONDOWN, HTCAPTION
                }));
            }
        }

        /// <summary>
        /// 在播放页面打开试卷：试卷信息、课件试卷的答题卡与题目
        /// </summary>
        public void OpenPaper(string paperId, string coursewareid, string name, string classId, string catpId)
        {
            // These three fetches run one after another and block until each returns, before any
            // script runs. The question list is kept on the form instead of being sent to the
            // page.
            var info = form.GetPaperInfo(paperId).Data;
            var sheet = ApiHelper.PaperAnswer(paperId, coursewareid, classId).Data;
            form.PaperQuestions = form.GetPaperQuestionList("", paperId).Data?.data;
            // The anonymous object becomes a single JSON argument, so the page function reads each
            // value under the same key name, for example paperId or sheet.
            form.JsExcut("openPaper(" + Newtonsoft.Json.JsonConvert.SerializeObject(new { paperId, coursewareid, name, classId, catpId, info, sheet }) + ")");
        }

        /// <summary>
        /// 关闭;
        /// </summary>
        public void Close()
        {
            // Only OK goes on; Cancel leaves the app running.
            if (QuaberexulMessageBox.Show("确定要退出" + Program.mainForm.Text + "?", MessageBoxButtons.OKCancel, "提示", form) == DialogResult.OK)
            {
                Program.mainForm.BeginInvoke(new Action(() =>
                {
                    // The browser is disposed before its host form, and Environment.Exit(0) then
                    // ends the process even if other threads are still alive.
                    Program.mainForm.webBrowser.Dispose();
                    Program.mainForm.Dispose();
                    Application.ExitThread();
                    Environment.Exit(0);
                }));
            }
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public void SignOut()
        {
            if (QuaberexulMessageBox.Show("退出登录会结束直播,现在退出吗?", MessageBoxButtons.OKCancel, "提示", form) == DialogResult.OK)
            {
                Program.mainForm.BeginInvoke(new Action(() =>
                {
                    Program.mainForm.webBrowser.Dispose();
                    // Restart starts a new instance before this one exits, so signing out lands on
                    // a fresh start.
                    Application.Restart();//重启
                    Application.ExitThread();
                    Program.mainForm.Dispose();
                    Environment.Exit(0);
                }));
            }
        }

        /// <summary>
        /// 系统设置;
        /// </summary>
        public void SystemConfig()
        {
            form.Invoke(new MethodInvoker(delegate { new SystemSet().ShowDialog(form); }));
        }

        /// <summary>
        /// 重新登陆接口;
        /// </summary>
        public void ReLogin()
        {
            // With the file gone, a later bindata call finds no record and returns code -1. The
            // page data is then reset before the main form's relogin runs on its UI thread.
            File.Delete(Constant.userpath);//清除账户记录信息;
            form.JsExcut("Unity.ReLogin()");//重置JS相关数据;
            Program.mainForm.BeginInvoke(new Action(() =>
            {
                Program.mainForm.ReLogin();
            })); 
        
        }

        /// <summary>
        /// 开启调试模式;
        /// </summary>
        public void Debuging()
        {
            // The check runs on a worker task. If the browser is not initialised yet, no tools
            // open and no message is shown. WorkingSet is reported in bytes.
            Task.Factory.StartNew(async () =>
            {
                if (Program.mainForm.webBrowser.IsBrowserInitialized)
                {
                    await Task.Run(() =>
                    {
                        Program.mainForm.BeginInvoke(new Action(() =>
                        {
                            Program.mainForm.webBrowser.ShowDevTools();
                        }));
                    });
                    //打印当前软件占用的内存情况,方便调查内存溢出问题;
                    Program.mainForm.ShowMessage("memory:" + System.Environment.WorkingSet, "调试模式已开启", Program.mainForm);
                }
            });
        
        }

        /// <summary>
        /// 最大化;
        /// </summary>
        public void Maximization()
        {
            // Any state other than Normal, including Minimized, is switched to Normal.
            if (Program.mainForm.WindowState == FormWindowState.Normal)
            {
                Program.mainForm.WindowState = FormWindowState.Maximized;

            }
            else
            {
                Program.mainForm.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// 双击标题栏;
        /// </summary>
        public void Dbclick()
        {
            // Same toggle as Maximization, but it acts on the Play form.
            if (form.WindowState == FormWindowState.Normal)
            {
                form.WindowState = FormWindowState.Maximized;
            }
            else
            {
                form.WindowState = FormWindowState.Normal;
            }
        }


        public async void GetCatalog(IJavascriptCallback javascriptCallback)
        {
            var contentJson = String.Empty;
            // A failed call or a null result leaves contentJson empty.
            var b = await javascriptCallback.ExecuteAsync();
            if (b.Success)
            {
                var widgetsData = b.Result;
                if (widgetsData != null)
                {
                    contentJson = widgetsData.ToString();
                }
            }
        }
           
        

        /// <summary>
        /// js调用读取保存的信息;
        /// </summary>
        /// <returns></returns>
        public string bindata()
        {
            // If parsing throws, the empty string is what gets returned.
            string bindata = String.Empty;
            string config = File.Exists(Constant.userpath) ? File.ReadAllText(Constant.userpath) : "";
            try
            {
                // 只给页面当前用户保存的登录信息
                var user = String.IsNullOrEmpty(config) ? null : Common.ClientBaseHandler.GetListObject<UserDataModel>(config)?.FirstOrDefault(u => u.LoginUser != null && u.LoginUser.Id == Program.mainForm?.LoginUser?.Id);
                if (user == null)
                {
                    // Code -1 with an empty deptId tells the page that there is no record for this
                    // user.
                    var resultData = new { data = new { deptId = String.Empty }, code = -1, message = "fail" };
                    bindata = Newtonsoft.Json.JsonConvert.SerializeObject(resultData);
                }
                else
                {
                    bindata = Newtonsoft.Json.JsonConvert.SerializeObject(new { data = user, code = 0, message = "success" });
                }
            }
            catch (Exception ex)
            {
                // A file that cannot be parsed is removed, so the next call takes the empty-config
                // path.
                File.Delete(Constant.userpath);
            }
            return bindata;
        }

        /// <summary>
        /// 直接开课同步播放;
        /// </summary>
        /// <param name="coursewareid">课件id</param>
        public bool playNew(String coursewareid, String vid)
        {
            // Returns true at once, because the player is opened in the background whether or not
            // a URL is found.
            OpenDotVidemo(coursewareid, vid);
            return true;
        }

        /// <summary>
        /// Runs loadPtvodVideo in the main page with both ids, then starts the same player as
        /// playNew. The script call is not awaited, so the two run side by side.
        /// </summary>
        public bool OnlinePlay(String coursewareid, String vid)
        {
            //先加载视频 前置步骤;
            Program.mainForm.webBrowser.ExecuteScriptAsync("loadPtvodVideo", coursewareid, vid);
            //播放新视频;
            OpenDotVidemo(coursewareid, vid);
            return true;
        }

        /// <summary>
        /// 保利威视频播放;
        /// </summary>
        public void OpenDotVidemo(String coursewareid, String vid)
        {
            Task.Factory.StartNew(async () =>
            {
                // The URL lookup runs off the calling thread; a null Data means no player is
                // shown.
                var res = Program.mainForm.GetDotVideoUrl(new DotVideoRequest { coursewareId = coursewareid }).Data;
                if (res != null)
                {
                    Program.mainForm.BeginInvoke(new Action(() =>
                    {
                        // ShowDialog is modal, so the rest of this block runs only after the
                        // player closes. The player is then disposed and focus goes back to the
                        // main browser for keyboard input.
                        Play formPlay = new Play(res.videoAddress, vid, "全屏播放");
                        formPlay.PlayId = coursewareid;
                        formPlay.WindowState = FormWindowState.Normal;
                        formPlay.StartPosition = FormStartPosition.CenterScreen;
                        DialogResult dr = formPlay.ShowDialog();
                        formPlay.Dispose();
                        Program.mainForm.webBrowser.Focus();
                    }));
                }
            });
        }

        /// <summary>
        /// 空格暂停播放;
        /// </summary>
        public void Space()
        {
            // Forwards the key to the page's unity object; Left and Right work the same way.
            form.webBrowser.ExecuteScriptAsync("unity.Space()");
        }

        public void Esc()
        {
            // The first Esc leaves maximised mode and a second Esc closes the form.
            if (form.WindowState == FormWindowState.Maximized)
            {
                form.Invoke(new MethodInvoker(delegate { 
                    form.WindowState = FormWindowState.Normal;
                }));
            }
            else
            {
                form.Close();
            }
        }

        /// <summary>
        /// 左箭头击事件;实际 播放向下一个;
        /// </summary>
        public void Left()
        {
            form.webBrowser.ExecuteScriptAsync("unity.Left()");
        }

        public void SetFocus()
        {
            // The function name is spelled exactly as the page defines it.
            form.webBrowser.ExecuteScriptAsync("SetFouce()");
        }

        /// <summary>
        /// 右箭头击事件;
        /// </summary>
        public void Right()
        {
            form.webBrowser.ExecuteScriptAsync("unity.Right()");
        }

        /// <summary>
        /// 请求图片接口的实现;
        /// </summary>
        public string GetDocumentImg()
        {
            // A fixed local service endpoint.
            string pngUrl = @"http://localhost:55100/api/document";
            string result = String.Empty;
            try
            {
                result = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(pngUrl);
            }
            catch (Exception ex)
            {
                // On failure the exception text is returned to the page in place of the response
                // body, so the caller always gets a string.
                result = ex.Message;;
            }

            return result;
        }

        /// <summary>
        /// 显示图片;
        /// </summary>
        /// <param name="index">当前选中的图片index</param>
        public void ShowImg(string url, int index)
        {
            // Opens a modeless viewer owned by the Play form, starting at the chosen image index.
            form.BeginInvoke(new Action(() =>
            {
                new PlayFrm.DocumentImgFrm(url, index).Show(form);
            }));
        }

        /// <summary>
        /// js调用下载,显示下载文档;
        /// </summary>
        public void DownDocument()
        {
            form.BeginInvoke(new Action(() =>
            {
                // Each call opens a new window, even if one is already showing.
                new DownDocumentFrm(form).Show(form);
            }));
        }
    }
}
