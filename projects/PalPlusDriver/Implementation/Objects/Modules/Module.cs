using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    /// <summary>
    /// A module of the robot as the driver hands it out: the machine object it was built from
    /// (DataObject), its parameter values and its definition. Parent and children are loaded through
    /// the ModuleDataManager that created it, with the client filter applied.
    /// </summary>
    public abstract class Module : DriverObject, IModule
    {
        internal Module()
        {
        }

        /// <summary>
        /// The machine object this module stands for.
        /// </summary>
        internal IMachineObjectData DataObject { get; set; }

        /// <summary>
        /// The manager that created this module and resolves its parent and children.
        /// </summary>
        internal ModuleDataManager ModuleManager { get; set; }

        internal override IParameterDefinitionContainer GetDefinition()
        {
            if (this.DefinitionsManager == null || this.DefinitionsManager.Modules == null || this.TypeName == null)
            {
                return null;
            }
            return this.DefinitionsManager.Modules.GetClientDefinition(this.TypeName);
        }

        #region IModuleReference

        public Uri Address { get; internal set; }

        public string ModuleTypeName
        {
            get { return this.DataObject != null ? this.DataObject.DescriptionName : this.TypeName; }
        }

        /// <summary>
        /// A module is always the reference to one configured object.
        /// </summary>
        public bool IsCapabilityReference
        {
            get { return false; }
        }

        public bool IsDescriptionReference
        {
            get { return false; }
        }

        public bool IsObjectReference
        {
            get { return true; }
        }

        public bool IsUniqueReference
        {
            get { return true; }
        }

        #endregion IModuleReference

        #region IModule

        public IEnumerable<IModuleReference> Children
        {
            get { return this.GetChildren(null); }
        }

        public IModule ParentObject
        {
            get { return this.ModuleManager != null ? this.ModuleManager.GetParentInternal(this, true, ModuleFilter.Client) : null; }
        }

        public IEnumerable<IModuleReference> GetChildren(Predicate<IModuleReference> predicateFilter)
        {
            if (this.ModuleManager == null || this.DataObject == null)
            {
                return Enumerable.Empty<IModuleReference>();
            }
            return this.ModuleManager.GetChildReferencesInternal(this, ModuleFilter.Client, predicateFilter);
        }

        public IModuleReference GetChildByName(string moduleName)
        {
            return this.GetChildren(child => child.Name == moduleName).FirstOrDefault();
        }

        public IEnumerable<IModuleReference> GetChildrenByType(string moduleType)
        {
            return this.GetChildren(child => child.ModuleTypeName == moduleType);
        }

        public IEnumerable<IModule> GetChildObjects(Predicate<IModuleReference> predicateFilter)
        {
            if (this.ModuleManager == null || this.DataObject == null)
            {
                return Enumerable.Empty<IModule>();
            }
            return this.ModuleManager.GetChildModulesInternal(this, true, ModuleFilter.Client, predicateFilter);
        }

        public IEnumerable<T> GetChildObjects<T>() where T : IModule
        {
            if (this.ModuleManager == null)
            {
                return Enumerable.Empty<T>();
            }
            return this.GetChildObjects(child => this.ModuleManager.IsReferenceOfType<T>(child)).OfType<T>();
        }

        /// <summary>
        /// Answers from the full definition of this module's type, so capabilities hidden from
        /// clients count as well; without a definition, from the class of this object.
        /// </summary>
        public bool IsType<T>() where T : IModule
        {
            var definition = this.DefinitionsManager != null && this.DefinitionsManager.Modules != null && this.TypeName != null
                ? this.DefinitionsManager.Modules.GetDefinition(this.TypeName)
                : null;
            return definition != null ? definition.IsType<T>() : this is T;
        }

        #endregion IModule

        /// <summary>
        /// Where a tool is: the name of the object it sits on (the tool control of an arm or a park
        /// slot); empty when unknown.
        /// </summary>
        internal string CalculateLocation()
        {
            if (this.DataObject == null || !this.DataObject.HasParent || this.DataObject.Parent == null)
            {
                return string.Empty;
            }
            return this.DataObject.Parent.ObjectName ?? string.Empty;
        }

        /// <summary>
        /// The machine object a module was built from; null for anything but a driver module.
        /// </summary>
        internal static IMachineObjectData GetDataObject(IModule module)
        {
            var driverModule = module as Module;
            return driverModule != null ? driverModule.DataObject : null;
        }

        /// <summary>
        /// The machine object reference of a module or module reference.
        /// </summary>
        internal static MachineObjectReference GetMachineObjectReference(IModuleReference module)
        {
            if (module == null)
            {
                return null;
            }
            var driverModule = module as Module;
            if (driverModule != null && driverModule.DataObject != null)
            {
                return driverModule.DataObject.GetReference();
            }
            var reference = module as ModuleReference;
            if (reference != null)
            {
                return reference.ReferenceObject;
            }
            return MachineObjectReference.FromAddress(module.Address);
        }
    }
}
