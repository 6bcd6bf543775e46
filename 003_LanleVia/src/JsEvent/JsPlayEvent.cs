using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp;
using ClientCommon;
using ClientCommon.ApiDto;
using ClientCommon.Http;
using ClientCommon.SDK;
using ClientCommon.Util;
using ClientCommon.WindowsApiUtil;
using Common;
using Common.Model;
using Common.Proxy;
using CSkin;
using CSkin.CSkin.MessageBox;
using CSkin.Enum;
using LanleVia.Alert;
using LanleVia.Configuration;
using Stylet;

namespace LanleVia.JsEvent
{
    /// <summary>
    /// 播放页面的js交互事件
    /// </summary>
    public class JsPlayEvent
    {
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
            System.Drawing.Point painterCanvasPoint = new System.Drawing.Point(x, y);
            ((Program.mainForm) as Form1).CaptionDragger(painterCanvasPoint);
        }

        public void OpenPaper(string paperId, string coursewareid, string name, string classId, string catpId)
        {
            
        }

        /// <summary>
        /// 关闭;
        /// </summary>
        public void Close()
        {
            var messageBox = new MessageBoxV3(
            form,
            "提示",
            "确定要退出"+Vars.Const.Name+"?",
            CSkinButtonType.Left2Cancle | CSkinButtonType.YesOK);
            messageBox.TopMost = true;
            if (messageBox.ShowDialog() == MessageBoxV3.DialogResult.OK)
            {
                Program.mainForm.BeginInvoke(new Action(() =>
                {
                    //关闭通知弹窗;
                    Logo.ClosePopup();
                    Task.Run(async () =>
                    {
                        await MainService.game.ExitAsync();
                    }).Wait(new System.TimeSpan(0, 0, 1));
                    Program.mainForm.HtmlControl.webBrowser.Dispose();
                    Alert.AlertManager.HideAll();
                    Program.mainForm.Dispose();
                    Application.Restart();//重启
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
            var messageBox = new MessageBoxV3(
         form,
         "提示",
         "退出登录会结束直播,现在退出吗?",
         CSkinButtonType.Left2Cancle | CSkinButtonType.YesOK);
            messageBox.TopMost = true;
            if (messageBox.ShowDialog() == MessageBoxV3.DialogResult.OK)
            {
                //关闭通知弹窗;
                Logo.ClosePopup();
                Program.mainForm.BeginInvoke(new Action(() =>
                {
                    Task.Factory.StartNew(async () =>
                    {
                        await MainService.game.ExitAsync();
                    });
                    Program.mainForm.HtmlControl.webBrowser.Dispose();
                    Alert.AlertManager.HideAll();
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
            ConfigDB.DeletAll();//清除账户记录信息;
            //关闭通知弹窗;
            Logo.ClosePopup();
            form.JsExcut("Unity.ReLogin()");//重置JS相关数据;
            Program.mainForm.BeginInvoke(new Action(() =>
            {
                Task.Run(async () =>
                {
                    await MainService.game.ExitAsync();
                });

                Program.mainForm.HtmlControl.GotoLoginPage();
            })); 
        
        }

        /// <summary>
        /// 开启调试模式;
        /// </summary>
        public void Debuging()
        {
            Task.Factory.StartNew(async () =>
            {
                if (Program.mainForm.HtmlControl.webBrowser.IsBrowserInitialized)
                {
                    await Task.Run(() =>
                    {
                        Program.mainForm.BeginInvoke(new Action(() =>
                        {
                            Program.mainForm.HtmlControl.webBrowser.ShowDevTools();
                            Program.mainForm.HtmlControl.webBrowser.ShowDevToolsWindow();
                        }));
                    });
                    AlertEntity alert = new AlertEntity()
                    {
                        InTime = .5f,
                        OutTime = .5f,
                        StayTime = 1000000,
                        CloseType = 0,
                        Content = "memory:" + System.Environment.WorkingSet,//打印当前软件占用的内存情况,方便调查内存溢出问题;
                        BackgroundColor = "#ffffffdd",
                        FontColor = "#444444",
                        Position = "topRight",
                        ContentType = 0,
                        Title = "调试模式已开启"
                    };
                    AlertManager.ShowAlert(alert);
                }
            });
        
        }

        /// <summary>
        /// 最大化;
        /// </summary>
        public void Maximization()
        {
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
            string bindata = String.Empty;
            string config = IniFile.ReadIni("loginConfig", "SaveConfig", "", Env.ConfigPath);
            try
            {
                if (String.IsNullOrEmpty(config))
                {
                    JsonResultModel<UserDataModel> resultData = new JsonResultModel<UserDataModel>();
                    resultData.data = new UserDataModel();
                    resultData.data.deptId = String.Empty;
                    resultData.code = -1;
                    resultData.message = "fail";
                    bindata = Newtonsoft.Json.JsonConvert.SerializeObject(resultData);
                }
                else
                {
                    bindata = DESHelper.Decrypt(config, Vars.Const.Md5Key);
                }
            }
            catch (Exception ex)
            {
                ConfigDB.DeletAll();
            }
            return bindata;
        }

        /// <summary>
        /// 直接开课同步播放;
        /// </summary>
        /// <param name="coursewareid">课件id</param>
        public bool playNew(String coursewareid, String vid)
        {
            bool result = false;
            Program.mainForm.BeginInvoke(new Action(async () =>
            {
                JsonDto jsonDto = new JsonDto
                {
                    method = "ReOpenCourseWare",
                    data = new ReOpenCourseWareDto
                    {
                        courseWareId = coursewareid
                    }
                };
                var r = await HttpUtil.SendCustomJsonDataAsync(Vars.Const.ServerSDKAddress+ "/webapi/ProcessWebApi/OpenCourseWare", jsonDto);
                if (r == null)
                {
                    result = false;
                    return;
                }
                var classReStr = r.ReadAsStringAsync().Result;
                JsonResultDto classResult = JsonResultDto.ConvertFromJson(classReStr);
            }));
            return true;
        }

        public bool OnlinePlay(String coursewareid, String vid)
        {
            bool result = false;
            //先保存当前课件及vid信息至本地配置文件;
            IniFile courseConfig = new IniFile(Vars.Const.ConfigPath);
            courseConfig.WriteValue("courseConfig", "coursewareid", coursewareid);
            courseConfig.WriteValue("courseConfig", "vid", vid);
            Program.mainForm.BeginInvoke(new Action(async () =>
            {
                //先加载视频 前置步骤;
                    var loadVideoSuccess = Program.mainForm.HtmlControl.webBrowser.EvaluateScriptAsync("loadPtvodVideo", coursewareid, vid);
                    if (Boolean.Parse(loadVideoSuccess.Result.Result.ToString()))
                    {
                        result = true;
                    }
                    else
                    {
                        Program.mainForm.HtmlControl.webBrowser.ExecuteScriptAsync("loadPtvodVideo", coursewareid, vid);
                        await Task.Delay(TimeSpan.FromMilliseconds(500));
                        //播放新视频;
                        JsonDto jsonDto = new JsonDto
                        {
                            method = "OpenCourseWare",
                            data = new OpenCourseWareDto
                            {
                                courseWareId = Convert.ToInt32(coursewareid),
                                isFullScreen = false,
                                isLocal = false,
                                localAddress = "http://localhost:55100/"
                            }
                        };
                        var json = jsonDto.ToJson();
                        var ret = await MainService.game.MessageAsync(json);
                        if (ret.res == 0)
                        {
                            result = true;
                        }
                    }
            }));
            return true;
        }

        /// <summary>
        /// 保利威视频播放;
        /// </summary>
        public void OpenDotVidemo(String coursewareid, String vid)
        {
            Task.Factory.StartNew(async () =>
            {
                var res = await Program.mainForm.MainService.CoursewareApi.GetTormezoVideoVodPlayCodeAsync(Convert.ToInt32(coursewareid));
                if (res != null)
                {
                    Program.mainForm.BeginInvoke(new Action(() =>
                    {
                        Play formPlay = new Play(res.flashvars, vid, "全屏播放");
                        formPlay.WindowState = FormWindowState.Normal;
                        formPlay.StartPosition = FormStartPosition.CenterScreen;
                        DialogResult dr = formPlay.ShowDialog();
                        formPlay.Dispose();
                        Program.mainForm.HtmlControl.webBrowser.Focus();
                    }));
                }
            });
        }

        /// <summary>
        /// 空格暂停播放;
        /// </summary>
        public void Space()
        {
            form.HtmlControl.webBrowser.ExecuteScriptAsync("unity.Space");
        }

        public void Esc()
        {
            if (form.WindowState == FormWindowState.Maximized)
            {
                form.Invoke(new MethodInvoker(async delegate { 

                    await MainService.game.CloseDocPlayer();

                    System.Drawing.RectangleF rec = Screen.PrimaryScreen.Bounds;
                    double tempHeight = (rec.Height / Vars.Const.tempRes.Height);
                    double tempWidth = (rec.Width / Vars.Const.tempRes.Width);
                    double tempHeightDouble = 43*tempHeight;
                    double tempWidthDouble = (rec.Width - (Vars.Const.tempRes.Width - 280) * tempWidth) / 2;
                    form.WindowState = FormWindowState.Normal;
                    form.Location = new System.Drawing.Point((int)tempWidthDouble, (int)tempHeightDouble);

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
            form.HtmlControl.webBrowser.ExecuteScriptAsync("unity.Left");
        }

        public void SetFocus()
        {
            form.HtmlControl.webBrowser.ExecuteScriptAsync("SetFouce");
        }

        /// <summary>
        /// 右箭头击事件;
        /// </summary>
        public void Right()
        {
            form.HtmlControl.webBrowser.ExecuteScriptAsync("unity.Right");
        }

        /// <summary>
        /// 请求图片接口的实现;
        /// </summary>
        public string GetDocumentImg()
        {
            string pngUrl = @"http://localhost:55100/api/document";
            string result = String.Empty;
            try
            {
                result = Http.Get(pngUrl);
            }
            catch (Exception ex)
            {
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
        }

        /// <summary>
        /// js调用下载,显示下载文档;
        /// </summary>
        public void DownDocument()
        {
            Program.mainForm.BeginInvoke(new Action(() =>
            {
                Logo.GetCurrentWindow().ChangeDownloadStatus();
            }));
        }
    }
}
