/*
 * Wraps a dynamic module registered as LiquidClassProcessingParameterDescription, exposing
 * aspirate and dispense flow rates and delays, air gaps, volumes, a volume offset and a correction
 * factor. Each value is looked up under its own key through TryGetValue. When the lookup fails,
 * Quantity values come back null and numeric values come back as empty nullables.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using System;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	[DriverModelObject(DriverModelObjectType.Module, TypeName)]
	public class LiquidClassProcessingParameter : DynamicModule
	{
		internal LiquidClassProcessingParameter() { }

		public const string TypeName = "LiquidClassProcessingParameterDescription";

		private static DriverModelObjectAttribute Metadata => (typeof(LiquidClassProcessingParameter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

		public bool? IsImmutable => TryGetValue("IsImmutable", out bool value) ? value : (bool?)null;

		public bool? IsEmbeddedResource => TryGetValue("IsEmbeddedResource", out bool value) ? value : (bool?)null;

		/// <summary>
		/// Converts through text: a stored 0 becomes "0" and parses to SingleDispense, while a
		/// missing Classification gives empty text, on which Enum.Parse throws.
		/// </summary>
		public ClassificationOptions Classification_Enum { get => (ClassificationOptions)Enum.Parse(typeof(ClassificationOptions), this.Classification.ToString()); }

		public int? Classification => TryGetValue("Classification", out int value) ? value : (int?)null;

		public Quantity AspirateFlowRate => TryGetValue("AspirateFlowRate", out Quantity value) ? value : null;

		public Quantity AspirateDelay => TryGetValue("AspirateDelay", out Quantity value) ? value : null;

		public Quantity DispenseFlowRate => TryGetValue("DispenseFlowRate", out Quantity value) ? value : null;

		public Quantity DispenseDelay => TryGetValue("DispenseDelay", out Quantity value) ? value : null;

		public Quantity RearAirgap => TryGetValue("RearAirgap", out Quantity value) ? value : null;

		public Quantity FrontAirgap => TryGetValue("FrontAirgap", out Quantity value) ? value : null;

		public Quantity RearVolume => TryGetValue("RearVolume", out Quantity value) ? value : null;

		public Quantity FrontVolume => TryGetValue("FrontVolume", out Quantity value) ? value : null;

		public Quantity VolumeOffset => TryGetValue("VolumeOffset", out Quantity value) ? value : null;

		/// <summary>
		/// Unlike the Quantity values above, this is a bare double, and it is null when no double
		/// is stored under CorrectionFactor.
		/// </summary>
		public double? CorrectionFactor => TryGetValue("CorrectionFactor", out double value) ? value : (double?)null;

		public enum ClassificationOptions
		{
			SingleDispense = 0,
			MultiDispense = 1,
		}
	}
}
