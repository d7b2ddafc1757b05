namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;

    /// <summary>
    /// Script parameter factory for MachineObjectReferences
    /// </summary>
    public class ScriptMachineObjectParameterFactory
    {
        /// <summary>
        /// The wrapped factory holds all settings; the properties below only pass them through.
        /// </summary>
        private readonly ScriptParameterFactory<MachineObjectReference> parameterFactory = new ScriptParameterFactory<MachineObjectReference>();

        /// <summary>
        /// Initializes a new instance of the ScriptMachineObjectParameterFactory class.
        /// </summary>
        public ScriptMachineObjectParameterFactory()
        {
            parameterFactory.Enumeration = new Enumeration<MachineObjectReference>();
            // Every enumeration starts with a null option labelled "none".
            parameterFactory.Enumeration.AddOption(null, "none");
        }

        /// <summary>
        /// Adds all references into the ScriptParameterFactory's enumeration.
        /// </summary>
        /// <param name="references">The references to add.</param>
        public void Accept(params MachineObjectReference[] references)
        {
            foreach (var reference in references) {
                // A null reference gets the label "none" again, so passing null adds a second
                // "none" option.
                this.parameterFactory.Enumeration.AddOption(reference, reference == null ? "none" : reference.DescriptionName);
            }
        }

        /// <summary>
        /// Gets the ScriptParameterDescription for the instance.
        /// </summary>
        /// <param name="name">The parameter's name.</param>
        /// <returns>A parameter description.</returns>
        public ScriptParameterDescription<MachineObjectReference> Create(string name)
        {
            // Both Create overloads use the options added so far; later Accept calls change only
            // the descriptions created afterwards.
            return this.parameterFactory.Create(name);
        }

        /// <summary>
        /// Gets the ScriptParameterDescription for the instance.
        /// </summary>
        /// <returns>A parameter description.</returns>
        public ScriptParameterDescription<MachineObjectReference> Create()
        {
            return this.parameterFactory.Create();
        }

        /// <summary>
        /// Gets or sets the Name of the target parameter.
        /// </summary>
        public string Name
        {
            get { return this.parameterFactory.Name; }
            set { this.parameterFactory.Name = value; }
        }

        /// <summary>
        /// Gets or sets the base type of the ScriptParameter.
        /// </summary>
        public string BaseType
        {
            get { return this.parameterFactory.BaseType; }
            set { this.parameterFactory.BaseType = value; }
        }

        /// <summary>
        /// Gets or sets the access level of the target parameter.
        /// </summary>
        public AccessLevels AccessLevel
        {
            get { return this.parameterFactory.AccessLevel; }
            set { this.parameterFactory.AccessLevel = value; }
        }

        /// <summary>
        /// Gets or sets the visibility of the target parameter.
        /// </summary>
        public VisibilityLevels Visibility
        {
            get { return this.parameterFactory.Visibility; }
            set { this.parameterFactory.Visibility = value; }
        }

        /// <summary>
        /// Gets or sets the attributes of the instance.
        /// </summary>
        public ParameterAttributes Attributes
        {
            get { return this.parameterFactory.Attributes; }
            set { this.parameterFactory.Attributes = value; }
        }

        /// <summary>
        /// Gets the direction of the parameter.
        /// </summary>
        /// <remarks>
        /// Always set direction to ParameterDirection.In,
        /// as the parameter has to be a configuration for the Sample.
        /// </remarks>
        public ParameterDirection Direction
        {
            // Fixed and without a setter.
            get { return ParameterDirection.In; }
        }
    }
}
