namespace ClientCommon.Model
{
    /// <summary>
    /// 客户端配置项(主要相关配置项缓存)
    /// </summary>
    public class ConfigerModel
    {
        /// <summary>
        /// 系统更新URL
        /// </summary>
        public string updateUrl { get; set; }
        /// <summary>
        /// 系统维护状态(0:正常态,1:维护态)
        /// </summary>
        public bool systemMaintain { get; set; } = true;
        /// <summary>
        /// 系统消息
        /// </summary>
        public string systemMessage { get; set; }
        /// <summary>
        /// 消息页面是否打开
        /// </summary>
        public bool isOpen { get; set; } = true;
        /// <summary>
        /// 系统消息URL
        /// </summary>
        public string messageUrl { get; set; }
        /// <summary>
        /// 系统消息窗口宽
        /// </summary>
        public int messageWidth { get; set; }
        /// <summary>
        /// 系统消息窗口高
        /// </summary>
        public int messageHeight { get; set; }
        /// <summary>
        /// 系统消息刷新时间
        /// </summary>
        public int messageTime { get; set; }
        /// <summary>
        /// 客户端与服务期通信的API的约定版本
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// 调用API的总次数
        /// </summary>
        public int count { get; set; }
        /// <summary>
        /// Socket开关状态
        /// </summary>
        public bool socketIsOpen { get; set; } = true;
        /// <summary>
        /// IP
        /// </summary>
        public string SocketIp { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public int SocketPort { get; set; }
        /// <summary>
        /// WS:QuestionUrl
        /// </summary>
        public string QuestionUrl { get; set; }
        /// <summary>
        /// LO:LessonsRecordUrl/LP:LessonPlanUrl
        /// </summary>
        public string LessonsRecordUrl { get; set; }
        /// <summary>
        /// 客户端注册URL
        /// </summary>
        public string Register { get; set; }
        /// <summary>
        /// 客户端忘记重置URL
        /// </summary>
        public string ForgetPwd { get; set; }
        /// <summary>
        /// 客户端修改密码URL
        /// </summary>
        public string ChangePassword { get; set; }
        /// <summary>
        /// 评级管理URL
        /// </summary>
        public string NetworkGradeUrl { get; set; }
        /// <summary>
        /// API--BasicAPIUrl
        /// </summary>
        public string ApiUrl { get; set; }
        /// <summary>
        /// 文件-FileUrl  上传下载文件
        /// </summary>
        public string FileUrl { get; set; }
        /// <summary>
        /// 页面路径-WebUrl
        /// </summary>
        public string WebUrl { get; set; }
        /// <summary>
        /// 资源建议反馈url
        /// </summary>
        public string SuggestUrl { get; set; }
        /// <summary>
        /// 班级管理接口url
        /// </summary>
        public string ClassUrl { get; set; }
        /// <summary>
        /// 分享功能协议url
        /// </summary>
        public string AgreeUrl { get; set; }
        /// <summary>
        /// 注册相关页面url
        /// </summary>
        public string RegisterProtocolUrl { get; set; }
        /// <summary>
        /// 实物展台视频摄像机上传OSS路径
        /// </summary>
        public string LiveCameraUploadOSSUrl { get; set; }
        /// <summary>
        /// 实物展台视频摄像机后台上传阿里云OSS Cab文件的间隔时间(单位:秒)
        /// </summary>
        public int LiveCameraUpLoadDuration { get; set; }
        /// <summary>
        /// 上传文件服务器
        /// </summary>
        public string FileServerUrl { get; set; }
        /// <summary>
        /// 电脑屏幕尺寸[英寸]
        /// </summary>
        public double ScreenSize { get; set; }
        /// <summary>
        /// 桌面端电脑最小cpu等级
        /// </summary>
        public static int MinDesktopCpuLevel { get; set; } = 3000;
        /// <summary>
        /// 笔记本电脑最小cpu等级
        /// </summary>
        public static int MinLaptopCpuLevel { get; set; } = 3000;
        /// <summary>
        /// 电脑最小内存
        /// </summary>
        public static double MinMemoryCapacity { get; set; } = 4;
        /// <summary>
        /// 网络最低评级带宽
        /// </summary>
        public double MinNetWorkSpeed { get; set; }
        /// <summary>
        /// 最小网络测速持续时间[分钟]
        /// </summary>
        public double MinNetTipMinute { get; set; }
        /// <summary>
        /// 区域配置：推广位内容与最近过检列表
        /// </summary>
        public AreaConfig areaconfig { get; set; } = new AreaConfig();

        /// <summary>
        /// 渠道公告，即系统消息；为空表示没有配置公告
        /// </summary>
        public string GetChannelInfo()
        {
            return this.systemMessage;
        }
        /// <summary>
        /// 直播页面可打开的域名
        /// </summary>
        public string[] DomainList { get; set; }
        /// <summary>
        /// 最后进入的班级Id
        /// </summary>
        public int LastClassId { get; set; }
    }

    /// <summary>
    /// 区域配置
    /// </summary>
    public class AreaConfig
    {
        /// <summary>
        /// 推广位内容
        /// </summary>
        public string contents { get; set; }
        /// <summary>
        /// 最近过检列表
        /// </summary>
        public InspectsHot inspectsHot { get; set; } = new InspectsHot();
    }

    /// <summary>
    /// 最近过检列表
    /// </summary>
    public class InspectsHot
    {
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool wallEdit { get; set; }
        /// <summary>
        /// 合计
        /// </summary>
        public int GetSumCount { get; set; }
        /// <summary>
        /// 本省
        /// </summary>
        public int GetpProvinceCount { get; set; }
        /// <summary>
        /// 全部
        /// </summary>
        public int GetAllCount { get; set; }
    }
}
