using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// Stands in for the video SDK's servers that the downloader (MireMex.DownLoadVideo)
    /// and the native key call (stubs/TormezoCore) use: the video JSON of a vid (the coursewares of
    /// data/api/catalog.json), the m3u8 of an encrypted video, the key issued for it (data/video/keys.json)
    /// and the error log. The files are served from www/: a plain video is its courseware's url (mp4); a
    /// video with a folder www/hls/{vid}/ is encrypted, with its AES-128 segments {res}_{rate}_{n}.ts and
    /// their zip package package_{res}_{rate}.zip ({res} is the vid without its last two characters).
    /// </summary>
    public partial class StubServer
    {
        /// <summary>The video JSON (setting videoJsonUrl1..3): rates, sizes and urls.</summary>
        [Route("GET", "/videojson")]
        private Response VideoJson(Request request)
        {
            string vid = request["vid"] ?? "";
            var cw = VideoCoursewares().FirstOrDefault(c => (string)c["vid"] == vid);
            if (cw == null || vid.Length < 3)
            {
                return Response.Text(404, "no video " + vid);
            }
            string res = vid.Substring(0, vid.Length - 2);
            string mp4 = Path.Combine(DataDir, "www", (string)cw["url"] ?? "");
            string package = "hls/" + vid + "/package_" + res + "_1.zip";
            bool encrypted = File.Exists(Path.Combine(DataDir, "www", package));
            long mp4Size = File.Exists(mp4) ? new FileInfo(mp4).Length : 0;
            return Response.Json(new JObject
            {
                ["seed"] = encrypted ? 1 : 0, ["df_num"] = 1, ["outflow"] = false, ["timeoutflow"] = false,
                ["mp4"] = new JArray(BaseUrl + cw["url"]), ["filesize"] = new JArray(encrypted ? 0 : mp4Size), ["source_filesize"] = mp4Size,
                ["hls"] = new JArray(BaseUrl + "videohls?file=" + res + "_1.m3u8"),
                ["packageUrl"] = new JArray(BaseUrl + package), ["tsfilesize"] = new JArray(encrypted ? new FileInfo(Path.Combine(DataDir, "www", package)).Length : 0)
            });
        }

        /// <summary>The m3u8 of an encrypted video at a rate: its segments, with the key's address.</summary>
        [Route("GET", "/videohls")]
        private Response VideoHls(Request request)
        {
            string name = Path.GetFileNameWithoutExtension(request["file"] ?? "");
            var dir = new DirectoryInfo(Path.Combine(DataDir, "www", "hls")).GetDirectories(name.Substring(0, Math.Max(0, name.LastIndexOf('_'))) + "*").FirstOrDefault();
            var segments = dir?.GetFiles(name + "_*.ts").OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f.Name).Substring(name.Length + 1))).ToList();
            if (segments == null || segments.Count == 0)
            {
                return Response.Text(404, "no playlist " + name);
            }
            double duration = (double?)VideoCoursewares().FirstOrDefault(c => (string)c["vid"] == dir.Name)?["duration"] ?? segments.Count;
            var m3u8 = new StringBuilder("#EXTM3U\n#EXT-X-VERSION:3\n#EXT-X-TARGETDURATION:" + Math.Ceiling(duration / segments.Count) + "\n#EXT-X-MEDIA-SEQUENCE:0\n");
            m3u8.Append("#EXT-X-KEY:METHOD=AES-128,URI=\"" + BaseUrl + "videokey?file=" + name + ".key\"\n");
            foreach (var segment in segments)
            {
                m3u8.Append("#EXTINF:" + (duration / segments.Count).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + ",\n" + BaseUrl + "hls/" + dir.Name + "/" + segment.Name + "\n");
            }
            m3u8.Append("#EXT-X-ENDLIST\n");
            return Response.Bytes("application/vnd.apple.mpegurl", Encoding.UTF8.GetBytes(m3u8.ToString()));
        }

        /// <summary>The key issued for an encrypted video at a rate ({res}_{rate}.key): 16 bytes.</summary>
        [Route("GET", "/videokey")]
        private Response VideoKey(Request request)
        {
            string name = Path.GetFileNameWithoutExtension(request["file"] ?? "");
            string key = (string)ReadData("video/keys.json")?[name];
            if (key == null)
            {
                return Response.Text(404, "no key " + name);
            }
            WriteLog("video key " + name + " issued");
            return Response.Bytes("application/octet-stream", Enumerable.Range(0, 16).Select(i => Convert.ToByte(key.Substring(i * 2, 2), 16)).ToArray());
        }

        /// <summary>
        /// The downloader's error log (setting videoLogUrl), signed by SHA-1 over "log=..&amp;ltype=..&amp;ptime=.."
        /// and the account's secret key (empty: the program gives the downloader no account); kept in
        /// data/video/elog.json.
        /// </summary>
        [Route("POST", "/elog")]
        private Response VideoLog(Request request)
        {
            string userId = request.Query["userId"] ?? "";
            string source = "log=" + request["log"] + "&ltype=" + request["ltype"] + "&ptime=" + request["ptime"];
            string sign = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(source))).Replace("-", "");
            if (sign != request["sign"])
            {
                return Response.Json(new JObject { ["code"] = 400, ["message"] = "sign error" });
            }
            var logs = ReadData("video/elog.json") as JArray ?? new JArray();
            logs.Add(new JObject { ["userId"] = userId, ["ptime"] = request["ptime"], ["ltype"] = request["ltype"], ["log"] = request["log"] });
            WriteData("video/elog.json", logs);
            WriteLog("video error log " + request["log"]);
            return Response.Json(new JObject { ["code"] = 200, ["message"] = "success" });
        }

        /// <summary>Every courseware of the catalogue.</summary>
        private JObject[] VideoCoursewares()
        {
            return ReadData("api/catalog.json")["classes"].SelectMany(c => c["subjects"]).SelectMany(s => s["modules"]).SelectMany(m => m["courses"])
                .SelectMany(c => c["catalogs"]).SelectMany(c => c["coursewares"]).Cast<JObject>().ToArray();
        }
    }
}
