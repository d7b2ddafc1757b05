// Stand-in for the data system's driver kit: a named value of an integer type.
namespace Dionex.Chromeleon.DDK.Implementation
{
    public class NamedValue : INamedValue
    {
        internal NamedValue(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public int Value { get; }
    }
}
