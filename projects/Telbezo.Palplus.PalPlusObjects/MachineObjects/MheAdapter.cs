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
    /// The attribute registers this class under TypeName. Unlike the stations, it is not marked
    /// ICreatable.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class MheAdapter : MachineObjectData, IToolAdapter
    {
        /// <summary>
        /// Type name for MheAdapter MachineObjectData class type
        /// </summary>
        public new const string TypeName = "MheAdapterDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an MheAdapter
        /// </summary>
        /// <param name="dataObject"></param>
        internal MheAdapter(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public MheAdapter CreateUpdateObject()
        {
            // The base copy is re-wrapped as MheAdapter, usable only as an update object.
            return base.CreateUpdateObject().ToModelObject<MheAdapter>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // This throws if the ModelObject attribute is removed from MheAdapter.
                return typeof(MheAdapter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the ZTolerance parameter value
        /// </summary>
        public ParameterAccessor<double> ZTolerance
        {
            get
            {
                // ZTolerance and Height are doubles in whatever unit the stored parameters use.
                return new ParameterAccessor<double>(this, "ZTolerance");
            }
        }

        /// <summary>
        /// Accesses the MaxIndex parameter value
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get
            {
                // MaxIndex is an int bound by name. This class does not enforce its range.
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }

        /// <summary>
        /// Accesses the Height parameter value
        /// </summary>
        public ParameterAccessor<double> Height
        {
            get
            {
                return new ParameterAccessor<double>(this, "Height");
            }
        }
} 
} 
