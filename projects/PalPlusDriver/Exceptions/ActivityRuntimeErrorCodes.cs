/*
 * Codes for activity runtime errors; the values are spaced in hundreds, with None at zero and
 * General at 9000.
 */
namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    public enum ActivityRuntimeErrorCodes
    {
        None = 0,

        CollisionOccured = 100,

        ImpactNotFound = 200,

        BarcodeError = 300,

        VialNotFound = 400,

        FakeInjectionFailed = 500,

        CalibrationError = 600,

        PreconditionViolated = 1000,

        PostconditionViolated = 1500,

        General = 9000,
    }
}
