using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 获取项目包含的模块情况
    /// </summary>
    public class UserClassModuleDto
    {
        /// <summary>
        /// 模块ID
        /// </summary>
        public string moduleId { get; set; }
        /// <summary>
        /// 模块名称
        /// </summary>
        public string moduleName { get; set; }
        /// <summary>
        /// 学习状态
        ///1：学习完成
        /// 2：学习中
        /// </summary>
        public string studyStatus { get; set; }

        /// <summary>
        /// 是否加锁：未锁定(UNLOCKED)    已锁定(LOCKED)
        /// </summary>
        public string lockedStatus { get; set; }

        /// <summary>
        /// 没学习完依赖的前置模块ID列表
        /// </summary>
        public List<string> frontModuleIds { get; set; }
        /// <summary>
        /// 锁定提示语
        /// </summary>
        public string lockedTip { get; set; }
    }
}
