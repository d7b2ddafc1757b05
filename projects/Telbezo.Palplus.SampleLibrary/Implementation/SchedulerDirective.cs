namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;

    /// <summary>
    /// A scheduler directive that scripts may declare: its name, value type and default value.
    /// </summary>
    public class SchedulerDirective<T> : ISchedulerDirective
    {
        public SchedulerDirective(string identifier, T defaultValue)
        {
            this.Identifier = identifier;
            this.DefaultValue = defaultValue;
        }

        public string Identifier { get; private set; }

        public T DefaultValue { get; private set; }

        object ISchedulerDirective.DefaultValue
        {
            get { return this.DefaultValue; }
        }

        public Type ValueType
        {
            get { return typeof(T); }
        }
    }
}
