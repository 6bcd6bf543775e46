using System.Drawing;
using System.Windows.Forms;

namespace LanleVia.Common
{
    /// <summary>
    /// 控件缩放前的原始数据
    /// </summary>
    public class ControlDataConfig
    {
        public ControlDataConfig()
        {
        }

        public ControlDataConfig(DataGridView dataGridView)
        {
            DataGridView = dataGridView;
            Name = dataGridView.Name;
            Size = dataGridView.Size;
            FontSize = dataGridView.Font.Size;
        }

        public string Name { get; set; }

        public Size Size { get; set; }

        public float FontSize { get; set; }

        public DataGridView DataGridView { get; set; }
    }
}
