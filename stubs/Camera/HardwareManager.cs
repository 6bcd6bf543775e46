// Stand-in for the hardware reading the live window asks for (ClientCommon.ComputerHardware's
// HardwareManager and the IndustryZone of its ComputerInfo), which is not in the tree (001's
// ComputerInfo.cs, hollow, is out of the build): the machine's zone comes from its region setting.
// Compiled into EvvaVik (002_EvvaVik/EvvaVik.csproj).
using System.Globalization;

namespace ClientCommon.ComputerHardware
{
    internal enum IndustryZone
    {
        Domestic,
        Overseas
    }

    internal class ComputerInfo
    {
        public IndustryZone IndustryZone { get; set; }
    }

    internal class HardwareManager
    {
        public ComputerInfo ReadHardwareInfo()
        {
            return new ComputerInfo { IndustryZone = RegionInfo.CurrentRegion.TwoLetterISORegionName == "CN" ? IndustryZone.Domestic : IndustryZone.Overseas };
        }
    }
}
