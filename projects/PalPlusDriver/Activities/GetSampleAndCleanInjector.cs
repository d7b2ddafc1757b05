namespace Telbezo.Palplus.Integration.Driver.Activities
{
	using System;
	using System.Linq;

	using Telbezo.Palplus.PalPlusApi;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Direct;
	using Telbezo.Palplus.Integration.Driver;

	/// <summary>
	/// Get sample from autosampler, perform front or rear airgap aspiration including flushing the injector with sample.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Activity, "GetSampleAndCleanInjector")]
	public class GetSampleAndCleanInjector : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
	{
		#region Constructor
		/// <summary>
		/// Initialize a new instance of type GetSampleAndCleanInjector and directly bind it to a driver.
		/// </summary>
		/// <param name="directExecutionSession">
		/// Direct execution session associated with a PalPlus driver.
		/// </param>
		public GetSampleAndCleanInjector(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
		#endregion

		#region ActivityData
		/// <summary>
		/// Creates e new instance of type GetSampleAndCleanInjector and associates the corresponding ActivityData object.
		/// </summary>
		/// <param name="dataObject">
		/// ActivityData object defining the GetSampleAndCleanInjector.
		/// </param>
		internal GetSampleAndCleanInjector(ActivityData dataObject) : base(dataObject) { }
		#endregion

		#region Minimum Constructor
		/// <summary>
		/// Creates new instance of type GetSampleAndCleanInjector.
		/// </summary>
		public GetSampleAndCleanInjector() { }
		#endregion

		#region Metadata

		/// <summary>
		/// Gets the type name as specified in the activity declaration.
		/// </summary>
		public static string TypeName
		{
			// Must equal the attribute name on GetSampleAndCleanInjector; the two strings are
			// maintained separately.
			get { return "GetSampleAndCleanInjector"; }
		}

		/// <summary>
		/// Gets the Driver Model metadata
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Excludes inherited attributes; without the attribute on this type, indexing
				// element zero throws.
				object[] objAttrs = typeof(GetSampleAndCleanInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
				return objAttrs[0] as DriverModelObjectAttribute;
			}
		}

		#endregion

		#region Parameters

		/// <summary>
		/// Gets or sets the value of "SampleTarget" parameter.
		/// </summary>
		public IModuleReference SampleTarget
		{
			get 
			{
				IModuleReference value;
				// Returns null when SampleTarget is unset.
				return TryGetValue(ParameterNames.SampleTarget, out value) ? value : null;                 
			}
			set { this[ParameterNames.SampleTarget] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "SampleTarget" parameter.
		/// </summary>
		public IParameterDefinition SampleTarget_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.SampleTarget); }
		}

		/// <summary>
		/// Gets or sets the value of "SampleIndex" parameter.
		/// </summary>
		public Nullable<int> SampleIndex
		{
			get 
			{
				int value;
				// An unset index reads as null, not zero, so zero remains a distinct stored value.
				return TryGetValue(ParameterNames.SampleIndex, out value) ? value : (Nullable<int>)null;                 
			}
			// Assigning null stores null under the key rather than zero.
			set { this[ParameterNames.SampleIndex] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "SampleIndex" parameter.
		/// </summary>
		public IParameterDefinition SampleIndex_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.SampleIndex); }
		}

		/// <summary>
		/// Gets or sets the value of "UseTouchDown" parameter.
		/// </summary>
		public Nullable<bool> UseTouchDown
		{
			get 
			{
				bool value;
                            // True, false, and null (unset) are all possible; null must not be
                            // read as false.
                            return TryGetValue(ParameterNames.UseTouchDown, out value) ? value : (Nullable<bool>)null;                 
			}
			set { this[ParameterNames.UseTouchDown] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "UseTouchDown" parameter.
		/// </summary>
		public IParameterDefinition UseTouchDown_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.UseTouchDown); }
		}

		/// <summary>
		/// Gets or sets the value of "LeaveSample" parameter.
		/// </summary>
		public Nullable<bool> LeaveSample
		{
			get 
			{
				bool value;
                            // Null means LeaveSample was not set, which is not the same as false.
                            return TryGetValue(ParameterNames.LeaveSample, out value) ? value : (Nullable<bool>)null;                 
			}
			set { this[ParameterNames.LeaveSample] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "LeaveSample" parameter.
		/// </summary>
		public IParameterDefinition LeaveSample_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.LeaveSample); }
		}

		/// <summary>
		/// Gets or sets the value of "PenetrationDepth" parameter.
		/// </summary>
		public Quantity PenetrationDepth
		{
			get 
			{
				Quantity value;
				// Returns null when PenetrationDepth is absent; no unit conversion happens here.
				return TryGetValue(ParameterNames.PenetrationDepth, out value) ? value : null;                 
			}
			set { this[ParameterNames.PenetrationDepth] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "PenetrationDepth" parameter.
		/// </summary>
		public IParameterDefinition PenetrationDepth_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.PenetrationDepth); }
		}

		/// <summary>
		/// Gets or sets the value of "PenetrationSpeed" parameter.
		/// </summary>
		public Quantity PenetrationSpeed
		{
			get 
			{
				Quantity value;
				// Returns null when no speed is stored.
				return TryGetValue(ParameterNames.PenetrationSpeed, out value) ? value : null;                 
			}
			set { this[ParameterNames.PenetrationSpeed] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "PenetrationSpeed" parameter.
		/// </summary>
		public IParameterDefinition PenetrationSpeed_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.PenetrationSpeed); }
		}

		/// <summary>
		/// Gets or sets the value of "UseBottomSense" parameter.
		/// </summary>
		public Nullable<bool> UseBottomSense
		{
			get 
			{
				bool value;
                            // Null means UseBottomSense was not set, not false. This class does
                            // not relate it to HeightFromBottom.
                            return TryGetValue(ParameterNames.UseBottomSense, out value) ? value : (Nullable<bool>)null;                 
			}
			set { this[ParameterNames.UseBottomSense] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "UseBottomSense" parameter.
		/// </summary>
		public IParameterDefinition UseBottomSense_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.UseBottomSense); }
		}

		/// <summary>
		/// Gets or sets the value of "HeightFromBottom" parameter.
		/// </summary>
		public Quantity HeightFromBottom
		{
			get 
			{
				Quantity value;
				// Returns null when HeightFromBottom is unset.
				return TryGetValue(ParameterNames.HeightFromBottom, out value) ? value : null;                 
			}
			set { this[ParameterNames.HeightFromBottom] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "HeightFromBottom" parameter.
		/// </summary>
		public IParameterDefinition HeightFromBottom_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.HeightFromBottom); }
		}

		/// <summary>
		/// Gets or sets the value of "AspirateVolume" parameter.
		/// </summary>
		public Quantity AspirateVolume
		{
			get 
			{
				Quantity value;
				// Returns null when AspirateVolume is absent; the air gap volumes are stored under
				// separate keys and are not added to it here.
				return TryGetValue(ParameterNames.AspirateVolume, out value) ? value : null;                 
			}
			set { this[ParameterNames.AspirateVolume] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "AspirateVolume" parameter.
		/// </summary>
		public IParameterDefinition AspirateVolume_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.AspirateVolume); }
		}

		/// <summary>
		/// Gets or sets the value of "AspirateRearAirGapVolume" parameter.
		/// </summary>
		public Quantity AspirateRearAirGapVolume
		{
			get 
			{
				Quantity value;
				// The rear air gap volume is an independent parameter; null means unset.
				return TryGetValue(ParameterNames.AspirateRearAirGapVolume, out value) ? value : null;                 
			}
			set { this[ParameterNames.AspirateRearAirGapVolume] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "AspirateRearAirGapVolume" parameter.
		/// </summary>
		public IParameterDefinition AspirateRearAirGapVolume_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.AspirateRearAirGapVolume); }
		}

		/// <summary>
		/// Gets or sets the value of "AspirateFrontAirGapVolume" parameter.
		/// </summary>
		public Quantity AspirateFrontAirGapVolume
		{
			get 
			{
				Quantity value;
				// The front air gap volume is stored separately from the rear one; null means
				// unset.
				return TryGetValue(ParameterNames.AspirateFrontAirGapVolume, out value) ? value : null;                 
			}
			set { this[ParameterNames.AspirateFrontAirGapVolume] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "AspirateFrontAirGapVolume" parameter.
		/// </summary>
		public IParameterDefinition AspirateFrontAirGapVolume_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.AspirateFrontAirGapVolume); }
		}

		/// <summary>
		/// Gets or sets the value of "AspirateFlowRate" parameter.
		/// </summary>
		public Quantity AspirateFlowRate
		{
			get 
			{
				Quantity value;
				// Returns null when no flow rate is stored.
				return TryGetValue(ParameterNames.AspirateFlowRate, out value) ? value : null;                 
			}
			set { this[ParameterNames.AspirateFlowRate] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "AspirateFlowRate" parameter.
		/// </summary>
		public IParameterDefinition AspirateFlowRate_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.AspirateFlowRate); }
		}

		/// <summary>
		/// Gets or sets the value of "AspirateOverfillRate" parameter.
		/// </summary>
		public Quantity AspirateOverfillRate
		{
			get 
			{
				Quantity value;
				// Returns null when no overfill rate is stored.
				return TryGetValue(ParameterNames.AspirateOverfillRate, out value) ? value : null;                 
			}
			set { this[ParameterNames.AspirateOverfillRate] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "AspirateOverfillRate" parameter.
		/// </summary>
		public IParameterDefinition AspirateOverfillRate_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.AspirateOverfillRate); }
		}

		/// <summary>
		/// Gets or sets the value of "AspiratePullupDelay" parameter.
		/// </summary>
		public Quantity AspiratePullupDelay
		{
			get 
			{
				Quantity value;
				// Returns null when no pull-up delay is stored.
				return TryGetValue(ParameterNames.AspiratePullupDelay, out value) ? value : null;                 
			}
			set { this[ParameterNames.AspiratePullupDelay] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "AspiratePullupDelay" parameter.
		/// </summary>
		public IParameterDefinition AspiratePullupDelay_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.AspiratePullupDelay); }
		}

		/// <summary>
		/// Gets or sets the value of "InjectorTarget" parameter.
		/// </summary>
		public IModuleReference InjectorTarget
		{
			get 
			{
				IModuleReference value;
				// Returns null when InjectorTarget is unset; it is a separate reference from
				// SampleTarget.
				return TryGetValue(ParameterNames.InjectorTarget, out value) ? value : null;                 
			}
			set { this[ParameterNames.InjectorTarget] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "InjectorTarget" parameter.
		/// </summary>
		public IParameterDefinition InjectorTarget_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.InjectorTarget); }
		}

		/// <summary>
		/// Gets or sets the value of "WashPump1" parameter.
		/// </summary>
		public IModuleReference WashPump1
		{
			get 
			{
				IModuleReference value;
				// The first wash pump reference; it pairs with WashPumpIndex1 and WashTime1. This
				// class sets or reads each one alone.
				return TryGetValue(ParameterNames.WashPump1, out value) ? value : null;                 
			}
			set { this[ParameterNames.WashPump1] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "WashPump1" parameter.
		/// </summary>
		public IParameterDefinition WashPump1_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.WashPump1); }
		}

		/// <summary>
		/// Gets or sets the value of "WashPumpIndex1" parameter.
		/// </summary>
		public Nullable<int> WashPumpIndex1
		{
			get 
			{
				int value;
				// Null means no index is stored for pump 1, so zero remains a distinct value.
				return TryGetValue(ParameterNames.WashPumpIndex1, out value) ? value : (Nullable<int>)null;                 
			}
			set { this[ParameterNames.WashPumpIndex1] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "WashPumpIndex1" parameter.
		/// </summary>
		public IParameterDefinition WashPumpIndex1_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.WashPumpIndex1); }
		}

		/// <summary>
		/// Gets or sets the value of "WashTime1" parameter.
		/// </summary>
		public Quantity WashTime1
		{
			get 
			{
				Quantity value;
				// Returns null when no wash time is stored for pump 1.
				return TryGetValue(ParameterNames.WashTime1, out value) ? value : null;                 
			}
			set { this[ParameterNames.WashTime1] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "WashTime1" parameter.
		/// </summary>
		public IParameterDefinition WashTime1_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.WashTime1); }
		}

		/// <summary>
		/// Gets or sets the value of "WashPump2" parameter.
		/// </summary>
		public IModuleReference WashPump2
		{
			get 
			{
				IModuleReference value;
				// The second wash pump set uses its own keys and is independent of set 1. Null
				// means unset.
				return TryGetValue(ParameterNames.WashPump2, out value) ? value : null;                 
			}
			set { this[ParameterNames.WashPump2] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "WashPump2" parameter.
		/// </summary>
		public IParameterDefinition WashPump2_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.WashPump2); }
		}

		/// <summary>
		/// Gets or sets the value of "WashPumpIndex2" parameter.
		/// </summary>
		public Nullable<int> WashPumpIndex2
		{
			get 
			{
				int value;
				// Null means no index is stored for pump 2.
				return TryGetValue(ParameterNames.WashPumpIndex2, out value) ? value : (Nullable<int>)null;                 
			}
			set { this[ParameterNames.WashPumpIndex2] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "WashPumpIndex2" parameter.
		/// </summary>
		public IParameterDefinition WashPumpIndex2_Definition
		{
			get { return this.Definition.GetParameterDefinition(ParameterNames.WashPumpIndex2); }
		}

		/// <summary>
		/// Gets or sets the value of "WashTime2" parameter.
		/// </summary>
		public Quantity WashTime2
		{
			get 
			{
				Quantity value;
				// Returns null when no wash time is stored for pump 2.
				return TryGetValue(ParameterNames.WashTime2, out value) ? value : null;                 
			}
			set { this[ParameterNames.WashTime2] = value; }
		}

		/// <summary>
		/// Gets the parameter definition of "WashTime2" parameter.
		/// </summary>
		public IParameterDefinition WashTime2_Definition
		{
			// Every _Definition property resolves by its constant, so each name in ParameterNames
			// must match the driver definition exactly.
			get { return this.Definition.GetParameterDefinition(ParameterNames.WashTime2); }
		}
		/// <summary>
		/// A collection containing the names of the parameters declared by the driver definition file.
		/// </summary>
		public class ParameterNames
		{
			/// <summary>
			/// Gets the "SampleTarget" parameter name.
			/// </summary>
			public const string SampleTarget = "SampleTarget"; 
			/// <summary>
			/// Gets the "SampleIndex" parameter name.
			/// </summary>
			public const string SampleIndex = "SampleIndex"; 
			/// <summary>
			/// Gets the "UseTouchDown" parameter name.
			/// </summary>
			public const string UseTouchDown = "UseTouchDown"; 
			/// <summary>
			/// Gets the "LeaveSample" parameter name.
			/// </summary>
			public const string LeaveSample = "LeaveSample"; 
			/// <summary>
			/// Gets the "PenetrationDepth" parameter name.
			/// </summary>
			public const string PenetrationDepth = "PenetrationDepth"; 
			/// <summary>
			/// Gets the "PenetrationSpeed" parameter name.
			/// </summary>
			public const string PenetrationSpeed = "PenetrationSpeed"; 
			/// <summary>
			/// Gets the "UseBottomSense" parameter name.
			/// </summary>
			public const string UseBottomSense = "UseBottomSense"; 
			/// <summary>
			/// Gets the "HeightFromBottom" parameter name.
			/// </summary>
			public const string HeightFromBottom = "HeightFromBottom"; 
			/// <summary>
			/// Gets the "AspirateVolume" parameter name.
			/// </summary>
			public const string AspirateVolume = "AspirateVolume"; 
			/// <summary>
			/// Gets the "AspirateRearAirGapVolume" parameter name.
			/// </summary>
			public const string AspirateRearAirGapVolume = "AspirateRearAirGapVolume"; 
			/// <summary>
			/// Gets the "AspirateFrontAirGapVolume" parameter name.
			/// </summary>
			public const string AspirateFrontAirGapVolume = "AspirateFrontAirGapVolume"; 
			/// <summary>
			/// Gets the "AspirateFlowRate" parameter name.
			/// </summary>
			public const string AspirateFlowRate = "AspirateFlowRate"; 
			/// <summary>
			/// Gets the "AspirateOverfillRate" parameter name.
			/// </summary>
			public const string AspirateOverfillRate = "AspirateOverfillRate"; 
			/// <summary>
			/// Gets the "AspiratePullupDelay" parameter name.
			/// </summary>
			public const string AspiratePullupDelay = "AspiratePullupDelay"; 
			/// <summary>
			/// Gets the "InjectorTarget" parameter name.
			/// </summary>
			public const string InjectorTarget = "InjectorTarget"; 
			/// <summary>
			/// Gets the "WashPump1" parameter name.
			/// </summary>
			public const string WashPump1 = "WashPump1"; 
			/// <summary>
			/// Gets the "WashPumpIndex1" parameter name.
			/// </summary>
			public const string WashPumpIndex1 = "WashPumpIndex1"; 
			/// <summary>
			/// Gets the "WashTime1" parameter name.
			/// </summary>
			public const string WashTime1 = "WashTime1"; 
			/// <summary>
			/// Gets the "WashPump2" parameter name.
			/// </summary>
			public const string WashPump2 = "WashPump2"; 
			/// <summary>
			/// Gets the "WashPumpIndex2" parameter name.
			/// </summary>
			public const string WashPumpIndex2 = "WashPumpIndex2"; 
			/// <summary>
			/// Gets the "WashTime2" parameter name.
			/// </summary>
			public const string WashTime2 = "WashTime2"; 
		}
		#endregion
	}
}
