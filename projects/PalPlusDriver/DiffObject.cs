namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Module Removed or Added object
    /// </summary>
    public class DiffObjectRemovedAdded : IDiffObjectRemovedAdded
    {

        /// <summary>
        /// Create an IDiffObjectAdded object
        /// </summary>
        /// <param name="reason">
        /// Module Added/Removed
        /// </param>
        /// <param name="moduleName">
        /// Module that was added/removed
        /// </param>
        /// <param name="moduleDescription">
        /// Module description.
        /// </param>
        /// <param name="moduleParentName">
        /// The parent module name. Use empty string for the root module
        /// </param>
        public DiffObjectRemovedAdded(DiffReason reason, string moduleName, string moduleDescription, string moduleParentName)
        {
            // Values are stored as given, with no null checks on the names or the description.
            this.DiffReason = reason;
            this.ModuleName = moduleName;
            this.ModuleDescription = moduleDescription;
            this.ParentModuleName = moduleParentName;
        }
        
        /// <summary>
        /// Create an IDiffObjectAdded object
        /// </summary>
        /// <param name="reason">
        /// Module Added/Removed
        /// </param>
        /// <param name="moduleName">
        /// Module that was added
        /// </param>
        /// <param name="moduleDescription">
        /// Module description.
        /// </param>
        public DiffObjectRemovedAdded(DiffReason reason, string moduleName, string moduleDescription)
        {
            // This overload leaves ParentModuleName null, not the empty string that the other
            // overload documents for the root module.
            this.DiffReason = reason;
            this.ModuleName = moduleName;
            this.ModuleDescription = moduleDescription;
        }
    
        /// <summary>
        /// What type of item is being reported; Removed or Added
        /// </summary>
        public DiffReason DiffReason { get; }

        /// <summary>
        /// The module that was removed or added.
        /// </summary>
        public string ModuleName { get; }

        /// <summary>
        /// Module description
        /// </summary>
        public string ModuleDescription { get; }

        /// <summary>
        /// The parent module name.
        /// </summary>
        public string ParentModuleName { get; }
    }

     /// <summary>
    /// Value has changed objects
    /// </summary>
    public class DiffObjectChanged : IDiffObjectChanged
    {

        /// <summary>
        /// Create an IDiffObjectChanged object
        /// </summary>
        /// <param name="reason">
        /// The reason reported.
        /// </param>
        /// <param name="module">
        /// The  module containing a parameter that was changed,
        /// </param>
        /// <param name="parameterName">
        /// The changed parameter name.
        /// </param>
        public DiffObjectChanged(DiffReason reason, IModule module, ValueChanged parameterName)
        {
            // The argument named parameterName holds the whole ValueChanged record, not just a
            // name.
            this.DiffReason = reason;
            this.Module = module;
            this.ValueChanged = parameterName;
        }

        /// <summary>
        /// What type of item is being reported.
        /// </summary>
        public DiffReason DiffReason { get; }


        /// <summary>
        /// The change module
        /// </summary>
        public IModule Module { get; }

        /// <summary>
        /// The value changed
        /// </summary>
        public ValueChanged ValueChanged { get; }
    }
}
