// Stand-in for the data system's driver kit: what every property of a device holds (value, attributes, events).
using System;
using System.Collections.Generic;

namespace Dionex.Chromeleon.DDK.Implementation
{
    /// <summary>
    /// A property of a device. The driver reports its value with Update; a user or program
    /// assigns it through the data system (Set/PreflightSet of the typed properties), which
    /// raises <see cref="OnSetProperty"/> or <see cref="OnPreflightSetProperty"/> for the driver.
    /// </summary>
    public abstract class Property : IProperty, IAttributeDefinition
    {
        private readonly Dictionary<int, string> m_Attributes = new Dictionary<int, string>();

        internal Property(Device owner, string name, string helpText)
        {
            Owner = owner;
            Name = name;
            HelpText = helpText;
        }

        public Device Owner { get; }

        public string Name { get; }

        public string HelpText { get; }

        public AuditLevel AuditLevel { get; set; } = AuditLevel.Normal;

        public bool Writeable { get; set; } = true;

        /// <summary>The string attributes attached with <see cref="AddString"/>, by number.</summary>
        public IReadOnlyDictionary<int, string> Attributes
        {
            get { lock (m_Attributes) { return new Dictionary<int, string>(m_Attributes); } }
        }

        /// <summary>The current value as the data system shows it; empty before the first Update.</summary>
        public abstract string ValueText { get; }

        public event SetPropertyEventHandler OnSetProperty;

        public event SetPropertyEventHandler OnPreflightSetProperty;

        public void AddString(int attributeID, string value)
        {
            lock (m_Attributes)
            {
                m_Attributes[attributeID] = value;
            }
        }

        public void LogValue()
        {
            Owner.AuditMessage(AuditLevel, Name + " = " + ValueText);
        }

        public override string ToString()
        {
            return Owner.Name + "." + Name;
        }

        /// <summary>Writes the new value to the kit's log.</summary>
        protected void ValueChanged()
        {
            Owner.Kit.WriteLog(string.Format("[property] {0} = {1}", this, ValueText));
        }

        /// <summary>A user or program assigns the property; read-only properties refuse it.</summary>
        protected void RaiseSet(SetPropertyEventArgs args, bool preflight)
        {
            if (!Writeable)
            {
                throw new InvalidOperationException(string.Format("The property {0} is read-only.", this));
            }

            (preflight ? OnPreflightSetProperty : OnSetProperty)?.Invoke(args);
        }
    }
}
