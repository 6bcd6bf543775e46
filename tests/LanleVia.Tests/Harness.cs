using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using LanleVia.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanleVia.Tests
{
    /// <summary>
    /// One server stand-in for the whole run, on a free port, with a fresh copy of its data; the
    /// program's settings are pointed at it, and its local files go to a temporary folder.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Folder = Path.Combine(Path.GetTempPath(), "lanlevia-tests-" + Guid.NewGuid().ToString("N"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            CopyDirectory(Path.Combine(bin, "data"), Path.Combine(Folder, "data"));
            Server = new StubServer(port, Path.Combine(Folder, "data"));
            Server.Start();
            // The program's settings (LanleVia.exe.config), with the server's address put in. Mono
            // builds ConfigurationManager.AppSettings anew from its loaded configuration on each read,
            // so they go into that configuration.
            var system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var loaded = (System.Configuration.Configuration)system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
            foreach (var add in XDocument.Load(Path.Combine(bin, "LanleVia.exe.config")).Descendants("appSettings").Elements("add"))
            {
                loaded.AppSettings.Settings.Remove((string)add.Attribute("key"));
                loaded.AppSettings.Settings.Add((string)add.Attribute("key"), ((string)add.Attribute("value")).Replace("http://127.0.0.1:8800/", Server.BaseUrl));
            }
            Common.Constant.LocalCookpath = Path.Combine(Folder, "local") + Path.DirectorySeparatorChar;
            Common.Constant.userpath = Common.Constant.LocalCookpath + "user.json";
            Directory.CreateDirectory(Common.Constant.LocalCookpath);
        }

        public StubServer Server { get; }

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

        /// <summary>Waits until the condition, checked on the window thread, holds.</summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!Run(condition))
            {
                Assert.True(DateTime.UtcNow < deadline, "timed out waiting");
                Thread.Sleep(50);
            }
        }

        /// <summary>A private field of a window, read on the window thread.</summary>
        public static T Field<T>(object owner, string name)
        {
            var type = owner.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Run(() => (T)field.GetValue(owner));
        }

        /// <summary>Calls a private method of a window on the window thread.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            var method = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Run(() => method.Invoke(owner, args));
        }
    }
}
