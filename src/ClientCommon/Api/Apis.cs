using ClientCommon.ApiDto;
using ClientCommon.Dto;
using System.Collections.Generic;
using System.Net.Http;

namespace ClientCommon.Api
{
    /// <summary>
    /// 验证码接口
    /// </summary>
    public static class CaptchaApi
    {
        /// <summary>
        /// The class name is the last path segment. This one posts captchaParams as JSON to
        /// "CaptchaApi/captcha".
        /// </summary>
        public class captcha : ApiRequest<captchaParams, captchaResponse> { }
        /// <summary>
        /// Uses object as the parameter type, so the body sent is "{}".
        /// </summary>
        public class captchaToken : ApiRequest<object, captchaTokenResponse> { }
        public class captchaImage : ApiRequest<captchaParams, captchaResponse>
        {
            /// <summary>
            /// GET. RequestToImageAsync sends the parameters in the query string and returns an
            /// image reply as Base64 in data.image.
            /// </summary>
            public override HttpMethod Method => HttpMethod.Get;
        }
    }

    /// <summary>
    /// 登录接口
    /// </summary>
    public static class LoginApi
    {
        public class sendphonecode : ApiRequest<sendphonecodeParams, object> { }
        /// <summary>
        /// When the reply carries a non-null token, ApiClient replaces GlobalVariable.CurrentUser
        /// with that user and token.
        /// </summary>
        public class login : ApiRequest<loginParams, loginResponse> { }
        /// <summary>
        /// Shares loginResponse with login, so a successful phone login also replaces the current
        /// user.
        /// </summary>
        public class phoneLogin : ApiRequest<phoneLoginParams, loginResponse> { }
        public class saveOffLineLoginLog : ApiRequest<saveOffLineLoginLogParams, object> { }
        public class coachListQRCode : ApiRequest<NewCoachParams, WeChatLoginResponDto> { }
        /// <summary>
        /// A scan status reply with a non-null token also replaces the current user.
        /// </summary>
        public class coachQRCodeScanningStatus : ApiRequest<coachQRCodeScanningStatusParams, WeChatLoginStatusResponseDto> { }
        /// <summary>
        /// Shares WeChatLoginStatusResponseDto with the scan status, so a token in this reply is
        /// stored as well.
        /// </summary>
        public class judgeBindingWechat : ApiRequest<object, WeChatLoginStatusResponseDto> { }
        public class heart : ApiRequest<heartParams, object> { }
        public class judgeIsDropline : ApiRequest<object, object> { }
    }

    /// <summary>
    /// 用户中心接口
    /// </summary>
    public static class UserCenterApi
    {
        public class userinfo : ApiRequest<userinfoParams, userinfoResponse> { }
        public class keyframe : ApiRequest<keyframeParams, keyframeResponse> { }
        public class paperInfo : ApiRequest<paperInfoParams, paperInfoResponse> { }
        public class paperQuestionCard : ApiRequest<paperQuestionParams, paperQuestionResponse> { }
        public class paperQuestionList : ApiRequest<QuestionListParams, QuestionListResponse> { }
        /// <summary>
        /// Has the same class name as PaperApi.paperAnswer, but the containers differ, so the paths
        /// are "UserCenterApi/paperAnswer" and "PaperApi/paperAnswer".
        /// </summary>
        public class paperAnswer : ApiRequest<PaperAnswer, object> { }
        public class paperAnswerBrief : ApiRequest<paperAnswerBriefParams, AnswerBriefResponse> { }
        public class paperScore : ApiRequest<paperScoreParams, PaperScore> { }
        public class paperAnswerSheet : ApiRequest<AnswerSheetRequest, AnswerSheetReponse> { }
        public class paper_question_parse : ApiRequest<paper_question_parseParams, QuestionParse> { }
        public class GradeExpireList : ApiRequest<GradeExpireParams, GradeExpireReponse> { }
        /// <summary>
        /// Its parameters come from UserCenter.GradeExpire, not from GradeExpireParams used by
        /// GradeExpireList. Both requests share GradeExpireReponse.
        /// </summary>
        public class GradeExpire : ApiRequest<UserCenter.GradeExpire.GradeExpireParams, GradeExpireReponse> { }
        public class negotiatedRule : ApiRequest<getClassSubjectMenuDataParams, CourseAgreementRuleInfoDto> { }
        public class newUserClassList : ApiRequest<object, ClassResponseDto> { }
        public class classInfo : ApiRequest<object, ClassDto> { }
    }

