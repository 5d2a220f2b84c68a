/*
 * Designer panel contract: callers set the component and image, query Supports with feature flags,
 * and subscribe to the Applied, Cancelled, Opened and Closed events.
 */
using System;
using System.Drawing;
namespace Janus.Windows.TimeLine.Design.Designer
{
    interface IDesignerPanel
    {
        object Component
        {
            set;
        }

        bool Supports(DesignerPanelFeatures features);

        Image Image { set; }

        event EventHandler Applied;
        event EventHandler Cancelled;
        event EventHandler Opened;
        event EventHandler Closed;
    }
}
