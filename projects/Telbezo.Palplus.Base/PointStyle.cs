namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Point styles of needles, as stored in the needle's PointStyle parameter.
    /// </summary>
    public enum PointStyle
    {
        NotSpecified = 0,
        Conical = 1,
        Flat = 2,
        SidePort = 3,
        StepNeedle = 4,
        Bevel_20 = 5,
        Ham_PS2 = 6
    }
}
