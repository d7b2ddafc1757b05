// this class is generated
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using Base;
    using PalPlusApi;
    using System;
    using Base.ParameterFramework;
    using System.Xml.Serialization;
    using PalPlusObjects;

    /// <summary>
    /// The attribute registers this class under TypeName. It has the same parameters as the 20mL
    /// station but is a separate stored type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class MagnetAdapterStation40mL : MachineObjectData, ICreatable, IObstacle, ITeachTarget, ITeachable, IMoveTarget, IClipHolder
    {
        /// <summary>
        /// Type name for MagnetAdapterStation40mL MachineObjectData class type
        /// </summary>
        public new const string TypeName = "MagnetAdapterStation40mLDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an MagnetAdapterStation40mL
        /// </summary>
        /// <param name="dataObject"></param>
        internal MagnetAdapterStation40mL(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public MagnetAdapterStation40mL CreateUpdateObject()
        {
            // The base copy is re-wrapped as MagnetAdapterStation40mL for use only as an update
            // object.
            return base.CreateUpdateObject().ToModelObject<MagnetAdapterStation40mL>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero throws if the ModelObject attribute is removed.
                return typeof(MagnetAdapterStation40mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the ImpactYSearchCurrent parameter value
        /// </summary>
        public ParameterAccessor<double> ImpactYSearchCurrent
        {
            get
            {
                // ImpactYSearchCurrent is bound by its string name, and the literal must match
                // stored data.
                return new ParameterAccessor<double>(this, "ImpactYSearchCurrent");
            }
        }

        /// <summary>
        /// Accesses the MaxIndex parameter value
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get
            {
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }

        /// <summary>
        /// Accesses the ClippableAdapter parameter value
        /// </summary>
        public ParameterAccessor<string> ClippableAdapter
        {
            get
            {
                // ClippableAdapter is held as a string, not as a MachineObjectReference.
                return new ParameterAccessor<string>(this, "ClippableAdapter");
            }
        }
} 
} 
