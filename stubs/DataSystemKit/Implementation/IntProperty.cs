// Stand-in for the data system's driver kit: an integer property of a device.
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class IntProperty : Property, IIntProperty
    {
        private readonly object m_Lock = new object();
        private int? m_Value;

        internal IntProperty(Device owner, string name, string helpText, TypeInt dataType)
            : base(owner, name, helpText)
        {
            DataType = dataType;
        }

        /// <summary>The property's type; the inject handler's position type can be replaced (UpdateDataTypes).</summary>
        public TypeInt DataType { get; internal set; }

        /// <summary>The value last reported with <see cref="Update"/>; null before.</summary>
        public int? Value
        {
            get { lock (m_Lock) { return m_Value; } }
        }

        public override string ValueText
        {
            get { int? value = Value; return value.HasValue ? DataType.Format(value.Value) : string.Empty; }
        }

        public void Update(int value)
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

        /// <summary>A user or program assigns <paramref name="value"/>; the driver gets null when the type does not have it.</summary>
        public void Set(int value, IRunContext runContext)
        {
            RaiseSet(new SetIntPropertyEventArgs(runContext, DataType.Contains(value) ? value : (int?)null), false);
        }

        /// <summary>A program that assigns <paramref name="value"/> is checked; the driver gets null when the type does not have it.</summary>
        public void PreflightSet(int value, IRunContext runContext)
        {
            RaiseSet(new SetIntPropertyEventArgs(runContext, DataType.Contains(value) ? value : (int?)null), true);
        }
    }
}
