// Stand-in for the picture-button helper of the skin controls' library (SkinControlDemo.Controls),
// which no registry serves here: a picture box is a button whose Image is its normal look and whose
// InitialImage is its hovered look.
using System.Drawing;
using System.Windows.Forms;

namespace SkinControlDemo.Controls
{
    public static class PictureBoxExtensions
    {
        /// <summary>Shows the normal image (true) or the hovered one (false).</summary>
        public static void SetBtnModel(this PictureBox button, bool isNormal)
        {
            if (!(button.Tag is Image[] images))
                button.Tag = images = new[] { button.Image, button.InitialImage ?? button.Image };
            button.Image = isNormal ? images[0] : images[1];
        }
    }
}