    /// <summary>
    /// 课件目录接口
    /// </summary>
    public static class CatalogApi
    {
        public class catalog : ApiRequest<CatalogRequest, CatalogResponse> { }
        public class catalogVideo : ApiRequest<CatalogVideoRequest, CatalogVideoResponse> { }
    }

    /// <summary>
    /// 文档转换接口
    /// </summary>
    public static class CourseWareDocumentConvertApi
    {
        public class PdfDocumentConvert : ApiRequest<DocumentImgRequest, DocumentImgResponse> { }
    }

    /// <summary>
    /// 下载与播放记录接口
    /// </summary>
    public static class DownLoadApi
    {
        /// <summary>
        /// The "Api" suffix is part of the path: "DownLoadApi/DownListApi".
        /// </summary>
        public class DownListApi : ApiRequest<DocumentCourseWareRequest, DownDocumentReponse> { }
        public class UploadDownApi : ApiRequest<DownRequest, object> { }
        public class UploadVideolineApi : ApiRequest<PlayRecordRequest, object> { }
        public class UploadPaperLineApi : ApiRequest<object, object> { }
        public class vedioLinkApi : ApiRequest<DotVideoRequest, DotVideoResponse> { }
    }

    /// <summary>
    /// 课件信息接口
    /// </summary>
    public static class CoursewareInfo
    {
        public class getRelevantInfo : ApiRequest<getRelevantInfoParams, CourseWareRelativeInfo> { }
        public class checkCloseEndVideoLimit : ApiRequest<object, CheckCoursewareLimitDto> { }
    }

    /// <summary>
    /// 试卷接口
    /// </summary>
    public static class PaperApi
    {
        /// <summary>
        /// The path is "PaperApi/paperAnswer". It is kept apart from UserCenterApi.paperAnswer only
        /// by its container.
        /// </summary>
        public class paperAnswer : ApiRequest<paperAnswerParams, PaperAnswerData> { }
        public class paperMultiInfo : ApiRequest<paperMultiInfoParams, PaperMultiInfoDto> { }
        public class paperAuthenication : ApiRequest<paperAuthenicationParams, PaperAuthenicationDto> { }
    }

    /// <summary>
    /// 班级课程接口
    /// </summary>
    public static class ClassLessonDetailApi
    {
        public class getNewUserClassList : ApiRequest<ClassListRequest, ClassListResponse> { }
        public class downLoadListApi : ApiRequest<DownDocumentRequest, DownDocumentReponse> { }
        public class getClassSubjectMenuData : ApiRequest<getClassSubjectMenuDataParams, ClassSubjectReponse> { }
        /// <summary>
        /// data must be a JSON array, because it is deserialized into a List. The same holds for
        /// the list requests below.
        /// </summary>
        public class getClassModulsData : ApiRequest<object, List<ClassModulsResponseDto>> { }
        public class getClassModulsInfo : ApiRequest<object, List<ClassCourseResponseDto>> { }
        public class getClassCourseCatlogList : ApiRequest<object, List<ClassCatalogsResponseDto>> { }
        public class getClassCourseWareList : ApiRequest<object, List<ClassCourseWareResponseDto>> { }
    }

    /// <summary>
    /// 班级学习统计接口
    /// </summary>
    public static class ClassLessonDrillExtendApi
    {
        public class getMosaicAchievementModulsData : ApiRequest<object, List<ClassModulsExtendResponseDto>> { }
        public class getClassCourseExtendData : ApiRequest<object, List<ClassCourseExpendResponseDto>> { }
        public class getChapterIdCoursewareExtendData : ApiRequest<object, List<ClassCourseWareExtendResponseDto>> { }
        public class newLoginAddnewCoursewareStudyStateMark : ApiRequest<object, List<ClassCourseWareIntelligenStudyResponseDto>> { }
    }

