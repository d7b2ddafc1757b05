namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    /// <summary>
    /// Types of needle guides.
    /// </summary>
    public enum NeedleGuideTypeOptions
    {
        /// <summary>
        /// No needle guide type given.
        /// </summary>
        NotSpecified,
        /// <summary>
        /// Magnetic guide for 10 or 20 mL.
        /// </summary>
        Magn10or20mL,
        /// <summary>
        /// Magnetic guide for 2 mL.
        /// </summary>
        Magn2mL,
        /// <summary>
        /// Foil cutter.
        /// </summary>
        FoilCutter,
        /// <summary>
        /// Non-magnetic guide for 2 mL.
        /// </summary>
        NonMagn2mL
    }

    /// <summary>
    /// Status of a smart object.
    /// </summary>
    public enum SmartObjectStatusOptions
    {
        /// <summary>
        /// The object is in working order.
        /// </summary>
        Ok,
        /// <summary>
        /// The object may be faulty.
        /// </summary>
        Suspect,
        /// <summary>
        /// The object is defective.
        /// </summary>
        Defective
    }
}
