// STAND-IN for Xceed.Wpf.Toolkit (not served by any registry): only the IntegerUpDown control
// that UserControlHelper clears, as a plain WPF control with its Text.
namespace Xceed.Wpf.Toolkit
{
    public class IntegerUpDown : System.Windows.Controls.Control
    {
        public string Text { get; set; }
    }
}
