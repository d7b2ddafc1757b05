    /*
     * Wraps a machine-object data record as a typed object whose properties return
     * ParameterAccessor instances keyed by fixed names. Most of those parameters are references to
     * other machine objects; the rest are a Boolean and an Int32. CreateUpdateObject wraps an
     * update object from the base as this same type, and the class keeps no state of its own.
     */
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    
    namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
    {
        /// <summary>
        /// GLSLinexCDCSDescription
        /// </summary>
        [ModelObject(ModelObjectType.MachineObject, TypeName)]
        public class GLSLinexCDCS : MachineObjectData, ICopyable, ICreatable, ITeachTarget, ITeachable, IObstacle, IVolatileObjectFactory, IObjectContainer, IMoveTarget, ICapContainer, ICapper, IDecapper
        {
            /// <summary>
            /// The ModelObject attribute receives this same constant. As a const, it is baked into
            /// referencing assemblies at compile time.
            /// </summary>
            public const String TypeName = "GLSLinexCDCSDescription";

            internal GLSLinexCDCS(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base(dataObject)
            {
            }

            /// <summary>
            /// Create a MachineObjectData object which can be used to modify the content of the GLSLinexCDCS.
            /// </summary>
            public new GLSLinexCDCS CreateUpdateObject()
            {
                // The new modifier hides the base method, so callers that hold a base-typed
                // reference still get the untyped update object.
                return base.CreateUpdateObject().ToModelObject<GLSLinexCDCS>();
            }

            private static ModelObjectAttribute Metadata
            {
                get
                {
                    // The attribute is read by reflection on each access. The [0] index throws if
                    // the attribute is ever removed from this class.
                    return typeof(GLSLinexCDCS).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
                }
            }

            public ParameterAccessor<MachineObjectReference> LinerType
            {
                get { return new ParameterAccessor<MachineObjectReference>(this, "LinerType"); }
            }

            /// <summary>
            /// The three signal properties carry MachineObjectReference values, so they refer to
            /// separate machine objects rather than holding signal data here.
            /// </summary>
            public ParameterAccessor<MachineObjectReference> DecapSeqSignal
            {
                get { return new ParameterAccessor<MachineObjectReference>(this, "DecapSeqSignal"); }
            }

            public ParameterAccessor<MachineObjectReference> CapSeqSignal
            {
                get { return new ParameterAccessor<MachineObjectReference>(this, "CapSeqSignal"); }
            }

            public ParameterAccessor<MachineObjectReference> ReadySignal
            {
                get { return new ParameterAccessor<MachineObjectReference>(this, "ReadySignal"); }
            }

            public ParameterAccessor<Boolean> Ready
            {
                get { return new ParameterAccessor<Boolean>(this, "Ready"); }
            }

            public ParameterAccessor<Int32> MaxIndex
            {
                get { return new ParameterAccessor<Int32>(this, "MaxIndex"); }
            }
            }
        }
