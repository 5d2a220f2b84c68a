/*
 * Handler signature taking a sender and a ValidatingItemTextEventArgs, for item text validation
 * events.
 */
namespace Janus.Windows.TimeLine
{
    public delegate void ValidatingItemTextEventHandler(object sender, ValidatingItemTextEventArgs e);
}
