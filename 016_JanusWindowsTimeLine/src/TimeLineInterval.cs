/*
 * Interval units for the timeline; Day is listed first, so it is the default value.
 */
namespace Janus.Windows.TimeLine
{
    public enum TimeLineInterval
    {
        Day,
        Month,
        Week,
        Year
    }
}
