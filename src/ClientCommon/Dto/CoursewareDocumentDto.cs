using ClientCommon.ApiDto;


namespace ClientCommon.Dto
{
    /// <summary>
    /// 课件、图片的对象
    /// </summary>
    public class CoursewareDocumentDto
    {
        /// <summary>
        /// 课件名称，这块是课件或者图片的原始名称
        /// </summary>
        public string coursewareName { get; set; }

        /// <summary>
        /// 下载地址
        /// </summary>
        public string downloadurl { get; set; }
        /// <summary>
        /// 文件类型
        /// </summary>
        public string ext { get; set; }

        /// <summary>
        /// 展示名称，课件的名称和试卷的名称就叫展示名称，其他的就是实际名称
        /// </summary>
        public string showName { get; set; }
        /// <summary>
        /// 课件、试卷Id
        /// </summary>
        public string coursewareId { get; set; }
        /// <summary>
        /// 课件类型 Courseware,Document
        /// </summary>
        public string coursewareType { get; set; }
        /// <summary>
        /// 0:未开始,1:下载中,2：下载成功，3:下载失败
        /// </summary>
        public int downStatus { get; set; }

        /// <summary>
        /// 进度
        /// </summary>
        public double progress { get; set; }
        /// <summary>
        /// 文件Md5
        /// </summary>
        public string DocumentMd5 { get; set; }

        /// <summary>
        /// 资源Id
        /// </summary>
        public string CowresourceId { get; set; }

    }

}
