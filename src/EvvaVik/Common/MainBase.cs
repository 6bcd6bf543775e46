/*
 * Serves as a base form whose constructor registers each instance in pagelist under the Pages
 * value named like its runtime type, exposes one static user model shared by all forms, imports
 * Win32 ReleaseCapture and SendMessage, and forwards every window message to the base form.
 */
using Common.Model;
using EvvaVik.Common;
using EvvaVik.Properties;
using LanleVia.Drag;
using System;

using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Forms;

namespace EvvaVik.Common
{
    public partial class MainBase : FormBase
    {
        private enum MouseDirection
        {
            Herizontal,//水平
            Vertical,//垂直
            Declining,//倾斜
            None//默认
            ,
            LeftTopDeclining//左上角倾斜
            ,
            TopVertical//上边垂直
            ,
            RightTopDeclining//右上角倾斜
            ,
            LeftHerizontal//左边水平
            ,
            RightHerizontal//右边水平
            ,
            LeftBootmDeclining//左下角倾斜
            ,
            BootmVertical//下边垂直
            ,
            RightBootmDeclining,//右下角倾斜
        }

        private bool isMouseDown;
        private MouseDirection direction;
        private System.Drawing.Point lastPoint;
        private Resources resources;
      
        /// <summary>
        /// Static, so one value is shared by every form rather than held per instance.
        /// </summary>
        public static UserDataModel UserModel { get; set; }
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "ReleaseCapture")]
        public static extern int ReleaseCapture();

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hwnd, int msg, int wp, int lp);
   
        public MainBase()
        {
            // GetType() yields the derived type, so a subclass whose name matches a Pages member
            // with value 3 is stored at pagelist[3]; types with no matching member are not
            // registered, and a later instance of the same type replaces the earlier one.
            if (Enum.TryParse(GetType().Name, out Pages page))
            {
                pagelist[(int)page] = this;
            }
        }

        /// <summary>
        /// 默认窗体大小
        /// </summary>
        public void WindowSize()
        {
           
        }



        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MouseMoveHandler(object sender, System.Windows.Forms.MouseEventArgs e)
        {
          
        }

        /// <summary>
        /// 窗体大小
        /// </summary>
        /// <param name="point">窗体点位置</param>
        private void ResizeWindow(System.Drawing.Point point)
        {
          
        }


        /// <summary>
        /// 提示消息机制,这里根据缩放比例重新改变窗体大小
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Passing each message on keeps default window handling; without it the form would not
            // process painting, input or closing.
            base.WndProc(ref m);
        }

    
       
        /// <summary>
        /// DPI显示大图片资源
        /// </summary>
        public System.Drawing.Bitmap GetDpiImage(string imageResourceName)
        {
           
            // Every resource name yields null, so callers must handle a null bitmap.
            return null;
        }
    }
}
