using System;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
    /// <summary>
    /// Marks the method that generates the XML schema of a PalPlus object (the method an
    /// <see cref="System.Xml.Serialization.XmlSchemaProviderAttribute"/> names).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public sealed class PalPlusObjectSchemaGeneratorAttribute : Attribute
    {
    }
}
