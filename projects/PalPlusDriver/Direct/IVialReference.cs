
/*
 * A module reference to a vial at an index in a tray, with its source and its volatility flags.
 */
namespace Telbezo.Palplus.Integration.Driver.Direct
{
    public interface IVialReference : IModuleReference
    {
        int Index { get; }
        IModuleReference Tray { get; }
        IModuleReference Source { get; }
        bool CanActVolatile { get; }
        bool IsVolatile { get; }
        bool IsLateResolvingSource { get; }
    }
}
