// Stand-in for the MetroFramework control library (not served here): plain Windows Forms controls
// with the few members that the form's designer sets.
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle { Default, Silver }
}

namespace MetroFramework.Controls
{
    public class MetroProgressBar : ProgressBar { }

    public class MetroTabControl : TabControl
    {
        public MetroColorStyle Style { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
    }
}
