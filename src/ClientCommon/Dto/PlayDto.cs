using ClientCommon.ApiDto;
using System;
using System.Collections.Generic;

namespace ClientCommon.Dto
{
    /// <summary>
    /// Marked Serializable so a play session can be copied or persisted whole. Every member type,
    /// including DocumentImg, coursewareDto and CatalogResponse, must stay serializable, or
    /// serializing a PlayDto will throw. NewGuid is meant to be a fresh value for each click on
    /// play, so two sessions of the same courseware can still be told apart. The list members
    /// (catalogIds, DocumentImgList, courserWareList) are never initialised in this class and stay
    /// null until assigned, so callers must check for null before iterating them. paperStatus only
    /// applies to test papers and is empty for courseware. PlayLength is a double while
    /// videoTotalDuration is an int, so the two cannot be compared without a conversion.
    /// </summary>
    [Serializable]
    public class PlayDto
    {
        /// <summary>
        /// 每次点击播放，都生成一个新的唯一的Guid
        /// </summary>
        public Guid NewGuid { get; set; }
        /// <summary>
        /// 项目Id
        /// </summary>
        public string projectId { get; set; }
        /// <summary>
        /// 项目code值
        /// </summary>
        public string projectCode { get; set; }
        /// <summary>
        /// 模块Id
        /// </summary>
        public string moduleId { get; set; }
        /// <summary>
        /// 模块Code
        /// </summary>
        public string moduleName { get; set; }
        /// <summary>
        /// 章节Id
        /// </summary>
        public string catalogId { get; set; }
        /// <summary>
        /// 章节Code
        /// </summary>
        public string catalogName { get; set; }
        /// <summary>
        /// 播放时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 班级Id
        /// </summary>
        public string classId { get; set; }
        /// <summary>
        /// 课程Id
        /// </summary>
        public string courseId { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        public string courseName { get; set; }

        /// <summary>
        /// 课件Id
        /// </summary>
        public string coursewareId { get; set; }
        /// <summary>
        /// 课件名称
        /// </summary>
        public string coursewareName { get; set; }
        /// <summary>
        /// 章节目录Ids
        /// </summary>
        public List<string> catalogIds { get; set; }
        /// <summary>
        /// Vid
        /// </summary>
        public string Vid { get; set; }
        /// <summary>
        /// 文档Id对象
        /// </summary>
        public string DocumentId { get; set; }
        /// <summary>
        /// 文档图片信息
        /// </summary>
        public List<DocumentImg> DocumentImgList { get; set; }
        /// <summary>
        /// 是否是实时播放
        /// </summary>
        public bool IsOnlinePlay { get; set; }
        /// <summary>
        /// 播放质量
        /// </summary>
        public int BitRate { get; set; }
        /// <summary>
        /// Vid文件所在文件夹
        /// </summary>
        public string VideoFolder { get; set; }

        /// <summary>
        /// 播放长度
        /// </summary>
        public double PlayLength { get; set; }

        /// <summary>
        /// 课件列表
        /// </summary>
        public List<coursewareDto> courserWareList { get; set; }

        /// <summary>
        /// 章节目录信息
        /// </summary>
        public CatalogResponse catalogResponse { get; set; }


        /// <summary>
        /// A_试卷状态(采用时变化逻辑:未开始、未料卡弹出、未结束、已结束)
        /// 只有试卷，课件是直接为空
        /// </summary>
        public string paperStatus { get; set; }


        /// <summary>
        /// 收集编号
        /// </summary>
        public string ctapId { get; set; }

        /// <summary>
        /// 科目Id
        /// </summary>
        public string subjectId { get; set; }
        /// <summary>
        /// 科目名称
        /// </summary>
        public string subjectName { get; set; }

        /// <summary>
        /// 课程模块Id
        /// </summary>
        public string courseModuleId { get; set; }


        /// <summary>
        /// 班型Id
        /// </summary>
        public string classTypeId { get; set; }
        /// <summary>
        /// 是否来自Wpf加载Url
        /// </summary>
        public bool isFromWpf { get; set; }

        /// <summary>
        /// 视频总长度
        /// </summary>
        public int videoTotalDuration { get; set; }
    }
}
