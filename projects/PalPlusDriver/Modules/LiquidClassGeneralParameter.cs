/*
 * Wraps a dynamic module registered as LiquidClassGeneralParameterDescription. It exposes a
 * numeric classification and the liquid detection, tracking and offset values, each read from
 * stored values with TryGetValue and returned as null when absent.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using System;
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	[DriverModelObject(DriverModelObjectType.Module, TypeName)]
	public class LiquidClassGeneralParameter : DynamicModule
	{
		internal LiquidClassGeneralParameter() { }

		public const string TypeName = "LiquidClassGeneralParameterDescription";

		private static DriverModelObjectAttribute Metadata => (typeof(LiquidClassGeneralParameter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

		public bool? IsImmutable => TryGetValue("IsImmutable", out bool value) ? value : (bool?)null;

		public bool? IsEmbeddedResource => TryGetValue("IsEmbeddedResource", out bool value) ? value : (bool?)null;

		/// <summary>
		/// Converts through text: a stored 1 becomes "1" and parses to Dispense, and an undeclared
		/// number such as 5 still parses to an unnamed enum value. A missing Classification gives
		/// empty text, on which Enum.Parse throws.
		/// </summary>
		public ClassificationOptions Classification_Enum { get => (ClassificationOptions)Enum.Parse(typeof(ClassificationOptions), this.Classification.ToString()); }

		public int? Classification => TryGetValue("Classification", out int value) ? value : (int?)null;

		public bool? LiquidDetection => TryGetValue("LiquidDetection", out bool value) ? value : (bool?)null;

		public bool? LiquidTracking => TryGetValue("LiquidTracking", out bool value) ? value : (bool?)null;

		public Quantity LiquidOffset => TryGetValue("LiquidOffset", out Quantity value) ? value : null;

		/// <summary>
		/// Member values mirror the integers stored under Classification, which is how
		/// Classification_Enum maps between them.
		/// </summary>
		public enum ClassificationOptions
		{
			Aspirate = 0,
			Dispense = 1,
		}
	}
}
