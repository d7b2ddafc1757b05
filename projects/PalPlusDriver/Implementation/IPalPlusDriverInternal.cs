/*
 * Internal driver view that exposes the signal processor to driver code.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal interface IPalPlusDriverInternal
    {
        ISignalProcessor SignalProcessor { get; }
    }
}
