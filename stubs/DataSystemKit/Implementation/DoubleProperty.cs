// Stand-in for the data system's driver kit: a floating point property of a device.
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class DoubleProperty : Property, IDoubleProperty
    {
        private readonly object m_Lock = new object();
        private double? m_Value;

        internal DoubleProperty(Device owner, string name, string helpText, TypeDouble dataType)
            : base(owner, name, helpText)
        {
            DataType = dataType;
        }

        /// <summary>The property's type; the inject handler's volume type can be replaced (UpdateDataTypes).</summary>
        public TypeDouble DataType { get; internal set; }

        /// <summary>The value last reported with <see cref="Update"/>; null before.</summary>
        public double? Value
        {
            get { lock (m_Lock) { return m_Value; } }
        }

        public override string ValueText
        {
            get { double? value = Value; return value.HasValue ? DataType.Format(value.Value) : string.Empty; }
        }

        public void Update(double value)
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
        public void Set(double value, IRunContext runContext)
        {
            RaiseSet(new SetDoublePropertyEventArgs(runContext, DataType.Contains(value) ? value : (double?)null), false);
        }

        /// <summary>A program that assigns <paramref name="value"/> is checked; the driver gets null when the type does not have it.</summary>
        public void PreflightSet(double value, IRunContext runContext)
        {
            RaiseSet(new SetDoublePropertyEventArgs(runContext, DataType.Contains(value) ? value : (double?)null), true);
        }
    }
}
