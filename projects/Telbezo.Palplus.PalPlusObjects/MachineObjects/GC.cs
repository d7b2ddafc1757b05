/*
 * Gives typed access to a machine object with description type GCDescription, wrapping a
 * MachineObjectData from internal code. Five parameters are read as MachineObjectReference, which
 * points at other machine objects instead of holding a value, and one is read as a double. Each
 * property builds a fresh accessor bound to this object and its name.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type GC as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "GCDescription")]
    public class GC : MachineObjectData, 
            ICopyable            {
        
        public const string TypeName = "GCDescription";
        internal GC(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new GC CreateUpdateObject() {
            // Within this file the name GC resolves to this class rather than System.GC. Members
            // of the enclosing namespace are found before types imported by using directives.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<GC>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // This throws IndexOutOfRangeException if the ModelObject attribute is ever
                // removed from the class, since index 0 is taken without a check.
                return ((ModelObjectAttribute)(typeof(GC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        /// <summary>
        /// The accessor yields a reference to another machine object, not that object itself. The
        /// name must match the description.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Ready {
            get {return new ParameterAccessor<MachineObjectReference>(this, "Ready");}
        }
        public ParameterAccessor<MachineObjectReference> AuxReady {
            get {return new ParameterAccessor<MachineObjectReference>(this, "AuxReady");}
        }
        public ParameterAccessor<MachineObjectReference> Injected {
            get {return new ParameterAccessor<MachineObjectReference>(this, "Injected");}
        }
        public ParameterAccessor<MachineObjectReference> CryoTrap {
            get {return new ParameterAccessor<MachineObjectReference>(this, "CryoTrap");}
        }
        public ParameterAccessor<MachineObjectReference> Prepare {
            get {return new ParameterAccessor<MachineObjectReference>(this, "Prepare");}
        }
        public ParameterAccessor<double> FakeInjectionDelay {
            get {return new ParameterAccessor<double>(this, "FakeInjectionDelay");}
        }
        #endregion
    }
}
