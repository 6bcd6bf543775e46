/*
 * Carries a module's lock state, the reason text and the ids of the modules it depends on, as
 * serializable fields with pass-through properties.
 */
using System;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 模块加锁信息
    /// </summary>
    [Serializable]
    public class ClassModulsLockExpendResponseDto
    {
        private string _modulId;//string	是	模块ID
        /// <summary>
        /// This is a plain string, not an enum, so checks must compare the exact text, and any
        /// other value passes through unchanged.
        /// </summary>
        private string _lockedStatus;//string	是	模块加锁状态。unlock：模块未加锁（正常）；locked：模块已加锁
        private string _lockedTip;//string	是	若模块加锁，本字段会提供"加锁原因"说明文字
        /// <summary>
        /// Null until set, and the setter keeps the given list reference, so later edits to that
        /// list show through the getter.
        /// </summary>
        private List<string> _frontModuleIds;//array	是	模块加锁附属信息，当模块已加锁时，若属于以下情况，以下字段将有值

        public string modulId
        {
            get { return _modulId; }
            set { _modulId = value; }
        }
        public string lockedStatus
        {
            get { return _lockedStatus; }
            set { _lockedStatus = value; }
        }
        public string lockedTip
        {
            get { return _lockedTip; }
            set { _lockedTip = value; }
        }
        public List<string> frontModuleIds
        {
            get { return _frontModuleIds; }
            set { _frontModuleIds = value; }
        }

    }
}
