using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// Stands in for the servers of the live window (EvvaVik): the camera snapshots it uploads under
    /// the setting liveCameraUploadUrl, as {token}/livePhotos/livedemo/{cid}/{page id}/{studentId}/{uploadToken}
    /// (with an upload token the API issued) or {token}/lives/upload/{classId}/{coursewareId}/{studentId};
    /// the JPEG goes to data/www/uploads/{userId}/ and a record of the path to data/api/records/livephotos.json.
    /// And the user id for a name the live page asks (LiveUserApi/userIdByName: type 3 by login name, else
    /// by name; "" when none).
    /// </summary>
    public partial class StubServer
    {
        private const string LiveUploadPath = "/api/FileUploadApi/upload/";

        [Route("POST", LiveUploadPath + "*")]
        private Response LiveUpload(Request request)
        {
            return ApiAuth(request, user =>
            {
                var segments = request.Path.Substring(LiveUploadPath.Length).Split('/');
                if (segments[0] != request.Headers["token"])
                    return ApiFail(ApiTokenExpired, "登录已失效，请重新登录");
                if (segments.Length == 7 && segments[1] == "livePhotos" && !ApiMine("uploadtokens", user).Any(t => (string)t["recordId"] == segments[6]))
                    return ApiFail(10041, "上传令牌无效");
                if (!(segments.Length == 7 && segments[1] == "livePhotos" || segments.Length == 6 && segments[1] == "lives" && segments[2] == "upload"))
                    return ApiFail(10042, "上传地址无效");
                var saved = JObject.Parse(Encoding.UTF8.GetString(ApiUpload(request).Body));
                if ((int)saved["code"] == 0)
                    ApiAppend("livephotos", user, new JObject { ["path"] = string.Join("/", segments.Skip(1)), ["files"] = saved["data"] });
                return Response.Json(saved);
            });
        }

        [Route("POST", "/api/LiveUserApi/userIdByName")]
        private Response LiveUserIdByName(Request request)
        {
            return ApiAuth(request, user =>
            {
                string field = ApiStr(request.Json, "type") == "3" ? "username" : "name";
                var found = ReadData("users.json").FirstOrDefault(u => (string)u[field] == ApiStr(request.Json, "name"));
                return ApiOk(found?["id"].ToString() ?? "");
            });
        }
    }
}
