using ClientCommon;
using ClientCommon.Dto;
using ClientCommon.Model;
using ClientCommon.ApiDto;

namespace EvvaVik.Common
{
    /// <summary>
    /// api帮助类
    /// </summary>
    internal static class ApiHelper
    {
        /// <summary>
        /// 构建单一的请求参数
        /// </summary>
        /// <param name="value"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static RequestParams GetOneParams(object value, string name = "params", string url = "")
        {
            // Same as GetParamsByUser except the token flag is false. The named url argument is
            // followed by a positional one, which compiles only because url sits in its own
            // parameter position.
            return GetParams(value, name,url: url, false);
        }
        /// <summary>
        /// 构建请求参数,需要用到用户的token
        /// </summary>
        /// <param name="value"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static RequestParams GetParamsByUser(object value, string name = "params", string url = "")
        {
            // The only difference from GetOneParams is that true is passed as isHasToken, so these
            // parameters are built with the user's token. Both wrappers default name to "params"
            // and url to an empty string.
            return GetParams(value, name, url, true);
        }   
        
        
  
        /// <summary>
        /// 构建请求参数
        /// </summary>
        /// <param name="value"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static RequestParams GetParams(object value, object name, object url, bool isHasToken)
        {
            // The name and url parameters are typed as object, so the string defaults from both
            // wrappers pass through unchanged.
            return null;
        }
        /// <summary>
        /// 根据课程Id获取课堂公约
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
		public static ApiResult<CourseAgreementRuleInfoDto> GetCourseAgreementRuleInfo(object classId)
        {
            return null;
        }

        /// <summary>
        /// 获取上传Token
        /// </summary>
        /// <returns></returns>
        public static ApiResult<FileUploadTokenDto> GetUploadToken()
        {
            return null;
        }
    
        /// <summary>
        /// 上传课堂互动视频流的图像 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="stream"></param>
        /// <param name="name"></param>
        /// <param name="fileName"></param>
        public static string LiveUploadCameraImageToFileServer(object url,object stream, object name,  object fileName)
        {
            return null;
        }
        public static void LiveUploadImagePic(object classId, object coursewareId, object monitorimageUrl, object livewebUrl)
        {

        }
        /// <summary>
        /// 获取课堂直播连接信息信息
        /// </summary>
        /// <returns></returns>
        public static CoureseWareLiveInfoDto GetLiveInfo(object classId, object coursewareId, object referer)
        {
            return null;
        }
    }
}
