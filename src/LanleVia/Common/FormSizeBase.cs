using System;
using System.Windows.Forms;

namespace LanleVia.Common
{
    /// <summary>
    /// 承载 WPF 对话框的宿主窗体：不进任务栏，自身不可见
    /// </summary>
    public class FormSizeOldBase : Form
    {
        public FormSizeOldBase()
        {
            ShowInTaskbar = false;
            Opacity = 0;
        }
    }

    /// <summary>
    /// 显示时执行 show（在其中模态显示 WPF 对话框），并以其结果关闭
    /// </summary>
    public class FormSizeBase : FormSizeOldBase
    {
        private readonly Func<DialogResult> show;

        public FormSizeBase(Func<DialogResult> show, Form parentForm = null)
        {
            this.show = show;
            Owner = parentForm;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            DialogResult = show();
        }
    }
}
