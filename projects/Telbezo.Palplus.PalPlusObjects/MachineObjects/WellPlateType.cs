/*
 * Typed wrappers over MachineObjectData for well plate, rack, cavity, vial, cap and wash or waste
 * vial descriptions. Each class carries a ModelObject attribute naming it, receives an existing
 * data object through an internal constructor, and exposes stored values as ParameterAccessor
 * properties keyed by string. CreateUpdateObject in each class calls the base version and converts
 * the result back to the same wrapper type, so callers keep typed parameter access. No class
 * declares instance fields, so all state lives in the wrapped base data.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region Machine objects
    /// <summary>
    /// The attribute's name string is the same text as TypeName below, and the private Metadata
    /// property reads this attribute back by reflection.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "WellPlateTypeCustomDescription")]
    public class WellPlateTypeCustom : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IWellPlateType, ITrayType, ITemplateBasedMachineObject, IComposite
    {
        /// <summary>
        /// Being a const, this string is compiled into any calling assembly, so callers built
        /// earlier keep the old text if it changes.
        /// </summary>
        public const string TypeName = "WellPlateTypeCustomDescription";

        /// <summary>
        /// Internal, so only code in this assembly can wrap a data object; the wrapper only
        /// forwards it to the base constructor.
        /// </summary>
        internal WellPlateTypeCustom(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Declared with new, so it hides rather than overrides the base method: a call through a
        /// MachineObjectData reference runs the untyped base version, and only a call through this
        /// type returns a WellPlateTypeCustom.
        /// </summary>
        public new WellPlateTypeCustom CreateUpdateObject()
        {
            // The base call produces the update object, and ToModelObject converts it into this
            // wrapper type before returning.
            return base.CreateUpdateObject().ToModelObject<WellPlateTypeCustom>();
        }

        #region Metadata

        /// <summary>
        /// Reads the class's own ModelObject attribute each time it is accessed; nothing is cached.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Passing false skips inherited attributes, so only the attribute declared on this
                // class counts; indexing [0] throws IndexOutOfRangeException if that attribute
                // were removed.
                return ((ModelObjectAttribute[])typeof(WellPlateTypeCustom).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Each getter builds a new accessor bound to this instance and the string key, so two
        /// reads give distinct accessor objects over the same stored value.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        /// <summary>
        /// The accessor finds its value by the string key, not by the property name, so renaming
        /// the property leaves the stored parameter unchanged while editing the string points it
        /// elsewhere.
        /// </summary>
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<double> CavityDepth { get { return new ParameterAccessor<double>(this, "CavityDepth"); } }
        public ParameterAccessor<double> CavityDiameter { get { return new ParameterAccessor<double>(this, "CavityDiameter"); } }
        /// <summary>
        /// A Vector parameter, unlike the scalar sizes around it.
        /// </summary>
        public ParameterAccessor<Vector> SlotOffset { get { return new ParameterAccessor<Vector>(this, "SlotOffset"); } }
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        public ParameterAccessor<double> LengthX { get { return new ParameterAccessor<double>(this, "LengthX"); } }
        public ParameterAccessor<double> LengthY { get { return new ParameterAccessor<double>(this, "LengthY"); } }
        public ParameterAccessor<double> LengthZ { get { return new ParameterAccessor<double>(this, "LengthZ"); } }
        public ParameterAccessor<double> MaxVolume { get { return new ParameterAccessor<double>(this, "MaxVolume"); } }
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        public ParameterAccessor<bool> SupportsBottomSense { get { return new ParameterAccessor<bool>(this, "SupportsBottomSense"); } }
        public ParameterAccessor<bool> HasFoil { get { return new ParameterAccessor<bool>(this, "HasFoil"); } }
        /// <summary>
        /// Stores a reference to another machine object rather than the cavity data itself.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> CavityGeometry { get { return new ParameterAccessor<MachineObjectReference>(this, "CavityGeometry"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "WellPlateCavityDescription")]
    public class WellPlateCavity : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
    {
        /// <summary>
        /// Const string, compiled into calling assemblies like the other TypeName constants here.
        /// </summary>
        public const string TypeName = "WellPlateCavityDescription";

        /// <summary>
        /// Only code in this assembly can create the wrapper; it forwards the data object to the
        /// base.
        /// </summary>
        internal WellPlateCavity(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method, so the typed result is returned only when called through a
        /// WellPlateCavity reference.
        /// </summary>
        public new WellPlateCavity CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<WellPlateCavity>();
        }

        #region Metadata

        /// <summary>
        /// Reflects over this class on every read, with no caching.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Non-inherited lookup; an absent attribute makes [0] throw
                // IndexOutOfRangeException.
                return ((ModelObjectAttribute[])typeof(WellPlateCavity).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Each getter returns a fresh accessor bound to this instance under the key "IsImmutable".
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        /// <summary>
        /// An int parameter; the shown code puts no limits on its range.
        /// </summary>
        public ParameterAccessor<int> Index { get { return new ParameterAccessor<int>(this, "Index"); } }
        /// <summary>
        /// Vector here, while ScrewCapProperties and GenericCapProperties store a double under the
        /// same key "Offset".
        /// </summary>
        public ParameterAccessor<Vector> Offset { get { return new ParameterAccessor<Vector>(this, "Offset"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "RackTypeRectangleDescription")]
    public class RackTypeRectangle : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IRackType, ITrayType, ITemplateBasedMachineObject, IComposite
    {
        /// <summary>
        /// Const string, compiled into callers like the other TypeName constants.
        /// </summary>
        public const string TypeName = "RackTypeRectangleDescription";

        /// <summary>
        /// Internal constructor that only forwards the data object to the base.
        /// </summary>
        internal RackTypeRectangle(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method; a call through a MachineObjectData reference gets the untyped
        /// result.
        /// </summary>
        public new RackTypeRectangle CreateUpdateObject()
        {
            // Converts the base update object to RackTypeRectangle before returning it.
            return base.CreateUpdateObject().ToModelObject<RackTypeRectangle>();
        }

        #region Metadata

        /// <summary>
        /// Reads this class's attribute by reflection each time it is accessed.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Non-inherited lookup; [0] throws IndexOutOfRangeException if the attribute is
                // missing.
                return ((ModelObjectAttribute[])typeof(RackTypeRectangle).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Each getter creates a new accessor over the key "IsImmutable" for this instance.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<double> CavityDepth { get { return new ParameterAccessor<double>(this, "CavityDepth"); } }
        public ParameterAccessor<double> CavityDiameter { get { return new ParameterAccessor<double>(this, "CavityDiameter"); } }
        public ParameterAccessor<Vector> SlotOffset { get { return new ParameterAccessor<Vector>(this, "SlotOffset"); } }
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        /// <summary>
        /// The two total lengths and the Rows and Columns counts are separate stored values;
        /// nothing shown derives one from the other.
        /// </summary>
        public ParameterAccessor<double> TotalRowLengthY { get { return new ParameterAccessor<double>(this, "TotalRowLengthY"); } }
        public ParameterAccessor<double> TotalColumnLengthX { get { return new ParameterAccessor<double>(this, "TotalColumnLengthX"); } }
        /// <summary>
        /// Int parameters, with no range check in this code; zero or negative values pass through
        /// unchanged.
        /// </summary>
        public ParameterAccessor<int> Rows { get { return new ParameterAccessor<int>(this, "Rows"); } }
        public ParameterAccessor<int> Columns { get { return new ParameterAccessor<int>(this, "Columns"); } }
        public ParameterAccessor<double> LengthX { get { return new ParameterAccessor<double>(this, "LengthX"); } }
        public ParameterAccessor<double> LengthY { get { return new ParameterAccessor<double>(this, "LengthY"); } }
        public ParameterAccessor<double> LengthZ { get { return new ParameterAccessor<double>(this, "LengthZ"); } }
        /// <summary>
        /// Vector offset of the first sample, paired with AlternateSampleOffset further down.
        /// </summary>
        public ParameterAccessor<Vector> FirstSampleOffset { get { return new ParameterAccessor<Vector>(this, "FirstSampleOffset"); } }
        /// <summary>
        /// Stored as a plain int; the shown code gives no meaning to its values.
        /// </summary>
        public ParameterAccessor<int> IndexingOrientation { get { return new ParameterAccessor<int>(this, "IndexingOrientation"); } }
        public ParameterAccessor<int> SlotSpan { get { return new ParameterAccessor<int>(this, "SlotSpan"); } }
        public ParameterAccessor<int> PenetrationItemIndex { get { return new ParameterAccessor<int>(this, "PenetrationItemIndex"); } }
        public ParameterAccessor<Vector> AlternateSampleOffset { get { return new ParameterAccessor<Vector>(this, "AlternateSampleOffset"); } }
        /// <summary>
        /// Key shared with RackTypeCustom, along with IsFindCavityAllowed below.
        /// </summary>
        public ParameterAccessor<bool> UsesAdapter { get { return new ParameterAccessor<bool>(this, "UsesAdapter"); } }
        public ParameterAccessor<bool> IsFindCavityAllowed { get { return new ParameterAccessor<bool>(this, "IsFindCavityAllowed"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "RackTypeCustomDescription")]
    public class RackTypeCustom : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IRackType, ITrayType, ITemplateBasedMachineObject, IComposite
    {
        /// <summary>
        /// Const string, compiled into callers like the other TypeName constants.
        /// </summary>
        public const string TypeName = "RackTypeCustomDescription";

        /// <summary>
        /// Forwards the data object to the base; only this assembly can call it.
        /// </summary>
        internal RackTypeCustom(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method, so typed results come only through a RackTypeCustom reference.
        /// </summary>
        public new RackTypeCustom CreateUpdateObject()
        {
            // Converts the base update object to RackTypeCustom.
            return base.CreateUpdateObject().ToModelObject<RackTypeCustom>();
        }

        #region Metadata

        /// <summary>
        /// Reflects over this class on every access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Non-inherited lookup; [0] throws IndexOutOfRangeException if the attribute is
                // missing.
                return ((ModelObjectAttribute[])typeof(RackTypeCustom).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Each getter creates a fresh accessor keyed "IsImmutable".
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<double> CavityDepth { get { return new ParameterAccessor<double>(this, "CavityDepth"); } }
        public ParameterAccessor<double> CavityDiameter { get { return new ParameterAccessor<double>(this, "CavityDiameter"); } }
        public ParameterAccessor<Vector> SlotOffset { get { return new ParameterAccessor<Vector>(this, "SlotOffset"); } }
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        public ParameterAccessor<double> LengthX { get { return new ParameterAccessor<double>(this, "LengthX"); } }
        public ParameterAccessor<double> LengthY { get { return new ParameterAccessor<double>(this, "LengthY"); } }
        public ParameterAccessor<double> LengthZ { get { return new ParameterAccessor<double>(this, "LengthZ"); } }
        /// <summary>
        /// Int key also present on RackTypeRectangle.
        /// </summary>
        public ParameterAccessor<int> PenetrationItemIndex { get { return new ParameterAccessor<int>(this, "PenetrationItemIndex"); } }
        public ParameterAccessor<bool> UsesAdapter { get { return new ParameterAccessor<bool>(this, "UsesAdapter"); } }
        public ParameterAccessor<bool> IsFindCavityAllowed { get { return new ParameterAccessor<bool>(this, "IsFindCavityAllowed"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "RackCavityDescription")]
    public class RackCavity : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
    {
        /// <summary>
        /// Const string, compiled into callers.
        /// </summary>
        public const string TypeName = "RackCavityDescription";

        /// <summary>
        /// Forwards the data object to the base constructor.
        /// </summary>
        internal RackCavity(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method; typed only when called through RackCavity.
        /// </summary>
        public new RackCavity CreateUpdateObject()
        {
            // Converts the base update object to RackCavity.
            return base.CreateUpdateObject().ToModelObject<RackCavity>();
        }

        #region Metadata

        /// <summary>
        /// Reflection lookup on every read.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // [0] throws IndexOutOfRangeException if the attribute is absent.
                return ((ModelObjectAttribute[])typeof(RackCavity).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Fresh accessor per read, keyed "IsImmutable".
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<int> Index { get { return new ParameterAccessor<int>(this, "Index"); } }
        /// <summary>
        /// Vector offset, as in WellPlateCavity.
        /// </summary>
        public ParameterAccessor<Vector> Offset { get { return new ParameterAccessor<Vector>(this, "Offset"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "VialTypeDescription")]
    public class VialType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IRackItemType, ITemplateBasedMachineObject
    {
        /// <summary>
        /// Const string, compiled into callers.
        /// </summary>
        public const string TypeName = "VialTypeDescription";

        /// <summary>
        /// Forwards the data object to the base constructor.
        /// </summary>
        internal VialType(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method; typed only through a VialType reference.
        /// </summary>
        public new VialType CreateUpdateObject()
        {
            // Converts the base update object to VialType.
            return base.CreateUpdateObject().ToModelObject<VialType>();
        }

        #region Metadata

        /// <summary>
        /// Reflection lookup on every access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // [0] throws IndexOutOfRangeException if the attribute is missing.
                return ((ModelObjectAttribute[])typeof(VialType).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Fresh accessor per read, keyed "IsImmutable".
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        /// <summary>
        /// Stored next to DefNdlPenetrDepth; the shown code does not check one against the other.
        /// </summary>
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
        public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
        public ParameterAccessor<double> MaxUpperAdditionalHeight { get { return new ParameterAccessor<double>(this, "MaxUpperAdditionalHeight"); } }
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        public ParameterAccessor<double> StripDistance { get { return new ParameterAccessor<double>(this, "StripDistance"); } }
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        public ParameterAccessor<double> SearchDistance { get { return new ParameterAccessor<double>(this, "SearchDistance"); } }
        /// <summary>
        /// CapType is an int and CapProperties a reference; nothing shown keeps the two consistent.
        /// </summary>
        public ParameterAccessor<int> CapType { get { return new ParameterAccessor<int>(this, "CapType"); } }
        /// <summary>
        /// References a separate machine object, such as one of the cap property classes below.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> CapProperties { get { return new ParameterAccessor<MachineObjectReference>(this, "CapProperties"); } }
        public ParameterAccessor<bool> AllowNeedleTransport { get { return new ParameterAccessor<bool>(this, "AllowNeedleTransport"); } }
        public ParameterAccessor<bool> DisposeInWasteContainer { get { return new ParameterAccessor<bool>(this, "DisposeInWasteContainer"); } }
        /// <summary>
        /// Same key as in WashVialType; WasteVialType has no such parameter.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> InteriorGeometry { get { return new ParameterAccessor<MachineObjectReference>(this, "InteriorGeometry"); } }
        public ParameterAccessor<bool> CanFindCavity { get { return new ParameterAccessor<bool>(this, "CanFindCavity"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ScrewCapPropertiesDescription")]
    public class ScrewCapProperties : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ICapProperties, ITemplateBasedMachineObject
    {
        /// <summary>
        /// Const string, compiled into callers.
        /// </summary>
        public const string TypeName = "ScrewCapPropertiesDescription";

        /// <summary>
        /// Forwards the data object to the base constructor.
        /// </summary>
        internal ScrewCapProperties(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method; typed only through a ScrewCapProperties reference.
        /// </summary>
        public new ScrewCapProperties CreateUpdateObject()
        {
            // Converts the base update object to ScrewCapProperties.
            return base.CreateUpdateObject().ToModelObject<ScrewCapProperties>();
        }

        #region Metadata

        /// <summary>
        /// Reflection lookup on every read.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // [0] throws IndexOutOfRangeException if the attribute is absent.
                return ((ModelObjectAttribute[])typeof(ScrewCapProperties).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Fresh accessor per read, keyed "IsImmutable".
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
        /// <summary>
        /// A double here, while the cavity classes store a Vector under this key.
        /// </summary>
        public ParameterAccessor<double> Offset { get { return new ParameterAccessor<double>(this, "Offset"); } }
        public ParameterAccessor<int> Closure { get { return new ParameterAccessor<int>(this, "Closure"); } }
        public ParameterAccessor<double> ThreadHeight { get { return new ParameterAccessor<double>(this, "ThreadHeight"); } }
        /// <summary>
        /// Stored as an int; no meaning for its values is shown.
        /// </summary>
        public ParameterAccessor<int> ThreadHandedness { get { return new ParameterAccessor<int>(this, "ThreadHandedness"); } }
        /// <summary>
        /// The four factor parameters are plain doubles with no range check in this code.
        /// </summary>
        public ParameterAccessor<double> ScrewingSpeedFactor { get { return new ParameterAccessor<double>(this, "ScrewingSpeedFactor"); } }
        public ParameterAccessor<double> ScrewingForceFactor { get { return new ParameterAccessor<double>(this, "ScrewingForceFactor"); } }
        public ParameterAccessor<double> UnscrewingSpeedFactor { get { return new ParameterAccessor<double>(this, "UnscrewingSpeedFactor"); } }
        public ParameterAccessor<double> JawChuckForceFactor { get { return new ParameterAccessor<double>(this, "JawChuckForceFactor"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "GenericCapPropertiesDescription")]
    public class GenericCapProperties : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ICapProperties, ITemplateBasedMachineObject
    {
        /// <summary>
        /// Const string, compiled into callers.
        /// </summary>
        public const string TypeName = "GenericCapPropertiesDescription";

        /// <summary>
        /// Forwards the data object to the base constructor.
        /// </summary>
        internal GenericCapProperties(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method; typed only through a GenericCapProperties reference.
        /// </summary>
        public new GenericCapProperties CreateUpdateObject()
        {
            // Converts the base update object to GenericCapProperties.
            return base.CreateUpdateObject().ToModelObject<GenericCapProperties>();
        }

        #region Metadata

        /// <summary>
        /// Reflection lookup on every access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // [0] throws IndexOutOfRangeException if the attribute is missing.
                return ((ModelObjectAttribute[])typeof(GenericCapProperties).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Fresh accessor per read, keyed "IsImmutable".
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
        public ParameterAccessor<double> Offset { get { return new ParameterAccessor<double>(this, "Offset"); } }
        /// <summary>
        /// Same int key and type as Closure in ScrewCapProperties.
        /// </summary>
        public ParameterAccessor<int> Closure { get { return new ParameterAccessor<int>(this, "Closure"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "WashVialTypeDescription")]
    public class WashVialType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
    {
        /// <summary>
        /// Const string, compiled into callers.
        /// </summary>
        public const string TypeName = "WashVialTypeDescription";

        /// <summary>
        /// Forwards the data object to the base constructor.
        /// </summary>
        internal WashVialType(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method; typed only through a WashVialType reference.
        /// </summary>
        public new WashVialType CreateUpdateObject()
        {
            // Converts the base update object to WashVialType.
            return base.CreateUpdateObject().ToModelObject<WashVialType>();
        }

        #region Metadata

        /// <summary>
        /// Reflection lookup on every read.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // [0] throws IndexOutOfRangeException if the attribute is absent.
                return ((ModelObjectAttribute[])typeof(WashVialType).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Fresh accessor per read, keyed "IsImmutable".
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
        public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        public ParameterAccessor<bool> SupportsBottomSense { get { return new ParameterAccessor<bool>(this, "SupportsBottomSense"); } }
        /// <summary>
        /// Boolean key shared with WasteVialType.
        /// </summary>
        public ParameterAccessor<bool> IsDetectable { get { return new ParameterAccessor<bool>(this, "IsDetectable"); } }
        /// <summary>
        /// Reference to another machine object, keyed as in VialType.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> InteriorGeometry { get { return new ParameterAccessor<MachineObjectReference>(this, "InteriorGeometry"); } }

        #endregion
    }
    /// <summary>
    /// Its name string is the same text as TypeName in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "WasteVialTypeDescription")]
    public class WasteVialType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
    {
        /// <summary>
        /// Const string, compiled into callers.
        /// </summary>
        public const string TypeName = "WasteVialTypeDescription";

        /// <summary>
        /// Forwards the data object to the base constructor.
        /// </summary>
        internal WasteVialType(MachineObjectData dataObject)
            : base(dataObject)
        {
        }


        /// <summary>
        /// Hides the base method; typed only through a WasteVialType reference.
        /// </summary>
        public new WasteVialType CreateUpdateObject()
        {
            // Converts the base update object to WasteVialType.
            return base.CreateUpdateObject().ToModelObject<WasteVialType>();
        }

        #region Metadata

        /// <summary>
        /// Reflection lookup on every access.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // [0] throws IndexOutOfRangeException if the attribute is missing.
                return ((ModelObjectAttribute[])typeof(WasteVialType).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        #endregion
        #region Parameters

        /// <summary>
        /// Fresh accessor per read, keyed "IsImmutable".
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
        public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
        /// <summary>
        /// Boolean key shared with WashVialType.
        /// </summary>
        public ParameterAccessor<bool> SupportsBottomSense { get { return new ParameterAccessor<bool>(this, "SupportsBottomSense"); } }
        public ParameterAccessor<bool> IsDetectable { get { return new ParameterAccessor<bool>(this, "IsDetectable"); } }

        #endregion
    }
    #endregion

}
