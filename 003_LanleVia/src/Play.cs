using ClientCommon;
using LanleVia.Common;
using System.Windows;
using System.Windows.Forms;
using System.Timers;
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
