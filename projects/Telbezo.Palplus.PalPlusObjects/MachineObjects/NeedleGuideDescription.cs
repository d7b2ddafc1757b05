/*
 * Defines fifteen needle guide machine object types that share one shape. Each wraps a
 * MachineObjectData, registers itself under its own TypeName through ModelObjectAttribute, and
 * exposes an int Id and a Vector Offset as ParameterAccessor objects keyed by the strings "Id" and
 * "Offset". Unlike the valve types, these classes implement IUnique, IAutomaticallyCreated and
 * IToolTipType instead of ICopyable and ICreatable. No class holds fields of its own, so every
 * value is read through the wrapped data. CreateUpdateObject on each class returns its own type by
 * passing the base result through ToModelObject.
 */
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// The TypeName passed here is what ties the attribute to this class; each class in this file
	/// passes a different string.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeNotSpecified : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypeNotSpecifiedDescription";

		/// <summary>
		/// The internal constructor lets only code in this assembly build the wrapper, and it hands
		/// the data object straight to the base constructor.
		/// </summary>
		internal NeedleGuideTypeNotSpecified(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypeNotSpecified CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeNotSpecified>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypeNotSpecified).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
        
        #endregion

        #region Properties

		/// <summary>
		/// Id and Offset are the only keys this class exposes. Id is read as an int, and Offset is
		/// read as the Vector type from Telbezo.Palplus.Base.Mathematics.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion

	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeMagn10or20mL : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{	
		/// <summary>
		/// TypeName is a const, so its value is compiled into any code that references it; changing
		/// the string means rebuilding those callers as well as this registration.
		/// </summary>
		public const string TypeName = "NeedleGuideTypeMagn10or20mLDescription";

		internal NeedleGuideTypeMagn10or20mL(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		/// <summary>
		/// Returns NeedleGuideTypeMagn10or20mL rather than the base type. Because it is declared
		/// new, not override, the typed version runs only when the static type of the reference is
		/// this class.
		/// </summary>
		public new NeedleGuideTypeMagn10or20mL CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeMagn10or20mL>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypeMagn10or20mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion

	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeMagn2mL : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypeMagn2mLDescription";

		internal NeedleGuideTypeMagn2mL(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypeMagn2mL CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeMagn2mL>();
        }

		/// <summary>
		/// Reads ModelObjectAttribute on every access with inherit set to false, so only the
		/// attribute declared directly on NeedleGuideTypeMagn2mL is found, and [0] takes the single
		/// one present.
		/// </summary>
		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypeMagn2mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            		
        #endregion
		
        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		/// <summary>
		/// Each read returns a new accessor object, so two reads of Offset give two distinct
		/// accessors for the same stored key.
		/// </summary>
		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion

	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeFoilCutter : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypeFoilCutterDescription";

		/// <summary>
		/// The wrapper adds no state of its own; everything the foil cutter guide exposes comes
		/// from the data object passed here.
		/// </summary>
		internal NeedleGuideTypeFoilCutter(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypeFoilCutter CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeFoilCutter>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypeFoilCutter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

		/// <summary>
		/// The key "Id" is the same in all fifteen classes, so what separates one guide's Id from
		/// another's is the wrapped data object, not the key.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeNonMagn2mL : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypeNonMagn2mLDescription";

		internal NeedleGuideTypeNonMagn2mL(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		/// <summary>
		/// The base call does the work, and this method only adds the conversion to
		/// NeedleGuideTypeNonMagn2mL, so callers can use Id and Offset on the result without a
		/// cast.
		/// </summary>
		public new NeedleGuideTypeNonMagn2mL CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeNonMagn2mL>();
		}

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypeNonMagn2mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
		
        #endregion

        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}
		
        #endregion

	}

	/// <summary>
	/// The only thing that sets this class apart from its siblings is the
	/// "NeedleGuideTypeGenericDescription" TypeName in this attribute and the matching const; its
	/// members are otherwise identical to theirs.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeGeneric : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypeGenericDescription";

		internal NeedleGuideTypeGeneric(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypeGeneric CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeGeneric>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypeGeneric).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypePipette20 : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypePipette20Description";

		internal NeedleGuideTypePipette20(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypePipette20 CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypePipette20>();
        }

		/// <summary>
		/// Private and static, so it describes the class rather than one instance. The cast is
		/// needed because GetCustomAttributes returns object[].
		/// </summary>
		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypePipette20).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypePipette200 : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypePipette200Description";

		internal NeedleGuideTypePipette200(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypePipette200 CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypePipette200>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypePipette200).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		/// <summary>
		/// The type argument Vector fixes how this parameter is read, so changing it changes what
		/// every caller of Offset receives.
		/// </summary>
		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion

	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypePipette1000 : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		/// <summary>
		/// The attribute on this class uses this const, so the registered name and the public
		/// constant cannot drift apart.
		/// </summary>
		public const string TypeName = "NeedleGuideTypePipette1000Description";

		internal NeedleGuideTypePipette1000(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypePipette1000 CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypePipette1000>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypePipette1000).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypePip200Magn2mL : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypePip200Magn2mLDescription";

		/// <summary>
		/// Only code in this assembly can wrap a data object as this type, because the constructor
		/// is internal.
		/// </summary>
		internal NeedleGuideTypePip200Magn2mL(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypePip200Magn2mL CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypePip200Magn2mL>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypePip200Magn2mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion
		
        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion

	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypePip1000Magn2mL : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{	
		public const string TypeName = "NeedleGuideTypePip1000Magn2mLDescription";

		internal NeedleGuideTypePip1000Magn2mL(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypePip1000Magn2mL CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypePip1000Magn2mL>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypePip1000Magn2mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion
		
        #region Properties

		/// <summary>
		/// Id is read as an int through the shared "Id" key. Two guide types can hold the same Id
		/// value only if their wrapped data objects store it.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypePip200Magn10or20mL : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypePip200Magn10or20mLDescription";

		internal NeedleGuideTypePip200Magn10or20mL(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		/// <summary>
		/// The return type is NeedleGuideTypePip200Magn10or20mL. A call made through a
		/// MachineObjectData reference gets the base method and its base-typed result instead.
		/// </summary>
		public new NeedleGuideTypePip200Magn10or20mL CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypePip200Magn10or20mL>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypePip200Magn10or20mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion
		
        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypePip1000Magn10or20mL : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypePip1000Magn10or20mLDescription";

		internal NeedleGuideTypePip1000Magn10or20mL(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypePip1000Magn10or20mL CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypePip1000Magn10or20mL>();
        }

		/// <summary>
		/// The attribute lookup is repeated on every read with no caching; the [0] index relies on
		/// the attribute declared on this class.
		/// </summary>
		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypePip1000Magn10or20mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion
		
        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeMagn10or20mLClippable : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		/// <summary>
		/// This name differs from NeedleGuideTypeMagn10or20mL's only by the Clippable part, so the
		/// two are separate registrations and separate classes with identical members.
		/// </summary>
		public const string TypeName = "NeedleGuideTypeMagn10or20mLClippableDescription";

		internal NeedleGuideTypeMagn10or20mLClippable(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypeMagn10or20mLClippable CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeMagn10or20mLClippable>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypeMagn10or20mLClippable).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion
		
        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
	}

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeMagn40mLClippable : MachineObjectData, IUnique, IMachineObjectData, IParameterContainer, IAutomaticallyCreated, IToolTipType
	{
		public const string TypeName = "NeedleGuideTypeMagn40mLClippableDescription";

		internal NeedleGuideTypeMagn40mLClippable(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new NeedleGuideTypeMagn40mLClippable CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeMagn40mLClippable>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(NeedleGuideTypeMagn40mLClippable).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

		public ParameterAccessor<int> Id
		{
			get
			{
                return new ParameterAccessor<int>(this, "Id");
			}
		}

		/// <summary>
		/// Like every Offset in this file, this one is read as a Vector under the key "Offset" and
		/// comes back as a fresh accessor on each read.
		/// </summary>
		public ParameterAccessor<Vector> Offset
		{
			get
			{
                return new ParameterAccessor<Vector>(this, "Offset");
			}
		}

        #endregion
    }
}
