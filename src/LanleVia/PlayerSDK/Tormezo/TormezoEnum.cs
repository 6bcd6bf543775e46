/*
 * Groups the player's option enums with a generic helper that turns an int into a value of any
 * enum type.
 */
using System;

namespace LanleVia.PlayerSDK.Tormezo
{

    public class TormezoEnum
    {
        /// <summary>
        /// 视频解码方式
        /// </summary>
        public enum VideoDecodeEnum
        {
            HardwareDecode = 1,
            SoftDecode = 2
        }

        /// <summary>
        /// 视频驱动方式
        /// </summary>
        public enum VideoDriverWayEnum
        {
            GpuAndOpengl = 1,
            Driect3d = 2
        }

        /// <summary>
        /// 视频SDK版本
        /// </summary>
        public enum VideoSdkVersion
        {
            TormezoCplusplus = 1,
            TormezoCSharp = 2
        }

        /// <summary>
        /// With T = VideoDecodeEnum, passing 2 returns SoftDecode and passing 9 returns an
        /// undefined value. A T that is not an enum makes Enum.ToObject throw ArgumentException.
        /// </summary>
        public static T IntConvertToVideoDecodeEnum<T>(int enumnum)
        {

            return (T)Enum.ToObject(typeof(T), enumnum);
        }
    }
}
