using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanleVia.Tests
{
    /// <summary>
    /// One server stand-in for the whole run, at the address of the tests' settings (the program's,
    /// with a port of this checkout's own), with a fresh copy of its data; the program's local files
    /// go to a temporary folder, and its database starts empty.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            int port = new Uri(ConfigurationManager.AppSettings["requestUrl"]).Port;
            Folder = Path.Combine(Path.GetTempPath(), "lanlevia-tests-" + Guid.NewGuid().ToString("N"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            CopyDirectory(Path.Combine(bin, "data"), Path.Combine(Folder, "data"));
            Server = new ServerProcess(port, Path.Combine(Folder, "data"));
            string database = Path.Combine(bin, ConfigurationManager.AppSettings["dataBaseFolder"]);
            if (Directory.Exists(database))
                Directory.Delete(database, true);
            Common.Constant.LocalCookpath = Path.Combine(Folder, "local") + Path.DirectorySeparatorChar;
            Common.Constant.userpath = Common.Constant.LocalCookpath + "user.json";
            Directory.CreateDirectory(Common.Constant.LocalCookpath);
        }

        public ServerProcess Server { get; }

        public string Folder { get; }

        public void Dispose()
        {
            Server.Stop();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        private static void CopyDirectory(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var dir in Directory.GetDirectories(from))
                CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    /// <summary>
    /// The server stand-in (Server.exe) run as its own process, as in a real start; the lines it
    /// writes (captcha codes, SMS codes, ...) are kept.
    /// </summary>
    public class ServerProcess
    {
        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public ServerProcess(int port, string dataDir)
        {
            DataDir = dataDir;
            BaseUrl = "http://127.0.0.1:" + port + "/";
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Server.exe");
            bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            var started = new ManualResetEventSlim();
            process = new Process
            {
                StartInfo = new ProcessStartInfo(windows ? exe : "mono", (windows ? "" : "\"" + exe + "\" ") + port + " \"" + dataDir + "\" " + Process.GetCurrentProcess().Id)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                }
            };
            process.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                if (e.Data.StartsWith("listening")) started.Set();
                lock (lines) lines.Add(e.Data);
            };
            process.Exited += (s, e) => started.Set();
            process.EnableRaisingEvents = true;
            process.Start();
            process.BeginOutputReadLine();
            started.Wait(30000);
            Assert.False(process.HasExited, "the server stand-in did not start: is port " + port + " taken by one left from an earlier run?");
        }

        public string DataDir { get; }

        public string BaseUrl { get; }

        /// <summary>The rest of the last line the server wrote that starts with the prefix (a captcha or SMS code, ...), once there is one.</summary>
        public string Logged(string prefix)
        {
            Ui.WaitFor(() => { lock (lines) return lines.Any(l => l.StartsWith(prefix)); });
            lock (lines) return lines.Last(l => l.StartsWith(prefix)).Substring(prefix.Length);
        }

        /// <summary>The API login (ApiHelper.Login) with the captcha the server wrote for it.</summary>
        public ClientCommon.Model.ApiResult<ClientCommon.ApiDto.loginResponse> LogIn(string user, string password)
        {
            string token = ClientCommon.Helper.ApiHelper.GetCaptChaToken().Data.captchaToken;
            return ClientCommon.Helper.ApiHelper.Login(user, password, token, Logged("api captcha " + token + " "));
        }

        public void Stop()
        {
            try { process.Kill(); } catch (InvalidOperationException) { }
        }
    }

    /// <summary>A page's script function that a bridge object calls back: it keeps the first argument.</summary>
    public class Callback : CefSharp.IJavascriptCallback
    {
        public object Result;
        public System.Threading.Tasks.Task<CefSharp.JavascriptResponse> ExecuteAsync(params object[] parms) { Result = parms[0]; return System.Threading.Tasks.Task.FromResult(new CefSharp.JavascriptResponse { Success = true }); }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// The program's windows live on one STA thread that runs a message loop, as in the program;
    /// tests hand work to it and wait for what the windows do.
    /// </summary>
    public static class Ui
    {
        private static Control marshal;
        private static readonly object locker = new object();

        private static Control Marshal
        {
            get
            {
                lock (locker)
                {
                    if (marshal == null)
                    {
                        Control created = null;
                        var ready = new ManualResetEventSlim();
                        var thread = new Thread(() =>
                        {
                            created = new Control();
                            created.CreateControl();
                            var handle = created.Handle;
                            ready.Set();
                            // The program's exit ends the loop (Application.Exit); the next test gets a new one.
                            while (true)
                            {
                                Application.Run();
                            }
                        });
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                        ready.Wait();
                        marshal = created;
                    }
                    return marshal;
                }
            }
        }

        public static T Run<T>(Func<T> work)
        {
            return (T)Marshal.Invoke(work);
        }

        public static void Run(Action work)
        {
            Marshal.Invoke(work);
        }

        /// <summary>
        /// Waits until the condition holds. It is read from the test's thread: the window thread stays
        /// free for the program's own calls into it (under Mono a call from another thread can be lost
        /// while the tests keep calling in).
        /// </summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 10000, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "timed out waiting (line " + line + ")");
                Thread.Sleep(250);
            }
        }

        /// <summary>A private field of a window.</summary>
        public static T Field<T>(object owner, string name)
        {
            var type = owner.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)field.GetValue(owner);
        }

        /// <summary>Calls a private method of a window on the window thread.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            var method = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Run(() => method.Invoke(owner, args));
        }
    }
}
