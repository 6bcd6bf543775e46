namespace ClientCommon.UserCenter.GradeExpire
{
    /// <summary>
    /// 当前用户全部班级的到期时间（无参数）
    /// </summary>
    public class GradeExpireParams
    {
    }
}
