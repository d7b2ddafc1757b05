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
        LcmsP
    };
}
