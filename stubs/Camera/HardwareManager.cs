// Stand-in for the hardware reading the live window asks for (ClientCommon.ComputerHardware's
// HardwareManager), a device layer not in the tree: it fills ClientCommon's ComputerInfo with the machine's
// zone, taken from its region setting.
// Compiled into EvvaVik (src/EvvaVik/EvvaVik.csproj).
using System.Globalization;

namespace ClientCommon.ComputerHardware
{
    internal class HardwareManager
    {
        public ComputerInfo ReadHardwareInfo()
        {
            return new ComputerInfo { IndustryZone = RegionInfo.CurrentRegion.TwoLetterISORegionName == "CN" ? IndustryZone.Domestic : IndustryZone.Overseas };
        }
    }
}
