// Stand-in for the data system's driver kit: a string property of a device.
namespace Dionex.Chromeleon.DDK.Implementation
{
    public class StringProperty : Property, IStringProperty
    {
        private readonly object m_Lock = new object();
        private string m_Value;

        internal StringProperty(Device owner, string name, string helpText, TypeString dataType)
            : base(owner, name, helpText)
        {
            DataType = dataType;
        }

        public TypeString DataType { get; }

        /// <summary>The value last reported with <see cref="Update"/>; null before.</summary>
        public string Value
        {
            get { lock (m_Lock) { return m_Value; } }
        }

        public override string ValueText
        {
            get { string value = Value; return value == null ? string.Empty : "\"" + value + "\""; }
        }

        public void Update(string value)
        {
            bool changed;
            lock (m_Lock)
            {
                changed = m_Value != value;
                m_Value = value;
            }
            if (changed)
            {
                ValueChanged();
            }
        }
    }
}
