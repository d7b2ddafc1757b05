// Stand-in for the data system's driver kit: the time of a program step, counted from the injection.
namespace Dionex.Chromeleon.Symbols
{
    public sealed class RetentionTime
    {
        public RetentionTime(double minutes)
        {
            Minutes = minutes;
        }

        public double Minutes { get; }

        public override string ToString()
        {
            return Minutes.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + " min";
        }
    }
}
