// Stand-in for DevExpress.Utils: StyleDefaults, the element type of a view's default styles
// (012's MyView1 returns them). 012 also names the namespaces DevExpress.Utils.Text,
// DevExpress.Utils.Drawing, DevExpress.XtraNavBar.Drawing and DevExpress.XtraNavBar.Frames in its
// usings without using a type from them; each gets an empty marker so the usings resolve.
namespace DevExpress.Utils
{
    public class StyleDefaults
    {
    }
}

namespace DevExpress.Utils.Text
{
    internal static class Marker { }
}

namespace DevExpress.Utils.Drawing
{
    internal static class Marker { }
}

namespace DevExpress.XtraNavBar.Drawing
{
    internal static class Marker { }
}

namespace DevExpress.XtraNavBar.Frames
{
    internal static class Marker { }
}
