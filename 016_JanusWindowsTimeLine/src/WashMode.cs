/*
 * Two wash modes; System is zero, so it is the default.
 */
namespace Janus.Windows.TimeLine
{
    public enum WashMode
    {
        System = 0,
        UseWashColor = 1
    }
}
