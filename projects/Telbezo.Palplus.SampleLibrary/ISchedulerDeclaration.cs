namespace Telbezo.Palplus.SampleLibrary
{
    using System;

    /// <summary>
    /// A named scheduler value with its type and the parameter it is bound to.
    /// </summary>
    public interface ISchedulerDeclaration 
    {
        /// <summary>
        /// Name of the declaration.
        /// </summary>
        string Name { get; }

        /// <remarks>
        /// The value can only be overridden
        /// for values, that were set using the uninitialized declarations
        /// method (see IContextHelper).
        /// <remarks>
        object Value { get; set; }

        /// <summary>
        /// Type of Value.
        /// </summary>
        Type ValueType { get; }

        /// <summary>
        /// Name of the parameter the declaration is bound to.
        /// </summary>
        string ParameterName { get; set; }
    }
}
