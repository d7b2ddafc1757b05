namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Flange types of needles, as stored in the needle's NeedleFlangeType parameter. Codes 0 to 17
    /// are those of the needle descriptions; the Luer flanges take the free codes 18 to 21.
    /// </summary>
    public enum NeedleFlangeType
    {
        NotSpecified = 0,
        PIN_0 = 1,
        PIN_1 = 2,
        F_5 = 3,
        F_10 = 4,
        F_25 = 5,
        F_1000 = 6,
        HS_1000 = 7,
        F_10000 = 8,
        Glue = 9,
        XTypeGlue = 10,
        CrimpGlue = 11,
        GlueFree = 12,
        Tool_Flange = 13,
        ITEX_Flange = 14,
        SPDE_Flange = 15,
        T_PIN_0 = 16,
        T_PIN_1 = 17,
        LuerSlip = 18,
        LuerLock = 19,
        FemaleLuer = 20,
        MaleLuer = 21
    }
}
