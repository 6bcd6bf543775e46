/*
 * Stores one display's name, its Windows Forms Screen, and its physical width, height and size,
 * and classifies the display by size. The properties are plain get/set wrappers. MonitorTypeEnum
 * recomputes the class on every read, so it follows the latest MoinitorSize.
 */
using System.Windows.Forms;

namespace LanleVia.Common
{
    /// <summary>
    /// Size classes returned by MonitorInfo.MonitorTypeEnum.
    /// </summary>
    public enum MonitorType
    {
        High,//电子白板
        Medium,//PPT演讲器1
        Low,//平板或者手机
    }

    class MonitorInfo
    {
        private string monitorName;
        private Screen screenInfo;
        private double monitorWidth;//显示器宽
        private double monitorHeight;//显示器高
        private double monitorSize;//显示器尺寸 寸
        /// <summary>
        /// 设备名
        /// </summary>
        public string MonitorName
        {
            get { return monitorName; }
            set { monitorName = value; }
        }
        /// <summary>
        /// 屏幕参数
        /// </summary>
        public Screen ScreenInfo
        {
            get { return screenInfo; }
            set { screenInfo = value; }
        }
        /// <summary>
        /// 显示器宽
        /// </summary>
        public double MoinitorWidth
        {
            get { return monitorWidth; }
            set { monitorWidth = value; }
        }
        /// <summary>
        /// 显示器高
        /// </summary>
        public double MoinitorHeight
        {
            get { return monitorHeight; }
            set { monitorHeight = value; }
        }
        /// <summary>
        /// 显示器尺寸
        /// </summary>
        public double MoinitorSize
        {
            get { return monitorSize; }
            set { monitorSize = value; }
        }
        /// <summary>
        /// 显示器类型
        /// </summary>
        public MonitorType MonitorTypeEnum
        {
            get
            {
                // Both thresholds are inclusive: 5 gives Low, 5.1 or 32 gives Medium, 55 gives
                // High. An unassigned size stays 0 and so reads as Low.
                if (MoinitorSize <= 5)
                {
                    return MonitorType.Low;
                }
                if (MoinitorSize <= 32)
                {
                    return MonitorType.Medium;
                }
                // Sizes above 32 end here, and so does NaN, because both comparisons are false for
                // NaN.
                return MonitorType.High;

            }
        }


    }
}
