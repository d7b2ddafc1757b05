#pragma warning disable 1591

namespace Telbezo.Palplus.Base.Exceptions
{
	/// <summary>
	/// Error categories.
	/// </summary>
    public enum PalErrorCategories
    {
        /// <summary>
        /// Unknown error category
        /// </summary>
        None = 0,
        /// <summary>
        /// An collision occured
        /// </summary>
        CollisionOccured = 100,
        /// <summary>
        /// An impact was not found, typically because it did not happen
        /// </summary>
        ImpactNotFound = 200,
        /// <summary>
        /// Error occured while handling barcodes.
        /// </summary>
        BarcodeError = 300,
        /// <summary>
        /// An object required for proper operations was not found
        /// </summary>
        ObjectNotFound = 400,

        /// <summary>
        /// Failure to initiate specific task 
        /// </summary>
        FakeInjectionFailed = 500,
        /// <summary>
        /// Reported when an PAL unit requests recalibration.
        /// </summary>
        CalibrationError = 600,

        /// <summary>
        /// Indicates that an impact was triggered prematurely or otherwise of the wrong type
        /// </summary>
        PrematureImpact = 700,

        /// <summary>
        /// Precondition violated
        /// </summary>
        PreconditionViolated = 1000,
        /// <summary>
        /// Postconditions violated, you should not see this on installed systems
        /// </summary>
        PostconditionViolated = 1500,
        /// <summary>
        /// Invalid state
        /// </summary>
        InvalidState = 2000,

        /// <summary>
        /// General
        /// </summary>
        General = 9000,

        /// <summary>
        /// Synonym of <see cref="BarcodeError"/>.
        /// </summary>
        PAL_BASE_BARCODE_ERROR = BarcodeError,
        /// <summary>
        /// Synonym of <see cref="ObjectNotFound"/>: a vial was not found.
        /// </summary>
        PAL_BASE_MISSING_VIAL = ObjectNotFound,
        /// <summary>
        /// Synonym of <see cref="FakeInjectionFailed"/>: the (fake) injection could not be done.
        /// </summary>
        PAL_BASE_MISSING_INJECTOR = FakeInjectionFailed,
    }
}
