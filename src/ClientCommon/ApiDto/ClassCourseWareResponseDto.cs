using System;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 课程课件信息响应模型
    /// </summary>
    [Serializable]
    public class ClassCourseWareResponseDto
    {
        /// <summary>
        /// 课件id
        /// </summary>
        public string coursewareId { get; set; }
        /// <summary>
        /// 课件标题
        /// </summary>
        public string coursewareName { get; set; }

        /// <summary>
        /// 课件时长
        /// </summary>
        public int coursewareDuration { get; set; }

        /// <summary>
        /// 课件下载地址 实际上就是课件详情
        /// </summary>
        public string coursewareDownloadUrl { get; set; }  
        
        /// <summary>
        /// 课件视频ID
        /// </summary>
        public string vid { get; set; }
        
        /// <summary>
        /// 课件视频来源
        /// </summary>
        public string coursewareVideoProvider { get; set; }

        /// <summary>
        /// 课件直播连接
        /// </summary>
        public string coursewareLiveUrl { get; set; }   
        
        /// <summary>
        /// 授课老师ID
        /// </summary>
        public string teacherId { get; set; }  
        
        /// <summary>
        /// 授课老师姓名
        /// </summary>
        public string teacherName { get; set; } 
        /// <summary>
        /// 试卷ID
        /// </summary>
        public string paperId { get; set; }  
        /// <summary>
        /// 课件选修状态(mustStudy：必修课程(必修课程+阶段性课程），intendSelect：待选课程, selected：已选课程)
        /// </summary>
        public string coursewareElectiveStatus { get; set; }       
        /// <summary>
        /// 停训状态(no：正常,yes：停训)
        /// </summary>
        public string keepStatus { get; set; }     

        /// <summary>
        /// 课件类型
        /// </summary>
        public string coursewareType { get; set; }

        /// <summary>
        /// 开放开始时间（2022-12-22 10:10:10）
        /// </summary>
        public string coursewareStartTime { get; set; }
       
        /// <summary>
        /// 开放结束时间（2022-12-31 10:10:10）
        /// </summary>
        public string coursewareEndTime { get; set; }  
      
        /// <summary>
        /// 开始状态(beginning开始学训,before尚未开始,after逾期未学)
        /// </summary>
        public string coursewareBeginState { get; set; }
       
        /// <summary>
        /// 提醒状态(completed：学习完成,noRemind：未完成学习但不触发,remind：未完成学习且触发)
        /// </summary>
        public string remindStatus { get; set; }
     
        /// <summary>
        /// 提醒状态名称(学习完成,未完成学习但不触发,未完成学习且触发)
        /// </summary>
        public string remindStatusName { get; set; }
        /// <summary>
        /// 讲义在线预览地址(存在即表示课件存在讲义)
        /// </summary>
        public string coursewareHandoutOnlineUrl { get; set; }

     
        /// <summary>
        /// 课件必修下载状态(0：未下载，1：已下载, -2：下载失败, 其他状态：下载中)
        /// </summary>
        public int downStatus { get; set; }

        
        /// <summary>
        /// 视频下载进度
        /// </summary>
        public double progress { get; set; }
    }
}
