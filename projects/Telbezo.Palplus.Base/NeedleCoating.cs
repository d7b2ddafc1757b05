namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Coatings of needles, as stored in the needle's NeedleCoating parameter.
    /// </summary>
    public enum NeedleCoating
    {
        NotSpecified = 0,
        NoCoating = 1,
        Hydrophilic = 2,
        Hydrophobic = 3
    }
}
