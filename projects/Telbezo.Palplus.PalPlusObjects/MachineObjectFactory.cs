using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Provides methods to create model objects both from scratch and from an existing object.
    /// </summary>
    public class MachineObjectFactory
    {
        /// <summary>
        /// Creates a new instance of an existing object.
        /// </summary>
        /// <remarks>
        /// Any children and parameter values are only references. Manipulating them will result 
        /// in the same data being alterend as in the original obtained by the <see cref="IMachineDataService"/>.
        /// </remarks>
        /// <typeparam name="TMachineObject">The type of the object to create.</typeparam>
        /// <param name="other">The data object to create the instance form.</param>
        /// <returns>Returns the new instance of the object or null if the given object is not supported.</returns>
        public static TMachineObject Create<TMachineObject>(IMachineObjectData other)
            where TMachineObject : class, IMachineObjectData
        {
            // The as-cast yields null both when no proxy type exists and when the proxy is not a
            // TMachineObject, so callers cannot tell these cases apart.
            return Create(other) as TMachineObject;
        }

        /// <summary>
        /// Creates a new instance of an existing object.
        /// </summary>
        /// <remarks>
        /// Any children and parameter values are only references. Manipulating them will result 
        /// in the same data being alterend as in the original obtained by the <see cref="IMachineDataService"/>.
        /// </remarks>
        /// <param name="other">The data object to create the instance form.</param>
        /// <returns>Returns the new instance of the object or null if the given object is not supported.</returns>
        public static IMachineObjectData Create(IMachineObjectData other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // The proxy type is chosen by description name. An unknown name returns null instead
            // of throwing.
            Type type = MachineObjectProxy.GetProxyType(other.DescriptionName);
            if (type != null)
            {
                return CreateInternal(type, other);
            }

            return null;
        }


        private static IMachineObjectData CreateInternal(Type type, IMachineObjectData other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            object[] attributes = type.GetCustomAttributes(typeof(ModelObjectAttribute), true);
            if (attributes.Length > 0)
            {
                // Exact, case-sensitive check that the proxy type's attribute names the same
                // controller entity as the data being wrapped.
                if ((attributes[0] as ModelObjectAttribute).Name != other.DescriptionName)
                {
                    throw new PalInvalidResourceException("The specified MachineObject is not compatible with the requested type.");
                }

                // Access to non-public stuff is only allowed via reflection.
                return type
                    .GetConstructor(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static, null, new[] { typeof(MachineObjectData) }, null)
                    .Invoke(new[] { other }) as IMachineObjectData;
            }

            // Reached only when the proxy type has no ModelObjectAttribute.
            throw new InvalidOperationException("Unsupported MachineObjectType specified.");
        }
    }
}
