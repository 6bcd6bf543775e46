using System.Collections.Generic;
using System.IO;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 验证码
    /// </summary>
    public class captchaParams
    {
        /// <summary>
        /// Property names are sent unchanged as the JSON keys, with the casing shown. Renaming one
        /// changes what the server receives. Null values go out as null in JSON bodies but are
        /// dropped from image query strings.
        /// </summary>
        public string token { get; set; }
    }

    /// <summary>
    /// 发送短信验证码
    /// </summary>
    public class sendphonecodeParams
    {
        public string phone { get; set; }

        /// <summary>
        /// Sent together with phone in one body, so all three keys appear even when null.
        /// </summary>
        public string captchaToken { get; set; }

        public string captchacode { get; set; }
    }

    /// <summary>
    /// 账号密码登录
    /// </summary>
    public class loginParams
    {
        public string userName { get; set; }

        public string password { get; set; }

        public string logintoken { get; set; }

        public string logincode { get; set; }

        /// <summary>
        /// terminalType, clientVersion and networkIp repeat in several parameter classes. Each
        /// class serializes them on its own.
        /// </summary>
        public string terminalType { get; set; }

        public string clientVersion { get; set; }

        public string networkIp { get; set; }
    }

    /// <summary>
    /// 手机验证码登录
    /// </summary>
    public class phoneLoginParams
    {
        public string phone { get; set; }

        public string phonecode { get; set; }

        public string terminalType { get; set; }

        public string clientVersion { get; set; }

        public string networkIp { get; set; }
    }

    /// <summary>
    /// 离线登录日志
    /// </summary>
    public class saveOffLineLoginLogParams
    {
        public string clueTerminalHardware { get; set; }

        public string computerSystemEnum { get; set; }

        public string computerSystemVersion { get; set; }

        public string ip { get; set; }

        public string java { get; set; }

        public string macAddress { get; set; }

        public string networkType { get; set; }

        public string quaberexVersion { get; set; }

        public string offlineCookie { get; set; }

        public string saveStatus { get; set; }

        public string terminalFactory { get; set; }

        /// <summary>
        /// userId is a string here, so it is sent quoted.
        /// </summary>
        public string userId { get; set; }
    }

    /// <summary>
    /// 微信登录二维码
    /// </summary>
    public class NewCoachParams
    {
        public string linkType { get; set; }

        public string behaviorNewExtension { get; set; }
    }

    /// <summary>
    /// 微信二维码扫描状态
    /// </summary>
    public class coachQRCodeScanningStatusParams
    {
        public string caseId { get; set; }

        public string linkType { get; set; }
    }

    /// <summary>
    /// 心跳
    /// </summary>
    public class heartParams
    {
        public string terminalType { get; set; }

        public string clientVersion { get; set; }

        public string networkIp { get; set; }

        public string status { get; set; }
    }

    /// <summary>
    /// 用户信息
    /// </summary>
    public class userinfoParams
    {
        public string token { get; set; }

        public string newExtension { get; set; }
    }

    /// <summary>
    /// 视频知识点
    /// </summary>
    public class keyframeParams
    {
        public string coursewareId { get; set; }

        public string coursewareSourceid { get; set; }
    }

    /// <summary>
    /// 试卷信息
    /// </summary>
    public class paperInfoParams
    {
        public string paperId { get; set; }

        public string paperGainStatus { get; set; }

        public string clientVersion { get; set; }
    }

    /// <summary>
    /// 试卷题卡
    /// </summary>
    public class paperQuestionParams
    {
        public string paperId { get; set; }
    }

    /// <summary>
    /// 试卷题目列表
    /// </summary>
    public class QuestionListParams
    {
        public string questionIds { get; set; }

        public string paperId { get; set; }
    }

    /// <summary>
    /// 试卷答题简要
    /// </summary>
    public class paperAnswerBriefParams
    {
        public string answersheetId { get; set; }

        public string answersheetdetailDecidestatus { get; set; }
    }

    /// <summary>
    /// 试卷成绩
    /// </summary>
    public class paperScoreParams
    {
        public string paperIds { get; set; }

        public string sourceType { get; set; }
    }

    /// <summary>
    /// 试题解析
    /// </summary>
    public class paper_question_parseParams
    {
        public string questionIds { get; set; }

        public string structType { get; set; }
    }

    /// <summary>
    /// 班级到期时间（classIdTypes 为班级Id列表的 JSON）
    /// </summary>
    public class GradeExpireParams
    {
        /// <summary>
        /// classIdTypes holds JSON text, so the list is encoded twice. It arrives as an escaped
        /// string inside the body, for example "classIdTypes":"[\"1\"]".
        /// </summary>
        public string classIdTypes { get; set; }
    }

    /// <summary>
    /// 文档转图片
    /// </summary>
    public class DocumentImgRequest
    {
        public string filePath { get; set; }
    }

    /// <summary>
    /// 目录视频
    /// </summary>
    public class CatalogVideoRequest
    {
        /// <summary>
        /// The Pascal-cased keys CatalogId and ClassId are sent as written, unlike the camel-cased
        /// keys used elsewhere.
        /// </summary>
        public string CatalogId { get; set; }

        public string ClassId { get; set; }
    }

    /// <summary>
    /// 课件相关信息
    /// </summary>
    public class getRelevantInfoParams
    {
        public string coursewareId { get; set; }

        public string classId { get; set; }
    }

    /// <summary>
    /// 课件试卷答题
    /// </summary>
    public class paperAnswerParams
    {
        public string paperId { get; set; }

        public string coursewareId { get; set; }

        public string classId { get; set; }

        public string sourceType { get; set; }
    }

    /// <summary>
    /// 批量试卷信息
    /// </summary>
    public class paperMultiInfoParams
    {
        public string paperIds { get; set; }
    }

    /// <summary>
    /// 班期信息
    /// </summary>
    public class classPeriodParams
    {
        public string classId { get; set; }

        public string userId { get; set; }
    }

    /// <summary>
    /// 班级开启智习
    /// </summary>
    public class wisdomEnableParams
    {
        public string classId { get; set; }

        /// <summary>
        /// type is sent as a JSON number, unlike the string fields around it. Its default of 0 is
        /// sent when unset.
        /// </summary>
        public long type { get; set; }
    }

    /// <summary>
    /// 试卷提交状态
    /// </summary>
    public class queryPaperStatusParams
    {
        public string coursewareId { get; set; }

        public string classId { get; set; }

        public string modulId { get; set; }
    }

    /// <summary>
    /// 课件试卷统计
    /// </summary>
    public class paperAuthenicationParams
    {
        public string coursewareId { get; set; }

        public string paperId { get; set; }

        public string classId { get; set; }

        public string sourceType { get; set; }
    }

    /// <summary>
    /// 直播截屏监控
    /// </summary>
    public class liveMonitorDataParam
    {
        public string classId { get; set; }

        public string coursewareId { get; set; }

        public string monitorimageUrl { get; set; }

        public string livewebUrl { get; set; }
    }

    /// <summary>
    /// 直播信息
    /// </summary>
    public class liveAssistGetInfoParams
    {
        public string classId { get; set; }

        public string coursewareId { get; set; }

        public string clientVersion { get; set; }

        public string referer { get; set; }

        public string networkIp { get; set; }
    }

    /// <summary>
    /// 异常学习日志
    /// </summary>
    public class AbnormalStudyLogParams
    {
        public string abnormalType { get; set; }

        public string userId { get; set; }

        public string userName { get; set; }

        public string userYoulunum { get; set; }

        public string classId { get; set; }

        public string className { get; set; }

        public string courseId { get; set; }

        public string courseName { get; set; }

        public string computerSystemVersion { get; set; }

        public string clientVersion { get; set; }

        public string softwareName { get; set; }

        public string networkIp { get; set; }
    }

    /// <summary>
    /// 班级科目
    /// </summary>
    public class getClassSubjectMenuDataParams
    {
        public string classId { get; set; }
    }

    /// <summary>
    /// 班级模块课程（step 2）
    /// </summary>
    public class ClassCourseInfo
    {
        public string classId { get; set; }

        public string subjectId { get; set; }

        public string classTypeId { get; set; }

        public string ctapId { get; set; }

        public string modulId { get; set; }

        /// <summary>
        /// step is a string, so it is sent as "2", not as the number 2.
        /// </summary>
        public string step { get; set; }

        public string electiveShowStatus { get; set; }
    }

    /// <summary>
    /// 课程目录（step 3）
    /// </summary>
    public class ClassCatalogInfo
    {
        public string classId { get; set; }

        public string classTypeId { get; set; }

        public string ctapId { get; set; }

        public string subjectId { get; set; }

        public string modulId { get; set; }

        public string courseId { get; set; }

        /// <summary>
        /// Same key as in ClassCourseInfo. Here the class describes step 3.
        /// </summary>
        public string step { get; set; }

        public string coursemodulId { get; set; }

        public string electiveShowStatus { get; set; }

        public string courseElectiveStatus { get; set; }
    }

    /// <summary>
    /// 目录课件（step 4）
    /// </summary>
    public class ClassCourseWareInfo
    {
        public string classId { get; set; }

        public string classTypeId { get; set; }

        public string ctapId { get; set; }

        public string subjectId { get; set; }

        public string modulId { get; set; }

        public string courseId { get; set; }

        public string catalogId { get; set; }

        /// <summary>
        /// Here the class describes step 4.
        /// </summary>
        public string step { get; set; }

        public string coursemodulId { get; set; }

        public string electiveShowStatus { get; set; }

        public string courseElectiveStatus { get; set; }

        public string catalogElectiveStatus { get; set; }
    }

    /// <summary>
    /// 课件下载行为记录
    /// </summary>
    public class CoursewareDownRequest
    {
        public string modulId { get; set; }

        public string courseId { get; set; }

        public string catalogId { get; set; }

        public string coursewareId { get; set; }

        public string classId { get; set; }

        public string cowresourceId { get; set; }
    }

    /// <summary>
    /// 登录行为推送
    /// </summary>
    public class LoginBehaviorPusehRequestDto
    {
        public string userId { get; set; }

        public string clueUsername { get; set; }

        public string clueMobile { get; set; }

        public string clueLoginid { get; set; }

        public string clueEndnameorigin { get; set; }

        public string clueEndname { get; set; }

        public string clueOpenid { get; set; }

        public string clueUnionid { get; set; }

        public string clueNickname { get; set; }

        public string clueHeadimgurl { get; set; }

        /// <summary>
        /// Sent with the key xcx_AppID exactly as written, underscore and casing included.
        /// </summary>
        public string xcx_AppID { get; set; }
    }

    /// <summary>
    /// 结课视频开放限制
    /// </summary>
    public class CheckCoursewareLimitDto
    {
        /// <summary>
        /// Newtonsoft matches property names case-insensitively, so a reply key "isEndHaveOpen"
        /// also fills this. A missing key leaves it false.
        /// </summary>
        public bool IsEndHaveOpen { get; set; }
    }

    /// <summary>
    /// 班期信息
    /// </summary>
    public class ClassPeriodDto
    {
    }

    /// <summary>
    /// 可疑录播软件列表
    /// </summary>
    public class RecordSoftListReponse
    {
        /// <summary>
        /// Null when the reply has no RecordSoftList key.
        /// </summary>
        public List<RecordSoftListDto> RecordSoftList { get; set; }
    }

    /// <summary>
    /// 上传的截图
    /// </summary>
    public class ScreenCatchFileDto
    {
        /// <summary>
        /// RequestFormPostAsync copies the stream with ToArray, which takes the whole buffer
        /// regardless of the current position.
        /// </summary>
        public MemoryStream MemoryStream { get; set; }

        /// <summary>
        /// The form field name of the uploaded part.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The file name reported for the part.
        /// </summary>
        public string FileName { get; set; }
    }
}
