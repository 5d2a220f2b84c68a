// Stands in for the Janus TimeLine control (Janus.Windows.TimeLine): the two types 016's designer
// interfaces name. Nothing in the project creates or shows a time line.
using System;
using System.Windows.Forms;

namespace Janus.Windows.TimeLine
{
	/// <summary>The time-line control type (the type of ITimeLineEditorPage.TimeLine).</summary>
	public class TimeLine : Control
	{
	}

	/// <summary>Arguments of ValidatingItemTextEventHandler (declared in 016).</summary>
	public class ValidatingItemTextEventArgs : EventArgs
	{
	}
}
