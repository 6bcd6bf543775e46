// Run-time stand-in for WPF's PresentationCore under Mono, which has none: the element type that a
// WPF control hosted in a WinForms ElementHost derives from, so that such a window loads and runs.
// It renders nothing.
namespace System.Windows
{
    public class UIElement
    {
    }
}
