namespace Common.Model
{
    /// <summary>
    /// 本地课程记录（CourseSQL）
    /// </summary>
    public class CourseModel
    {
    }

    /// <summary>
    /// 本地课件记录（CourseWareSQL）
    /// </summary>
    public class CourseWareModel
    {
    }
}
