/*
 * Static helpers for the updater: the base-directory path, relaunching through updater.exe or the
 * main executable, and reading the version string from a JSON file. Both launchers post a status
 * text, start a process from SystemBinUrl, and then ask the app control service to exit the
 * window.
 */
using ClientCommon;
using ClientCommon.Components;
using CSkin;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.Management;
using System.Net.Sockets;

namespace LanleVia
{
    public class CommonUnitity
    {

        /// <summary>
        /// BaseDirectory normally ends with a directory separator, which lets the launchers append
        /// an executable name directly.
        /// </summary>
        public static string SystemBinUrl = AppDomain.CurrentDomain.BaseDirectory.ToString();


        public static void RestartApplication()
        {
            SM.Instance.appControlService.UpdateText("正在启动程序");
            // Picks the first IPv4 address of the host. When there is none, null is stored in the
            // session before updater.exe starts.
            var address = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            string strIP = address == null ? null : address.ToString();
            Console.WriteLine("autoStart:ip:" + strIP);
            SM.Instance.GetSMProperty<SESSION>().ClientIpAddress = strIP;
            System.Diagnostics.Process.Start(SystemBinUrl + "updater.exe");//启动updater.exe
            Console.WriteLine("autoStart:ip:" + strIP);
            SM.Instance.appControlService.ExitWin();
        }
        public static void GoMain()
        {
            SM.Instance.appControlService.UpdateText("正在启动程序");
            System.Diagnostics.Process.Start(SystemBinUrl + "LanleVia.exe");//启动主程序
            SM.Instance.appControlService.ExitWin();
        }

        public static string GetFolderUrl(DownloadFileInfo file)
        {
            return null;
        }

        public static Version GetVersion()
        {
            return null;
        }

        public static string Version 
        { 
            get
            {
                // The version file is read and parsed again on every access, and the value comes
                // from its top-level "Version" property.
                return JObject.Parse(File.ReadAllText(SM.Instance.appSettingService.LocalPath.VersionFilePath))["Version"].ToObject<string>();
            }
        }
    }
}
