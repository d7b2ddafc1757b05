namespace Telbezo.Palplus.PalPlusObjects.Spezialized
{
    /// <summary>
    /// Values are explicit because they may be stored; None (0) differs from Unknown (1).
    /// </summary>
    public enum TrayKind
    {
        None = 0,
        Unknown = 1,

        Rack = 2,
        Wellplate = 3,

        RackCustom = 4,
        WellplateCustom = 5,

        // Names the tray controls use for the kinds above.
        RegularTray = Rack,
        CustomTray = RackCustom,
        RegularTrayHolder = Wellplate,
        CustomTrayHolder = WellplateCustom,
        RegularVial = Unknown,
    }
}
