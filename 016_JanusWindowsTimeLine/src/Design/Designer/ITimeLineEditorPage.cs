/*
 * Editor page contract: takes a TimeLine through a write-only property and raises Applied or
 * Cancelled.
 */
using System;
namespace Janus.Windows.TimeLine.Design.Designer
{
    interface ITimeLineEditorPage
    {
        TimeLine TimeLine
        {
            set;
        }
        event EventHandler Applied;
        event EventHandler Cancelled;
    }
}
