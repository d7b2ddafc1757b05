/*
 * Tags a driver type with its model object kind and the name used to match it; the container's
 * HasCapability<T> and IsType<T> read the first such attribute.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    public class DriverModelObjectAttribute : Attribute
    {
        public DriverModelObjectAttribute(DriverModelObjectType objectType, string typeName)
        {
            this.ObjectType = objectType;
            this.Name = typeName;
        }

        public DriverModelObjectType ObjectType
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }
    }
}
