using EvvaVik.Common;

namespace EvvaVik
{
    /// <summary>
    /// 班级页面（退出直播后显示；本程序只有直播窗口，班级页面在客户端中）
    /// </summary>
    public class Classpage : MainBase
    {
    }
}
