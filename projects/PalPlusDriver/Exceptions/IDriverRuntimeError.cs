/*
 * A driver runtime error: its code as an enum, as an integer and formatted, plus a message and a
 * localization key.
 */
namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    public interface IDriverRuntimeError
    {
        ActivityRuntimeErrorCodes ErrorCode { get; }
        int ErrorCodeId { get; }
        string FormattedErrorCodeId { get; }
        string Message { get; }
        string LocalizationKey { get; }
    }
}
