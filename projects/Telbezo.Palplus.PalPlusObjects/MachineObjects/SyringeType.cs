/*
 * Seven typed views over MachineObjectData describe tool types: two gas-tight syringes, three SPME
 * variants and two LcMs liquid syringes, the last two also implementing ISyringeTypeLiquid. Each
 * view is built around an existing data object through its internal constructor and declares no
 * fields of its own. Each parameter it names is reached through a ParameterAccessor built from
 * this object and a fixed string key. To change values, a caller asks CreateUpdateObject for a
 * typed update object and works on that instead of the shared instance. Each class also carries a
 * private reflection lookup of its own ModelObject attribute, whose string matches its TypeName
 * constant.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Definitions of syringe parameters for the gas-tight syringe type Gas2500
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeGas2500Description")]
    public class SyringeTypeGas2500 : MachineObjectData, ITemplateBasedMachineObjectType
    {
        #region Metadata members

        /// <summary>
        /// DescriptionType name definition
        /// </summary>
        public new const string TypeName = "SyringeTypeGas2500Description";

        /// <summary>
        /// Constructor for MachineObjectData
        /// </summary>
        internal SyringeTypeGas2500(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates an updatable tooltype object.
        /// Changes done on the updatable object will not be visible among the application until the object is (re)merged. 
        /// </summary>
        /// <returns></returns>
        public new SyringeTypeGas2500 CreateUpdateObject()
        {
            // Because this member is declared new, it hides the base CreateUpdateObject only when
            // the caller holds a SyringeTypeGas2500 reference. Through a MachineObjectData
            // reference the base version runs and the caller gets the untyped object. Here the
            // base result is passed through ToModelObject, so the update object comes back as
            // SyringeTypeGas2500 and keeps the same parameter accessors as the original.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeGas2500>();
        }

        /// <summary>
        /// retrieves the custom attribute that defines this object type 
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Reads the attribute by reflection on every access, with nothing cached. Passing
            // false for inherit means only an attribute declared on this exact class counts, not
            // one on MachineObjectData. Indexing [0] relies on the ModelObject attribute staying
            // on the class: without it the returned array is empty and the getter throws
            // IndexOutOfRangeException. The as-cast cannot produce null, because the lookup is
            // already filtered to ModelObjectAttribute.
            get { return typeof(SyringeTypeGas2500).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        #endregion

        #region Parameter members

        /// <summary>
        /// Each parameter property below follows one pattern: every read builds a new
        /// ParameterAccessor from this object and a key string. The class stores none of them, so
        /// holding on to one accessor and reading the property again give two separate accessor
        /// instances over the same key.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            // The string literal decides which parameter is addressed, not the property name.
            // Renaming the property leaves lookups unchanged, but editing the literal points the
            // accessor at a different entry. The key must also be spelled exactly as the stored
            // parameter is, since no constant or check here ties the two together.
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// Typed double, like the other numeric values in this class except FillStrokesCountDef
        /// further down, which is the only int.
        /// </summary>
        public ParameterAccessor<double> SyringeVolume
        {
            get { return new ParameterAccessor<double>(this, "SyringeVolume"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        /// <summary>
        /// PointStyle and PlungerTip use string as the accessor type, so their values are text
        /// rather than numbers, unlike most of the neighbouring entries.
        /// </summary>
        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        public ParameterAccessor<string> PlungerTip
        {
            get { return new ParameterAccessor<string>(this, "PlungerTip"); }
        }

        public ParameterAccessor<double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<double> NeedleOutDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> NeedleInnerDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleInnerDia"); }
        }

        public ParameterAccessor<double> PenDepthMax
        {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax
        {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef
        {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }

        /// <summary>
        /// Marked Obsolete without a message or the error flag, so any use still compiles with a
        /// warning. The getter still builds an accessor on the PenForceMax key exactly like the
        /// entries that are not obsolete.
        /// </summary>
        [Obsolete]
        public ParameterAccessor<double> PenForceMax
        {
            get { return new ParameterAccessor<double>(this, "PenForceMax"); }
        }

        public ParameterAccessor<bool> BottomSense
        {
            get { return new ParameterAccessor<bool>(this, "BottomSense"); }
        }

        /// <summary>
        /// AspirateMax and AspirateDef are separate keys read through independent accessors.
        /// Nothing in this class compares a default with its maximum, so any bound between them has
        /// to be enforced by whoever writes the values.
        /// </summary>
        public ParameterAccessor<double> AspirateMax
        {
            get { return new ParameterAccessor<double>(this, "AspirateMax"); }
        }

        public ParameterAccessor<double> AspirateDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateDef"); }
        }

        /// <summary>
        /// Another Obsolete entry that still works as a normal accessor. Removing the attribute
        /// would silence the warning for callers, and removing the property would break any code
        /// that still reads the AspirateAccDef key.
        /// </summary>
        [Obsolete]
        public ParameterAccessor<double> AspirateAccDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateAccDef"); }
        }

        /// <summary>
        /// AspirateDelayDef is not marked Obsolete, unlike AspirateAccDef just above, so of the
        /// aspirate defaults only the acceleration entry carries the warning.
        /// </summary>
        public ParameterAccessor<double> AspirateDelayDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateDelayDef"); }
        }

        /// <summary>
        /// DispenseMax and DispenseDef mirror the aspirate pair above, with the same lack of any
        /// cross-check between maximum and default.
        /// </summary>
        public ParameterAccessor<double> DispenseMax
        {
            get { return new ParameterAccessor<double>(this, "DispenseMax"); }
        }

        public ParameterAccessor<double> DispenseDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> DispenseAccDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseAccDef"); }
        }

        public ParameterAccessor<double> DispenseDelayDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseDelayDef"); }
        }

        /// <summary>
        /// The four FillStrokes Max and Def accessors that follow are all marked Obsolete. The two
        /// FillStrokes entries after them, CountDef and VolDef, are not, so those two are the fill
        /// stroke settings that can be used without a warning.
        /// </summary>
        [Obsolete]
        public ParameterAccessor<double> FillStrokesAspMax
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspMax"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesAspDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesDispMax
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispMax"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesDispDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispDef"); }
        }

        /// <summary>
        /// The only accessor in this class with int as its type argument. Its neighbour
        /// FillStrokesVolDef is double, so a caller reading both has to go through each property
        /// with its own type.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef
        {
            get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
        }

        public ParameterAccessor<double> FillStrokesVolDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
        }

        /// <summary>
        /// GasInletPos appears in both gas classes but not in the two LcMs liquid classes further
        /// down. Those share every other key of this class, so it is the one parameter that
        /// separates the gas and liquid sets here.
        /// </summary>
        public ParameterAccessor<double> GasInletPos
        {
            // Built on the GasInletPos key like the rest of the class. As with every entry here,
            // the key string and the accessor's value type are fixed at this line.
            get { return new ParameterAccessor<double>(this, "GasInletPos"); }
        }
        #endregion
    }

    /// <summary>
    /// Definitions of syringe parameters for the gas-tight syringe type Gas5000
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeGas5000Description")]
    public class SyringeTypeGas5000 : MachineObjectData, ITemplateBasedMachineObjectType
    {
        #region Metadata members

        /// <summary>
        /// DescriptionType name definition
        /// </summary>
        public new const string TypeName = "SyringeTypeGas5000Description";

        /// <summary>
        /// Constructor for MachineObjectData
        /// </summary>
        internal SyringeTypeGas5000(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates an updatable tooltype object.
        /// Changes done on the updatable object will not be visible among the application until the object is (re)merged. 
        /// </summary>
        /// <returns></returns>
        public new SyringeTypeGas5000 CreateUpdateObject()
        {
            // The same pattern as SyringeTypeGas2500: the base update object is re-wrapped through
            // ToModelObject as SyringeTypeGas5000. Because the method is declared new, only
            // callers holding this typed reference get the typed result. Apart from the type name
            // and attribute, this class has the same keys and value types as the Gas2500 class.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeGas5000>();
        }

        /// <summary>
        /// retrieves the custom attribute that defines this object type 
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Same reflection lookup as in the Gas2500 class, here against
            // typeof(SyringeTypeGas5000). Copying the class without updating this typeof would
            // read the other class's attribute instead.
            get { return typeof(SyringeTypeGas5000).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        #endregion

        #region Parameter members

        /// <summary>
        /// From here on, the keys and their accessor types match the Gas2500 class one for one. A
        /// change to a key string in one gas class is not reflected in the other unless it is made
        /// in both.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        public ParameterAccessor<double> SyringeVolume
        {
            get { return new ParameterAccessor<double>(this, "SyringeVolume"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        public ParameterAccessor<string> PlungerTip
        {
            get { return new ParameterAccessor<string>(this, "PlungerTip"); }
        }

        public ParameterAccessor<double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<double> NeedleOutDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> NeedleInnerDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleInnerDia"); }
        }

        public ParameterAccessor<double> PenDepthMax
        {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax
        {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef
        {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }

        /// <summary>
        /// Obsolete with the default warning, like its counterpart in Gas2500. The accessor it
        /// returns is still fully built on the PenForceMax key.
        /// </summary>
        [Obsolete]
        public ParameterAccessor<double> PenForceMax
        {
            get { return new ParameterAccessor<double>(this, "PenForceMax"); }
        }

        public ParameterAccessor<bool> BottomSense
        {
            get { return new ParameterAccessor<bool>(this, "BottomSense"); }
        }

        public ParameterAccessor<double> AspirateMax
        {
            get { return new ParameterAccessor<double>(this, "AspirateMax"); }
        }

        public ParameterAccessor<double> AspirateDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> AspirateAccDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateAccDef"); }
        }

        public ParameterAccessor<double> AspirateDelayDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateDelayDef"); }
        }

        public ParameterAccessor<double> DispenseMax
        {
            get { return new ParameterAccessor<double>(this, "DispenseMax"); }
        }

        public ParameterAccessor<double> DispenseDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> DispenseAccDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseAccDef"); }
        }

        public ParameterAccessor<double> DispenseDelayDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseDelayDef"); }
        }

        /// <summary>
        /// The four FillStrokes Max and Def accessors that follow carry the Obsolete attribute here
        /// as in Gas2500. FillStrokesCountDef and FillStrokesVolDef below them are the unmarked
        /// fill stroke keys.
        /// </summary>
        [Obsolete]
        public ParameterAccessor<double> FillStrokesAspMax
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspMax"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesAspDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesDispMax
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispMax"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesDispDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispDef"); }
        }

        /// <summary>
        /// Typed int, while every other numeric accessor in this class uses double.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef
        {
            get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
        }

        public ParameterAccessor<double> FillStrokesVolDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
        }

        /// <summary>
        /// GasInletPos closes the parameter list, as in Gas2500, and is the key absent from the
        /// LcMs liquid classes.
        /// </summary>
        public ParameterAccessor<double> GasInletPos
        {
            get { return new ParameterAccessor<double>(this, "GasInletPos"); }
        }
        #endregion
    }

    /// <summary>
    /// Definitions of SPME tool descriptions
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeSPMEDescription")]
    public class SyringeTypeSPME : MachineObjectData, ITemplateBasedMachineObjectType
    {
        #region Metadata members

        /// <summary>
        /// DescriptionType name definition
        /// </summary>
        public new const string TypeName = "SyringeTypeSPMEDescription";

        /// <summary>
        /// Constructor for MachineObjectData
        /// </summary>
        internal SyringeTypeSPME(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates an updatable tooltype object.
        /// Changes done on the updatable object will not be visible among the application until the object is (re)merged. 
        /// </summary>
        /// <returns></returns>
        public new SyringeTypeSPME CreateUpdateObject()
        {
            // Re-wraps the base update object as SyringeTypeSPME through ToModelObject, so the
            // update copy exposes the smaller SPME key set below rather than the syringe set of
            // the gas classes.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeSPME>();
        }

        /// <summary>
        /// retrieves the custom attribute that defines this object type 
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Same reflection lookup as the other classes, here against typeof(SyringeTypeSPME).
            // It throws if the attribute is removed, as explained for the Gas2500 class.
            get { return typeof(SyringeTypeSPME).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        #endregion

        #region Parameter members

        /// <summary>
        /// The SPME parameter set is much shorter than the syringe sets. It has no SyringeVolume,
        /// no aspirate or dispense keys and no fill stroke keys, so code written against those keys
        /// cannot be pointed at this type.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// PhaseLength appears only in the three SPME classes and takes the place that
        /// SyringeVolume holds in the syringe classes' key order.
        /// </summary>
        public ParameterAccessor<double> PhaseLength
        {
            get { return new ParameterAccessor<double>(this, "PhaseLength"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        /// <summary>
        /// FiberType uses string as its accessor type, like Gauge above it. It appears only in the
        /// SPME classes.
        /// </summary>
        public ParameterAccessor<string> FiberType
        {
            get { return new ParameterAccessor<string>(this, "FiberType"); }
        }

        /// <summary>
        /// This class has NeedleOutDia but no NeedleInnerDia, unlike the gas and liquid syringe
        /// classes, which have both.
        /// </summary>
        public ParameterAccessor<double> NeedleOutDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        /// <summary>
        /// The three Pen keys from here on match those of the syringe classes, but this class has
        /// no PenForceMax, obsolete or otherwise, and no BottomSense.
        /// </summary>
        public ParameterAccessor<double> PenDepthMax
        {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax
        {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef
        {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }
        #endregion
    }
    /// <summary>
    /// Definitions of SPME tool descriptions
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeSPME2Description")]
    public class SyringeTypeSPME2 : MachineObjectData, ITemplateBasedMachineObjectType
    {
        #region Metadata members

        /// <summary>
        /// DescriptionType name definition
        /// </summary>
        public new const string TypeName = "SyringeTypeSPME2Description";

        /// <summary>
        /// Constructor for MachineObjectData
        /// </summary>
        internal SyringeTypeSPME2(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates an updatable tooltype object.
        /// Changes done on the updatable object will not be visible among the application until the object is (re)merged. 
        /// </summary>
        /// <returns></returns>
        public new SyringeTypeSPME2 CreateUpdateObject()
        {
            // Re-wraps the update object as SyringeTypeSPME2. Its keys and value types are the
            // same as those of SyringeTypeSPME above; only the type name and attribute differ.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeSPME2>();
        }

        /// <summary>
        /// retrieves the custom attribute that defines this object type 
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Same reflection lookup, here against typeof(SyringeTypeSPME2). The [0] index depends
            // on the ModelObject attribute on this class.
            get { return typeof(SyringeTypeSPME2).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        #endregion

        #region Parameter members

        public ParameterAccessor<bool> IsImmutable
        {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// PhaseLength, like the rest of this class's keys, repeats SyringeTypeSPME exactly. A key
        /// edited in one SPME class must be edited in the others to keep them aligned.
        /// </summary>
        public ParameterAccessor<double> PhaseLength
        {
            get { return new ParameterAccessor<double>(this, "PhaseLength"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        /// <summary>
        /// FiberType is a string accessor here as in the other SPME classes.
        /// </summary>
        public ParameterAccessor<string> FiberType
        {
            get { return new ParameterAccessor<string>(this, "FiberType"); }
        }

        public ParameterAccessor<double> NeedleOutDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> PenDepthMax
        {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax
        {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef
        {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }
        #endregion
    }
    /// <summary>
    /// Definitions of SPME tool descriptions
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeSPMEArrowDescription")]
    public class SyringeTypeSPMEArrow : MachineObjectData, ITemplateBasedMachineObjectType
    {
        #region Metadata members

        /// <summary>
        /// DescriptionType name definition
        /// </summary>
        public new const string TypeName = "SyringeTypeSPMEArrowDescription";

        /// <summary>
        /// Constructor for MachineObjectData
        /// </summary>
        internal SyringeTypeSPMEArrow(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates an updatable tooltype object.
        /// Changes done on the updatable object will not be visible among the application until the object is (re)merged. 
        /// </summary>
        /// <returns></returns>
        public new SyringeTypeSPMEArrow CreateUpdateObject()
        {
            // Re-wraps the update object as SyringeTypeSPMEArrow, so the caller keeps typed
            // access, including the extra Thickness accessor at the end of this class.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeSPMEArrow>();
        }

        /// <summary>
        /// retrieves the custom attribute that defines this object type 
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Same reflection lookup, here against typeof(SyringeTypeSPMEArrow), with the same
            // dependence on the attribute being present.
            get { return typeof(SyringeTypeSPMEArrow).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        #endregion

        #region Parameter members

        public ParameterAccessor<bool> IsImmutable
        {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// The keys from here through PenVelDef are the same as in the other two SPME classes.
        /// Thickness at the end is the only addition.
        /// </summary>
        public ParameterAccessor<double> PhaseLength
        {
            get { return new ParameterAccessor<double>(this, "PhaseLength"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<string> FiberType
        {
            get { return new ParameterAccessor<string>(this, "FiberType"); }
        }

        public ParameterAccessor<double> NeedleOutDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> PenDepthMax
        {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax
        {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef
        {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }

        /// <summary>
        /// Thickness exists only in this class. The other two SPME types have no such key, so code
        /// reading it should only be given an SPMEArrow object.
        /// </summary>
        public ParameterAccessor<double> Thickness
        {
            // A double accessor on the Thickness key, built fresh on every read like the rest.
            get { return new ParameterAccessor<double>(this, "Thickness"); }
        }
        #endregion
    }

    /// <summary>
    /// Definitions of syringe parameters for the LC_MS liquid tool type 53
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidLcMs_53Description")]
    public class SyringeTypeLiquidLcMs_53 : MachineObjectData, ITemplateBasedMachineObjectType, ISyringeTypeLiquid
    {
        #region Metadata members

        /// <summary>
        /// DescriptionType name definition
        /// </summary>
        public new const string TypeName = "SyringeTypeLiquidLcMs_53Description";

        /// <summary>
        /// Constructor for MachineObjectData
        /// </summary>
        internal SyringeTypeLiquidLcMs_53(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates an updatable tooltype object.
        /// Changes done on the updatable object will not be visible among the application until the object is (re)merged. 
        /// </summary>
        /// <returns></returns>
        public new SyringeTypeLiquidLcMs_53 CreateUpdateObject()
        {
            // Re-wraps the update object as SyringeTypeLiquidLcMs_53. This class also implements
            // ISyringeTypeLiquid, so an instance can be passed where that interface is expected,
            // as well as through the concrete type.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidLcMs_53>();
        }

        /// <summary>
        /// retrieves the custom attribute that defines this object type 
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Same reflection lookup, here against typeof(SyringeTypeLiquidLcMs_53). The [0] index
            // assumes the ModelObject attribute on this class stays in place.
            get { return typeof(SyringeTypeLiquidLcMs_53).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        #endregion

        #region Parameter members

        /// <summary>
        /// The keys and types from here through FillStrokesVolDef match the gas classes one for
        /// one. This class has no GasInletPos, which is the only difference in parameters from
        /// those classes.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        /// <summary>
        /// SyringeVolume is a double accessor, as in the gas classes.
        /// </summary>
        public ParameterAccessor<double> SyringeVolume
        {
            get { return new ParameterAccessor<double>(this, "SyringeVolume"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        public ParameterAccessor<string> PlungerTip
        {
            get { return new ParameterAccessor<string>(this, "PlungerTip"); }
        }

        public ParameterAccessor<double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<double> NeedleOutDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> NeedleInnerDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleInnerDia"); }
        }

        public ParameterAccessor<double> PenDepthMax
        {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax
        {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef
        {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }

        /// <summary>
        /// Obsolete with the default warning, like PenForceMax in the gas classes. It still returns
        /// a working accessor.
        /// </summary>
        [Obsolete]
        public ParameterAccessor<double> PenForceMax
        {
            get { return new ParameterAccessor<double>(this, "PenForceMax"); }
        }

        public ParameterAccessor<bool> BottomSense
        {
            get { return new ParameterAccessor<bool>(this, "BottomSense"); }
        }

        /// <summary>
        /// AspirateMax and AspirateDef are independent keys here too, with no check between them in
        /// this class.
        /// </summary>
        public ParameterAccessor<double> AspirateMax
        {
            get { return new ParameterAccessor<double>(this, "AspirateMax"); }
        }

        public ParameterAccessor<double> AspirateDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> AspirateAccDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateAccDef"); }
        }

        public ParameterAccessor<double> AspirateDelayDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateDelayDef"); }
        }

        public ParameterAccessor<double> DispenseMax
        {
            get { return new ParameterAccessor<double>(this, "DispenseMax"); }
        }

        public ParameterAccessor<double> DispenseDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> DispenseAccDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseAccDef"); }
        }

        public ParameterAccessor<double> DispenseDelayDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseDelayDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesAspMax
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspMax"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesAspDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesDispMax
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispMax"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesDispDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispDef"); }
        }

        /// <summary>
        /// The single int accessor in this class. The four FillStrokes entries above it are
        /// Obsolete, and this one and FillStrokesVolDef are not.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef
        {
            get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
        }

        /// <summary>
        /// The parameter list ends here. Unlike the gas classes, there is no GasInletPos after
        /// FillStrokesVolDef.
        /// </summary>
        public ParameterAccessor<double> FillStrokesVolDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
        }
        #endregion
    }

    /// <summary>
    /// Definitions of syringe parameters for the LC_MS liquid tool type 80
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidLcMs_80Description")]
    public class SyringeTypeLiquidLcMs_80 : MachineObjectData, ITemplateBasedMachineObjectType, ISyringeTypeLiquid
    {
        #region Metadata members

        /// <summary>
        /// DescriptionType name definition
        /// </summary>
        public new const string TypeName = "SyringeTypeLiquidLcMs_80Description";

        /// <summary>
        /// Constructor for MachineObjectData
        /// </summary>
        internal SyringeTypeLiquidLcMs_80(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Creates an updatable tooltype object.
        /// Changes done on the updatable object will not be visible among the application until the object is (re)merged. 
        /// </summary>
        /// <returns></returns>
        public new SyringeTypeLiquidLcMs_80 CreateUpdateObject()
        {
            // Re-wraps the update object as SyringeTypeLiquidLcMs_80. Like the _53 class, it
            // implements ISyringeTypeLiquid and has the same key set.
            return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidLcMs_80>();
        }

        /// <summary>
        /// retrieves the custom attribute that defines this object type 
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Same reflection lookup, here against typeof(SyringeTypeLiquidLcMs_80).
            get { return typeof(SyringeTypeLiquidLcMs_80).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }
        #endregion

        #region Parameter members

        /// <summary>
        /// The parameters of this class repeat those of SyringeTypeLiquidLcMs_53 one for one, so a
        /// key change in one liquid class needs the same change in the other to keep them alike.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
        }

        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
        }

        public ParameterAccessor<double> SyringeVolume
        {
            get { return new ParameterAccessor<double>(this, "SyringeVolume"); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        public ParameterAccessor<string> PlungerTip
        {
            get { return new ParameterAccessor<string>(this, "PlungerTip"); }
        }

        public ParameterAccessor<double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        public ParameterAccessor<double> NeedleOutDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
        }

        public ParameterAccessor<double> NeedleInnerDia
        {
            get { return new ParameterAccessor<double>(this, "NeedleInnerDia"); }
        }

        public ParameterAccessor<double> PenDepthMax
        {
            get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
        }

        public ParameterAccessor<double> PenVelMax
        {
            get { return new ParameterAccessor<double>(this, "PenVelMax"); }
        }

        public ParameterAccessor<double> PenVelDef
        {
            get { return new ParameterAccessor<double>(this, "PenVelDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> PenForceMax
        {
            get { return new ParameterAccessor<double>(this, "PenForceMax"); }
        }

        public ParameterAccessor<bool> BottomSense
        {
            get { return new ParameterAccessor<bool>(this, "BottomSense"); }
        }

        public ParameterAccessor<double> AspirateMax
        {
            get { return new ParameterAccessor<double>(this, "AspirateMax"); }
        }

        public ParameterAccessor<double> AspirateDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> AspirateAccDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateAccDef"); }
        }

        public ParameterAccessor<double> AspirateDelayDef
        {
            get { return new ParameterAccessor<double>(this, "AspirateDelayDef"); }
        }

        public ParameterAccessor<double> DispenseMax
        {
            get { return new ParameterAccessor<double>(this, "DispenseMax"); }
        }

        public ParameterAccessor<double> DispenseDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> DispenseAccDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseAccDef"); }
        }

        public ParameterAccessor<double> DispenseDelayDef
        {
            get { return new ParameterAccessor<double>(this, "DispenseDelayDef"); }
        }

        /// <summary>
        /// The four FillStrokes Max and Def accessors that follow are Obsolete here as in every
        /// syringe class of this file. Uses compile with a warning but still reach their keys.
        /// </summary>
        [Obsolete]
        public ParameterAccessor<double> FillStrokesAspMax
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspMax"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesAspDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesAspDef"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesDispMax
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispMax"); }
        }

        [Obsolete]
        public ParameterAccessor<double> FillStrokesDispDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesDispDef"); }
        }

        /// <summary>
        /// Typed int like its counterparts in the other syringe classes; FillStrokesVolDef below
        /// stays double.
        /// </summary>
        public ParameterAccessor<int> FillStrokesCountDef
        {
            get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
        }

        /// <summary>
        /// Last accessor of the class and of the file. As in the _53 class, no GasInletPos follows,
        /// so this parameter set is the gas set without that one key.
        /// </summary>
        public ParameterAccessor<double> FillStrokesVolDef
        {
            get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
        }
        #endregion
    }
}
