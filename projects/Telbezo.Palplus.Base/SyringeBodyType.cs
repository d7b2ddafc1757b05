namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Body types of syringes, as stored in the syringe's BodyType parameter.
    /// </summary>
    public enum SyringeBodyType
    {
        NotSpecified = 0,
        LiqFixNdl = 1,
        LiqXchngNdl = 2,
        HsFixNdl = 3,
        HsXchngNdl = 4,
        ItexXchngNdl = 5,
        LcMsXchngNdl = 6,
        SidePortFixNdl = 7,
        SidePortXChngNdl = 8,
        GstLiqFixNdl = 9,
        GstLiqXchngNdl = 10,
        SpdeXchngNdl = 11,
        LiqXchngNIP = 12
    }
}
