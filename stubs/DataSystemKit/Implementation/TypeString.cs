// Stand-in for the data system's driver kit: a string data type.
namespace Dionex.Chromeleon.DDK.Implementation
{
    public class TypeString : ITypeString
    {
        internal TypeString(int maxLength)
        {
            MaxLength = maxLength;
        }

        public int MaxLength { get; }

        public override string ToString()
        {
            return string.Format("String({0})", MaxLength);
        }
    }
}
