using System;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 学期集合响应
    /// </summary>
    public class UserClassDto
    {
        /// <summary>
        /// 学期ID
        /// </summary>
        public string classId { get; set; }
        /// <summary>
        /// 学期名称
        /// </summary>
        public string className { get; set; }
        /// <summary>
        /// 学期状态
        /// 1:预开课
        /// 2:进行中
        /// 3:已结束
        /// </summary>
        public string classStudystatus { get; set; }
        /// <summary>
        /// 学期领取截止时间
        /// </summary>
        public DateTime studentclassExpiredate { get; set; }
        /// <summary>
        /// 学期海报
        /// </summary>
        public string classPicurl { get; set; }
        /// <summary>
        /// 认证状态
        /// NOT_APPLY： 未申请
        /// WAIT_REVIEW： 待审核
        /// REJECTED： 已拒绝
        /// CERTIFIED： 已认证
        /// </summary>
        public string studentclassCertificationstatus { get; set; }
        /// <summary>
        /// 项目ID
        /// </summary>
        public string projectId { get; set; }
        /// <summary>
        /// 外部学期ID
        /// </summary>
        public string classSourceid { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string projectName { get; set; }
        /// <summary>
        /// 外部项目ID
        /// </summary>
        public string projectSourceid { get; set; }
    }
}
