using System;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// The attribute to identify and map model objects.
    /// </summary>
    public class ModelObjectAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModelObjectAttribute"/> class.
        /// </summary>
        /// <param name="objectType">The type of the object.</param>
        /// <param name="name">The name of the object.</param>
        public ModelObjectAttribute(ModelObjectType objectType, string name)
        {
            // Both values are fixed at construction. The factories compare Name exactly with the
            // controller's activity or description name, so it must match the controller spelling.
            this.ObjectType = objectType;
            this.Name = name;
        }

        /// <summary>
        /// Gets the <see cref="ModelObjectType"/> that allows to determine the type
        /// of object by an object itself.
        /// </summary>
        /// <value>The <see cref="ModelObjectType"/> that identifies the object.</value>
        public ModelObjectType ObjectType { get; private set; }

        /// <summary>
        /// Gets the name that identifies the corresponding entity on the controller.
        /// </summary>
        /// <value>The name that identifies the corresponding entity on the controller.</value>
        public string Name { get; private set; }
    }
}
