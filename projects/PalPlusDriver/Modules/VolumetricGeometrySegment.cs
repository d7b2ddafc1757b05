/*
 * Wraps a dynamic module registered as VolumetricGeometrySegmentDescription, exposing bottom,
 * midway and top areas, a height and a position as Quantity values read by key through
 * TryGetValue.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	[DriverModelObject(DriverModelObjectType.Module, TypeName)]
	public class VolumetricGeometrySegment : DynamicModule, IVolumetricGeometrySegment
	{
		internal VolumetricGeometrySegment() { }

		public const string TypeName = "VolumetricGeometrySegmentDescription";

		private static DriverModelObjectAttribute Metadata => (typeof(VolumetricGeometrySegment).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

		public bool? IsImmutable => TryGetValue("IsImmutable", out bool value) ? value : (bool?)null;

		public bool? IsEmbeddedResource => TryGetValue("IsEmbeddedResource", out bool value) ? value : (bool?)null;

		/// <summary>
		/// The three areas are independent keys, and nothing here computes the midway area from the
		/// bottom and top, so any one of them can be null alone.
		/// </summary>
		public Quantity AreaBottom => TryGetValue("AreaBottom", out Quantity value) ? value : null;

		public Quantity AreaMidway => TryGetValue("AreaMidway", out Quantity value) ? value : null;

		public Quantity AreaTop => TryGetValue("AreaTop", out Quantity value) ? value : null;

		public Quantity Height => TryGetValue("Height", out Quantity value) ? value : null;

		/// <summary>
		/// Null when no Quantity is stored under Position.
		/// </summary>
		public Quantity Position => TryGetValue("Position", out Quantity value) ? value : null;
	}
}
