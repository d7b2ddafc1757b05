/*
 * Wraps a dynamic driver module registered under the type name LiquidClassDescription, reading its
 * two optional flags from the module's stored values through TryGetValue.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	[DriverModelObject(DriverModelObjectType.Module, TypeName)]
	public class LiquidClass : DynamicModule, ILiquidClass
	{
		internal LiquidClass() { }

		public const string TypeName = "LiquidClassDescription";

		private static DriverModelObjectAttribute Metadata => (typeof(LiquidClass).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

		/// <summary>
		/// Yields null rather than false when TryGetValue fails, so an unset flag stays
		/// distinguishable from a false one.
		/// </summary>
		public bool? IsImmutable => TryGetValue("IsImmutable", out bool value) ? value : (bool?)null;

		public bool? IsEmbeddedResource => TryGetValue("IsEmbeddedResource", out bool value) ? value : (bool?)null;
	}
}
