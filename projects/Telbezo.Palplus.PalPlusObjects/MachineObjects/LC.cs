/*
 * Gives typed access to a machine object with description type LCDescription, wrapping a
 * MachineObjectData from internal code. It shares the Ready and AuxReady references with GC. Where
 * GC has single Injected, CryoTrap and Prepare references, it has four numbered Injected
 * references and a FakeInjectionSignal reference, so code handling both types can rely on only
 * those shared names. Each property builds a fresh accessor bound to this object.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Mathematics;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Represents a machine object of type LC as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "LCDescription")]
    public class LC : MachineObjectData, 
            ICopyable            {
        
        public const string TypeName = "LCDescription";
        internal LC(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new LC CreateUpdateObject() {
            // The base copy is returned wrapped as LC, so accessors on the result act on the
            // update object. Through a MachineObjectData reference the hidden base method runs
            // instead and returns the untyped copy.
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<LC>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                // Reflection runs on every access, and index 0 assumes the attribute placed
                // directly above the class.
                return ((ModelObjectAttribute)(typeof(LC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        public ParameterAccessor<MachineObjectReference> Ready {
            get {return new ParameterAccessor<MachineObjectReference>(this, "Ready");}
        }
        public ParameterAccessor<MachineObjectReference> AuxReady {
            get {return new ParameterAccessor<MachineObjectReference>(this, "AuxReady");}
        }
        /// <summary>
        /// Injected1 to Injected4 are separate named parameters, not an indexable list. Each
        /// numbered name must match the description as written.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Injected1 {
            get {return new ParameterAccessor<MachineObjectReference>(this, "Injected1");}
        }
        public ParameterAccessor<MachineObjectReference> Injected2 {
            get {return new ParameterAccessor<MachineObjectReference>(this, "Injected2");}
        }
        public ParameterAccessor<MachineObjectReference> Injected3 {
            get {return new ParameterAccessor<MachineObjectReference>(this, "Injected3");}
        }
        public ParameterAccessor<MachineObjectReference> Injected4 {
            get {return new ParameterAccessor<MachineObjectReference>(this, "Injected4");}
        }
        public ParameterAccessor<MachineObjectReference> FakeInjectionSignal {
            get {return new ParameterAccessor<MachineObjectReference>(this, "FakeInjectionSignal");}
        }
        public ParameterAccessor<double> FakeInjectionDelay {
            get {return new ParameterAccessor<double>(this, "FakeInjectionDelay");}
        }
        #endregion
    }
}
