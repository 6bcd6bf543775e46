using System.Windows.Controls;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// 模块页签：Index 为在页签中的位置
    /// </summary>
    public class H_Coursewareware : Label
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected { get; set; }

        public int Index { get; set; }
    }

    /// <summary>
    /// 课件项：PDFUrl 为其文档地址
    /// </summary>
    public class Course : Label
    {
        public string PDFUrl { get; set; }
    }
}
