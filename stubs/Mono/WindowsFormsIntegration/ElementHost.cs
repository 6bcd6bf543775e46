// Run-time stand-in for WindowsFormsIntegration's ElementHost under Mono, which has no WPF: a plain
// WinForms control that keeps the WPF element it hosts and renders nothing, so that a window holding
// one loads and runs under Mono. The assembly keeps the real one's name and version; Windows loads the
// real one from the GAC.
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
        public ElementHost()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public UIElement Child { get; set; }
    }
}
