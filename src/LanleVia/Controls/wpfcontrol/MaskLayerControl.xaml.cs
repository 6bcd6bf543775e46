/*
 * Only builds the UserControl from its XAML markup; no properties, events or logic are added here.
 */
using System.Windows.Controls;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// MaskLayerControl.xaml 的交互逻辑
    /// </summary>
    public partial class MaskLayerControl : UserControl
    {
        public MaskLayerControl()
        {
            InitializeComponent();
        }
    }
}
