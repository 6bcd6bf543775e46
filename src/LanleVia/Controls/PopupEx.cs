using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace LanleVia.Controls
{
    /// <summary>
    /// 弹出层：可绑定一个遮罩，弹出时显示遮罩，关闭时隐藏
    /// </summary>
    public class PopupEx : Popup
    {
        public static void BindMask(Popup popup, UIElement mask)
        {
            // Syncs the mask with the popup's current state, because Opened and Closed only fire
            // on later changes.
            mask.Visibility = popup.IsOpen ? Visibility.Visible : Visibility.Collapsed;
            popup.Opened += (sender, e) => mask.Visibility = Visibility.Visible;
            popup.Closed += (sender, e) => mask.Visibility = Visibility.Collapsed;
        }
    }
}
