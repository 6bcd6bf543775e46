/*
 * These classes are data carriers for API responses: question lists with per-question answer and
 * scoring fields, question options, client software records, captcha data and login results. None
 * of them holds logic, apart from ProcName on the software record. ProcName reads and writes
 * ProcessName and is skipped by Newtonsoft.Json, so the value is serialized only once, as
 * ProcessName.
 */
using System;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// The code never sets count from data, so the two can differ, and data may be null when the
    /// payload omits it.
    /// </summary>
    public class QuestionListResponse
    {
        public int count { get; set; }

        public List<QuestionInfo> data { get; set; }
    }

    /// <summary>
    /// The int and bool fields in this class cannot be null, so a missing value reads as 0 or false
    /// rather than as absent.
    /// </summary>
    public class QuestionInfo
    {
        // 基础字段
        public string paperquestiondetailId { get; set; }

        public string questionId { get; set; }

        public int questionType { get; set; }

        public string questionTitle { get; set; }

        public string questionContent { get; set; }

        // 题目顺序
        public int paperquestiondetailSeq { get; set; }

        // 题干相关
        public string questionstemContent { get; set; }

        public string papersubjectId { get; set; }

        /// <summary>
        /// papersubjectType is held as a string, unlike the integer questionType.
        /// </summary>
        public string papersubjectType { get; set; }

        public int papersubjectSeq { get; set; }

        // 收藏状态
        public string collectStatus { get; set; }

        public string questionstemId { get; set; }

        public string collectId { get; set; }

        // 作答与得分
        public bool isRight { get; set; }

        public string answer { get; set; }

        public int score { get; set; }

        public int userScore { get; set; }

        /// <summary>
        /// 所属题目（填空题的空）
        /// </summary>
        public string parentId { get; set; }
    }

    /// <summary>
    /// optionnum is stored separately from option, and nothing keeps it equal to option.Count.
    /// </summary>
    public class QuestionData
    {
        public string title { get; set; }

        public int optionnum { get; set; }

        /// <summary>
        /// option stays null if the payload has no options, so callers should check before
        /// iterating.
        /// </summary>
        public List<QuestionAnswer> option { get; set; }
    }

    public class QuestionAnswer
    {
        public string type { get; set; }

        public string content { get; set; }
    }

    //客户端软件数据类
    [Serializable]
    public class RecordSoftListDto
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public string SoftwareId { get; set; }

        /// <summary>
        /// 软件名称
        /// </summary>
        public string SoftwareName { get; set; }

        /// <summary>
        /// 进程名称
        /// </summary>
        public string ProcessName { get; set; }

        /// <summary>
        /// 进程名称（同 ProcessName）
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string ProcName { get => ProcessName; set => ProcessName = value; }

        /// <summary>
        /// 进程文件路径
        /// </summary>
        public string ProcPath { get; set; }

        /// <summary>
        /// 可用状态
        /// </summary>
        public string SoftwareAvlstatus { get; set; }

        /// <summary>
        /// 删除状态
        /// </summary>
        public string SoftwareDelstatus { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string SoftwareCreator { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string SoftwareCreatedate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string SoftwareModifier { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string SoftwareModifydate { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string SoftwareDescription { get; set; }
    }

    public class captchaResponse
    {
        public string captchaToken { get; set; }

        public string captchaValue { get; set; }

        /// <summary>
        /// 验证码图片（Base64）
        /// </summary>
        public string image { get; set; }
    }

    /// <summary>
    /// This type carries the captcha token alone, without the value or image found in
    /// captchaResponse.
    /// </summary>
    public class captchaTokenResponse
    {
        public string captchaToken { get; set; }
    }

    public class loginResponse
    {
        public string userId { get; set; }

        public string token { get; set; }

        /// <summary>
        /// isRegist and isWeakPassword are strings, while isEndHaveOpen is a bool, so these two
        /// flags are tested as text.
        /// </summary>
        public string isRegist { get; set; }

        public string isWeakPassword { get; set; }

        public string loginId { get; set; }

        /// <summary>
        /// 是否有已结课仍开放的视频
        /// </summary>
        public bool isEndHaveOpen { get; set; }
    }
}
