using System;
using System.ComponentModel;
using System.Reflection;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Makes it easier to create object reference parameters that can hold machine objects.
    /// </summary>
    public class MachineObjectParameterFactory
    {
        /// <summary>
        /// All settings are forwarded to this single inner factory, so values stay in effect across
        /// Create calls until they are changed.
        /// </summary>
        private readonly ParameterFactory<MachineObjectReference> parameterFactory = new ParameterFactory<MachineObjectReference>();

        /// <summary>
        /// Create a new factory
        /// </summary>
        public MachineObjectParameterFactory()
        {
            // A fresh enumeration per factory instance: options accepted by one factory never
            // appear in another.
            parameterFactory.Enumeration = new Enumeration<MachineObjectReference>();
            // The null entry comes first, so none is always index 0 and the parameter can hold no
            // reference. This also makes IsNoneAllowed report true.
            parameterFactory.Enumeration.AddOption(null, "none");
        }

        /// <summary>
        /// Adds the references to the list of selectable references in the parameter description.
        /// </summary>
        public void Accept(params MachineObjectReference[] references)
        {
            // References can be given one by one or as an array; passing a null array itself
            // throws NullReferenceException here.
            foreach (MachineObjectReference art in references)
            {
                // Null entries are skipped, which keeps none from being listed a second time.
                // Repeated references are still added again.
                if (art != null)
                {
                    // The displayed option name comes from the reference's DescriptionName when it
                    // is accepted, so later changes to that name are not reflected.
                    parameterFactory.Enumeration.AddOption(art, art.DescriptionName);
                }
            }
        }
       

        /// <summary>
        /// Creates a description using the specified name as name and display name.
        /// Overwrites all previous property values.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <exception cref="InvalidOperationException">
        /// No enum is defined.
        /// </exception>
        public IParameterDescription<MachineObjectReference> Create(string name)
        {
            // The name doubles as the display name.
            return parameterFactory.Create(name, name);
        }

        /// <summary>
        /// Creates a description using the specified name and display name.
        /// Overwrites all previous property values.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="displayName">DisplayName.</param>
        /// <exception cref="InvalidOperationException">
        /// No enum is defined.
        /// </exception>
        public IParameterDescription<MachineObjectReference> Create(string name, string displayName)
        {
            return parameterFactory.Create(name, displayName);
        }

        /// <summary>
        /// Creates a description using the already specified name and display name.
        /// Overwrites all previous property values.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Name and / or DisplayName have not yet been specified.
        /// </exception>
        public IParameterDescription<MachineObjectReference> Create()
        {
            return parameterFactory.Create();
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>Name.</value>
        public string Name
        {
            get { return parameterFactory.Name; }
            set { parameterFactory.Name = value; }
        }

        /// <summary>
        /// Gets or sets the access level.
        /// </summary>
        /// <value>AccessLevel.</value>
        public AccessLevels AccessLevel
        {
            get { return parameterFactory.AccessLevel; }
            set { parameterFactory.AccessLevel = value; }
        }

        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <value>Visibility.</value>
        public VisibilityLevels Visibility
        {
            get { return parameterFactory.Visibility; }
            set { parameterFactory.Visibility = value; }
        }

        /// <summary>
        /// Gets or sets the parameter attributes.
        /// </summary>
        /// <value>Parameter attributes.</value>
        public ParameterAttributes Attributes
        {
            get { return parameterFactory.Attributes; }
            set { parameterFactory.Attributes = value; }
        }

        /// <summary>
        /// Gets or sets the parameter direction.
        /// </summary>
        /// <value>Parameter direction.</value>
        public ParameterDirection Direction
        {
            get { return parameterFactory.Direction; }
            set { parameterFactory.Direction = value; }
        }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>DefaultValue.</value>
        public MachineObjectReference DefaultValue
        {
            get { return parameterFactory.DefaultValue; }
            set { parameterFactory.DefaultValue = value; }
        }

        /// <summary>
        /// Gets or sets the sort.
        /// </summary>
        /// <value>Sort.</value>
        public int Sort
        {
            get { return parameterFactory.Sort; }
            set { parameterFactory.Sort = value; }
        }

        /// <summary>
        /// Gets or sets the internal data.
        /// </summary>
        /// <value>InternalData.</value>
        public object InternalData
        {
            get { return parameterFactory.InternalData; }
            set { parameterFactory.InternalData = value; }
        }
    }
}
