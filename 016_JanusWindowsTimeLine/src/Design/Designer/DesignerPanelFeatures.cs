/*
 * Bit flags for six designer panel features, combinable with bitwise OR; All (63) sets every bit.
 */
using System;
namespace Janus.Windows.TimeLine.Design.Designer
{
    [Flags()]
    enum DesignerPanelFeatures
    {
        None = 0,
        Feature1 = 1,
        Feature2 = 2,
        Feature3 = 4,
        Feature4 = 8,
        Feature5 = 16,
        Feature6 = 32,
        All = 63
    }
}
