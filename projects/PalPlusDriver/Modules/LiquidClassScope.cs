/*
 * Wraps a dynamic module registered as LiquidClassScopeDescription, exposing the two immutability
 * flags and a volume range given by VolumeMin and VolumeMax, all read from stored values.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	[DriverModelObject(DriverModelObjectType.Module, TypeName)]
	public class LiquidClassScope : DynamicModule, ISelfNameProvider
	{
		internal LiquidClassScope() { }

		public const string TypeName = "LiquidClassScopeDescription";

		private static DriverModelObjectAttribute Metadata => (typeof(LiquidClassScope).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

		public bool? IsImmutable => TryGetValue("IsImmutable", out bool value) ? value : (bool?)null;

		public bool? IsEmbeddedResource => TryGetValue("IsEmbeddedResource", out bool value) ? value : (bool?)null;

		/// <summary>
		/// VolumeMin and VolumeMax are read separately, so either can be null on its own, and
		/// nothing here checks that the minimum does not exceed the maximum.
		/// </summary>
		public Quantity VolumeMin => TryGetValue("VolumeMin", out Quantity value) ? value : null;

		public Quantity VolumeMax => TryGetValue("VolumeMax", out Quantity value) ? value : null;
	}
}
