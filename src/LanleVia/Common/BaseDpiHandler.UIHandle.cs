using System;
using System.Windows.Forms;

namespace LanleVia.Common
{
    public partial class BaseDpiHandler
    {
        /// <summary>
        /// 人脸核验是否通过
        /// </summary>
        public bool ArcSoftSuc { get; set; }

        /// <summary>
        /// 在界面线程执行
        /// </summary>
        public void UIHandle(Action action, bool isAsync = false)
        {
            this.InvokeOnUiThreadIfRequired(action, isAsync);
        }
    }
}
