    /*
     * Presents a machine-object type as a typed view over a wrapped data record. Each property
     * builds a new ParameterAccessor from this instance and a fixed parameter name.
     * CreateUpdateObject returns the same typed view over an update object from the base. The
     * class holds no state of its own, so all parameter access goes through the accessors and the
     * base.
     */
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    
    namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
    {
        /// <summary>
        /// AdapterLiquidD8_65Description
        /// </summary>
        [ModelObject(ModelObjectType.MachineObject, TypeName)]
        public class AdapterLiquidD8_65 : MachineObjectData, ICopyable, ICreatable, IToolLiquid, IToolFluid, ITool, IClipHolder, IHasToolTipType, IComposite
        {
            /// <summary>
            /// The ModelObject attribute above receives this constant. Because it is a const, its
            /// value is compiled into every assembly that references it, so changing it means
            /// rebuilding those assemblies.
            /// </summary>
            public const String TypeName = "AdapterLiquidD8_65Description";

            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot build the wrapper
            /// directly. The data object goes straight to the base constructor with no checks here.
            /// </summary>
            internal AdapterLiquidD8_65(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base(dataObject)
            {
            }

            /// <summary>
            /// Create a MachineObjectData object which can be used to modify the content of the AdapterLiquidD8_65.
            /// </summary>
            public new AdapterLiquidD8_65 CreateUpdateObject()
            {
                // The new modifier hides the base method rather than overriding it. A call through
                // a base-typed reference runs the base method and gets the untyped result back.
                return base.CreateUpdateObject().ToModelObject<AdapterLiquidD8_65>();
            }

            private static ModelObjectAttribute Metadata
            {
                get
                {
                    // Reflection runs on every call, with inheritance off. The [0] index relies on
                    // this class keeping its ModelObject attribute; without the attribute the
                    // lookup throws.
                    return typeof(AdapterLiquidD8_65).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
                }
            }

            public ParameterAccessor<String> Location
            {
                // Every get builds a new accessor from only this object and the name string. The
                // string, not the property name, decides which parameter is addressed.
                get { return new ParameterAccessor<String>(this, "Location"); }
            }

            public ParameterAccessor<String> DisplayLocation
            {
                get { return new ParameterAccessor<String>(this, "DisplayLocation"); }
            }

            public ParameterAccessor<Double> Length
            {
                get { return new ParameterAccessor<Double>(this, "Length"); }
            }

            public ParameterAccessor<Double> MountingPlateThickness
            {
                get { return new ParameterAccessor<Double>(this, "MountingPlateThickness"); }
            }

            public ParameterAccessor<Double> Volume
            {
                get { return new ParameterAccessor<Double>(this, "Volume"); }
            }

            public ParameterAccessor<String> Gauge
            {
                get { return new ParameterAccessor<String>(this, "Gauge"); }
            }

            public ParameterAccessor<Double> NeedleLength
            {
                get { return new ParameterAccessor<Double>(this, "NeedleLength"); }
            }

            public ParameterAccessor<Double> ScaleLength
            {
                get { return new ParameterAccessor<Double>(this, "ScaleLength"); }
            }

            public ParameterAccessor<String> PointStyle
            {
                get { return new ParameterAccessor<String>(this, "PointStyle"); }
            }

            public ParameterAccessor<Int32> NeedleGuideType
            {
                get { return new ParameterAccessor<Int32>(this, "NeedleGuideType"); }
            }

            public ParameterAccessor<MachineObjectReference> SyringeType
            {
                get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
            }

            public ParameterAccessor<Double> InstrumentLength
            {
                get { return new ParameterAccessor<Double>(this, "InstrumentLength"); }
            }
            }
        }
