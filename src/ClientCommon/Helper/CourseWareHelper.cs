using ClientCommon.Api;
using ClientCommon.ApiDto;
using ClientCommon.Model;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ClientCommon.Helper
{
    /// <summary>
    /// 课件相关接口
    /// </summary>
    public static class CourseWareHelper
    {
        /// <summary>
        /// 查询已结课班级的视频是否仍开放
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiResult<CheckCoursewareLimitDto> CheckCloseEndVideoLimit()
        {
            // Code -1 is the value returned if the request never assigns a response.
            ApiResult<CheckCoursewareLimitDto> response = new ApiResult<CheckCoursewareLimitDto>() { Code = -1 };
            var request = new CoursewareInfo.checkCloseEndVideoLimit();
            // WaitFor runs the async delegate's continuations on this thread until the request
            // finishes, so the response is assigned before it is returned.
            TaskHelper.WaitFor(new Task(async () => { response = await ApiClient.Instance.RequestPostAsync(request); }));
            return response;
        }
    }
}
