// Stand-in for the CCWin skin controls (see CCSkinMain.cs): each one derives from the matching
// WinForms control and keeps the skin properties the program sets.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public partial class SkinButton : Button
    {
        public Color BaseColor { get; set; }
        public Color BorderColor { get; set; }
        public int ConerRadius { get; set; }
        public AnchorStyles CustomizableEdges { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
        public bool IsDrawFocusRectangle { get; set; }
        public Color InnerBorderColor { get; set; }
        public bool Palace { get; set; }
    }

    public class SkinCheckBox : CheckBox
    {
        public enum MarkStyleEnum { CheckIcon }
        public enum SkinCheckBoxAlignmentStyle { LeftAlignment }

        public Size MarkIconLocation { get; set; }
        public Size MarkIconSize { get; set; }
        public MarkStyleEnum MarkStyle { get; set; }
        public SkinCheckBoxAlignmentStyle SkinCheckBoxAlignment { get; set; }
        public Color SkinTxtColor { get; set; }
        public Color DefaultCheckBoxColor { get; set; }
        public Color MarkColor { get; set; }
        public bool DrawMotion { get; set; }
    }

    public class SkinRadioButton : RadioButton
    {
        public bool DrawMotion { get; set; }
        public Color SkinTxtColor { get; set; }
    }

    public class SkinComboBox : ComboBox
    {
        /// <summary>The skin draws the items of an owner-drawn box: here, their text.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }

    public class SkinTextBox : TextBox
    {
    }

    public partial class SkinPanel : Panel
    {
        /// <summary>True while the mouse is over the panel.</summary>
        public bool IsMouseHover { get; private set; }

        protected override void OnMouseEnter(System.EventArgs e) { IsMouseHover = true; base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { IsMouseHover = false; base.OnMouseLeave(e); }
    }
}
