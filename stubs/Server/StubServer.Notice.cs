// Server stand-in, notices: the notice configuration that the client's notice window (Tip, placed by
// Main.PushTip after login) shows, from data/notice.json; the notice page is data/www/notice.html.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    public partial class StubServer
    {
        /// <summary>
        /// The client's ConfigerModel: the latest notice whose time window holds now is the system message,
        /// with the notice page and the area configuration (advert content, recent pass list).
        /// </summary>
        [Route("GET", "/common/get_notice.php")]
        private Response GetNotice(Request request)
        {
            var data = (JObject)ReadData("notice.json");
            DateTime now = DateTime.Now;
            var notice = data["notices"].Where(n => (DateTime)n["start"] <= now && now < (DateTime)n["end"]).OrderByDescending(n => (DateTime)n["start"]).FirstOrDefault();
            WriteLog("notice: " + (notice?["message"] ?? "none"));
            return Response.Json(new JObject
            {
                ["systemMessage"] = notice?["message"],
                ["messageUrl"] = BaseUrl + "notice.html",
                ["areaconfig"] = data["areaconfig"]
            });
        }
    }
}
