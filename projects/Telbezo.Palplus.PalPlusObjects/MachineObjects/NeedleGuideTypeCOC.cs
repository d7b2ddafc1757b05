using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    ///     A NeedleGuideTypeCOC object.
    /// </summary>
    [ModelObject( ModelObjectType.MachineObject, TypeName )]
    public class NeedleGuideTypeCOC : MachineObjectData, IUnique, IAutomaticallyCreated,  IToolTipType
    {
        #region Constants

        /// <summary>
        ///     The model object type name.
        /// </summary>
        public const string TypeName = "NeedleGuideTypeCOCDescription";

        #endregion

        #region Constructors
        
        /// <summary>
        ///     NeedleGuideTypeCOC constructor.
        /// </summary>
        internal NeedleGuideTypeCOC( MachineObjectData dataObject ) : base( dataObject )
        {
        }
        
        #endregion
        
        
        #region Public methods
        /// <summary>
        /// Create an update object for this NeedleGuideTypeCOC.
        /// </summary>
        /// <returns>The NeedleGuideTypeCOC update object.</returns>
        public NeedleGuideTypeCOC CreateUpdateObject()
        {
            // Wraps the generic update object from the base as a NeedleGuideTypeCOC so the typed
            // accessors are kept; edits go to the copy, not to this instance.
            return PalPlusObjectsExtensions.ToModelObject<NeedleGuideTypeCOC>( base.CreateUpdateObject() );
        }
        #endregion

        #region Private properties
        /// <summary>
        ///     Returns the ModelObject metadata
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Reads the ModelObject attribute on this class; indexing with [0] throws if the
            // attribute is removed.
            get { return typeof(NeedleGuideTypeCOC).GetCustomAttributes( typeof(ModelObjectAttribute), false )[0] as ModelObjectAttribute; }
        }
        #endregion
        
        #region Public properties
        ///<summary>
        ///     Accessor to the Id parameter
        ///</summary>
        public ParameterAccessor<int> Id
        {
            get { return new ParameterAccessor<int>( this, "Id" ); }
        }
	
        ///<summary>
        ///     Accessor to the Offset parameter
        ///</summary>
        public ParameterAccessor<Vector> Offset
        {
            // The offset is read as a Vector from the mathematics library, so the stored parameter
            // must hold that type for this accessor to work.
            get { return new ParameterAccessor<Vector>( this, "Offset" ); }
        }
        #endregion
    }
}