    /// <summary>
    /// 模块加锁接口
    /// </summary>
    public static class LockLessonNewApi
    {
        public class getChapterAvalModules : ApiRequest<object, List<ClassModulsLockExpendResponseDto>> { }
    }

    /// <summary>
    /// 班期模块接口
    /// </summary>
    public static class ClassLessonSelectiveCourseApi
    {
        /// <summary>
        /// Reuses getClassSubjectMenuDataParams, so only classId is sent.
        /// </summary>
        public class userClassModules : ApiRequest<getClassSubjectMenuDataParams, List<UserClassModuleDto>> { }
    }

    /// <summary>
    /// 其他接口
    /// </summary>
    public static class OtherApi
    {
        public class classPeriodApi : ApiRequest<classPeriodParams, ClassPeriodDto> { }
    }

    /// <summary>
    /// 题目收藏接口
    /// </summary>
    public static class CollectQuestionApi
    {
        public class CollectAddApi : ApiRequest<CollectAddRequest, object> { }
        public class CollectCancelApi : ApiRequest<CollectCancelRequest, object> { }
        public class CollectBatchqueryApi : ApiRequest<CollectBatchqueryRequest, CollectBatchqueryResponse> { }
        public class CollectListApi : ApiRequest<CollectListRequest, object> { }
        public class CollectListData : ApiRequest<CollectQuestionListRequest, CollectQuestionListResponse> { }
    }

    /// <summary>
    /// 智能学习接口
    /// </summary>
    public static class WisdomLearningApi
    {
        public class projectinfo : ApiRequest<ProjectInfoRequest, ProjectInfoResponse> { }
        public class wisdomEnable : ApiRequest<wisdomEnableParams, object> { }
        public class queryPaperStatus : ApiRequest<queryPaperStatusParams, object> { }
        public class coursewarePaper : ApiRequest<getRelevantInfoParams, object> { }
        public class wisdomAnswerResult : ApiRequest<WisdomPaperAnswer, object> { }
        public class commonTranscript : ApiRequest<CommonTranscriptRequest, CommonTranscriptResponse> { }
        public class coursewarePaperStatistics : ApiRequest<queryPaperStatusParams, CoursewarePaperStatisticsResponse> { }
    }

    /// <summary>
    /// 文件上传接口
    /// </summary>
    public static class FileUploadApi
    {
        public class uploadToken : ApiRequest<object, FileUploadTokenDto> { }
    }

    /// <summary>
    /// 直播接口
    /// </summary>
    public static class LiveApi
    {
        public class liveMonitorData : ApiRequest<liveMonitorDataParam, object> { }
        public class liveAssistGetInfo : ApiRequest<liveAssistGetInfoParams, CoureseWareLiveInfoDto> { }
        public class liveAssistRecordSoftListAPi : ApiRequest<object, RecordSoftListReponse> { }
    }

    /// <summary>
    /// 异常学习日志接口
    /// </summary>
    public static class AbnormalStudyLogApi
    {
        public class abnormalStudyLogApi : ApiRequest<AbnormalStudyLogParams, object> { }
    }

    /// <summary>
    /// 课件下载行为接口
    /// </summary>
    public static class CoursewareDownApi
    {
        /// <summary>
        /// data is read as a string.
        /// </summary>
        public class saveDownLog : ApiRequest<CoursewareDownRequest, string> { }
    }

    /// <summary>
    /// 行为推送接口
    /// </summary>
    public static class BehaviorPushApi
    {
        public class LoginPusehBehavior : ApiRequest<LoginBehaviorPusehRequestDto, object> { }
    }
}

namespace LanleVia
{
    /// <summary>
    /// （新版）智能学习课后作业
    /// </summary>
    public class ccAnswerSheetList : ClientCommon.Api.ApiRequest<ClientCommon.ApiDto.CCAnswerSheetListRequest, ClientCommon.ApiDto.CCAnswerSheetListReponse> { }
}
