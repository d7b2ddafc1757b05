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
    /// The attribute registers this class under TypeName. It is a distinct type from the 40mL
    /// station even though the parameters are the same.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class MagnetAdapterStation20mL : MachineObjectData, ICreatable, IObstacle, ITeachTarget, ITeachable, IMoveTarget, IClipHolder
    {
        /// <summary>
        /// Type name for MagnetAdapterStation20mL MachineObjectData class type
        /// </summary>
        public new const string TypeName = "MagnetAdapterStation20mLDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an MagnetAdapterStation20mL
        /// </summary>
        /// <param name="dataObject"></param>
        internal MagnetAdapterStation20mL(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public MagnetAdapterStation20mL CreateUpdateObject()
        {
            // The base copy is re-wrapped as MagnetAdapterStation20mL for use only as an update
            // object.
            return base.CreateUpdateObject().ToModelObject<MagnetAdapterStation20mL>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // This reads the attribute declared directly on this class. It throws if the
                // attribute is missing.
                return typeof(MagnetAdapterStation20mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the ImpactYSearchCurrent parameter value
        /// </summary>
        public ParameterAccessor<double> ImpactYSearchCurrent
        {
            get
            {
                // ImpactYSearchCurrent is a double bound by its exact string name.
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
                // MaxIndex is an int. This class does not bound it.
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
                // ClippableAdapter is a plain string parameter, not a typed object reference.
                return new ParameterAccessor<string>(this, "ClippableAdapter");
            }
        }
} 
} 
