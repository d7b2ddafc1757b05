namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// Syringe type.
    /// </summary>
    public enum eSyringeType
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown,
        /// <summary>
        /// Liquid.
        /// </summary>
        Liquid,
        /// <summary>
        /// Gas.
        /// </summary>
        Gas,
        /// <summary>
        /// Fiber.
        /// </summary>
        Fiber,
        /// <summary>
        /// Fiber Arrow.
        /// </summary>
        FiberArrow,
        /// <summary>
        /// ITEX.
        /// </summary>
        Itex,
        /// <summary>
        /// LCMS_P.
        /// </summary>
        LcmsP,
        /// <summary>
        /// TAXI syringe; no robot tool is reported as this type.
        /// </summary>
        TAXI,
        /// <summary>
        /// Same value as Unknown.
        /// </summary>
        Null = Unknown,
        /// <summary>
        /// Same value as Liquid.
        /// </summary>
        GCLiquid = Liquid,
        /// <summary>
        /// Same value as Gas.
        /// </summary>
        GCGas = Gas,
        /// <summary>
        /// Same value as Fiber.
        /// </summary>
        SPME = Fiber,
        /// <summary>
        /// Same value as FiberArrow.
        /// </summary>
        SPMEArrow = FiberArrow,
        /// <summary>
        /// Same value as Itex (the ITEX headspace tool).
        /// </summary>
        Headspace = Itex,
        /// <summary>
        /// Same value as LcmsP (an LC tool).
        /// </summary>
        Tool = LcmsP,
        /// <summary>
        /// Same value as LcmsP.
        /// </summary>
        LcmsTool = LcmsP
    };
}
