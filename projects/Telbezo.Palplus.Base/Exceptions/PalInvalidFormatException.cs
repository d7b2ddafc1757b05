/*
 * Pal exception that keeps the incorrectly formatted data next to the message, without
 * localization.
 */
namespace Telbezo.Palplus.Base.Exceptions
{
    public class PalInvalidFormatException : PalException
    {
        public PalInvalidFormatException(string incorrectlyFormattedData, string message) : base(message)
        {
            this.IncorrectlyFormattedData = incorrectlyFormattedData;
        }

        public string IncorrectlyFormattedData { get; }
    }
}
