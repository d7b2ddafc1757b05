using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
	/// <summary>
	/// Type safe activity
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "OperateDeCapperBracket")]
	public class OperateDeCapperBracket : Activity
	{
		/// <summary>
		/// Standard user activity constructor with direct execution session
		/// </summary>
		/// <param name="directExecutionSession">direct execution session instance</param>
		public OperateDeCapperBracket(IDirectExecutionSession directExecutionSession)
			: base(directExecutionSession)
		{
		}

		/// <summary>
		/// Standard user activity constructor with data object
		/// </summary>
		/// <param name="dataObject">data object instance</param>
		internal OperateDeCapperBracket(ActivityData dataObject)
			: base(dataObject)
		{
		}

        /// <summary>
        /// Standard user activity constructor
        /// </summary>
        public OperateDeCapperBracket()
		{
		}
		#region Instance Properties and Methods

		/// <summary>
		/// gets the type name
		/// </summary>
		public static string TypeName { get { return "OperateDeCapperBracket"; } }

		/// <summary>
		/// Gets the model object definition for this model activity type from the coded attribute
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(OperateDeCapperBracket).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).FirstOrDefault() as DriverModelObjectAttribute; } }
        
        /// <summary>
        /// gets/sets the Operation as enum value
        /// </summary>
		public OperationOptions Operation_Enum
		{
			// When Operation is unset, Enum.Parse throws instead of returning a default. A number
			// other than 0 or 1 parses to an undefined OperationOptions value.
			get { return (OperationOptions)Enum.Parse(typeof(OperationOptions), Operation.ToString()); }
			// The enum is stored as an int, so Open=0 and Close=1 must keep their numbers.
			set { Operation = (int)value; }
		}
        /// <summary>
        /// values for the Operation_Enum
        /// </summary>
        public enum OperationOptions { Open=0, Close=1 }


		/// <summary>
		/// This raw int is the stored form of the decapper operation, and Operation_Enum reads and
		/// writes through it.
		/// </summary>
		public int? Operation
		{
			// The getter returns null when Operation was never set.
			get { 
				int val;
				if (base.TryGetValue<int>("Operation", out val))
					return val;
				return null;
			}
			// Any int is accepted here without checking it against OperationOptions.
			set { base["Operation"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Operation parameter
		/// </summary>
		public IParameterDefinition Operation_Definition { get { return Definition.GetParameterDefinition("Operation"); } }
        
		/// <summary>
		/// The module reference that the bracket operation applies to.
		/// </summary>
		public IModuleReference Target
		{
			// The getter returns null when no Target is stored.
			get { 
				IModuleReference val;
				if (base.TryGetValue<IModuleReference>("Target", out val))
					return val;
				return null;
			}
			// This key must match Target_Definition's name.
			set { base["Target"] = value; }
		}
		/// <summary>
		/// Gets the definition object for the Target parameter
		/// </summary>
		public IParameterDefinition Target_Definition { get { return Definition.GetParameterDefinition("Target"); } }
        
        #endregion

    }
}
