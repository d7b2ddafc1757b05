/*
 * Marks an interface, at most once, with a capability name plus an optional target, description
 * type and visibility, each readable and writable as a named attribute argument.
 */
using System;

namespace Telbezo.Palplus.Base
{
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false)]
    public sealed class CapabilityAttribute : Attribute
    {
        private string name;
        /// <summary>
        /// Visibility defaults to Private when not set, while ValidOn and DescriptionType keep
        /// their type defaults.
        /// </summary>
        private VisibilityLevels visibility = VisibilityLevels.Private;
        private CapabilityTarget validOn;
        private Type descriptionType;

        public CapabilityAttribute(String name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public CapabilityTarget ValidOn
        {
            get { return validOn; }
            set { validOn = value; }
        }

        public Type DescriptionType
        {
            get { return descriptionType; }
            set { descriptionType = value; }
        }

        public VisibilityLevels Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }
    }
}
