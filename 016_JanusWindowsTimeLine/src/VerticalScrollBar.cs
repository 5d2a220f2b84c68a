namespace Janus.Windows.TimeLine
{
    public enum VerticalScrollBar
    {
        /// <summary>
        /// Automatic is 0, so it is the default when unset.
        /// </summary>
        Automatic,
        /// <summary>
        /// Always show scrollbar
        /// </summary>
        Always,
        /// <summary>
        /// Never show scrollbar
        /// </summary>
        Never
    }
}
