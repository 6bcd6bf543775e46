/*
 * Batches DownRequest records in one list. Each record carries the ids from projectId through
 * coursewareId, plus the downloadrd IP, device, device name, system and version, all as unchecked
 * strings.
 */
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class DownRequestDto
    {
        public List<DownRequest> downloadrds { get; set; }
    }

    public class DownRequest
    {
        public string projectId { get; set; }
        public string classId { get; set; }
        public string modulId { get; set; }
        public string catalogId { get; set; }
        public string courseId { get; set; }
        public string coursewareId { get; set; }
        public string downloadrdIp { get; set; }
        public string downloadrdDevice { get; set; }
        public string downloadrdDevicename { get; set; }
        public string downloadrdDevicesystem { get; set; }
        public string downloadrdDeviceversion { get; set; }
    }

  

}
