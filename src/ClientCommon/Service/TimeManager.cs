namespace ClientCommon.Service
{
    /// <summary>
    /// 学习状态
    /// </summary>
    public enum StudyStatus
    {
        /// <summary>
        /// 未在学习
        /// </summary>
        Idle
    }

    /// <summary>
    /// 学习时间管理：心跳上报当前学习状态
    /// </summary>
    public static class TimeManager
    {
        public static StudyStatus StudyStatus { get; set; }
    }
}
