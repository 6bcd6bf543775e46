using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// Stands in for the API server's records (ApiHelper's DownLoadApi play records, CoursewareDownApi,
    /// FileUploadApi): each posted record is stored in
    /// data/api/records/{kind}.json with the user and the time; play and download records feed the study
    /// progress the class tree answers. Uploaded files go to data/www/uploads/{userId}/.
    /// </summary>
    public partial class StubServer
    {
        /// <summary>Play records: one per entry of playrds.</summary>
        [Route("POST", "/api/DownLoadApi/UploadVideolineApi")]
        private Response ApiPlayRecords(Request request)
        {
            return ApiAuth(request, user =>
            {
                var records = ApiGet(request.Json, "playrds") as JArray ?? new JArray();
                foreach (JObject record in records) ApiAppend("plays", user, record);
                return ApiOk(records.Count);
            });
        }

        [Route("POST", "/api/CoursewareDownApi/saveDownLog")]
        private Response ApiDownloadRecord(Request request)
        {
            return ApiAuth(request, user => ApiOk(ApiAppend("downloads", user, request.Json)["recordId"]));
        }

        [Route("POST", "/api/FileUploadApi/uploadToken")]
        private Response ApiUploadToken(Request request)
        {
            return ApiAuth(request, user => ApiOk(new { UploadToken = ApiAppend("uploadtokens", user, new JObject())["recordId"] }));
        }

        /// <summary>A multipart/form-data upload: each file part is saved under www/uploads/{userId}/.</summary>
        private Response ApiUpload(Request request)
        {
            return ApiAuth(request, user =>
            {
                string type = request.Headers["Content-Type"] ?? "";
                string boundary = "--" + type.Split(new[] { "boundary=" }, StringSplitOptions.None).Last().Trim('"');
                var latin = Encoding.GetEncoding("iso-8859-1");
                string body = latin.GetString(request.Body);
                var saved = new JArray();
                foreach (var part in body.Split(new[] { boundary }, StringSplitOptions.None))
                {
                    int split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    var name = split < 0 ? null : System.Text.RegularExpressions.Regex.Match(part.Substring(0, split), "filename=\"?([^\";\r\n]+)").Groups[1];
                    if (name == null || !name.Success) continue;
                    string file = Path.Combine("uploads", user["id"].ToString(), Path.GetFileName(name.Value));
                    Directory.CreateDirectory(Path.Combine(DataDir, "www", Path.GetDirectoryName(file)));
                    File.WriteAllBytes(Path.Combine(DataDir, "www", file), latin.GetBytes(part.Substring(split + 4, part.Length - split - 6)));
                    saved.Add(BaseUrl + file.Replace('\\', '/'));
                }
                return saved.Count == 0 ? ApiFail(10040, "没有文件") : ApiOk(saved);
            });
        }
    }
}
