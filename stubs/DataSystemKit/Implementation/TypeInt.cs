// Stand-in for the data system's driver kit: an integer data type with named values.
using System.Collections.Generic;
using System.Globalization;

namespace Dionex.Chromeleon.DDK.Implementation
{
    /// <summary>
    /// Integers from <see cref="Minimum"/> to <see cref="Maximum"/>, plus the named values (a
    /// named value may lie outside the range, e.g. the named vial positions).
    /// </summary>
    public class TypeInt : ITypeInt
    {
        private readonly List<NamedValue> m_NamedValues = new List<NamedValue>();

        internal TypeInt(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; }

        public int Maximum { get; }

        public IReadOnlyList<INamedValue> NamedValues
        {
            get { return m_NamedValues; }
        }

        public void AddNamedValue(string name, int value)
        {
            m_NamedValues.Add(new NamedValue(name, value));
        }

        /// <summary>Whether the value lies in the range or is a named value.</summary>
        public bool Contains(int value)
        {
            return (value >= Minimum && value <= Maximum) || m_NamedValues.Exists(it => it.Value == value);
        }

        /// <summary>The value's name, or the number when it has none.</summary>
        public string Format(int value)
        {
            NamedValue named = m_NamedValues.Find(it => it.Value == value);
            return named != null ? named.Name : value.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return string.Format("Int({0}..{1}, {2} named values)", Minimum, Maximum, m_NamedValues.Count);
        }
    }
}
