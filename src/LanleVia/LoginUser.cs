namespace LanleVia
{
    /// <summary>
    /// 登录用户
    /// </summary>
    public class LoginUser
    {
        /// <summary>
        /// Plain data holder with no checks: strings may be null, and numbers and flags default to
        /// zero and false.
        /// </summary>
        public int Id { get; set; }

        public string UserName { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string Token { get; set; }

        /// <summary>
        /// 所属机构
        /// </summary>
        public int TenantId { get; set; }

        public bool Using2020 { get; set; }

        public bool UsingStudyCenter { get; set; }

        public bool UsingWatermark { get; set; }
    }
}
