/*
 * Gives typed access to a machine object with description type PreTaughtObstacleDescription,
 * wrapping a MachineObjectData from internal code. All seven parameters are doubles, read through
 * fresh accessors bound to this object by name. CreateUpdateObject returns the base copy wrapped
 * in this class, and Metadata reads the ModelObject attribute back by reflection.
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
    /// Represents a machine object of type PreTaughtObstacle as defined in the object library.
    /// </summary>
    /// <exclude />
    [ModelObject(ModelObjectType.MachineObject, "PreTaughtObstacleDescription")]
    public class PreTaughtObstacle : MachineObjectData, 
            ICopyable, 
            IPreTaughtObstacle            {
        
        public const string TypeName = "PreTaughtObstacleDescription";
        internal PreTaughtObstacle(MachineObjectData dataObject) : 
                base(dataObject)
        {
        }
        /// <summary>
        /// Creates a copy of this object that can be used for updating. The update object is subsequently used to update this object using <see cref="IModelObjectManagerService.ApplyUpdates"/>.
        /// </summary>
        public new PreTaughtObstacle CreateUpdateObject() {
            return ((MachineObjectData)(base.CreateUpdateObject())).ToModelObject<PreTaughtObstacle>();
        }
        private static ModelObjectAttribute Metadata {
            get {
                return ((ModelObjectAttribute)(typeof(PreTaughtObstacle).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]));
            }
        }
        #region Parameters
        /// <summary>
        /// X and Y are named CenterX and CenterY while Z is named OriginZ. The strings are used
        /// exactly as written, so renaming one axis to match the others would point its accessor at
        /// a different parameter.
        /// </summary>
        public ParameterAccessor<double> CenterX {
            get {return new ParameterAccessor<double>(this, "CenterX");}
        }
        public ParameterAccessor<double> CenterY {
            get {return new ParameterAccessor<double>(this, "CenterY");}
        }
        public ParameterAccessor<double> OriginZ {
            get {return new ParameterAccessor<double>(this, "OriginZ");}
        }
        public ParameterAccessor<double> ExtensionX {
            get {return new ParameterAccessor<double>(this, "ExtensionX");}
        }
        public ParameterAccessor<double> ExtensionY {
            get {return new ParameterAccessor<double>(this, "ExtensionY");}
        }
        public ParameterAccessor<double> ExtensionZ {
            get {return new ParameterAccessor<double>(this, "ExtensionZ");}
        }
        /// <summary>
        /// SafetyMargin is a separate double. This class neither adds it to the extensions nor
        /// checks that any of the seven values is non-negative.
        /// </summary>
        public ParameterAccessor<double> SafetyMargin {
            get {return new ParameterAccessor<double>(this, "SafetyMargin");}
        }
        #endregion
    }
}
