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
    /// The attribute registers this class under TypeName. The interfaces it implements are markers
    /// for obstacle, teach, move, container and composite handling elsewhere.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class MheModule : MachineObjectData, ICreatable, IObstacle, ITeachTarget, ITeachable, IObjectContainer, IMoveTarget, IComposite
    {
        /// <summary>
        /// Type name for MheModule MachineObjectData class type
        /// </summary>
        public new const string TypeName = "MheModuleDescription";

        /// <summary>
        /// Constructor of the strongly typed MachineObjectData class which
        /// represents an MheModule
        /// </summary>
        /// <param name="dataObject"></param>
        internal MheModule(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Create a new copy of the object to be only useable as an update object
        /// </summary>
        /// <returns></returns>
        public MheModule CreateUpdateObject()
        {
            // The base copy is re-wrapped as MheModule. It is only usable as an update object.
            return base.CreateUpdateObject().ToModelObject<MheModule>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Index zero throws if the class loses its ModelObject attribute.
                return typeof(MheModule).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Accesses the MaxIndex parameter value
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get
            {
                // MaxIndex is an int read by the name "MaxIndex". The name must match the stored
                // parameter.
                return new ParameterAccessor<int>(this, "MaxIndex");
            }
        }
} 
} 
