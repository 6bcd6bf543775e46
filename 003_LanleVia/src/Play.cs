using ClientCommon;
using CSkin;
using CSkin.HotKey;
using LanleVia.Common;
using System.Windows;
using System.Windows.Forms;
using LanleVia.service;
using ClientCommon.http;
using LanleVia.api;
using System.Timers;
using LanleVia.Http;
using LanleVia.service.Device;
using Newtonsoft.Json.Linq;
using System.Drawing.Imaging;
using LanleVia.PlayerSDK.Event;
using LanleVia.PlayerSDK;
using System.Windows.Controls;

namespace LanleVia
{
    public partial class Play : MainBase
    {
    }
}
