using Newtonsoft.Json;

namespace ClientCommon.Model
{
    /// <summary>
    /// 离线登录日志上报的字段
    /// </summary>
    public partial class UserOffLineLoginLogModel
    {
        /// <summary>
        /// 用户Id（同 UserId）
        /// </summary>
        [JsonIgnore]
        public string userId { get => UserId; set => UserId = value; }

        /// <summary>
        /// Every report field is a string and stays null until set. Newtonsoft writes unset fields
        /// as null unless the serializer ignores nulls.
        /// </summary>
        public string clueTerminalHardware { get; set; }

        public string computerSystemEnum { get; set; }

        public string computerSystemVersion { get; set; }

        public string ip { get; set; }

        public string java { get; set; }

        public string macAddress { get; set; }

        public string networkType { get; set; }

        public string quaberexVersion { get; set; }

        /// <summary>
        /// 离线登录凭据
        /// </summary>
        public string OffLinecookie { get; set; }

        public string saveStatus { get; set; }

        public string terminalFactory { get; set; }
    }
}
