/*
 * Creates objects by reflection, allowing public and non-public constructors with no arguments,
 * and builds every requested capability from one master capability module instance.
 */
using System;
using System.Globalization;
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    internal static class ObjectActivator
    {
        public static object NewObject(Type objectType)
        {
            return Activator.CreateInstance(objectType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, CultureInfo.InvariantCulture);
        }

        
        internal static T NewCapability<T>() where T : ICapability
        {
            // Whatever T is requested, a master capability module is created and cast through
            // object, so the cast throws InvalidCastException if that module does not implement T.
            return (T)(object) NewMasterCapabilityModule();
        }

        internal static DynamicModule NewMasterCapabilityModule()
        {
            return (DynamicModule) NewObject(typeof (MasterCapabilityModule));
        }
    }
}
