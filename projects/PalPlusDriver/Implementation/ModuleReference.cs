using System;
using System.Text;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Implementation of Driver level module reference interface.
    /// </summary>
    public class ModuleReference : IModuleReference
    {
        /// <summary>
        /// Every member of this class delegates to this reference, so it must never be null.
        /// </summary>
        internal readonly MachineObjectReference ReferenceObject;

        /// <summary>
        /// Factory method to create a new (unique) ModuleReference from a                  
        /// given TELBEZO PalPlus Address.
        /// </summary>
        /// <param name="uri">TELBEZO PalPlus URI.</param>
        /// <returns>The created ModuleReference.</returns>
        public static ModuleReference FromAddress(Uri uri)
        {
            return new ModuleReference(MachineObjectReference.FromAddress(uri));
        }

        /// <summary>
        /// Explicitly casts a given reference instance to an URI.
        /// </summary>
        /// <param name="reference">Reference instance to get the URI of.</param>
        /// <returns>TELBEZO PalPlus Address this reference represents.</returns>
        public static explicit operator Uri(ModuleReference reference)
        {
            // A null reference casts to a null Uri instead of throwing.
            if (reference == null) return null;

            return reference.Address;
        }

        internal ModuleReference(MachineObjectReference reference)
        {
            // Rejecting null here lets every property read ReferenceObject without a check.
            if (reference == null) throw new ArgumentNullException("reference");
            ReferenceObject = reference;
        }

        /// <summary>
        /// Gets the absolute address of the module in the module tree.
        /// </summary>
        public Uri Address
        {
            get { return ReferenceObject.Address;  }
        }

        /// <summary>
        /// Gets the type name of the module to access. It is defined in Overview File.
        /// </summary>
        public string ModuleTypeName
        {
            get { return ReferenceObject.DescriptionName; }
        }

        /// <summary>
        /// Gets a value whether the module reference is a capablity reference.
        /// </summary>
        public bool IsCapabilityReference
        {
            get { return ReferenceObject.IsCapabilityReference; }
        }

        /// <summary>
        /// Gets a value whether the module reference is a description reference.
        /// </summary>
        public bool IsDescriptionReference
        {
            get { return ReferenceObject.IsDescriptionReference; }
        }

        /// <summary>
        /// Gets a value whether the module reference is a configured reference.
        /// </summary>
        public bool IsObjectReference
        {
            get { return ReferenceObject.IsObjectReference; }
        }

        /// <summary>
        /// Gets a value whether the module reference is a unique reference.
        /// </summary>
        public bool IsUniqueReference
        {
            get { return ReferenceObject.IsUniqueReference; }
        }

        /// <summary>
        /// Gets the capablity name of a capability reference.
        /// </summary>
        public string CapabilityName
        {
            get { return ReferenceObject.CapabilityName; }
        }

        /// <summary>
        /// Gets the object name of a configured reference.
        /// </summary>
        public string Name
        {
            get { return ReferenceObject.ObjectName; }
        }

        /// <summary>
        /// Gets the object id of a configured reference.
        /// </summary>
        public Guid ObjectId
        {
            get { return ReferenceObject.ObjectId; }
        }

        /// <summary>
        /// Compares two references for equality.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True if references are equal otherwise false.</returns>
        public override bool Equals(object obj)
        {
            ModuleReference reference = obj as ModuleReference;
            if (reference == null) return false;

            // Equality is that of the wrapped references, so two separate wrappers around equal
            // references are equal. GetHashCode delegates the same way to stay consistent with
            // this.
            return ReferenceObject.Equals(reference.ReferenceObject);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>The computed hash code.</returns>
        public override int GetHashCode()
        {
            return ReferenceObject.GetHashCode();
        }

        /// <summary>
        /// Returns a string value representing the object.
        /// </summary>
        /// <returns>String value representing the object.</returns>
        public override string ToString()
        {
            // The output depends on the reference kind. Object references are checked first, so
            // they show name, id and description even if they are also capability references.
            // Capability references show only the capability. All others show the description.
            StringBuilder b = new StringBuilder();

            b.Append("[ModuleReference: ");
            if (ReferenceObject.IsObjectReference)
            {
                b.Append("objectName=");
                b.Append(ReferenceObject.ObjectName);
                b.Append(", objectId=");
                b.Append(ObjectId);
                b.Append(", description=");
                b.Append(ReferenceObject.DescriptionName);
            }
            else if (ReferenceObject.IsCapabilityReference)
            {
                b.Append("capability=");
                b.Append(CapabilityName);
            }
            else
            {
                b.Append("description=");
                b.Append(ReferenceObject.DescriptionName);
            }

            b.Append(']');
            return b.ToString();
        }

    }
}
