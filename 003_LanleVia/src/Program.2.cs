using System.Linq;
using System.Windows.Forms;

namespace LanleVia
{
    public static partial class Program
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public static Main mainForm
        {
            get { return Application.OpenForms.OfType<Main>().FirstOrDefault(); }
        }
    }
}
