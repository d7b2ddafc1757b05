/*
 * Callback types that receive a typed channel or a proxy object.
 */
namespace Brimerel.TriPlusII.Utilities
{
    public delegate void UseChannelFactoryDelegate<TInterface>(TInterface channel);

    public delegate void UseProxyDelegate<TInterface, TClass>(TClass proxy);
}
