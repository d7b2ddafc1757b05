namespace Telbezo.Palplus.Integration.Controls
{
    /// <summary>
    /// Chooses how a gripping point is selected.
    /// </summary>
    public enum SelectionMode
    {
        /// <summary>
        /// Grabs a point as the gripping point.
        /// </summary>
        Point,

        /// <summary>
        /// Grabs an area as the gripping point.
        /// </summary>
        Area,
    }
}
