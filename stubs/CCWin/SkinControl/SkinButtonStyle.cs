// Stand-in for the CCWin skin library (CSkin.dll; see CCSkinMain.cs): the skin properties of
// SkinButton, SkinLabel and SkinPanel that the message box (MessageBoxEx3) sets; they are kept.
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    public enum ArtTextStyle
    {
        Custom
    }

    public enum DrawStyle
    {
        Rect
    }

    public partial class SkinButton
    {
        public ArtTextStyle ArtTextStyle { get; set; }
        public Color ColorCustom { get; set; }
        public DrawStyle DrawType { get; set; }
        public ControlState ControlState { get; set; }
        public Color MouseEnterBackColor { get; set; }
        public Color MouseEnterBackColor2 { get; set; }
        public Color MouseDownBackColor { get; set; }
        public Color MouseDownBackColor2 { get; set; }
        public Color SelectedBackColor { get; set; }
        public Color SelectedBackColor2 { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool InheritedReduceSize { get; set; }
    }

    public class SkinLabel : Label
    {
        public Color BorderColor { get; set; }
    }

    public partial class SkinPanel
    {
        public Image DownBack { get; set; }
    }
}
