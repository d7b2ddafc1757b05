// Stand-in for the data system's driver kit: the arguments of a property assignment.
using System;
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK
{
    public delegate void SetPropertyEventHandler(SetPropertyEventArgs args);

    /// <summary>A property assignment; during preflight it carries the program's run context.</summary>
    public class SetPropertyEventArgs : EventArgs
    {
        public SetPropertyEventArgs(IRunContext runContext)
        {
            RunContext = runContext;
        }

        /// <summary>The program being checked or run; null for a direct assignment.</summary>
        public IRunContext RunContext { get; }
    }

    /// <summary>An assignment of an integer property.</summary>
    public class SetIntPropertyEventArgs : SetPropertyEventArgs
    {
        public SetIntPropertyEventArgs(IRunContext runContext, int? newValue)
            : base(runContext)
        {
            NewValue = newValue;
        }

        /// <summary>The value to assign; null when the requested value is not one of the property's type.</summary>
        public int? NewValue { get; }
    }

    /// <summary>An assignment of a floating point property.</summary>
    public class SetDoublePropertyEventArgs : SetPropertyEventArgs
    {
        public SetDoublePropertyEventArgs(IRunContext runContext, double? newValue)
            : base(runContext)
        {
            NewValue = newValue;
        }

        /// <summary>The value to assign; null when the requested value is not one of the property's type.</summary>
        public double? NewValue { get; }
    }
}
