using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Class describing the properties of a tip type.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TipType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IRackItemType, ITemplateBasedMachineObject
    {
        /// <summary>
        /// The type name of TipType
        /// </summary>
        public const string TypeName = "TipTypeDescription";

        /// <summary>
        /// Internal, so code outside this assembly cannot build a TipType directly. It wraps an
        /// existing MachineObjectData passed to the base constructor, and the parameters read
        /// through the accessors below come from that data.
        /// </summary>
        internal TipType(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates a new object updater for this object.
        /// </summary>
        /// <returns>
        /// The object updater containing a clone of this object.
        /// </returns>
        public new TipType CreateUpdateObject()
        {
            // The base updater is converted to the TipType wrapper. Because this method uses 'new'
            // rather than override, a caller holding a base-typed reference gets the untyped base
            // version instead.
            return base.CreateUpdateObject().ToModelObject<TipType>();
        }

        /// <summary>
        /// Reads the ModelObject attribute on this class, which carries the object type and
        /// TypeName. Reflection runs again on every access, since nothing is cached.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The 'false' argument skips inherited attributes, so only the attribute declared
                // on TipType itself is found. Index 0 relies on that attribute being present;
                // removing it from the class makes this throw.
                return (typeof(TipType).GetCustomAttributes(
                        typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute);
            }
        }

        
        /// <summary>
        /// Is immutable if locked by system
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        /// <summary>
        /// Object is uneditable, the object description is set by system as embedded resource.
        /// </summary>
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        /// <summary>
        /// Minimum volume
        /// </summary>
        public ParameterAccessor<double> VolumeMin { get { return new ParameterAccessor<double>(this, "VolumeMin"); } }
        /// <summary>
        /// Maximum volume
        /// </summary>
        public ParameterAccessor<double> VolumeMax { get { return new ParameterAccessor<double>(this, "VolumeMax"); } }
        /// <summary>
        /// TRUE: tip is disposed in waste container after usage
        /// </summary>
        public ParameterAccessor<bool> DisposeInWasteContainer { get { return new ParameterAccessor<bool>(this, "DisposeInWasteContainer"); } }
        /// <summary>
        /// Force when picking the tip out of a rack
        /// </summary>
        /// <remarks>Unit: g</remarks>
        public ParameterAccessor<double> ForceWhenPicking { get { return new ParameterAccessor<double>(this, "ForceWhenPicking"); } }
        /// <summary>
        /// Force when dropping the tip into a rack
        /// </summary>
        /// <remarks>Unit: g</remarks>
        public ParameterAccessor<double> ForceWhenDropping { get { return new ParameterAccessor<double>(this, "ForceWhenDropping"); } }
        /// <summary>
        /// Force when stripping a tip
        /// </summary>
        /// <remarks>Unit: g</remarks>
        public ParameterAccessor<double> ForceWhenStripping { get { return new ParameterAccessor<double>(this, "ForceWhenStripping"); } }
        /// <summary>
        /// Minimum force when detecting a tip
        /// </summary>
        /// <remarks>Unit: g</remarks>
        public ParameterAccessor<double> ForceWhenDetecting { get { return new ParameterAccessor<double>(this, "ForceWhenDetecting"); } }
        /// <summary>
        /// Height
        /// </summary>
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
        /// <summary>
        /// Height of tip when stored in tip rack
        /// </summary>
        public ParameterAccessor<double> HeightInRack { get { return new ParameterAccessor<double>(this, "HeightInRack"); } }
        /// <summary>
        /// Height of tip when picked at rest position of pipetting tool
        /// </summary>
        public ParameterAccessor<double> HeightOnTool { get { return new ParameterAccessor<double>(this, "HeightOnTool"); } }
        /// <summary>
        /// Z-Tolerance for tip pickup and disposal
        /// </summary>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        /// <summary>
        /// Reference to required rack type(s)
        /// </summary>
        public ParameterAccessor<MachineObjectReference> RequiredRack { get { return new ParameterAccessor<MachineObjectReference>(this, "RequiredRack"); } }
        /// <summary>
        /// Reference to the required tool type
        /// </summary>
        public ParameterAccessor<MachineObjectReference> RequiredTool { get { return new ParameterAccessor<MachineObjectReference>(this, "RequiredTool"); } }
        /// <summary>
        /// Parameter pLldBlowOutRate of LldDll.
        /// </summary>
        public ParameterAccessor<double> PLldBlowOutRate { get { return new ParameterAccessor<double>(this, "pLldBlowOutRate"); } }
    }
}
