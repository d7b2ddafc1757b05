/*
 * Wraps MachineObjectData for a two-position valve type and exposes its parameters through
 * accessors that are built fresh on every read and keyed by fixed strings. Instead of numbered
 * ports it carries two named positions, a home position, switch timing, a move delay and a sync
 * pin flag. CreateUpdateObject returns the rewrapped result as this type.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class TwoPositionNPortValveType : MachineObjectData, ICopyable, IMachineObjectData, IParameterContainer, ICreatable, ITemplateBasedMachineObjectType, IValveType, ITemplateBasedMachineObject
	{       
		public const string TypeName = "TwoPositionNPortValveTypeDescription";
		
		internal TwoPositionNPortValveType(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new TwoPositionNPortValveType CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<TwoPositionNPortValveType>();
        }

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(TwoPositionNPortValveType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion
		
        #region Properties

		public ParameterAccessor<bool> IsImmutable
		{
			get
			{
                return new ParameterAccessor<bool>(this, "IsImmutable");
			}
		}

		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get
			{
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
			}
		}

		/// <summary>
		/// ActiveLoadPosition and StandbyInjectPosition are read as double, while HomePosition is
		/// read as int. The type arguments are fixed here, so callers receive those types.
		/// </summary>
		public ParameterAccessor<double> ActiveLoadPosition
		{
			get
			{
                return new ParameterAccessor<double>(this, "ActiveLoadPosition");
			}
		}

		public ParameterAccessor<double> StandbyInjectPosition
		{
			get
			{
                return new ParameterAccessor<double>(this, "StandbyInjectPosition");
			}
		}

		public ParameterAccessor<int> HomePosition
		{
			get
			{
                return new ParameterAccessor<int>(this, "HomePosition");
			}
		}

		public ParameterAccessor<double> SwitchTime
		{
			get
			{
                return new ParameterAccessor<double>(this, "SwitchTime");
			}
		}

		/// <summary>
		/// MoveDelay is a double kept under its own key, separate from SwitchTime.
		/// </summary>
		public ParameterAccessor<double> MoveDelay
		{
			get
			{
                return new ParameterAccessor<double>(this, "MoveDelay");
			}
		}

		/// <summary>
		/// SyncPinLogic is the only flag beyond IsImmutable and IsEmbeddedResource, and it is read
		/// as a bool.
		/// </summary>
		public ParameterAccessor<bool> SyncPinLogic
		{
			get
			{
                return new ParameterAccessor<bool>(this, "SyncPinLogic");
			}
		}

        #endregion

	}
}
