/*
 * Three-valued setting; Empty comes first, so it is the default value.
 */
namespace Janus.Windows.TimeLine
{
    public enum TriState
    {
        Empty,
        False,
        True
    }
}
