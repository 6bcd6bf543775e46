using LanleVia.View;
using System;
using System.Windows;

namespace Common.Dealer
{
    /// <summary>
    /// 对话框：标题、内容、按钮数（1 只有确定，2 确定和取消），在所属窗口上模态显示（PopupWindowView）
    /// </summary>
    public class DialogDealer
    {
        public string DialogTitle { get; set; }

        public string DialogContent { get; set; }

        public int DialogButtonCount { get; set; }

        public Window Dialog { get; set; }

        public bool? ShowDialog()
        {
            var popup = DialogButtonCount == 1
                ? new PopupWindowView(DialogContent, (Action)null, "确定", DialogTitle)
                : new PopupWindowView(DialogContent, null, (Action)null, DialogTitle);
            popup.Owner = Dialog;
            return popup.ShowDialog();
        }
    }
}
