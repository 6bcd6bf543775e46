namespace ClientCommon.Model
{
    /// <summary>
    /// 模块实体【Model层】
    /// </summary>
    public class ModuleModel
    {
        /// <summary>
        /// 模块数据
        /// </summary>
        public string ModuleId { get; set; }//桌面版(教学管理、远程控制、扫描枪、工具、我的)

        /// <summary>
        /// 班级数据
        /// </summary>
        public string ClassId { get; set; }//班级集合(移动版、桌面版)

        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName { get; set; }//桌面版(教学管理、远程控制、扫描枪、工具、我的)

        /// <summary>
        /// 排序标志
        /// </summary>
        public int SortId { get; set; }

        /// <summary>
        /// 用户信息
        /// </summary>
        public string UserId { get; set; }//用户缓存

        /// <summary>
        /// 其他情况
        /// </summary>
        public string Other { get; set; }//课堂、远程结束

        /// <summary>
        /// 学科ID
        /// </summary>
        public string SubjectId { get; set; }//学科模板数据
        
    }
}
