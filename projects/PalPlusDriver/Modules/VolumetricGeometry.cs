/*
 * Wraps a dynamic module registered as VolumetricGeometryDescription whose only own members are
 * the two optional immutability flags read through TryGetValue.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	[DriverModelObject(DriverModelObjectType.Module, TypeName)]
	public class VolumetricGeometry : DynamicModule, IVolumetricGeometry
	{
		internal VolumetricGeometry() { }

		public const string TypeName = "VolumetricGeometryDescription";

		private static DriverModelObjectAttribute Metadata => (typeof(VolumetricGeometry).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);

		/// <summary>
		/// Null means TryGetValue found no bool under IsImmutable, which differs from a stored
		/// false.
		/// </summary>
		public bool? IsImmutable => TryGetValue("IsImmutable", out bool value) ? value : (bool?)null;

		public bool? IsEmbeddedResource => TryGetValue("IsEmbeddedResource", out bool value) ? value : (bool?)null;
	}
}
