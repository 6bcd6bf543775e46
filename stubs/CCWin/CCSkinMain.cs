// Stand-in for the CCWin skin library (CSkin.dll), which no registry serves here: each skin control
// derives from the matching WinForms control and keeps the properties the program sets.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    public class CCSkinMain : Form
    {
        public Font CaptionFont { get; set; }
        public bool CaptionGradient { get; set; }
        public Color CaptionGradientColor { get; set; }
        public int CaptionHeight { get; set; }
        public bool ShowDrawIcon { get; set; }
        public bool IsMove { get; set; }
    }
}
